/*
 * Rebuilds a saved bonbon when its scene starts, and does nothing unless BonbonsStorage is
 * initialized. SetMoldType shows only the mold for the stored MoldType, tints its chocolates, and
 * applies the top and swirl ids through that Mold. LoadDecorations then spawns one topping prefab
 * per stored entry under the container. The private helpers skip null Mold references, so an empty
 * inspector slot is ignored rather than failing.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoadBonbons : MonoBehaviour {

    public Mold MoldType_Flower;
    public Mold MoldType_Heart;
    public Mold MoldType_Round;

    [SerializeField]
    private GameObject _prefab;
    [SerializeField]
    private Transform _container;

    private List<Topping> _toppingList;

    void Start()
    {
        // The list is created before Load runs, so LoadDecorations can always add to it.
        _toppingList = new List<Topping>();

        Load();
    }

    public void Load()
    {
        if(!BonbonsStorage.IsInitialized)
        {
            return;
        }

        SetMoldType();
        LoadDecorations();
    }

    private void LoadDecorations()
    {
        var list = BonbonsStorage.Toppings;
        int count = list.Count;

        if (count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                var topping = list[i];

                // Null entries are skipped, so fewer toppings can be spawned than are stored.
                if (topping != null)
                {
                    var toppingGameObject = Instantiate(_prefab);
                    // The position is read from the Topping only after Initialization and set
                    // after parenting, so it is local to the container.
                    toppingGameObject.transform.SetParent(_container, false);
                    Topping t = toppingGameObject.GetComponent<Topping>();
                    t.Initialization(topping);
                    toppingGameObject.transform.localPosition = t.GetPosition();

                    _toppingList.Add(t);
                }
            }
        }
    }

    private void SetMoldType()
    {
        MoldType moldType = BonbonsStorage.MoldTypeUsed;
        ChocolateType chocolateType = BonbonsStorage.ChocolateTypeUsed;
        int chocolateTop = BonbonsStorage.ChocolateTop;
        int swirl = BonbonsStorage.Swirl;
        Mold moldToUse = null;

        switch (moldType)
        {
            case MoldType.Flower:

                moldToUse = MoldType_Flower;

                SetMoldState(MoldType_Heart, false);
                SetMoldState(MoldType_Round, false);

                break;
            case MoldType.Heart:

                moldToUse = MoldType_Heart;

                SetMoldState(MoldType_Flower, false);
                SetMoldState(MoldType_Round, false);

                break;
            case MoldType.Round:

                moldToUse = MoldType_Round;

                SetMoldState(MoldType_Flower, false);
                SetMoldState(MoldType_Heart, false);

                break;

            // MoldType.None, which Reset stores, or any other unmatched value hides all three
            // molds and leaves moldToUse null, so nothing below runs.
            default:

                SetMoldState(MoldType_Flower, false);
                SetMoldState(MoldType_Heart, false);
                SetMoldState(MoldType_Round, false);

                break;
        }

        if (moldToUse != null)
        {
            SetMoldState(moldToUse, true);

            ChangeMold(moldToUse, chocolateType);

            // Zero is the value Reset stores, so a zero top means none was chosen and the helper
            // is not called; the swirl follows the same rule.
            if(chocolateTop != 0)
            {
                SetTopId(moldToUse, chocolateTop);
            }

            if(swirl != 0)
            {
                SetSwirlId(moldToUse, swirl);
            }
        }
    }

    private void SetMoldState(Mold mold, bool state)
    {
        if(mold == null)
        {
            return;
        }

        if(state)
        {
            mold.Enable();
        }
        else
        {
            mold.Disable();
        }
    }

    private void ChangeMold(Mold mold, ChocolateType chocolateType)
    {
        if (mold == null)
        {
            return;
        }

        mold.Change(chocolateType);
    }

    private void SetTopId(Mold mold, int id)
    {
        if (mold == null)
        {
            return;
        }

        mold.SetTop(id);
    }

    private void SetSwirlId(Mold mold, int id)
    {
        if (mold == null)
        {
            return;
        }

        mold.SetSwirl(id);
    }
}
