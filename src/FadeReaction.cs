/*
 * Fades an Image's alpha up or down each frame while the inherited _isActive flag is set and the
 * image is enabled, moving _speed alpha units per second. It raises _onComplete when alpha reaches
 * its end. Awake picks the image and the starting alpha.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class FadeReaction : Reaction
{
    [SerializeField]
    private bool _fadeIn = false;

    //The Image you want to fade in alpha;
    [Header ("Image to fade in. (if null tries to find the Image on this Object.)")]
    public Image image;

    //Fade in speed;
    [Header ("Fade in speed (1 = low, 5 = high).")]
    [Range (1, 5)]
    [SerializeField]
    private int _speed = 1;

    [SerializeField]
    private UnityEvent _onComplete;

    private float _alpha;

    void Awake ()
    {
        if (image == null) {
            image = GetComponent<Image> ();
        }


        if (_fadeIn) {
            _alpha = 0;
        } else {
            // Fading out starts from the image's current alpha; fading in always starts from 0.
            _alpha = image.color.a;
        }

    }
    void Update ()
    {

        if (image.enabled&&_isActive&&_fadeIn) {
            
            // For example, at speed 2 and 60 fps alpha rises about 0.033 per frame, reaching 1 in
            // roughly half a second.
            _alpha += _speed * Time.deltaTime;

            image.color = new Color (1, 1, 1, 0);
            // The tint is forced to white, so any color set on the Image is replaced and only
            // alpha varies.
            image.color = new Color (1, 1, 1, _alpha);

            if (image.color.a >= 1) {
                // This is raised on every frame in which alpha is at or past its end while the
                // fade stays active, not just the first such frame.
                _onComplete.Invoke ();
            }
        }

        if (image.enabled && _isActive && !_fadeIn) {

            _alpha -= _speed * Time.deltaTime;

            image.color = new Color (1, 1, 1, 1);
            image.color = new Color (1, 1, 1, _alpha);

            if (image.color.a <= 0) {
                _onComplete.Invoke ();
            }
        }
    }
}
