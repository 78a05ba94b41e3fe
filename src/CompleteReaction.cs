using UnityEngine;
using UnityEngine.Events;

public class CompleteReaction : Reaction
{
  [SerializeField] private GrilledCheeseCut _cut;
  [SerializeField] private UnityEvent _onComplete;

  private bool _objToCheck;
  /// <summary>
  /// Checks the flag every frame and clears it, so each set of done fires the event once.
  /// </summary>
  private void Update()
  {
    _objToCheck = _cut.done;
    if(_objToCheck == true)
    {
      _onComplete.Invoke();
    }

    _objToCheck = false;
    _cut.done = false;
  }
}
