/*
 * Extension methods that translate notifications and their platform property blocks between this
 * library's types and the VoxelBusters CrossPlatformNotification, with one Convert overload per
 * direction and type, chosen by argument type. The top-level conversions copy shared fields
 * directly and call the property overloads only for non-null blocks. Title is carried as the
 * Android ContentTitle, so it survives a round trip only when Android properties are present.
 */
using System;
using System.Collections.Generic;
using VoxelBusters.NativePlugins;

namespace WelbeVel.Notifications.Impl{
	public static class VoxelBusterConverter
	{
		private const string NotificationIdKey="np-notification-identifier";

		public static WelbeVel.Notifications.Api.Notification Convert (this CrossPlatformNotification crossPlatformNotification)
		{
			var notification=new WelbeVel.Notifications.Api.Notification();
			notification.Text=crossPlatformNotification.AlertBody;
			notification.FireDate=crossPlatformNotification.FireDate;
			notification.ID=crossPlatformNotification.GetNotificationID();
			notification.RepeatInterval=crossPlatformNotification.RepeatInterval;
			notification.SoundName=crossPlatformNotification.SoundName;
			// The as cast yields null when UserInfo is not a Dictionary<string,string>, which
			// leaves UserData null.
			notification.UserData=crossPlatformNotification.UserInfo as Dictionary<string,string>;
			if (crossPlatformNotification.AndroidProperties!=null) {
				notification.AndroidProperties=Convert (crossPlatformNotification.AndroidProperties);
				// Title is read back from the Android content title, so a notification without
				// Android properties comes back with a null Title.
				notification.Title=crossPlatformNotification.AndroidProperties.ContentTitle;
			}
			if (crossPlatformNotification.iOSProperties!=null){
				notification.iOSProperties=Convert (crossPlatformNotification.iOSProperties);
			}
			return notification;
		}
		public static VoxelBusters.NativePlugins.CrossPlatformNotification Convert (this WelbeVel.Notifications.Api.Notification notification)
		{
			var crossPlatformNotification=new CrossPlatformNotification();
			crossPlatformNotification.AlertBody=notification.Text;

			crossPlatformNotification.FireDate=notification.FireDate;
			crossPlatformNotification.RepeatInterval=notification.RepeatInterval;
			crossPlatformNotification.SoundName=notification.SoundName;
			// When UserData is null or not a Dictionary<string,string>, the as cast gives null and
			// the next step substitutes an empty dictionary, so only that concrete type carries
			// entries across.
			crossPlatformNotification.UserInfo=notification.UserData as Dictionary<string,string>;
			if (crossPlatformNotification.UserInfo==null){
				crossPlatformNotification.UserInfo=new Dictionary<string, string>();
			}
			// Keeps a single identifier entry whether or not the user data already had one.
			if (!crossPlatformNotification.UserInfo.Contains(NotificationIdKey)){
				crossPlatformNotification.UserInfo.Add(NotificationIdKey,notification.ID);
			}else{
				crossPlatformNotification.UserInfo[NotificationIdKey]=notification.ID;
			}
			if (notification.AndroidProperties!=null) {
				crossPlatformNotification.AndroidProperties=Convert (notification.AndroidProperties);
				// Set after the block copy, so Title replaces whatever ContentTitle the Android
				// properties held; Title "Hi" with ContentTitle "X" produces "Hi".
				crossPlatformNotification.AndroidProperties.ContentTitle=notification.Title;
			}
			if (notification.iOSProperties!=null){
				crossPlatformNotification.iOSProperties=Convert (notification.iOSProperties);
			}
			return crossPlatformNotification;
		}


		/// <summary>
		/// Field-by-field copies; a null argument throws NullReferenceException, which is why the
		/// callers above check for null first.
		/// </summary>
		public static WelbeVel.Notifications.Api.AndroidSpecificProperties Convert (this CrossPlatformNotification.AndroidSpecificProperties properties)
		{
			return new WelbeVel.Notifications.Api.AndroidSpecificProperties{ 
				BadgeCount = properties.BadgeCount, 
				ContentTitle = properties.ContentTitle,
				LargeIcon = properties.LargeIcon,
				Tag = properties.Tag,
				TickerText = properties.TickerText};
		}

		public static CrossPlatformNotification.AndroidSpecificProperties Convert (this WelbeVel.Notifications.Api.AndroidSpecificProperties properties)
		{
			return new CrossPlatformNotification.AndroidSpecificProperties{ 
				BadgeCount = properties.BadgeCount, 
				ContentTitle = properties.ContentTitle,
				LargeIcon = properties.LargeIcon,
				Tag = properties.Tag,
				TickerText = properties.TickerText};
		}

		public static WelbeVel.Notifications.Api.iOSSpecificProperties Convert (this CrossPlatformNotification.iOSSpecificProperties properties)
		{
			return new WelbeVel.Notifications.Api.iOSSpecificProperties{ 
				AlertAction=properties.AlertAction,
				BadgeCount=properties.BadgeCount,
				HasAction=properties.HasAction,
				LaunchImage=properties.LaunchImage
			};
		}

		public static CrossPlatformNotification.iOSSpecificProperties Convert (this WelbeVel.Notifications.Api.iOSSpecificProperties properties)
		{
			return new CrossPlatformNotification.iOSSpecificProperties{ 
				AlertAction=properties.AlertAction,
				BadgeCount=properties.BadgeCount,
				HasAction=properties.HasAction,
				LaunchImage=properties.LaunchImage
			};
		}
	}
}
