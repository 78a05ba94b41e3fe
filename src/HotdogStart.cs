/*
 * Restores saved hotdog toppings into the scene when it starts.
 */
using UnityEngine;
using UnityEngine.Events;

public class HotdogStart : MonoBehaviour
{
    public HotdogPersistance _hotdog;

    private void Start()
    {
        _hotdog.GetHotdog();
    }
}
