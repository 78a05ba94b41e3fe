/*
 * Shows or hides the GameObject it sits on, depending on whether its recipe belongs to the
 * categories FilterHandler sends. A missing recipe or an empty selection always shows it.
 */
using UnityEngine;

public class RecipeFilter : MonoBehaviour {

    [SerializeField] private RecipeStat recipeStat;

    /// <summary>
    /// The object is visible when the recipe has any of the given categories. For example, given
    /// [A, B] and a recipe listed only under B, the loop ends true and the object is shown.
    /// </summary>
    public void ApplyFilter(CategoryStat[] categories) {
        Debug.Log("RecipeFilter - ApplyFilter (multi) - category : " + (categories != null ? categories.Length : 0));
        if ((this.recipeStat == null) || (categories == null) || (categories.Length <= 0)) {
            Show();
            return;
        }

        bool containsCategory = false;
        for (int i = 0; i < categories.Length; ++i) {
            CategoryStat category = categories[i];
            bool contains = this.recipeStat.ContainsCategory(category);
            if (contains) {
                containsCategory = true;
            }
        }

        SetContainsCategory(containsCategory);
    }

    public void ApplyFilter(CategoryStat category) {
        Debug.Log("RecipeFilter - ApplyFilter (one) - category : " + category);
        // In the single-category form, the All category (matched by id) shows every recipe; the
        // array form has no such special case.
        if ((this.recipeStat == null) || (category == null) ||
            ((category != null) && category.Id.Equals(FilterHandler.AllKey))) {
            Show();
            return;
        }

        bool containsCategory = this.recipeStat.ContainsCategory(category);
        SetContainsCategory(containsCategory);
    }

    private void SetContainsCategory(bool containsCategory) {
        if (containsCategory) {
            Show();
        }

        if (!containsCategory) {
            Hide();
        }
    }

    private void Show() {
        this.gameObject.SetActive(true);
    }

    private void Hide() {
        this.gameObject.SetActive(false);
    }
}
