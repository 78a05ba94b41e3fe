/*
 * GetItems snapshots the ItemStorage record of each direct child that carries an Item into a fresh
 * StorageContainer, replacing the previous one. Children without an Item are skipped, and
 * grandchildren aren't visited.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Storage : MonoBehaviour
{
    public StorageContainer storage;
    private List<ItemStorage> itemList;

    void Awake()
    {
        itemList = new List<ItemStorage>();
    }

    public void GetItems ()
    {
        storage = new StorageContainer ();
        itemList = new List<ItemStorage>();

        foreach (Transform child in transform)
        {
            var item = child.GetComponent<Item> ();

            if (item != null)
            {
                itemList.Add (item.GetItemInformation ());
            }
        }

        storage.items = itemList;
    }
}

/// <summary>
/// Wrapper around the item list that is handed to the static stores and read back when loading.
/// </summary>
public class StorageContainer
{
    public List<ItemStorage> items;
}
