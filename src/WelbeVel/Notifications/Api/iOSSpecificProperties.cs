/*
 * Plain iOS-only notification fields, created on demand by NotificationBuilder.
 */
namespace WelbeVel.Notifications.Api
{
	public class iOSSpecificProperties
	{
		public string AlertAction;
		public bool HasAction;
		public int BadgeCount;
		public string LaunchImage;
		
		public iOSSpecificProperties ()
		{

		}
	}
}
