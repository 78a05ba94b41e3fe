/*
 * Holds the last saved hotdog toppings in static state. Saving also sets isDone, which nothing
 * here clears.
 */
using UnityEngine;
using UnityEngine.UI;

public static class Hotdog
{
    private static HotdogStorage _hotDog;
    public static bool isDone;
    public static HotdogStorage GetHotdog ()
    {
        return _hotDog;
    }

    public static void SetHotdog (HotdogStorage hotDog)
    {
        isDone = true;
        _hotDog = hotDog;
    }
}
