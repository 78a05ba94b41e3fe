/*
 * Starts a pouring effect: it activates the object, raises OnStart, plays the particles and passes
 * WaitFor the particle duration plus an offset.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class PooringObjective : WaitObjective
{
    [Header("Uses the duration setting for objective completion")]
    public ParticleSystem _particleSystem;
    public UnityEvent OnStart;
    public float _timeOffset = -0.3f;

    public void StartPooring()
    {
        gameObject.SetActive(true);
        if (OnStart != null)
        {
            OnStart.Invoke();
        }

        _particleSystem.Play();
        // With a 2 second particle system and the default offset, WaitFor gets 1.7 seconds.
        WaitFor(_particleSystem.duration + _timeOffset);
    }


}
