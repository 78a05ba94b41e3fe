/*
 * Flips this object's own active flag each time the method is called.
 */
using UnityEngine;

public class Toggle : MonoBehaviour
{
    public void ToggleActiveState()
    {
        gameObject.SetActive(!gameObject.activeSelf);
    }
}
