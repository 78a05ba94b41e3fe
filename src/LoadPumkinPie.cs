/*
 * Copies the saved decoration sprite onto the image at start. It does not check IsInitialized, so
 * a sprite kept after Reset still shows.
 */
using UnityEngine;

public class LoadPumkinPie : MonoBehaviour
{

    public UnityEngine.UI.Image Decoration;
    // Use this for initialization
    void Start()
    {
        Load();
    }

    public void Load()
    {
        if (Decoration != null)
        {
            Decoration.sprite = PumkinPieStorage.DecorationSprite;
        }
    }
}
