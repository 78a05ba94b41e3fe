/*
 * Marks a collider as a paint source; PaintObjective copies its color into the brush.
 */
using UnityEngine;

public class PaintColor : MonoBehaviour {

    public Color color;
}
