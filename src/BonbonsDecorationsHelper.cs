/*
 * Applies a chosen chocolate top or swirl to a set of Images. Each setter maps the integer id
 * through an enum to one of the assigned sprites and records the id in AddToBonbons. It then gives
 * that sprite to every listed Image and activates it. Mold calls these setters when LoadBonbons
 * rebuilds a saved bonbon.
 */
using UnityEngine;
using UnityEngine.UI;

public class BonbonsDecorationsHelper : MonoBehaviour {

        public AddToBonbons AddToBonbons;

        public Sprite DarkTop;
        public Sprite WhiteTop;

        public Sprite BananaSwirl;
        public Sprite ChocolateSwirl;
        public Sprite StrawberrySwirl;

        public Image[] ChocolateTop;
        public Image[] Swirl;

    public void SetChocolateTop(int id)
    {
        Sprite spriteTocChanage = null;
        // ChocolateTop here is the enum, and the global:: prefix in the cases below is needed
        // because the Image[] field of the same name hides that enum inside this class.
        ChocolateTop chocolateTopUsed = (ChocolateTop)id;

        switch(chocolateTopUsed)
        {
            case global::ChocolateTop.Dark:
                spriteTocChanage = DarkTop;
                break;
            case global::ChocolateTop.White:
                spriteTocChanage = WhiteTop;
                break;
            default:
                break;
        }

        // The id is stored even when it matched no sprite, as 0 after a reset does, so storage
        // follows the choice while the images stay as they were.
        AddToBonbons.SetChocolateTop(id);

        int length = ChocolateTop.Length;

        if(length > 0 && spriteTocChanage != null)
        {
            for(int i = 0; i < length; i++)
            {
                Image image = ChocolateTop[i];
                image.sprite = spriteTocChanage;

                image.gameObject.SetActive(true);
            }
        }
    }

    public void SetChocolateSwirl(int id)
    {
        Sprite spriteTocChanage = null;
        // Same flow as the top: an id with no matching SwirlTop case is still stored but changes
        // no image.
        SwirlTop swirlTopUsed = (SwirlTop)id;

        switch(swirlTopUsed)
        {
            case SwirlTop.Banana:
                spriteTocChanage = BananaSwirl;
                break;
            case SwirlTop.Chocolate:
                spriteTocChanage = ChocolateSwirl;
                break;
            case SwirlTop.Strawberry:
                spriteTocChanage = StrawberrySwirl;
                break;
            default:
                break;
        }

        AddToBonbons.SetChocolateSwirl(id);

        int length = Swirl.Length;

        if(length > 0 && spriteTocChanage != null)
        {
            for (int i = 0; i < length; i++)
            {
                Image image = Swirl[i];
                image.sprite = spriteTocChanage;

                image.gameObject.SetActive(true);
            }
        }
    }
}
