/*
 * Reveals this object's Image the first time a collider carrying Pastry enters its trigger, then
 * raises OnTriggered; later hits do nothing while the image stays enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class PastryBehaviour : MonoBehaviour {

    #region Varaibles

    private Image _image;

    public UnityEvent OnTriggered;

    #endregion

    #region Methods

    void Awake()
    {
        _image = GetComponent<Image>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        Pastry pastry = other.gameObject.GetComponent<Pastry>();

        if (pastry != null)
        {
            if(!_image.enabled)
            {
                _image.enabled = true;

                if (OnTriggered != null)
                {
                    OnTriggered.Invoke();
                }
            }
        }
    }

    #endregion
}
