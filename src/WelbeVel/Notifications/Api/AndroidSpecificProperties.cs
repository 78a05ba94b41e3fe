/*
 * Plain Android-only notification fields, created on demand by NotificationBuilder and copied by
 * VoxelBusterConverter.
 */
namespace WelbeVel.Notifications.Api
{
	public class AndroidSpecificProperties
	{
		public int BadgeCount;
		public string ContentTitle;
		public string TickerText;
		public string Tag;
		public string CustomSound;
		public string LargeIcon;
		
		public AndroidSpecificProperties ()
		{

		}
	}
}
