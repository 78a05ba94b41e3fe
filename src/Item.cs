/*
 * At Start, records a placed item's local position, x scale and sprite in an ItemStorage, and
 * refreshes the position and scale whenever Moved is called. Storage reads this record.
 */
using UnityEngine;
using UnityEngine.UI;

public class Item : MonoBehaviour
{
	private ItemStorage _storageInfo;
	public Image _image;

	private void Start ()
	{
		_storageInfo = new ItemStorage (transform.localPosition, transform.localScale.x, _image.sprite);
	}

	/// <summary>
	/// calls when the item passed the DragReaction.OnEndDrag
	/// </summary>
	public void Moved ()
	{
		_storageInfo.Position = transform.localPosition;
		_storageInfo.Scale = transform.localScale.x;
	}

	public ItemStorage GetItemInformation ()
	{
		return _storageInfo;
	}
}
