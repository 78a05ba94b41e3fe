/*
 * Saves and restores an ice cream. SaveIceCream collects placed items through Storage and stores
 * them with the sauce sprite in static IceCreamStorage. LoadIceCream runs at Start, reapplies the
 * sauce, and spawns one prefab per saved item in the container.
 */
using UnityEngine;
using UnityEngine.UI;

public class IceCream : MonoBehaviour
{
    public Image _sauce;
    public Storage storage;
    public Transform _container;
    public GameObject _prefab;

    void Start()
    {
        LoadIceCream();
    }

    public void LoadIceCream()
    {
        // Until something has been saved, the scene keeps its default sauce and no items.
        if (!IceCreamStorage.isInitialized)
        {
            return;
        }

        _sauce.sprite = IceCreamStorage._sauce;
        storage.storage = IceCreamStorage._storage;


        //Load the stuff
        if (storage.storage != null)
        {
            foreach (var item in storage.storage.items)
            {
                GameObject o = Instantiate(_prefab);
                o.transform.SetParent(_container, false);
                o.transform.localPosition = item.Position;
                // Only one scale value is stored, so spawned items scale equally in x and y, with
                // z at 0.
                o.transform.localScale = new Vector3(item.Scale, item.Scale);

                var image = o.GetComponent<Image>();
                image.sprite = item.Image;
                image.SetNativeSize();
            }
        }
    }


    public void SaveIceCream()
    {
        // GetItems must run first, because it rebuilds storage.storage from the current children.
        storage.GetItems();
        IceCreamStorage.SaveIceCream(_sauce.sprite, storage.storage);
    }

    public void Reset()
    {
        IceCreamStorage.Reset();
    }
}
