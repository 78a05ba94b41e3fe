/*
 * Save and ResetProgress toggle ChristmasHamStorage.IsInitialized; neither touches the topping
 * list, and Load only returns early when nothing is saved.
 */
using UnityEngine;

public class ChristmasHam : MonoBehaviour {

    void Start()
    {
        Load();
    }

    public void Load()
    {
        if (!ChristmasHamStorage.IsInitialized)
        {
            return;
        }
    }

    public void Save()
    {
        ChristmasHamStorage.Save();
    }

    public void ResetProgress()
    {
        ChristmasHamStorage.Reset();
    }
}
