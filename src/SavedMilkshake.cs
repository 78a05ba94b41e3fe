/*
 * Static milkshake state. SaveMilkshake stores the cream, the storage container and the straw
 * choice and marks the shake saved. The flavour is set separately, and Reset only clears the saved
 * flag.
 */
using UnityEngine;

public static class SavedMilkshake
{
    public static bool _cream;
    public static Sprite _straw = null;
    public static bool _showStraw;
    public static Sprite _flavour = null;
    public static StorageContainer _storage = null;
    public static bool isInitialized;

    public static void SaveMilkshake( bool cream, StorageContainer storage, Sprite straw, bool showStraw)
    {
       _cream = cream;
        _storage = storage;
        _straw = straw;
        _showStraw = showStraw;
        isInitialized = true;
    }

    public static void SetFlavour(Sprite flavour)
    {
        _flavour = flavour;
    }

    public static void Reset()
    {
        isInitialized = false;
    }
}
