/*
 * Rebuilds and captures the decorated cake. LoadCake copies the two frosting sprites from
 * CakeStorage and hands its saved containers to the topping and candle Storage components. It then
 * instantiates one prefab per stored item with that item's position, scale and sprite. SaveCake
 * asks both Storage components to gather their items first, then writes the frostings and
 * containers back to CakeStorage.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cake : MonoBehaviour
{
    public Image _middleFrosting;
    public Image _topFrosting;
    public GameObject _prefab;
    public Storage storage;
    public Transform _container;

    public Storage candleStorage;
    public GameObject _candlePrefab;
    public Transform _candleContainer;

    void Start()
    {
        LoadCake();
    }

    public void LoadCake()
    {
        // Without a prior SaveCake the scene keeps its authored frosting and no items are spawned.
        if (!CakeStorage.isInitialized)
        {
            return;
        }

        // Setup cake
        _middleFrosting.sprite = CakeStorage._middleFrosting;
        _topFrosting.sprite = CakeStorage._topFrosting;

        // Set candles
        candleStorage.storage = CakeStorage._candleStorage;

        // Set toppings
        storage.storage = CakeStorage._storage;

        if (storage.storage != null)
        {
            foreach (ItemStorage item in storage.storage.items)
            {
                var itemObject = Instantiate(_prefab);
                // Passing false keeps the prefab's local values, so the stored Position and Scale
                // below are applied relative to the container.
                itemObject.transform.SetParent(_container, false);
                itemObject.transform.localPosition = item.Position;
                // Scale is one float used for both x and y; the two-argument Vector3 sets z to 0.
                itemObject.transform.localScale = new Vector3(item.Scale, item.Scale);

                Image image = itemObject.GetComponent<Image>();
                image.sprite = item.Image;
                image.SetNativeSize();
            }
        }

        if (candleStorage.storage != null)
        {
            foreach (ItemStorage item in candleStorage.storage.items)
            {
                var candleObject = Instantiate(_candlePrefab);
                candleObject.transform.SetParent(_candleContainer, false);
                candleObject.transform.localPosition = item.Position;
                candleObject.transform.localScale = new Vector3(item.Scale, item.Scale);

                Image image = candleObject.GetComponent<Image>();
                image.sprite = item.Image;
                image.SetNativeSize();
            }
        }
    }

    public void SaveCake()
    {
        storage.GetItems();
        candleStorage.GetItems();

        CakeStorage.SaveCake(_middleFrosting.sprite, _topFrosting.sprite, storage.storage, candleStorage.storage);
    }

    public void Reset()
    {
        CakeStorage.Reset();
    }
}
