/*
 * Shows a chosen sprite at native size on the image. When deactivateDuplicate is set, choosing the
 * sprite already shown toggles this object's visibility instead.
 */
using UnityEngine;
using UnityEngine.UI;
public class SwitchSprite : MonoBehaviour
{
    public Image image;
    public bool deactivateDuplicate = true;

    public void ChangeImage(Sprite sprite)
    {
        if (sprite == image.sprite && deactivateDuplicate)
        {
            gameObject.SetActive(!gameObject.activeSelf);
            return;
        }

        gameObject.SetActive(true);
        image.sprite = sprite;
        image.SetNativeSize();
    }
}
