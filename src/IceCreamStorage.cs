/*
 * Static slot for the saved sauce and item list. Reset only clears the flag, leaving the old
 * values until the next save overwrites them.
 */
using UnityEngine;

public static class IceCreamStorage
{
    public static Sprite _sauce;
    public static StorageContainer _storage;
    public static bool isInitialized;

    public static void SaveIceCream (Sprite sauce, StorageContainer storage)
    {
        _sauce = sauce;
        _storage = storage;

        isInitialized = true;
    }

    public static void Reset()
    {
        isInitialized = false;
    }
}
