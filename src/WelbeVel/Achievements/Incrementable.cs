using System;
using UnityEngine;

namespace WelbeVel.Achievements
{
    /// <summary>
    /// This class is the base for a API for Integer-per-step achievements
    /// </summary>
    public class Incrementable : ScriptableObject
    {
        [SerializeField]
        protected string id;
        [SerializeField]
        protected string name;
        [SerializeField]
        protected string description;

        /// <summary>
        /// When the value has changed, but not unlocked
        /// </summary>
        public event Action<object> OnValueChangedEvent;

        /// <summary>
        /// Call when the achievement has been unlocked
        /// </summary>
        public event Action<object> OnUnlockedEvent;

        /// <summary>
        /// Use this method for incrementing value with an amount
        /// </summary>
        /// <param name="amount"></param>
        public virtual void Increment(int amount)
        {

        }

        #region Protected
        /// <summary>
        /// Invoke this event when the value has changed
        /// </summary>
        /// <param name="value"></param>
        protected void ValueChanged(object value)
        {
            if(OnValueChangedEvent != null)
            {
                OnValueChangedEvent(value);
            }
        }

        /// <summary>
        /// Invoke this event when the achievement has been unlocked
        /// </summary>
        /// <param name="value"></param>
        protected void Unlocked(object value)
        {
            if(OnUnlockedEvent != null)
            {
                OnUnlockedEvent(value);
            }
        }
        #endregion


        #region Getters
        public string Id { get { return id; } }
        public string Name { get { return name; } }
        public string Description { get { return description; } }
        #endregion
    }
}
