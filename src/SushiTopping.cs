/*
 * Data for one sushi ingredient: the ID saved by SushiSlots and its sprite.
 */
using UnityEngine;

public class SushiTopping : MonoBehaviour
{
	public int ID;
	public Sprite sprite;
}
