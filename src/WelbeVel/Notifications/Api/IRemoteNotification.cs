using System;

namespace WelbeVel.Notifications.Api
{
	public interface IRemoteNotification : INotificationService
	{
		/// <summary>
		/// Raised with the device token and the error string when registration finishes.
		/// </summary>
		event Action<string,string> OnFinishedRegister;

		void RegisterForRemoteNotifications ();
		void UnRegisterForRemoteNotifiations ();
	}
}
