/*
 * Forwards UI choices into BonbonsStorage's static fields. Integer arguments are cast to MoldType
 * or ChocolateType, top and swirl ids are stored as they are, and toppings reach its list through
 * the AddTopping override.
 */
using UnityEngine;

public class AddToBonbons : AddToPastaBase {

    public void SetMoldType(int moldType)
    {
        BonbonsStorage.MoldTypeUsed = (MoldType)moldType;
    }

    public void SetChocolateTypeUsed(int chocolateType)
    {
        BonbonsStorage.ChocolateTypeUsed = (ChocolateType)chocolateType;
    }

    public void SetChocolateTop(int id)
    {
        BonbonsStorage.ChocolateTop = id;
    }

    public void SetChocolateSwirl(int id)
    {
        BonbonsStorage.Swirl = id;
    }

    protected override void AddTopping(Topping topping)
    {
        BonbonsStorage.AddTopping(topping);
    }
}
