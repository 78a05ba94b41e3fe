/*
 * One bonbon mold view. Enable and Disable toggle its GameObject, and Change gives every
 * Chocolates image the sprite for a chocolate type. SetTop and SetSwirl pass ids to the
 * decorations helper when one is assigned. LoadBonbons drives it when restoring a saved bonbon.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mold : MonoBehaviour {
    public Sprite Dark;
    public Sprite Milk;
    public Sprite White;
    public Image[] Chocolates;
    public BonbonsDecorationsHelper Helper;

    public void Enable()
    {
        this.gameObject.SetActive(true);
    }

    public void Disable()
    {
        this.gameObject.SetActive(false);
    }

    public void Change(ChocolateType chocolateType)
    {
        int length = Chocolates.Length;
        Sprite spriteToChange = null;

        switch(chocolateType)
        {
            case ChocolateType.Dark:
                spriteToChange = Dark;
                break;

            case ChocolateType.Milk:
                spriteToChange = Milk;
                break;

            case ChocolateType.White:
                spriteToChange = White;
                break;

            // None or any unlisted type leaves every image unchanged, since the loop below only
            // runs with a sprite.
            default:
                spriteToChange = null;
                break;
        }

        if (length > 0 && spriteToChange != null)
        {
            for (int i = 0; i < length; i++)
            {
                Image image = Chocolates[i];
                image.sprite = spriteToChange;
            }
        }

        Debug.Log(this + " Mold - length " + length + " - ChocolateType " + chocolateType + " - Sprite " + spriteToChange); 
    }

    public void SetTop(int id)
    {
        // Without a helper the id is dropped and not recorded anywhere.
        if (Helper != null)
        {
            Helper.SetChocolateTop(id);
        }
    }

    public void SetSwirl(int id)
    {
        if (Helper != null)
        {
            Helper.SetChocolateSwirl(id);
        }
    }
}
