using System;

namespace WelbeVel.Notifications.Api
{
	/// <summary>
	/// What local and remote notification services share: the on/off state and the click and
	/// receive events.
	/// </summary>
	public interface INotificationService
	{
		event Action<Notification> OnNotificationClickedEvent;
		event Action<Notification> OnNotificationReceivedEvent;

		bool GetEnabledState ();
		void SetEnabledState (bool isEnabled);
	}
}
