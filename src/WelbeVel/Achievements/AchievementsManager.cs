using System.Collections.Generic;
using System.IO;
using UnityEngine;
using WelbeVel.Common.Api;

namespace WelbeVel.Achievements
{
    [System.Serializable]
    class StatData
    {
        /// <summary>
        /// Achievement id, as used for the manager's dictionary key.
        /// </summary>
        public string Key;
        public int Current;
    }

    [System.Serializable]
    class SaveData
    {
        public StatData[] Datas;
    }

    /// <summary>
    /// Static registry of achievements and collections by id. It saves the step counts of
    /// individual achievements to persistentDataPath.
    /// </summary>
    public static class AchievementsManager
    {
        private static Dictionary<string, Achievement> achievementList = new Dictionary<string, Achievement>();
        private static Dictionary<string, AchievementCollection> collectionList = new Dictionary<string, AchievementCollection>();

        private static IModifiable modifiable;

        /// <summary>
        /// Returned by the getters when a key is not found, so callers get a placeholder instead of
        /// null.
        /// </summary>
        private static Achievement nullAchievement;
        private static AchievementCollection nullCollection;

        /// <summary>
        /// Only achievementList is written here. Collection tiers are saved only if they were also
        /// registered as individual achievements.
        /// </summary>
        private static string savePath = Application.persistentDataPath + "/achievements.dat";

        #region Events
        public static event System.Action OnLoadedEvent;
        public static event System.Action<object> OnAchievementValueChangedEvent;
        public static event System.Action<object> OnAchievementUnlockedEvent;
        #endregion

        public static void Init(IModifiable mod, Achievement[] achievements, AchievementCollection[] achievementCollections, Achievement nullAch, AchievementCollection nullCol)
        {
            modifiable = mod;

            nullAchievement = nullAch;
            nullCollection = nullCol;

            if (achievements != null && achievements.Length > 0)
            {
                for (int i = 0; i < achievements.Length; i++)
                {
                    Achievement achievement = achievements[i];
                    achievement.OnValueChangedEvent -= AchievementValueChanged;
                    achievement.OnValueChangedEvent += AchievementValueChanged;
                    achievement.OnUnlockedEvent -= AchievementUnlocked;
                    achievement.OnUnlockedEvent += AchievementUnlocked;

                    // A second Init, from the setup's scene loaded again, replaces the entry and
                    // keeps one subscription, so Load still runs.
                    achievementList[achievement.Id] = achievement;
                }
            }

            if(achievementCollections != null && achievementCollections.Length > 0)
            {
                for(int i = 0; i < achievementCollections.Length; i++)
                {
                    AchievementCollection collection = achievementCollections[i];
                    collectionList[collection.Id] = collection;
                }
            }

            // Registration has to happen before Load, because loaded values are applied only to
            // achievements already registered.
            bool loaded = Load();

            if(loaded)
            {
                // OnLoadedEvent fires only if at least one entry was read, not on a first run with
                // no file.
                Loaded();
            }
        }

        public static void CleanUp()
        {
            // Saves before unsubscribing, so the final step counts are written.
            Save();

            if (achievementList == null || achievementList.Count == 0)
            {
                return;
            }

            foreach (Achievement achievement in achievementList.Values)
            {
                achievement.OnValueChangedEvent -= AchievementValueChanged;
                achievement.OnUnlockedEvent -= AchievementUnlocked;
            }
        }

        /// <summary>
        /// Call this to increment a certain Achievement
        /// </summary>
        /// <param name="key"></param>
        public static void IncrementAchievement(string key)
        {
            IncrementAchievement(key, 1);
        }

        /// <summary>
        /// Call this to increment a certain achievement with a specified amount
        /// </summary>
        /// <param name="key"></param>
        /// <param name="amount"></param>
        public static void IncrementAchievement(string key, int amount)
        {
            if(!achievementList.ContainsKey(key))
            {
                return;
            }

            achievementList[key].Increment(amount);

            // Every increment writes the whole file.
            Save();
        }

        /// <summary>
        /// Call this to increment a collection attached to a specific collection of achievements
        /// </summary>
        /// <param name="key"></param>
        public static void IncrementAchievementCollection(string key)
        {
            IncrementAchievementCollection(key, 1);
        }

        /// <summary>
        /// Call this to increment a collection attached to a specific collection of achievements by an amount.
        /// </summary>
        /// <param name="key"></param>
        public static void IncrementAchievementCollection(string key, int amount)
        {
            if(!collectionList.ContainsKey(key))
            {
                return;
            }

            collectionList[key].Increment(amount);

            Save();
        }

