using UnityEngine;

/// <summary>
/// Scene-side wrapper that forwards save and reset to OmeletteStorage.
/// </summary>
public class Omelettes : MonoBehaviour
{
    public void AddToFillingCount()
    {
        // Reset clears it; removing a filling sets it to the fillings left.
        OmeletteStorage.fillingCount++;
    }
    void Start ()
    {
        Load();
	}

    public void Load()
    {
        if(!OmeletteStorage.IsInitialized)
        {
            return;
        }
    }
    public void Save()
    {
        OmeletteStorage.Save();
    }
    public void ResetProgress()
    {
        OmeletteStorage.Reset();
    }
}
