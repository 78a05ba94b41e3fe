/*
 * Extends the Reaction activation flag so that each assignment also logs the value. It then raises
 * OnActivated for true or OnDeactivated for false.
 */
using UnityEngine.Events;
using UnityEngine;

public class ExecuteReaction : Reaction
{
    public override bool ActiveState {
        get {
            return base.ActiveState;
        }
        set {
            // The base value is stored before the events fire, so listeners reading ActiveState
            // see the new state. Events fire on every assignment, including repeats of the current
            // value.
            base.ActiveState = value;

            Debug.Log("ExecuteReaction activate : " + value);
            if (value)
            {
                Activated();
            }
            else
            {
                Deactivated();
            }
        }
    }

    public UnityEvent OnDeactivated;

    private void Deactivated ()
    {
        if (OnDeactivated != null) {
            OnDeactivated.Invoke ();
        }
    }

    public UnityEvent OnActivated;

    private void Activated ()
    {
        if (OnActivated != null) {
            OnActivated.Invoke ();
        }
    }
}
