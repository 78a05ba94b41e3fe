/*
 * Debug screen for local notifications: OnGUI draws buttons that post one at once, schedule one
 * after Delay seconds, schedule one repeating each minute, or cancel all, while the two
 * notification events are only logged.
 */
using UnityEngine;

public class Test : MonoBehaviour {

	public float Delay = 5f;

	void Awake ()
	{
		// Queries the enabled state and discards the result.
		WelbeVel.Notifications.NotificationManager.GetEnabledState ();
	}

	void OnEnable ()
	{
		// Handlers are attached on enable and removed on disable, so a disabled object receives no
		// events and repeated enabling adds no duplicates.
		VoxelBusters.NativePlugins.NotificationService.DidLaunchWithLocalNotificationEvent += NotificationService_DidLaunchWithLocalNotificationEvent;
		VoxelBusters.NativePlugins.NotificationService.DidReceiveLocalNotificationEvent += NotificationService_DidReceiveLocalNotificationEvent;
	}
	
	void OnDisable ()
	{
		VoxelBusters.NativePlugins.NotificationService.DidLaunchWithLocalNotificationEvent -= NotificationService_DidLaunchWithLocalNotificationEvent;
		VoxelBusters.NativePlugins.NotificationService.DidReceiveLocalNotificationEvent -= NotificationService_DidReceiveLocalNotificationEvent;
	}
	
	void NotificationService_DidReceiveLocalNotificationEvent (VoxelBusters.NativePlugins.CrossPlatformNotification _notification)
	{
		Debug.Log ("DidReceiveLocalNotificationEvent");
	}
	
	void NotificationService_DidLaunchWithLocalNotificationEvent (VoxelBusters.NativePlugins.CrossPlatformNotification _notification)
	{
		Debug.Log ("DidLaunchWithLocalNotificationEvent");
	}

	void OnGUI ()
	{
		// OnGUI may run several times a frame, but GUILayout.Button returns true only for the
		// click event, so each click calls its action once.
		DrawButton ("Notification 1", Notification1);
		DrawButton ("Notification 2", Notification2);
		DrawButton ("Notification 3", Notification3);
		DrawButton ("Cancel All Notifications", CancelNotifications);
	}

	void Notification1 ()
	{
		WelbeVel.Notifications.Api.Notification notification = WelbeVel.Notifications.NotificationManager.CreateNotification ()
			.SetTitle ("First Notification")
			.SetText ("Hello World!")
			.Build ();
		ScheduleNotification (notification);
	}

	void Notification2 ()
	{
		WelbeVel.Notifications.Api.Notification notification = WelbeVel.Notifications.NotificationManager.CreateNotification ()
			.SetTitle ("Second Notification")
			.SetText ("This is a delayed test notification")
			.SetBadgeCount (2)
			.SetAndroidTickerText ("Ticker text")
			.Build ();
		// Time is local DateTime.Now plus Delay; with the default 5 this fires five seconds after
		// the click.
		ScheduleNotification (System.DateTime.Now.AddSeconds (Delay), notification);
	}

	void Notification3 ()
	{
		WelbeVel.Notifications.Api.Notification notification = WelbeVel.Notifications.NotificationManager.CreateNotification ()
			.SetTitle ("Third Notification")
			.SetText ("This is a repeatable test notification")
			.SetBadgeCount (4)
			.SetAndroidTickerText ("Ticker text")
			.Build ();
		// First fires after Delay seconds, then repeats every minute.
		ScheduleNotification (System.DateTime.Now.AddSeconds (Delay), notification, WelbeVel.Notifications.Api.NotificationRepeatInterval.MINUTE);
	}

	void CancelNotifications ()
	{
		WelbeVel.Notifications.NotificationManager.CancelAllNotifications ();
	}

	/// <summary>
	/// Draws a button in the automatic layout and calls the action on click.
	/// </summary>
	void DrawButton (string buttonName, System.Action callback)
	{
		if (GUILayout.Button (buttonName)) {
			callback.Invoke ();
		}
	}

	void ScheduleNotification (WelbeVel.Notifications.Api.Notification notification)
	{
		WelbeVel.Notifications.NotificationManager.PostLocalNotification (notification);
	}

	void ScheduleNotification (System.DateTime dateTime, WelbeVel.Notifications.Api.Notification notification)
	{
		WelbeVel.Notifications.NotificationManager.ScheduleNotification (dateTime, notification);
	}

	/// <summary>
	/// Passes the interval before the notification, matching the manager's parameter order.
	/// </summary>
	void ScheduleNotification (System.DateTime dateTime, WelbeVel.Notifications.Api.Notification notification, WelbeVel.Notifications.Api.NotificationRepeatInterval interval)
	{
		WelbeVel.Notifications.NotificationManager.ScheduleRepeatingNotification (dateTime, interval, notification);
	}
}
