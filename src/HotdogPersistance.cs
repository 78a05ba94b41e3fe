/*
 * Mirrors five topping objects to and from the static Hotdog store. SetHotdog snapshots which
 * objects are active, and GetHotdog applies a saved snapshot back to the scene objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class HotdogPersistance : MonoBehaviour
{
    public GameObject ketchup;
    public GameObject mayo;
    public GameObject mustard;
    public GameObject onions;
    public GameObject pickles;

    public void GetHotdog()
    {
        var hotDogProgress = Hotdog.GetHotdog();

        // Before anything has been saved the store is null, so the objects keep their scene
        // defaults.
        if (hotDogProgress == null)
        {
            Debug.LogWarning("Null hotdog");
            return;
        }

        ketchup.SetActive(hotDogProgress.ketchup);
        mayo.SetActive(hotDogProgress.mayo);
        mustard.SetActive(hotDogProgress.mustard);
        onions.SetActive(hotDogProgress.onions);
        pickles.SetActive(hotDogProgress.pickles);
    }

    public void SetHotdog()
    {
        // Uses activeSelf, the object's own flag, so a topping counts as present even under an
        // inactive parent.
        var storage = new HotdogStorage(
            ketchup.activeSelf,
            mayo.activeSelf,
            mustard.activeSelf,
            onions.activeSelf,
            pickles.activeSelf
            );

        Hotdog.SetHotdog(storage);
    }
}
