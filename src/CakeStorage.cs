/*
 * Static holder that keeps the cake in memory between scenes. SaveCake stores the frosting sprites
 * and both item containers and sets isInitialized. Reset only lowers that flag, which Cake and
 * MainMenuCake check before reading the rest.
 */
using UnityEngine;

public static class CakeStorage {

    public static Sprite _middleFrosting;
    public static Sprite _topFrosting;
    public static StorageContainer _storage;
    public static StorageContainer _candleStorage;

    // Initialized check
    public static bool isInitialized = false;

    public static void SaveCake(Sprite middleFrosting, Sprite topFrosting, StorageContainer storage, StorageContainer candleStorage)
    {
        _middleFrosting = middleFrosting;
        _topFrosting = topFrosting;
        _storage = storage;
        _candleStorage = candleStorage;
        isInitialized = true;
    }

    public static void Reset()
    {
        isInitialized = false;
    }
}
