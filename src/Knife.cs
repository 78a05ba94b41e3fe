/*
 * Declares an empty component with no behavior beyond its MonoBehaviour base.
 */
using UnityEngine;

public class Knife : MonoBehaviour
{
}
