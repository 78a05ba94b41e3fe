/*
 * An IRemoteNotification that does nothing: registering and unregistering are ignored,
 * GetEnabledState reports false, and none of its three events is ever raised. Its "null" name
 * prefix makes RemoteNotificationFactory return it only when no other implementation is found.
 */
using System;
using WelbeVel.Notifications.Api;

namespace WelbeVel.Notifications.Impl
{
		public class NullRemoteNotificationService : IRemoteNotification
		{

			#region INotificationService implementation
			public event Action<Notification> OnNotificationClickedEvent;

			public event Action<Notification> OnNotificationReceivedEvent;
			#endregion
			public NullRemoteNotificationService ()
			{
			}
			#region IRemoteNotification implementation
			public void RegisterForRemoteNotifications ()
			{

			}
			public void UnRegisterForRemoteNotifiations ()
			{

			}


			public event Action<string,string> OnFinishedRegister;

			#endregion

			#region INotificationService implementation
			public bool GetEnabledState ()
			{
			return false;
			}

			public void SetEnabledState (bool isEnabled)
			{
				
			}
			#endregion
		}
	}
