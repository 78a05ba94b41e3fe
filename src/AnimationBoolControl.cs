/*
 * Sets a named Animator bool; ChangeKey first chooses which parameter name ChangeBool will write.
 */
using UnityEngine;

public class AnimationBoolControl : MonoBehaviour
{
    public Animator anim;

    public string boolName;

    public void ChangeKey(string boolKey)
    {
        boolName = boolKey;
    }

    public void ChangeBool(bool state)
    {
        anim.SetBool(boolName, state);
    }
}
