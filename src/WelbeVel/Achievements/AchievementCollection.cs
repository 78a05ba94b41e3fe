using System;
using UnityEngine;

namespace WelbeVel.Achievements
{
    /// <summary>
    /// Tiered group of achievements, such as expert, master and champion levels. Every increment
    /// goes to every tier, and Current is the first tier not yet unlocked.
    /// </summary>
    public class AchievementCollection : Incrementable
    {
        [SerializeField]
        private Achievement[] achievements;

        private Achievement current;

        /// <summary>
        /// This event will trigger when the collection has reached another level.
        /// </summary>
        public event Action<Achievement> OnCurrentChangedEvent;

        public Achievement[] Achievements { get { return achievements; } }
        public Achievement Current { get { return current; } }
        

        /// <summary>
        /// To make sure the current is set
        /// </summary>
        public void Init()
        {
            // Removing first keeps one subscription per tier however often Init runs.
            foreach (Achievement achievement in achievements)
            {
                achievement.OnValueChangedEvent -= OnValueChanged;
                achievement.OnValueChangedEvent += OnValueChanged;
                achievement.OnUnlockedEvent -= OnUnlocked;
                achievement.OnUnlockedEvent += OnUnlocked;
            }
            GetCurrent();
        }

        /// <summary>
        /// Each tier gets the full amount. With tiers of 5, 10 and 20 steps, five increments unlock
        /// the first tier and leave the others at 5.
        /// </summary>
        public override void Increment(int amount)
        {
            int length = achievements.Length;
            if(length == 0)
            {
                return;
            }

            int previous = GetCurrent();
            for(int i =0; i < length; i++)
            {
                Achievement achievement = achievements[i];
                achievement.Increment(amount);
            }

            // Recomputes Current after the tiers change, and tells when it moved to another tier.
            if(GetCurrent() != previous)
            {
                CurrentChanged(current);
            }
        }

        /// <summary>
        /// Checks every achievement in the collection
        /// </summary>
        /// <returns>True when <strong>All</strong> the collection has been completed</returns>
        public bool IsCompleted()
        {
            // An empty array gives true, because no tier is found locked.
            bool result = true;
            int length = achievements.Length;
            if(length >= 0)
            {
                for (int i = 0; i < length; i++)
                {
                    Achievement achievement = achievements[i];
                    if(!achievement.IsUnlocked)
                    {
                        result = false;
                    }
                }
            }

            return result;
        }

        public int GetCurrentIndex()
        {
            return GetCurrent();
        }

        /// <summary>
        /// Get the current stat that is <b>not finished</b>
        /// </summary>
        private int GetCurrent()
        {
            int length = achievements.Length;
            if(length == 0)
            {
                return -1;
            }

            int returnIndex = 0;
            for(int i = 0; i < length; i++)
            {
                Achievement achievement = achievements[i];
                if(achievement.IsUnlocked)
                {
                    // This means that there is more in the list.
                    if(i < length-1)
                    {
                        returnIndex = i + 1;
                    }
                    else
                    {
                        returnIndex = i;
                    }
                }
            }

            // Caches the tier at that index so Current matches the returned index.
            current = achievements[returnIndex];

            return returnIndex;
        }

        #region Events
        // Collection

        /// <summary>
        /// This event triggers when the collection gets a new achievement
        /// </summary>
        private void CurrentChanged(Achievement achievement)
        {
            if(OnCurrentChangedEvent != null)
            {
                OnCurrentChangedEvent(achievement);
            }
        }

        // Achievement

        /// <summary>
        /// This event triggers when the Current Value in the achievement has changed
        /// </summary>
        private void OnValueChanged(object achievement)
        {
            ValueChanged(achievement);
        }

        /// <summary>
        /// This event is triggered when the achievement is unlocked
        /// </summary>
        private void OnUnlocked(object achievement)
        {
            Unlocked(achievement);
        }
        #endregion

        #region Test
        [ContextMenu("ResetSteps")]
        private void ResetSteps()
        {
            foreach(Achievement achievement in achievements)
            {
                achievement.ResetSteps();
            }
        }
        #endregion
    }
}
