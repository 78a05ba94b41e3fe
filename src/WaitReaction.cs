/*
 * Each time the component is enabled, it schedules OnComplete to fire WaitTime seconds later
 * through name-based Invoke, so the Complete method must keep its name.
 */
using UnityEngine;
using UnityEngine.Events;

public class WaitReaction : Reaction
{
    public UnityEvent OnComplete;

    public float WaitTime = 2f;

    private void OnEnable()
    {
        Invoke("Complete", WaitTime);
    }

    private void Complete ()
    {
        if (OnComplete != null)
        {
            OnComplete.Invoke();
        }
    }

}
