/*
 * An ILocalNotification that does nothing: scheduling, posting and cancelling are ignored,
 * GetEnabledState reports false, and its events are never raised. Because its lowercase name
 * starts with "null", NotificationFactoryBase.GetNotificationService returns it only when no other
 * implementation is found.
 */
using System;
using WelbeVel.Notifications.Api;


namespace WelbeVel.Notifications.Impl
{
	public class NullLocalNotificationService : ILocalNotification
	{

		public NullLocalNotificationService ()
		{

		}
		#region ILocalNotification implementation
		public event Action<Notification> OnNotificationClickedEvent;

		public event Action<Notification> OnNotificationReceivedEvent;

		public void CancelAllNotifications ()
		{

		}

		public void CancelNotification (string notificationID)
		{

		}

		public bool GetEnabledState ()
		{
			return false;
		}

		public void PostLocalNotification (Notification notification)
		{

		}

		public void ScheduleNotification (DateTime dateTime, Notification notification)
		{

		}

		public void ScheduleRepeatingNotification (DateTime dateTime, NotificationRepeatInterval interval, Notification notification)
		{

		}

		public void SetEnabledState (bool isEnabled)
		{

		}
		#endregion
	}
}
