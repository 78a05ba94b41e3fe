/*
 * At Start, swaps the dummy for the complete and tick objects when a milkshake has been saved.
 */
using UnityEngine;

public class MainMenuMilkShake : MonoBehaviour
{
    public GameObject dummy;
    public GameObject complete;
    public GameObject tick;

    void Start()
    {
        if (SavedMilkshake.isInitialized)
        {
            dummy.SetActive(false);
            complete.SetActive(true);
            tick.SetActive(true);
        }
    }
}
