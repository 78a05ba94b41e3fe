/*
 * On start, shows the sauce and lemon images with the sprites chosen earlier. This happens only
 * after fish-stick storage was saved, and only for sprites that are set.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadFishsticks : MonoBehaviour
{
  [SerializeField] private Image _sauceImage;
  [SerializeField] private Image _lemonImage;

  private void Start()
  {
    Load();
  }

  public void Load()
  {
    if(FishSticksStorage.IsInitialized == false)
    {
      return;
    }

    Sprite sauceSprite = FishSticksStorage.Sauce;
    Sprite lemonSprite = FishSticksStorage.Lemon;

    // A null sprite leaves its image in whatever state the scene gave it.
    if(sauceSprite != null)
    {
      _sauceImage.sprite = sauceSprite;
      if(_sauceImage != null)
        _sauceImage.gameObject.SetActive(true);
    }

    if(lemonSprite != null)
    {
      _lemonImage.sprite = lemonSprite;
      if(_lemonImage != null)
        _lemonImage.gameObject.SetActive(true);
    }
  }
}
