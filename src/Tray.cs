using UnityEngine;

/// <summary>
/// Slides a tray in or out, using the "2" animation states for a tray on the right.
/// </summary>
public class Tray : MonoBehaviour
{
    private Animator _anim;
    public bool _showOnStart;
    private bool _visable;
    public bool _right;

    private string _in = "in";
    private string _out = "out";

    void Start ()
    {
        // The animation state names are chosen here, so a Show called before Start plays the
        // left-side animations until Start shows the tray again with the right-side ones.
        _visable = _visable || _showOnStart;
        _anim = GetComponent<Animator>();

        if(_right)
        {
            _in = "in2";
            _out = "out2";
        }

        if (!_visable)
        {
            gameObject.SetActive(false);
        }
        else
        {
            Show();
        }
    }

    public void Show()
    {

        _visable = true;
        gameObject.SetActive(true);

        // Show can run before Start, so the Animator is fetched here if it is missing.
        if(_anim == null)
        {
            _anim = GetComponent<Animator>();
        }

        if (_anim != null)
        {
            _anim.Play(_in);

        }
    }

    public void Hide()
    {
        if (_anim != null)
        {
            _anim.Play(_out);
        }
    }
}
