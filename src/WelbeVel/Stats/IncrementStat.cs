/*
 * Component that adds an amount to its assigned Stat, using the inspector default when no amount
 * is given, and does nothing when no stat is set.
 */
using UnityEngine;

namespace WelbeVel.Stats {
    public class IncrementStat : MonoBehaviour {

        [SerializeField] private Stat stat;
        [SerializeField] private int defaultAmount = 1;

        public void Apply() {
            Apply(this.defaultAmount);
        }

        public void Apply(int amount) {
            if (this.stat == null) return;
            this.stat.Increment(amount);
        }
    }
}
