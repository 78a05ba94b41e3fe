/*
 * Holds one process-wide CategoryStat array between callers; GetCategories returns null until
 * SetCategories runs.
 */
using UnityEngine;

public static class FilterStorage
{
    private static CategoryStat[] savedCategories;

    public static void SetCategories(CategoryStat[] categories)
    {
        savedCategories = null;
        savedCategories = categories;
    }

    public static CategoryStat[] GetCategories()
    {
        return savedCategories;
    }
}
