/*
 * Keeps a yes/no toggle pair in sync with a saved PlayerPrefs setting for menu animations. On
 * enable it attaches listeners and sets the toggles from the saved value. When either toggle turns
 * on, the choice is saved and broadcast to MenuAnimationQualityChanger. Disable removes the
 * listeners.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuAnimationsToggle : MonoBehaviour
{
    private const string MenuAnimationSaveKey = "Menu_Animation_Save_Key";

    [SerializeField]
    private UnityEngine.UI.Toggle _yesToggle;

    [SerializeField]
    private UnityEngine.UI.Toggle _noToggle;

    private bool isEnabledState
    {
        get
        {
            // A missing key defaults to 1, so animations are on until the player chooses
            // otherwise; any nonzero stored value reads as true.
            return PlayerPrefs.GetInt(MenuAnimationSaveKey, 1) == 0 ? false : true;
        }
        set
        {
            PlayerPrefs.SetInt(MenuAnimationSaveKey, value ? 1 : 0);
        }
    }

    void OnEnable()
    {
        bool isEnabledState = this.isEnabledState;
        if (_yesToggle != null)
        {
            _yesToggle.onValueChanged.AddListener(OnYesValueChanged);
        }
        if (_noToggle != null)
        {
            _noToggle.onValueChanged.AddListener(OnNoValueChanged);
        }
        // Listeners are attached first, so if this changes a toggle, its handler fires and
        // re-saves and broadcasts the stored value.
        SwitchState(isEnabledState);
    }

    void OnDisable()
    {
        if (_yesToggle != null)
        {
            _yesToggle.onValueChanged.RemoveListener(OnYesValueChanged);
        }
        if (_noToggle != null)
        {
            _noToggle.onValueChanged.RemoveListener(OnNoValueChanged);
        }
    }

    private void OnYesValueChanged(bool isOn)
    {
        // Only the toggle turning on does anything. The partner turning off inside SwitchState is
        // ignored, so each choice is handled once.
        if (isOn)
        {
            SwitchState(true);
            ToggleEnabledState(true);
        }
    }

    private void OnNoValueChanged(bool isOn)
    {
        if (isOn)
        {
            SwitchState(false);
            ToggleEnabledState(false);
        }
    }

    private void SwitchState(bool isEnabled)
    {
        if (isEnabled)
        {
            _yesToggle.isOn = true;
            _noToggle.isOn = false;
        }
        else
        {
            _noToggle.isOn = true;
            _yesToggle.isOn = false;
        }
    }

    private void ToggleEnabledState(bool isEnabled)
    {
        isEnabledState = isEnabled;
        MenuAnimationQualityChanger.SwitchState(isEnabled);
    }
}
