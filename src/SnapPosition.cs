/*
 * Moves the referenced transform onto this object's world position, not the other way round.
 */
using UnityEngine;

public class SnapPosition : MonoBehaviour
{
    public Transform position;

    public void Snap()
    {
       position.position = transform.position;
    }
}
