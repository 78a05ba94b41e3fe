/*
 * Base class for loading visuals. While enabled it copies LoadingScreen.Progress into _progress
 * each frame. On disable it clears its state and deactivates its own GameObject, so Show must
 * reactivate it.
 */
using UnityEngine;

public class LoadingAnimation : MonoBehaviour {

    protected LoadingScreen _loadingScreen;

    protected float _progress;
    protected bool _isAnimating;

    public void Init(LoadingScreen loadingScreen) {
        _loadingScreen = loadingScreen;
    }

    #region Animations

    public virtual void Show() {
        gameObject.SetActive(true);
    }

    #endregion

    #region MonoBehaviour

    protected virtual void Update() {
        if(!_isAnimating) {
            return;
        }
        if(_loadingScreen != null) {
            _progress = _loadingScreen.Progress;
        }
    }

    protected virtual void OnEnable() {
        _isAnimating = true;
    }

    protected virtual void OnDisable() {
        ResetValues();
    }

    protected virtual void ResetValues() {
        _progress = 0f;
        _isAnimating = false;
        // Because the object deactivates itself, disabling only a parent and then re-enabling that
        // parent does not bring this object back.
        gameObject.SetActive(false);
    }

    #endregion
}
