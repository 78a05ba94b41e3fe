/*
 * Each frame, invokes the event if the assigned cut reports done, then clears that flag so the
 * event fires once per completion.
 */
using UnityEngine;
using UnityEngine.Events;

public class CompleteReaction : Reaction
{
  [SerializeField] private GrilledCheeseCut _cut;
  [SerializeField] private UnityEvent _onComplete;

  private bool _isCutDone;
  private void Update()
  {
    _isCutDone = _cut.done;
    if(_isCutDone == true)
    {
      _onComplete.Invoke();
    }

    _isCutDone = false;
    _cut.done = false;
  }
}
