/*
 * Shows the notification setting as a yes/no pair of toggles. On enable it reads the saved state,
 * listens to both toggles and turns the matching one on. When a toggle is switched on, it sets the
 * pair and writes that state through NotificationUI to NotificationManager.
 */
using UnityEngine;
using UnityEngine.UI;

namespace WelbeVel.Notifications
{
    public class NotificationToggle : NotificationUI
    {
        [SerializeField]
        private UnityEngine.UI.Toggle _yesToggle;

        [SerializeField]
        private UnityEngine.UI.Toggle _noToggle;

        private void OnEnable()
        {
            bool enabled = IsNotificationsEnabled();

            if (_yesToggle != null)
            {
                _yesToggle.onValueChanged.AddListener(OnYesValueChanged);
            }

            if (_noToggle != null)
            {
                _noToggle.onValueChanged.AddListener(OnNoValueChanged);
            }

            // Called after the listeners are added, so setting isOn here can fire them and write
            // the same state back to NotificationManager.
            SwitchState(enabled);
        }

        private void OnDisable()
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
            // Only the toggle being switched on acts. The off event from the other toggle is
            // ignored, so each change is applied once.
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
                // The selected toggle is switched on before the other is switched off, and the off
                // callback it triggers does nothing.
                _yesToggle.isOn = true;
                _noToggle.isOn = false;
            }
            else
            {
                _noToggle.isOn = true;
                _yesToggle.isOn = false;
            }
        }
    }
}
