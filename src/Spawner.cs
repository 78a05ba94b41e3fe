/*
 * Spawn creates a prefab instance in the container at the pointer's world position with local z
 * zeroed. It copies this spawner's x and y scale and gives the instance the configured sprite at
 * native size.
 */
using UnityEngine;
using UnityEngine.UI;

public class Spawner : MonoBehaviour {
    public GameObject _prefab;
	public Transform _container;
	public Sprite _sprite;

	public void Spawn ()
	{
		GameObject o = Instantiate (_prefab);
		o.transform.SetParent (_container, false);
        var v = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        v.z = 0;
        o.transform.position = v;
        o.transform.localPosition = new Vector3(o.transform.localPosition.x, o.transform.localPosition.y, 0); 
        o.transform.localScale = new Vector3( transform.localScale.x , transform.localScale.y );

		var image = o.GetComponent<Image> ();
		image.sprite = _sprite;
		image.SetNativeSize ();
	}
}
