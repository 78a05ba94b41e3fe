/*
 * Adds local notification calls to INotificationService: post one now, schedule one at a DateTime,
 * once or repeating, and cancel one by ID or cancel all.
 */
using System;

namespace WelbeVel.Notifications.Api
{
	public interface ILocalNotification : INotificationService
	{
		void PostLocalNotification (Notification notification);
		void ScheduleNotification (DateTime dateTime, Notification notification);
		void ScheduleRepeatingNotification (DateTime dateTime, NotificationRepeatInterval interval, Notification notification);
		void CancelNotification (string notificationID);
		void CancelAllNotifications ();
	}
}
