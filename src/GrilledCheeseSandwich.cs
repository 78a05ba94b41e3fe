/*
 * Forwards Save and ResetProgress to the static GrilledCheeseSandwichStorage, whose flag and
 * toppings outlive scene loads because they are static.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class GrilledCheeseSandwich : MonoBehaviour
{
    void Start ()
    {
        Load();
    }

    public void Load()
    {
        if (!GrilledCheeseSandwichStorage.IsInitialized)
        {
            return;
        }
    }

    public void Save()
    {
        GrilledCheeseSandwichStorage.Save();
    }

    public void ResetProgress()
    { 
        GrilledCheeseSandwichStorage.Reset();
    }
}
