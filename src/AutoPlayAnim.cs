/*
 * Plays the named Animator state each time the object is enabled.
 */
using UnityEngine;

public class AutoPlayAnim : MonoBehaviour {

    public Animator anim;
    public string animName = "egg";

    void OnEnable()
    {
        anim.Play(animName);
    }
}
