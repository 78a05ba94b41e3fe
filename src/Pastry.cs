/*
 * Empty marker component that PastryBehaviour looks for on colliding objects.
 */
using UnityEngine;

public class Pastry : MonoBehaviour {
}
