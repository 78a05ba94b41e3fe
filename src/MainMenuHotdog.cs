/*
 * At Start, replaces the dummy with the complete and tick objects once a hotdog has been saved.
 */
using UnityEngine;

public class MainMenuHotdog : MonoBehaviour
{
    public GameObject dummy;
    public GameObject complete;
    public GameObject tick;

    void Start()
    {
        if (Hotdog.isDone)
        {
            dummy.SetActive(false);
            complete.SetActive(true);
            tick.SetActive(true);
        }
    }
}
