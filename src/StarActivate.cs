using UnityEngine;

/// <summary>
/// Turns particle emission on when the scene starts.
/// </summary>
public class StarActivate : MonoBehaviour
{

    public ParticleSystem _particle;

    // Use this for initialization
    void Start()
    {
        _particle.enableEmission = true;
    }
}
