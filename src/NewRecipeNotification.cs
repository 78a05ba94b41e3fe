/*
 * Schedules a reminder notification one day ahead while the sibling NewRecipe marker is still
 * within its seen limit. The title, text and Android ticker text can be set in the inspector.
 */
using UnityEngine;
using WelbeVel.Notifications;

public class NewRecipeNotification : MonoBehaviour
{
    private const string DefaultTitle = "There is a new recipe available?";
    private const string DefaultText = "Let's make some pancakes!";
    private const string DefaultGameName = "Kids Cooking";

    private NewRecipe _newRecipe;

    [SerializeField]
    private string _notificationTitle = DefaultTitle;

    [SerializeField]
    private string _notificationText = DefaultText;

    [SerializeField]
    private string _androidTickedText = DefaultGameName;

    private void Awake()
    {
        // Requires a NewRecipe component on the same object.
        _newRecipe = GetComponent<NewRecipe>();
    }

    private void Start()
    {
        // Unity runs Awake and OnEnable before Start, so NewRecipe has already counted this
        // showing when IsEnabled is read.
        if (_newRecipe.IsEnabled)
        {
            // DateTime.Now is local time, so the reminder falls one day after the current local
            // clock.
            var currentDatePlus1DayLater = System.DateTime.Now.AddDays(1);

            var notification = NotificationManager
                                .CreateNotification()
                                .SetTitle(_notificationTitle)
                                .SetText(_notificationText)
                                .SetAndroidTickerText(_androidTickedText)
                                .Build();

            NotificationManager.ScheduleNotification(currentDatePlus1DayLater, notification);
        }
    }

    /// <summary>
    /// Unity calls Reset in the editor when the component is added or reset, which restores the
    /// default strings.
    /// </summary>
    private void Reset()
    {
        _notificationTitle = DefaultTitle;
        _notificationText = DefaultText;
        _androidTickedText = DefaultGameName;
    }
}
