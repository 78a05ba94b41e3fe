/*
 * Base asset for stats: it exposes a serialized id, and Increment does nothing unless a subclass
 * overrides it.
 */
using UnityEngine;

namespace WelbeVel.Stats {
    public class Stat : ScriptableObject {

        [SerializeField] private string id;
        public string Id {
            get { return this.id; }
        }

        public virtual void Increment(int amount) {
        }

    }
}
