/*
 * Each frame while enabled, sets an Image's fill to LoadingScreen progress divided by 100, so a
 * progress of 42 fills 0.42. It falls back to LoadingScreen.Instance when Init gave no screen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class ProgressAnimation : LoadingAnimation {

    public Image Image;

    protected override void OnEnable() {
        base.OnEnable();
        StartCoroutine(Animate());
    }

    IEnumerator Animate() {
        float progress = 0f;
        if(_loadingScreen == null) {
            _loadingScreen = LoadingScreen.Instance;
        }
        while(_isAnimating) {
            if(_loadingScreen != null) {
                progress = _loadingScreen.Progress;
            }
            if(Image != null) {
                Image.fillAmount = progress / 100f;
            }
            yield return null;
        }
    }
}
