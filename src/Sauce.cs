/*
 * One layer of the pizza, cheese or sauce as chosen by the sauce flag. Selection shows a sprite,
 * fades it in and stores it in Pizza. Load reapplies stored sprites at full opacity, and Cook
 * crossfades to the cooked overlay.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Sauce : BaseObjective
{
    public float _fadeInSpeed;
    public bool sauce;
    public Image _cookedImage;

    private Image _image;
    private float _alpha;

    private void Awake()
    {
        _image = GetComponent<Image>();
    }

    public void Selection(Sprite sprite)
    {
        _image.sprite = sprite;
        _image.SetNativeSize();

        StartCoroutine(Fade());

        if (sauce)
        {
            Pizza.sauce = sprite;
        }
        else
        {
            Pizza.cheese = sprite;
        }
    }

    IEnumerator Fade()
    {
        _alpha = 0;

        // The objective completes only once alpha passes 0.99, and _fadeInSpeed must be positive
        // for that to happen.
        while (_alpha <= 0.99f)
        {
            _alpha += _fadeInSpeed * Time.deltaTime;
            _image.color = new Color(1, 1, 1, _alpha);
            yield return new WaitForEndOfFrame();
        }

        Complete();
    }

    public void Load()
    {
        if (sauce)
        {
            if (Pizza.sauce != null)
            {
                _image.sprite = Pizza.sauce;
                _image.color = Color.white;
            }          
        }
        else
        {
            if (Pizza.cheese != null)
            {
                _image.sprite = Pizza.cheese;
                _image.color = Color.white;

                // The cheese layer also restores its cooked overlay, and shows it only if the
                // pizza was already cooked.
                if (Pizza.cheeseCooked != null)
                {
                    _cookedImage.sprite = Pizza.cheeseCooked;

                    if (Pizza.isCooked)
                    {
                        _cookedImage.color = Color.white;
                        _cookedImage.SetNativeSize();
                    }

                }
            }              
        }
    }

    public void SetCookedSprite(Sprite cooked)
    {
        // PizzaState.Cook checks this value to decide whether the cheese cooks.
        Pizza.cheeseCooked = cooked;
    }

    public void Cook(float speed)
    {
        StartCoroutine(CookAnimation(speed));
    }

    IEnumerator CookAnimation(float speed)
    {
        Color colour = Color.white;
        float alpha = 0f;

        // At speed 2, the cooked image reaches full alpha and the raw one fades out in about half
        // a second. Pizza.isCooked is left to PizzaState.
        while (alpha <= 0.99f)
        {
            alpha += speed * Time.deltaTime;
            colour.a = alpha;
            _cookedImage.color = colour;

            colour.a = 1 - alpha;
            _image.color = colour;

            yield return new WaitForEndOfFrame();
        }
    }
}
