/*
 * Lets one static call enable or disable the Animator on each subscribed instance. Each instance
 * subscribes its Switch handler to a shared static event while enabled and unsubscribes when
 * disabled.
 */
using System;
using UnityEngine;

public class MenuAnimationQualityChanger : MonoBehaviour
{
    private Animator animator;

    public static void SwitchState(bool isEnabled)
    {
        // Copying the event to a local keeps the null check and the call on the same handler list,
        // even if a handler unsubscribes in between.
        var evt = onStateChangedEvent;
        if (evt != null) { evt(isEnabled); }
    }

    private static event Action<bool> onStateChangedEvent;

    void Awake()
    {
        animator = GetComponent<Animator>();
    }

    void OnEnable()
    {
        onStateChangedEvent += Switch;
    }

    void OnDisable()
    {
        onStateChangedEvent -= Switch;
    }

    void Switch(bool isEnabled)
    {
        if (animator != null)
        {
            animator.enabled = isEnabled;
        }
    }
}
