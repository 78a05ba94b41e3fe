/*
 * Saves and restores a milkshake through static SavedMilkshake. SaveMilkshake collects placed
 * items through Storage and records the cream and straw state, while SetFlavour stores the flavour
 * sprite separately. LoadMilkshake runs at Start, reapplies all of these, and spawns one prefab
 * per saved item.
 */
using UnityEngine;
using UnityEngine.UI;

public class Milkshake : MonoBehaviour
{
    public GameObject cream;
    public Storage storage;
    public Image straw;
    public Image flavour;

    public GameObject _prefab;
    public Transform container;

    void Start()
    {
        LoadMilkshake();
    }

    public void LoadMilkshake()
    {
        // The flavour is applied whenever one is stored, even before a full save, because
        // SetFlavour writes it independently of isInitialized.
        if (SavedMilkshake._flavour != null)
        {
            flavour.sprite = SavedMilkshake._flavour;
        }
        if (SavedMilkshake.isInitialized)
        {
            cream.SetActive(SavedMilkshake._cream);
            storage.storage = SavedMilkshake._storage;
            straw.gameObject.SetActive(SavedMilkshake._showStraw);
            straw.sprite = SavedMilkshake._straw;
            // Resizes the straw to the loaded sprite's pixel size.
            straw.SetNativeSize();

            Debug.Log("Loading now: " + (storage.storage != null ? storage.storage.items.Count : 0));

            //Load the stuff
            if (storage.storage != null)
            {
                foreach (var item in storage.storage.items)
                {
                    GameObject o = Instantiate(_prefab);
                    o.transform.SetParent(container, false);
                    o.transform.localPosition = item.Position;
                    // Items scale equally in x and y; z becomes 0.
                    o.transform.localScale = new Vector3(item.Scale, item.Scale);

                    var image = o.GetComponent<Image>();
                    image.sprite = item.Image;
                    image.SetNativeSize();
                }
            }
        }
    }


    public void SaveMilkshake()
    {
        // GetItems must come first, because it replaces storage.storage with a fresh snapshot of
        // the Storage object's child items.
        storage.GetItems();
        SavedMilkshake.SaveMilkshake(cream.activeSelf, storage.storage, straw.sprite, straw.gameObject.activeSelf);
    }

    public void SetFlavour()
    {
        SavedMilkshake._flavour = flavour.sprite;
    }

    public void Reset()
    {
        SavedMilkshake.Reset();
    }
}
