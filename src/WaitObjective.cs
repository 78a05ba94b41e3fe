/*
 * WaitFor starts a coroutine that calls the inherited Complete after the given number of seconds.
 */
using System.Collections;
using UnityEngine;

public class WaitObjective : BaseObjective
{
    public void WaitFor (float time)
    {
        StartCoroutine (Wait (time));
    }

    private IEnumerator Wait (float wait)
    {
        yield return new WaitForSeconds (wait);
        Complete ();
    }

}
