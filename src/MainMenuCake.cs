/*
 * On start, swaps the placeholder for the completed cake art and tick when CakeStorage holds a
 * saved cake; otherwise the scene's setup stays.
 */
using UnityEngine;

public class MainMenuCake : MonoBehaviour {
    public GameObject dummy;
    public GameObject complete;
    public GameObject tick;

    void Start()
    {
        if (CakeStorage.isInitialized)
        {
            dummy.SetActive(false);
            complete.SetActive(true);
            tick.SetActive(true);
        }
    }
}
