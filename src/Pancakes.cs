/*
 * Forwards the save and reset buttons to PancakesStorage. Its load step only checks the saved
 * flag.
 */
using UnityEngine;

public class Pancakes : MonoBehaviour
{
    void Start ()
    {
        LoadPancakes();
	}

    public void LoadPancakes()
    {
        if (!PancakesStorage.IsInitialized)
        {
            return;
        }
    }
    public void Save()
    {
        PancakesStorage.Save();
    }
    public void Reset()
    {
        PancakesStorage.Reset();
    }

}
