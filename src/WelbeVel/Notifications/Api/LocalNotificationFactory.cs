/*
 * Specialises the notification factory to find and create ILocalNotification implementations.
 */
namespace WelbeVel.Notifications.Api
{
	public class LocalNotificationFactory : NotificationFactoryBase<ILocalNotification>
	{
		public LocalNotificationFactory ()
		{
		}
	}
}
