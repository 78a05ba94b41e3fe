/*
 * On Awake, creates a BinaryModifiable and passes it, with the serialized achievements,
 * collections and null placeholders, to AchievementsManager.Init, then marks itself to stay across
 * scene loads. OnDestroy calls CleanUp. The context-menu helpers refill the two arrays from every
 * loaded asset of each type, leaving out the placeholder.
 */
using System;
using UnityEngine;

namespace WelbeVel.Achievements
{
    public class AchievementsSetup : MonoBehaviour
    {
        [SerializeField]
        private Achievement nullAchievement;
        [SerializeField]
        private AchievementCollection nullCollection;
        [SerializeField]
        private Achievement[] achievements;
        [SerializeField]
        private AchievementCollection[] collections;

        #region Unity Calls
        void Awake()
        {
            Common.Impl.BinaryModifiable modifiable = new Common.Impl.BinaryModifiable();

            AchievementsManager.Init(modifiable, achievements, collections, nullAchievement, nullCollection);

            DontDestroyOnLoad(this);
        }

        void OnDestroy()
        {
            // CleanUp writes the save file first, then drops the manager's event subscriptions.
            AchievementsManager.CleanUp();
        }
        #endregion

        #region Test
        [ContextMenu("Find All Achievements")]
        private void FindAllAchievements()
        {
            //Find All
            Achievement[] result = Resources.FindObjectsOfTypeAll<Achievement>();

            achievements = null;

            // Sized for every result, then cut to those kept, as the null asset may or may not be
            // among them.
            achievements = new Achievement[result.Length];

            int index = 0;

            foreach (Achievement obj in result)
            {
                // Equals against the placeholder, so the placeholder asset is never stored in the
                // list.
                if (!obj.Equals(nullAchievement))
                {
                    achievements[index] = obj;
                    index++;
                }
            }
            // Trims the unused tail; for example, 5 assets found with the placeholder among them
            // give an index of 4 and an array of length 4.
            Array.Resize(ref achievements, index);
        }

        [ContextMenu("Find All Collections")]
        private void FindAllCollections()
        {
            AchievementCollection[] result = Resources.FindObjectsOfTypeAll<AchievementCollection>();

            collections = null;

            collections = new AchievementCollection[result.Length];

            int index = 0;
            foreach(AchievementCollection obj in result)
            {
                if(!obj.Equals(nullCollection))
                {
                    collections[index] = obj;
                    index++;
                }
            }
            // Same trim as for achievements; with no placeholder found, the array keeps every
            // result.
            Array.Resize(ref collections, index);
        }
        #endregion
    }
}
