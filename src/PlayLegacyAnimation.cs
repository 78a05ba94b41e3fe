/*
 * Plays a named legacy Animation clip and fires OnStartEvent. It then waits for the length of the
 * component's default clip plus an offset.
 */
using UnityEngine;
using UnityEngine.Events;

public class PlayLegacyAnimation : WaitObjective
{
  public UnityEvent OnStartEvent;
  public Animation Animation;
  public string AnimationName;
  public float WaitOffset = .3f;

  public void Play()
  {
    // Without an animation or a name, nothing plays and no wait starts.
    if(Animation == null || string.IsNullOrEmpty(AnimationName))
      return;

    float animationTime = 0;

    Animation.Play(AnimationName);

    if(OnStartEvent != null)
    {
      OnStartEvent.Invoke();
    }

    if(Animation.clip != null)
    {
      animationTime = Animation.clip.length;
    }
    
    WaitFor(animationTime + WaitOffset);
  }

  private void Awake()
  {
    // Uses the Animation on this object when none is assigned.
    if(Animation == null)
      Animation = GetComponent<Animation>();
  }
}
