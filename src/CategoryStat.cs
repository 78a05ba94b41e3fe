/*
 * A stat that passes every increment on to its assigned Incrementable and does nothing when none
 * is set.
 */
using WelbeVel.Achievements;

public class CategoryStat : WelbeVel.Stats.Stat {

    [UnityEngine.SerializeField] private Incrementable incrementable;

    public override void Increment(int amount) {
        if (this.incrementable == null) return;
        this.incrementable.Increment(amount);
    }
}
