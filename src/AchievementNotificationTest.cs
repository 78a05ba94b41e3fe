/*
 * On key-up of A, picks a random entry from the inspector-assigned Achievements array and queues
 * its name and unlocked sprite on AchievementNotifier.
 */
using UnityEngine;
using WelbeVel.Achievements;

public class AchievementNotificationTest : MonoBehaviour
{
    public Achievement[] Achievements;

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.A))
        {
            Show();
        }
    }

    private void Show()
    {
        // Get random
        Achievement achievement = GetRandomAchievement();

        Debug.Log(achievement.Name);
        Debug.Log(achievement.UnlockedImage);
        AchievementNotifier.Show(achievement.Name, achievement.UnlockedImage);
    }

    private Achievement GetRandomAchievement()
    {
        // Integer Random.Range excludes the upper bound, so three achievements give index 0, 1 or
        // 2; the array must not be empty.
        int index = Random.Range(0, Achievements.Length);
        return Achievements[index];
    }
}
