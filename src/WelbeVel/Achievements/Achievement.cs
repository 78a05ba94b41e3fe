/*
 * Step counter for one achievement, which counts as unlocked once currentStep reaches totalSteps.
 */
using UnityEngine;

namespace WelbeVel.Achievements
{
    public class Achievement : Incrementable
    {
        [SerializeField]
        private int currentStep;
        [SerializeField]
        private int totalSteps;
        [SerializeField]
        private Sprite revealedImage;
        [SerializeField]
        private Sprite unlockedImage;
        

        /// <summary>
        /// With totalSteps at 0 or below, the achievement counts as unlocked from the start.
        /// </summary>
        public bool IsUnlocked { get { return currentStep >= totalSteps; } }
        public int CurrentStep { get { return currentStep; } }
        public int TotalSteps { get { return totalSteps; } }
        public Sprite RevealedImage { get { return revealedImage; } }
        public Sprite UnlockedImage { get { return unlockedImage; } }

        public override void Increment(int amount)
        {
            // Increments are ignored once the achievement is unlocked, so the count can overshoot
            // only on the crossing call: at 3 of 5, adding 4 gives 7.
            if (IsUnlocked)
            {
                return;
            }

            currentStep = currentStep + amount;

            // ValueChanged fires on every accepted increment, while Unlocked fires only on the
            // call that crosses the threshold.
            ValueChanged(this);

            if(IsUnlocked)
            {
                Unlocked(this);
            }
        }

        /// <summary>
        /// Sets the step directly without raising either event, even when this crosses the
        /// threshold.
        /// </summary>
        internal void SetValue(int value)
        {
            currentStep = value;
        }

        internal void ResetSteps()
        {
            currentStep = 0;
        }
    }
}
