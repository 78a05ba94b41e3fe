/*
 * Sauce layer for pancakes. Choosing a sprite fades it in and saves it to PancakesStorage, while
 * Load restores a saved sprite at full opacity with no fade.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class PancakeSaus : BaseObjective
{

  
    [SerializeField]
    private float _fadeInSpeed;
    private Image _image;

    private float _alpha;

    [SerializeField]
    private bool _resetNativeSize = true;

    private void Awake()
    {
        _image = GetComponent<Image>();
    }

    public void Selection(Sprite sprite)
    {

        _image.sprite = sprite;

        // Native sizing is optional, so with it off the image keeps its laid-out size.
        if (_resetNativeSize)
        {
            _image.SetNativeSize();
        }

        StartCoroutine(Fade());
        PancakesStorage.Saus = sprite;
    }

    public void Load()
    {
        Sprite s = PancakesStorage.Saus;

        if(s != null)
        {
            SetSprite(s);
        }
    }

    private void SetSprite(Sprite sprite)
    {
        if (sprite == null)
        {
            return;
        }

        _image.sprite = sprite;
        _image.color = Color.white;

        if (_resetNativeSize)
        {
            _image.SetNativeSize();
        }
    }

    IEnumerator Fade()
    {
        _alpha = 0;

        // _fadeInSpeed must be positive for the loop to end. At speed 2 and 60 frames a second,
        // alpha rises about 0.033 per frame and passes 0.99 after roughly 30 frames.
        while (_alpha <= 0.99f)
        {
            _alpha += _fadeInSpeed * Time.deltaTime;
            _image.color = new Color(1, 1, 1, _alpha);
            yield return new WaitForEndOfFrame();
        }

        // The objective completes only when the fade ends.
        Complete();
    }
}