        /// <summary>
        /// Call this to add a new achievement during runtime
        /// </summary>
        /// <param name="key"></param>
        /// <param name="achievement"></param>
        public static void AddAchievement(string key, Achievement achievement)
        {
            if (achievementList.ContainsKey(key))
            {
                // Unlike Init, this adds before subscribing, and a duplicate key throws before any
                // change is made.
                throw new System.Exception("achievements list already contains an achievement with key : " + key);
            }

            achievementList.Add(key, achievement);
            achievement.OnValueChangedEvent += AchievementValueChanged;
            achievement.OnUnlockedEvent += AchievementUnlocked;
        }

        /// <summary>
        /// Call this to add a new collection during runtime
        /// </summary>
        /// <param name="key"></param>
        /// <param name="collection"></param>
        public static void AddAchievementCollection(string key, AchievementCollection collection)
        {
            if(collectionList.ContainsKey(key))
            {
                throw new System.Exception("achievement collection list already contains a collection with key : " + key);
            }

            collectionList.Add(key, collection);
        }

        /// <summary>
        /// Call this to Get an Achievement via the Key (Id)
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static Achievement GetAchievement(string key)
        {
            Achievement achievement = nullAchievement;

            if(achievementList.ContainsKey(key))
            {
                achievement = achievementList[key];
            }

            return achievement;
        }

        /// <summary>
        /// Call this to get achievement collection via the Key (Id)
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static AchievementCollection GetCollection(string key)
        {
            AchievementCollection collection = nullCollection;

            if(collectionList.ContainsKey(key))
            {
                collection = collectionList[key];
            }

            return collection;
        }
        public static bool Load()
        {
            bool result = false;
            // Had to add a Dependency because of the save path being different

            if(File.Exists(savePath))
            {
                SaveData read = modifiable.Read<SaveData>(savePath);

                // We have to grab just the keys and value dictionary from that, if the achievement exists, then we can input them
                if (read != null)
                {
                    foreach (StatData data in read.Datas)
                    {
                        Debug.Log(string.Format("Key : {0} - Value : {1}", data.Key, data.Current));
                        // A key that is not registered gives back nullAchievement, which is left as
                        // it is.
                        Achievement achievement = GetAchievement(data.Key);
                        if (achievement != null && achievement != nullAchievement)
                        {
                            achievement.SetValue(data.Current);
                        }

                        // true means the file held at least one entry.
                        result = true;
                    }
                }
            }

            return result;
        }

        public static bool Save()
        {
            bool result = false;

            SaveData data = new SaveData();

            // Dictionary order is not fixed, so entry order in the file may vary. Load matches
            // entries by key, not by position.
            int achievementLength = achievementList.Count;
            int index = 0;

            data.Datas = new StatData[achievementLength];
            foreach (KeyValuePair<string, Achievement> achievementStat in achievementList)
            {
                string key = achievementStat.Key;
                Achievement achievement = achievementStat.Value;

                StatData stat = new StatData();

                stat.Key = key;
                stat.Current = achievement.CurrentStep;

                data.Datas[index] = stat;
                index++;
            }

            modifiable.Write<SaveData>(savePath, data, false);

            // Always returns false, whether or not the write worked.
            return result;
        }

        #region Events
        private static void Loaded()
        {
            if(OnLoadedEvent != null)
            {
                OnLoadedEvent();
            }
        }

        /// <summary>
        /// This event is triggered when an achievement has changed values
        /// </summary>
        /// <param name="achievement"></param>
        private static void AchievementValueChanged(object achievement)
        {
            if (OnAchievementValueChangedEvent != null)
            {
                OnAchievementValueChangedEvent(achievement);
            }
        }

        /// <summary>
        /// This event is triggered when an achievement has reached it's maximum 
        /// </summary>
        /// <param name="achievement"></param>
        private static void AchievementUnlocked(object achievement)
        {
            if (OnAchievementUnlockedEvent != null)
            {
                OnAchievementUnlockedEvent(achievement);
            }

            Achievement result = (Achievement)achievement;
            if(result != null)
            {
                // Every unlock queues a pop-up, collection tiers included, because those tiers
                // also raise this event when they are registered here.
                AchievementNotifier.Show(result.Name, result.UnlockedImage);
            }
        }

        #endregion
    }
}
