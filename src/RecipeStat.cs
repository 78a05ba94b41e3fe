/// <summary>
/// A stat listing the categories a recipe belongs to: incrementing it increments each listed
/// category, and ContainsCategory checks membership with Equals.
/// </summary>
public class RecipeStat : WelbeVel.Stats.Stat {

    [UnityEngine.SerializeField] private CategoryStat[] categories;

    public override void Increment(int amount) {
        if ((this.categories == null) || (this.categories.Length <= 0)) return;

        for (int i = 0; i < this.categories.Length; ++i) {
            this.categories[i].Increment(amount);
        }
    }

    public bool ContainsCategory(CategoryStat category) {
        bool contains = false;
        if ((this.categories != null) && (this.categories.Length > 0)) {
            for (int i = 0; i < this.categories.Length; ++i) {
                CategoryStat cat = this.categories[i];
                // The loop does not stop at a match, so it checks the whole array; the result is
                // true if any entry matches.
                if (cat.Equals(category)) {
                    contains = true;
                }
            }
        }
        return contains;
    }
}
