/*
 * Scene hooks for the bonbons recipe: Save marks BonbonsStorage initialized, ResetProgress clears
 * its selections and toppings, and Load returns early when nothing is saved.
 */
using UnityEngine;

public class Bonbons : MonoBehaviour {

    void Start()
    {
        Load();
    }

    public void Load()
    {
        if (!BonbonsStorage.IsInitialized)
        {
            return;
        }
    }

    public void Save()
    {
        BonbonsStorage.Save();
    }

    public void ResetProgress()
    {
        BonbonsStorage.Reset();
    }
}
