/*
 * A topping on a dish keeps its data in a ToppingStorage record that the static stores share by
 * reference, so moving or cooking it updates the saved list directly. Spawned toppings get a new
 * record, loaded ones reuse the stored record, and toppings placed in the scene build theirs on
 * their first move. Leaving the trigger area removes the record and destroys the object.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class Topping : MonoBehaviour
{

    public ToppingStorage _topping;
    public Image _image;
    public Image _cookedImage;
    [SerializeField]
    private PastaType _pastaType;
    private bool isInit;

    public Vector3 GetPosition()
    {
        return _topping.position;
    }

    #region type
    public enum PastaType
    {
        Spaghetti,
        Macaroni
    }
    #endregion

    public void Initialization(Sprite unCooked, Sprite cooked, Vector3 pos, float scale, bool isCooked)
    {
        _topping = new ToppingStorage();
        _topping.Initialization(unCooked, cooked, pos, scale, isCooked);

        _image = GetComponent<Image>();

        _image.sprite = unCooked;
        _cookedImage.sprite = cooked;

        // A cooked topping shows only its cooked image; a raw one hides the cooked image until
        // Cook runs.
        if (isCooked)
        {
            _cookedImage.color = Color.white;
            Color c = Color.white;
            c.a = 0;
            _image.color = c;
        }
        else
        {
            Color c = Color.white;
            c.a = 0;
            _cookedImage.color = c;
        }

        _image.SetNativeSize();
        _cookedImage.SetNativeSize();
        // The scale comes from the record and is applied equally to x and y.
        transform.localScale = new Vector3(_topping.scale, _topping.scale, 1f);
        isInit = true;
    }

    public void Initialization(ToppingStorage topping)
    {
        // The same object is kept, so later position and cooked changes write into the stored
        // list.
        _topping = topping;
        _image = GetComponent<Image>();

        _image.sprite = topping.unCooked;
        _cookedImage.sprite = topping.cooked;

        if (topping.isCooked)
        {
            _cookedImage.color = Color.white;
            Color c = Color.white;
            c.a = 0;
            _image.color = c;
        }
        else
        {
            Color c = Color.white;
            c.a = 0;
            _cookedImage.color = c;
        }

        _image.SetNativeSize();
        _cookedImage.SetNativeSize();
        transform.localScale = new Vector3(_topping.scale, _topping.scale, 1f);
        isInit = true;
    }

    public void Moved()
    {
        // A topping placed in the scene has no record yet. It builds one from its current image,
        // position and x scale, then joins the Spaghetti or Macaroni list according to its pasta
        // type.
        if (!isInit)
        {
            _topping = new ToppingStorage();
            _topping.Initialization(_image.sprite, _image.sprite, transform.localPosition, transform.localScale.x, false);

            if (_pastaType == PastaType.Spaghetti)
            {
                Spaghetti.AddTopping(this);
            }
            if (_pastaType == PastaType.Macaroni)
            {
                Macaroni.AddTopping(this);
            }

            isInit = true;
        }

        // This runs on every move, so the record follows the topping.
        _topping.position = transform.localPosition;
    }

    public void Cook(float speed)
    {
        StartCoroutine(CookAnimation(speed));
    }

    IEnumerator CookAnimation(float speed)
    {
        Color colour = Color.white;
        float alpha = 0f;

        // Crossfade: the cooked alpha rises while the raw alpha falls. At speed 4 it ends in about
        // a quarter second.
        while (alpha <= 0.99f)
        {
            alpha += speed * Time.deltaTime;
            colour.a = alpha;
            _cookedImage.color = colour;

            colour.a = 1 - alpha;
            _image.color = colour;

            yield return new WaitForEndOfFrame();
        }

        // The record is marked cooked only at the end, so a reload shows the cooked image
        // directly.
        if (_topping != null)
        {
            _topping.isCooked = true;
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        //remove Topping from storage
        Pizza.RemoveTopping(this);

        // Pizza has already been tried above; removing a record a list lacks does nothing, so
        // every store can be tried.
        if (_pastaType == PastaType.Spaghetti)
        {
            Spaghetti.RemoveTopping(this);
        }
        if (_pastaType == PastaType.Macaroni)
        {
            Macaroni.RemoveTopping(this);
        }

        Destroy(gameObject);
    }

}


/// <summary>
/// Plain data for one topping: both sprites, the local position in its container, a uniform scale
/// and the cooked state.
/// </summary>
public class ToppingStorage
{
    public Sprite unCooked;
    public Sprite cooked;
    public Vector3 position;
    public float scale;
    public bool isCooked;

    public void Initialization(Sprite unCooked, Sprite cooked, Vector3 pos, float scale, bool isCooked)
    {
        this.unCooked = unCooked;
        this.cooked = cooked;
        position = pos;
        this.isCooked = isCooked;
        this.scale = scale;
    }
}
