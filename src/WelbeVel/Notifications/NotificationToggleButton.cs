/*
 * Binds a single Toggle on the same object to the notification enabled state, reading it on enable
 * and writing every change back.
 */
using UnityEngine;
using UnityEngine.UI;

namespace WelbeVel.Notifications
{
    [RequireComponent(typeof(UnityEngine.UI.Toggle))]
    public class NotificationToggleButton : MonoBehaviour
    {
        private UnityEngine.UI.Toggle _toggle;

        private void Awake()
        {
            _toggle = GetComponent<UnityEngine.UI.Toggle>();
        }

        private void OnEnable()
        {
            // isOn is set before the listener is added, so this initial sync does not call
            // SetEnabledState.
            _toggle.isOn = NotificationManager.GetEnabledState();
            _toggle.onValueChanged.AddListener(OnValueChanged);
        }

        private void OnDisable()
        {
            _toggle.onValueChanged.RemoveListener(OnValueChanged);
        }

        private void OnValueChanged(bool isEnabled)
        {
            NotificationManager.SetEnabledState(isEnabled);
        }
    }
}
