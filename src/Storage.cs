using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Collects ItemStorage records from direct children that carry an Item.
/// </summary>
public class Storage : MonoBehaviour
{
    public StorageContainer storage;
    private List<ItemStorage> itemList;

    void Awake()
    {
        // The list lives for the component's lifetime, so calling GetItems twice adds the children
        // a second time.
        itemList = new List<ItemStorage>();
    }

    public void GetItems ()
    {
        storage = new StorageContainer ();

        foreach (Transform child in transform)
        {
            var item = child.GetComponent<Item> ();

            if (item != null)
            {
                itemList.Add (item.GetItemInformation ());
            }
        }
        
        // The new container shares this list, so later calls also change containers already saved.
        storage.items = itemList;
    }
}

public class StorageContainer
{
    public List<ItemStorage> items;
}
