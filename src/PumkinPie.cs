/*
 * Saves and restores the pie decoration. Save stores the image's current sprite and marks the pie
 * saved, LoadPie reapplies that sprite only when saved, and Reset clears just the flag.
 */
using UnityEngine;

public class PumkinPie : MonoBehaviour
{
    public UnityEngine.UI.Image Decoration;

    // Use this for initialization
    void Start ()
    {
        LoadPie();
    }
	
    public void LoadPie()
    {
        if(!PumkinPieStorage.IsInitialized)
        {
            return;
        }
  
        Decoration.sprite = PumkinPieStorage.DecorationSprite;
    }
    public void Save()
    {
        PumkinPieStorage.Save(Decoration.sprite);
    }
    public void Reset()
    {
        PumkinPieStorage.Reset();
    }
}
