/*
 * Static pie state: the decoration sprite and a saved flag. Reset clears the flag but keeps the
 * sprite.
 */
using UnityEngine;

public static class PumkinPieStorage {

    public static Sprite DecorationSprite;
    public static bool IsInitialized;

    public static void Save(Sprite decoration)
    {
        DecorationSprite = decoration;
        IsInitialized = true;
    }
    public static void Reset()
    {
        IsInitialized = false;
    }
}
