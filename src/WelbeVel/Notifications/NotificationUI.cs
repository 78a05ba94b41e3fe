/*
 * Forwards enable, disable, set and query calls to NotificationManager so they can be wired to UI
 * events. Setting the state persists it and updates both services.
 */
using UnityEngine;
using WelbeVel.Notifications;

namespace WelbeVel.Notifications {
	public class NotificationUI : MonoBehaviour {

		public void EnableNotifications()
		{
			NotificationManager.SetEnabledState (true);
		}

		public void DisableNotifications()
		{
			NotificationManager.SetEnabledState (false);
		}

		public void ToggleEnabledState(bool isEnabled)
		{
			NotificationManager.SetEnabledState (isEnabled);
		}

		public bool IsNotificationsEnabled()
		{
			return NotificationManager.GetEnabledState ();
		}
	}
}
