/*
 * Specialises the notification factory to find and create IRemoteNotification implementations.
 */
namespace WelbeVel.Notifications.Api
{
	public class RemoteNotificationFactory : NotificationFactoryBase<IRemoteNotification>
	{
		public RemoteNotificationFactory ()
		{
		}
	}
}
