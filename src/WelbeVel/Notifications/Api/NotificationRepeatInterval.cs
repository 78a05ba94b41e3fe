namespace WelbeVel.Notifications.Api
{
	/// <summary>
	/// NONE, the default, means the notification fires once.
	/// </summary>
	public enum NotificationRepeatInterval
	{
		NONE,
		MINUTE,
		WEEK
	}
}
