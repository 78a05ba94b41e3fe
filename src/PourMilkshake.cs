/*
 * Pour tints the milkshake image, disables dragging and plays the filling animation. After
 * waitTime seconds, a coroutine re-enables dragging and plays the filled state.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PourMilkshake : MonoBehaviour
{
    public Animator anim;
    public Color colour;
    public Image milkShake;
    public DragReaction dragReaction;
    public float waitTime = 0.3f;

    public void Pour()
    {
        milkShake.color = colour;
        dragReaction.ActiveState = false;
        anim.Play("GlassFilling");
        StartCoroutine(Wait());
    }


    IEnumerator Wait()
    {
        yield return new WaitForSeconds(waitTime);
        dragReaction.ActiveState = true;
        anim.Play("Filled");
    }
}
