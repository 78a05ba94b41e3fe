/*
 * Fills an Image from 0 to 1 over Duration seconds and then restarts, repeating while the object
 * is enabled. One coroutine runs the loop. On completion, StartAnimation only resets the counter,
 * because _isRunning blocks a second coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoopAnimation : LoadingAnimation {

    public Image Image;
    public float Duration;
    
    private float _counter;

    private bool _isRunning;

    private IEnumerator _animation;

    protected override void OnEnable() {
        base.OnEnable();
        StartAnimation();; 
    }

    protected override void OnDisable() {
        base.OnDisable();
        StopAnimation();
    }

    protected virtual void StartAnimation() {
        _counter = 0f;
        if(!_isRunning) {
            StartCoroutine(_animation = Animate());
        }
    }

    protected virtual void StopAnimation() {
        _isAnimating = false;
        _isRunning = false;
        StopCoroutine(_animation);
    }

    protected virtual void OnComplete() {
        StartAnimation();
    }

    IEnumerator Animate() {
        _isRunning = true;
        while(_isAnimating) {
            _counter += Time.deltaTime;
            // For example, with Duration 2 the fill is 0.5 after 1 s. Once _counter passes 2 it
            // resets to 0, so that frame shows an empty fill.
            if(_counter > Duration) {
                OnComplete();
            }
            if(Image != null) {
                Image.fillAmount = _counter / Duration;
            }
            yield return null;
        }
    }
}
