/*
 * Scene hooks that save or reset the fish-stick completion flag; Load only checks that flag.
 */
using UnityEngine;

public class FishSticks : MonoBehaviour 
{
  void Start()
  {
    Load();
  }

  public void Load()
  {
    if(FishSticksStorage.IsInitialized == false)
    {
      return;
    }
  }

  public void Save()
  {
    FishSticksStorage.Save();
  }

  public void ResetProgress()
  {
    FishSticksStorage.Reset();
  }
}
