/*
 * Rebuilds a saved Easter egg on start. It spawns one topping prefab per stored entry, tints each
 * egg part from the stored egg colours and shows one row of stripes coloured from the stored
 * stripe colours. Nothing happens until Easter storage has been saved.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class LoadEasterToppings : MonoBehaviour
{
  [SerializeField] private GameObject _prefab;
  [SerializeField] private Transform _container;
  private List<Topping> _toppings;

  public Image[] eggParts;
  public Image[] stripes;

  private void Start()
  {
    _toppings = new List<Topping>();
    Load();
  }

  public void Load()
  {
    if(EasterStorage.IsInitialized == false)
      return;

    # region eggs loading

    List<ToppingStorage> toppings = EasterStorage.Toppings;
    int length = toppings.Count;
    Debug.Log("toppings length : " + toppings.Count);

    for(int i = 0; i < length; i++)
    {
      ToppingStorage topping = toppings[i];
      // Null entries are skipped instead of being spawned.
      if(topping == null)
        continue;

      GameObject toppingGO = Instantiate(_prefab);
      toppingGO.transform.SetParent(_container, false);
      Topping toppingScript = toppingGO.GetComponent<Topping>();

      toppingScript.Initialization(topping);
      toppingGO.transform.localPosition = toppingScript.GetPosition();

      _toppings.Add(toppingScript);
    }

    #endregion

    #region apply colors

    for(int i = 0; i < eggParts.Length; i++)
    {
      // Egg parts map one to one onto the three stored colours, so there must be no more than
      // three.
      eggParts[i].color = EasterStorage.EggColors[i];
    }

    for(int i = 0; i < stripes.Length; i++)
    {
      // Stripes come in rows of three: indices 0 to 2 for Top, 3 to 5 for Middle and 6 onward for
      // Bottom. For example, with type Middle, stripe 4 takes colour 4 - 3 = 1.
      if(EasterStorage.StripeType == EasterStorage.Top && i < 3)
      {
        // The stripe's parent is what gets activated, which makes the whole stripe group visible.
        stripes[i].transform.parent.gameObject.SetActive(true);
        stripes[i].color = EasterStorage.StripeColors[i];
      }

      if(EasterStorage.StripeType == EasterStorage.Middle && i >= 3 && i < 6)
      {
        stripes[i].transform.parent.gameObject.SetActive(true);
        stripes[i].color = EasterStorage.StripeColors[i - 3];
      }

      if(EasterStorage.StripeType == EasterStorage.Bottom && i >= 6)
      {
        stripes[i].transform.parent.gameObject.SetActive(true);
        stripes[i].color = EasterStorage.StripeColors[i - 6];
      }
    }

    #endregion
  }
}
