/*
 * Raises TriggerEnter whenever any 2D collider enters this object's trigger.
 */
using UnityEngine;
using UnityEngine.Events;

public class OnEnterCollisionReaction : MonoBehaviour
{
    public UnityEvent TriggerEnter;


    void OnTriggerEnter2D(Collider2D col)
    {
        if (TriggerEnter != null)
        {
            TriggerEnter.Invoke();
        }

    }
}
