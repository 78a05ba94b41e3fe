/*
 * At Start, swaps the dummy for the complete and tick objects when an ice cream has been saved.
 */
using UnityEngine;

public class MainMenuIceCream : MonoBehaviour
{
    public GameObject dummy;
    public GameObject complete;
    public GameObject tick;

    void Start()
    {
        if (IceCreamStorage.isInitialized)
        {
            dummy.SetActive(false);
            complete.SetActive(true);
            tick.SetActive(true);
        }
    }
}
