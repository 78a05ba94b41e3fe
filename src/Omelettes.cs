using UnityEngine;

/// <summary>
/// Scene-side wrapper that forwards save and reset to OmeletteStorage.
/// </summary>
public class Omelettes : MonoBehaviour
{
    public void AddToFillingCount()
    {
        // This counter is not cleared by Reset, so it keeps growing across visits.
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
