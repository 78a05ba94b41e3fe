/*
 * Keeps track of which recipe categories the user has selected, restores that selection from
 * FilterStorage on enable, and shows or hides recipes to match. Toggle changes arrive through each
 * CategoryFilter's OnChanged event, which is attached in OnEnable and detached in OnDisable.
 * OnFilterChanged edits appliedCategories so that choosing a specific category drops All, and
 * choosing All switches the other toggles off; it keeps the toggles in step through Init. Each add
 * or remove saves the whole list and re-runs every RecipeFilter with it. Awake must resolve the
 * All category by id before OnEnable uses it, which Unity's Awake-then-OnEnable order provides.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FilterHandler : MonoBehaviour {

    public const string AllKey = "All";

    [SerializeField] private CategoryStat[] categories;
    [SerializeField] private RecipeFilter[] recipesFilters;
    [SerializeField] private CategoryFilter[] categoryFilters;
    /// <summary>
    /// Every change to this list is saved to FilterStorage and pushed to the recipe filters right
    /// away.
    /// </summary>
    [SerializeField] private List<CategoryStat> appliedCategories = new List<CategoryStat>();
    /// <summary>
    /// Set in Awake to the category whose Id is "All", or null if none matches.
    /// </summary>
    private CategoryStat allCategory;

    private void Awake() {
        this.allCategory = GetCategory(AllKey);
    }

    private void OnEnable() {
        CategoryStat[] savedCategories = FilterStorage.GetCategories();
        // A null or empty saved list falls through to the default All selection below.
        bool isSaved = (savedCategories != null) && (savedCategories.Length > 0);
        Debug.Log("FilterHandler - OnEnable - isSaved : " + isSaved);
        if (isSaved) {
            ApplyFilter(savedCategories);
            // All toggles, All included, are cleared first, so only the saved categories end up
            // switched on by the loop.
            SetAllCategoryFilters(false, isAllEnabled: false);
            for (int i = 0; i < savedCategories.Length; ++i) {
                // Storage is rewritten and recipes re-filtered after each add; when
                // appliedCategories starts empty, storage ends up equal to the saved list.
                AddAplliedCategory(savedCategories[i]);
                SetCategoryFilter(savedCategories[i], isEnabled: true);
            }
        }

        if (!isSaved) {
            AddAplliedCategory(this.allCategory);
            SetAllCategoryFilters(false, isAllEnabled: true);
            // The single-category overload shows every recipe when given the All key.
            ApplyFilter(this.allCategory);
        }

        // Handlers are attached only after the restored state is set, and detached in OnDisable so
        // a later re-enable does not subscribe twice.
        if ((this.categoryFilters == null) || (this.categoryFilters.Length <= 0)) return;
        for (int i = 0; i < this.categoryFilters.Length; ++i) {
            CategoryFilter categoryFilter = this.categoryFilters[i];
            categoryFilter.OnChanged += OnFilterChanged;
        }
    }

    private void OnDisable() {
        if ((this.categoryFilters == null) || (this.categoryFilters.Length <= 0)) return;
        for (int i = 0; i < this.categoryFilters.Length; ++i) {
            CategoryFilter categoryFilter = this.categoryFilters[i];
            categoryFilter.OnChanged -= OnFilterChanged;
        }
    }

    /// <summary>
    /// Disabling All changes nothing. Example: with [All] selected, enabling A makes the list [All,
    /// A], then [A], and each step is saved and applied.
    /// </summary>
    private void OnFilterChanged(CategoryStat category, bool isEnabled) {
        if (category == null) return;
        bool isAll = category.Equals(this.allCategory);
        if (isAll) {
            Debug.Log("FilterHandler - OnFilterChanged! - isAll : " + category);
            if (isEnabled) {
                Debug.Log("FilterHandler - OnFilterChanged! - isAll - isEnabled : " + category);
                SetAllCategoryFilters(false, isAllEnabled: true);
                // Specific categories already in the list stay there; only their toggles are
                // switched off.
                AddAplliedCategory(this.allCategory);
            }
        }

        if (!isAll) {
            Debug.Log("FilterHandler - OnFilterChanged! - !isAll: " + category);
            if (isEnabled) {
                Debug.Log("FilterHandler - OnFilterChanged! - !isAll - isEnabled: " + category);
                AddAplliedCategory(category);
                if (this.appliedCategories.Contains(this.allCategory)) {
                    RemoveAppliedCategory(this.allCategory);
                    SetCategoryFilter(this.allCategory, isEnabled : false);
                }
            }

            if (!isEnabled) {
                Debug.Log("FilterHandler - OnFilterChanged! - isAll - !isEnabled: " + category);
                // If this empties the list, RecipeFilter shows every recipe, because it treats an
                // empty array as no filter.
                RemoveAppliedCategory(category);
            }
        }
    }

    /// <summary>
    /// isAllEnabled goes to the toggle for the All category and isEnabled to every other toggle.
    /// </summary>
    private void SetAllCategoryFilters(bool isEnabled, bool isAllEnabled) {
        if ((this.categoryFilters == null) || (this.categoryFilters.Length <= 0)) return;
        for (int i = 0; i < this.categoryFilters.Length; ++i) {
            CategoryFilter categoryFilter = this.categoryFilters[i];
            bool isAll = categoryFilter.IsCategory(this.allCategory);
            if (isAll) {
                SetCategoryFilter(categoryFilter, isAllEnabled);
            }

            if (!isAll) {
                SetCategoryFilter(categoryFilter, isEnabled);
            }
        }
    }

    /// <summary>
    /// Finds the first toggle whose IsCategory matches and passes the state to its Init; with no
    /// match, the toggles are left as they are.
    /// </summary>
    private void SetCategoryFilter(CategoryStat category, bool isEnabled) {
        if (category == null) return;
        CategoryFilter targetCategoryFilter = null;
        for (int i = 0; i < this.categoryFilters.Length; ++i) {
            CategoryFilter categoryFilter = this.categoryFilters[i];
            if (!categoryFilter.IsCategory(category)) continue;
            targetCategoryFilter = categoryFilter;
            break;
        }

        if (targetCategoryFilter == null) return;
        targetCategoryFilter.Init(isEnabled);
    }

    private void SetCategoryFilter(CategoryFilter filter, bool isEnabled) {
        if (filter == null) return;
        filter.Init(isEnabled);
    }

    private void ApplyFilter(CategoryStat[] categories) {
        if ((this.recipesFilters == null) || (this.recipesFilters.Length <= 0)) return;
        for (int i = 0; i < this.recipesFilters.Length; ++i) {
            RecipeFilter filter = this.recipesFilters[i];
            filter.ApplyFilter(categories);
        }
    }

    private void ApplyFilter(CategoryStat category) {
        if ((this.recipesFilters == null) || (this.recipesFilters.Length <= 0)) return;
        for (int i = 0; i < this.recipesFilters.Length; ++i) {
            RecipeFilter filter = this.recipesFilters[i];
            filter.ApplyFilter(category);
        }
    }

    /// <summary>
    /// Does nothing when the category is absent; otherwise saves the remaining list and re-filters
    /// the recipes with it.
    /// </summary>
    private void RemoveAppliedCategory(CategoryStat category) {
        if (!this.appliedCategories.Contains(category)) return;
        this.appliedCategories.Remove(category);
        CategoryStat[] appliedCategories = this.appliedCategories.ToArray();
        FilterStorage.SetCategories(appliedCategories);
        ApplyFilter(appliedCategories);
    }

    /// <summary>
    /// Duplicates are ignored, so adding a category that is already selected neither saves nor
    /// re-filters.
    /// </summary>
    private void AddAplliedCategory(CategoryStat category) {
        if (this.appliedCategories.Contains(category)) return;
        this.appliedCategories.Add(category);
        CategoryStat[] appliedCategories = this.appliedCategories.ToArray();
        FilterStorage.SetCategories(appliedCategories);
        ApplyFilter(appliedCategories);
    }

    /// <summary>
    /// Leaves All as the only selection, saved and applied, with only the All toggle on.
    /// </summary>
    private void ResetAppliedCategories() {
        this.appliedCategories.Clear();
        AddAplliedCategory(this.allCategory);
        SetAllCategoryFilters(false, isAllEnabled: true);
    }

    /// <summary>
    /// Scans every category without stopping, so with duplicate ids the last match wins; returns
    /// null for an empty name or when nothing matches.
    /// </summary>
    private CategoryStat GetCategory(string name) {
        CategoryStat targetCategory = null;
        if ((!string.IsNullOrEmpty(name)) && (this.categories != null) && (this.categories.Length >= 0)) {
            for (int i = 0; i < this.categories.Length; ++i) {
                CategoryStat category = this.categories[i];
                if (category.Id.Equals(name)) {
                    targetCategory = category;
                }
            }
        }
        return targetCategory;
    }
}
