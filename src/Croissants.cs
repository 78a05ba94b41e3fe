/*
 * Scene hooks that save or reset the croissant completion flag; Load only checks that flag.
 */
using UnityEngine;

public class Croissants : MonoBehaviour 
{
  void Start()
  {
    Load();
  }

  public void Load()
  {
    if(CroissantsStorage.IsInitialized == false)
    {
      return;
    }
  }

  public void Save()
  {
    CroissantsStorage.Save();
  }

  public void ResetProgress()
  {
    CroissantsStorage.Reset();
  }
}
