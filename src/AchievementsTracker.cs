/*
 * Sends each unlock reported by AchievementsManager to Google Analytics as a
 * "Achievement"/"Unlocked" event with the achievement name as label and value 1. DontDestroyOnLoad
 * keeps the object, and so its subscription, alive across scene loads.
 */
using UnityEngine;
using WelbeVel.Achievements;

public class AchievementsTracker : MonoBehaviour
{
    public const string AnalyticsCategory = "Achievement";
    public const string AnalyticsAction = "Unlocked";

    void Awake()
    {
        DontDestroyOnLoad(this);
    }

    #region Unity Calls
    void OnEnable()
    {
        AchievementsManager.OnAchievementUnlockedEvent += AchievementsManager_OnAchievementUnlockedEvent;
    }

    void OnDisable()
    {
        AchievementsManager.OnAchievementUnlockedEvent -= AchievementsManager_OnAchievementUnlockedEvent;
    }
    #endregion

    #region Events
    private void AchievementsManager_OnAchievementUnlockedEvent(object obj)
    {
        // The cast throws on a payload of another type; only a null payload reaches the check
        // below.
        Achievement achievement = (Achievement)obj;

        if(achievement != null)
        {
            GoogleAnalyticsV4.instance.LogEvent(AnalyticsCategory, AnalyticsAction, achievement.Name, 1);
        }
    }
    #endregion
}
