/*
 * Platform-neutral notification data; AndroidProperties and iOSProperties stay null until a
 * NotificationBuilder platform setter creates them.
 */
using System;
using System.Collections.Generic;
using WelbeVel.Common.Api;
namespace WelbeVel.Notifications.Api
{
	public class Notification
	{
		public string Title;
		public string Text;
		public IDictionary<string, string> UserData;
		public string ID;
		public string SoundName;
		public DateTime FireDate;
		public NotificationRepeatInterval RepeatInterval;
		public AndroidSpecificProperties AndroidProperties;
		public iOSSpecificProperties iOSProperties;

		public Notification ()
		{

		}
	}
}
