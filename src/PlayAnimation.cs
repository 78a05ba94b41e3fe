/*
 * Plays an Animator state and then waits, through the objective base, for the matching clip's
 * length plus an offset.
 */
using UnityEngine;
using UnityEngine.Events;

public class PlayAnimation : WaitObjective
{
  public UnityEvent OnStartEvent;
  [SerializeField] public Animator _animator;
  [SerializeField] public string _stateName = "pour1";

  [SerializeField] public float _timeOffset = .3f;

  public void Play()
  {
    // Reads the Animator from this object only when none is assigned in the Inspector.
    if(_animator == null)
    {
      _animator = GetComponent<Animator>();
    }

    _animator.Play(_stateName);

    // If no clip shares the state's name, the wait falls back to one second. For example, a 2 s
    // clip with the 0.3 offset waits 2.3 s.
    float length = 1;

    AnimationClip[] clips = _animator.runtimeAnimatorController.animationClips;

    if(clips != null && clips.Length > 0)
    {
      for(int i = 0; i < clips.Length; i++)
      {
        AnimationClip clip = clips[i];
        // Clips are matched by name, so the state and its clip must share one name.
        if(clip != null && clip.name.Equals(_stateName))
        {
          length = clip.length;
        }
      }
    }

    Debug.Log("Play Length : " + length);
    WaitFor(length + _timeOffset);
  }
}
