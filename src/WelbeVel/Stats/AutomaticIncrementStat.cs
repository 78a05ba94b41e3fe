/*
 * An IncrementStat that applies its default amount once, when Unity calls Start.
 */
namespace WelbeVel.Stats {
    public class AutomaticIncrementStat : IncrementStat {

        private void Start() {
            Apply();
        }
    }
}
