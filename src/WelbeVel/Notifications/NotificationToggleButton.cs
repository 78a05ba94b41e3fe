using UnityEngine;
using UnityEngine.UI;

namespace WelbeVel.Notifications
{
    /// <summary>
    /// RequireComponent ensures that the Toggle fetched in Awake exists on this object.
    /// </summary>
    [RequireComponent(typeof(Toggle))]
    public class NotificationToggleButton : MonoBehaviour
    {
        private Toggle _toggle;

        private void Awake()
        {
            _toggle = GetComponent<Toggle>();
        }

        private void OnEnable()
        {
        }

        private void OnDisable()
        {
        }

        private void OnValueChanged(bool isEnabled)
        {
            NotificationManager.SetEnabledState(isEnabled);
        }
    }
}
