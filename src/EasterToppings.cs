/*
 * Scene hooks that save or reset Easter storage; Load only checks the saved flag.
 */
using UnityEngine;

public class EasterToppings : MonoBehaviour
{
  private void Start()
  {
    Load();
  }

  public void Load()
  {
    if(EasterStorage.IsInitialized == false)
      return;
  }

  public void Save()
  {
    EasterStorage.Save();
  }

  public void ResetProgress()
  {
    EasterStorage.Reset();
  }
}
