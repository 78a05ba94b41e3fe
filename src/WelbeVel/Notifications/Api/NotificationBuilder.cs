/*
 * The constructor creates one Notification, each setter writes a field on it and returns the
 * builder for chaining, and Build returns that same object rather than a copy, so setters called
 * after Build still change it. Android and iOS property objects are created lazily by the first
 * setter that needs them and attached to the notification at that point.
 */
using System.Collections.Generic;
using WelbeVel.Common.Api;


namespace WelbeVel.Notifications.Api
{
	public class NotificationBuilder
	{

		protected Notification _notification;
		protected AndroidSpecificProperties _androidProperties;
		protected iOSSpecificProperties _iOSProperties;

		public NotificationBuilder ()
		{
			_notification=new Notification();
		}
		#region General
		public NotificationBuilder SetTitle(string title){
			_notification.Title=title;
			return this;
		}
		public NotificationBuilder SetText(string text){
			_notification.Text=text;
			return this;
		}
		
		public NotificationBuilder AddUserData(string key, string value){
			if (_notification.UserData==null){
				_notification.UserData=new Dictionary<string, string>();
			}
			// Dictionary.Add throws ArgumentException when the key is already present and
			// ArgumentNullException for a null key, so a later value never replaces an earlier
			// one.
			_notification.UserData.Add(key,value);
			return this;
		}

		public Notification Build(){
			return _notification;
		}

		public NotificationBuilder SetSoundName (string soundName)
		{
			_notification.SoundName=soundName;
			return this;
		}


		public NotificationBuilder SetID (string id)
		{
			_notification.ID=id;
			return this;
		}
		#endregion

		#region Badge
		/// <summary>
		/// Creates both platform blocks if needed and writes the same count to each, so this call
		/// attaches iOS properties even when only Android ones were set.
		/// </summary>
		public NotificationBuilder SetBadgeCount(int count){
			CheckAndroidProperties();
			CheckiOSProperties();
			_androidProperties.BadgeCount=count;
			_iOSProperties.BadgeCount=count;
			return this;
		}
		
		#endregion

		#region AndroidProperties
		public NotificationBuilder SetAndroidContentTitle(string contentTitle){
			CheckAndroidProperties();
			_androidProperties.ContentTitle=contentTitle;
			return this;
		}
		public NotificationBuilder SetAndroidTickerText(string tickerText){
			CheckAndroidProperties();
			_androidProperties.TickerText=tickerText;
			return this;
		}
		public NotificationBuilder SetAndroidTag (string tag)
		{
			CheckAndroidProperties();
			_androidProperties.Tag=tag;
			return this;
			
		}

		public NotificationBuilder SetAndroidCustomSound (string customSound)
		{
			CheckAndroidProperties();
			_androidProperties.CustomSound=customSound;
			return this;
			
		}
		public NotificationBuilder SetAndroidLargIcon (string largeIcon)
		{
			CheckAndroidProperties();
			_androidProperties.LargeIcon=largeIcon;
			return this;
			
		}
		#endregion
		#region iOSProperties
		public NotificationBuilder SetiOSAlertAction (string alertAction)
		{
			CheckiOSProperties();
			_iOSProperties.AlertAction=alertAction;
			return this;
		}

		public NotificationBuilder SetiOSHasAction (bool hasAction)
		{
			CheckiOSProperties();
			_iOSProperties.HasAction=hasAction;
			return this;
		}

		public NotificationBuilder SetiOSLaunchImage (string launchImage)
		{
			CheckiOSProperties();
			_iOSProperties.LaunchImage=launchImage;
			return this;
		}

		
		#endregion

		#region Helper
		void CheckAndroidProperties()
		{
			// The null check creates the block once per builder, so repeated setters write into
			// the same object already attached to _notification.
			if (_androidProperties==null) { 
				_androidProperties=new AndroidSpecificProperties(); 
				_notification.AndroidProperties=_androidProperties; 
			} 
		}

		void CheckiOSProperties()
		{
			if(_iOSProperties==null){
				_iOSProperties=new iOSSpecificProperties();
				_notification.iOSProperties=_iOSProperties;
			}
		}
		#endregion
	}
}
