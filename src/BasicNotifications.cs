/*
 * On the first run recorded in PlayerPrefs, schedules one repeating local notification three days
 * ahead from the inspector-set RepeatableNotification, then records that it did so; later launches
 * skip scheduling. While enabled, it forwards launches from a local or remote notification to two
 * parameterless UnityEvents. Reset fills in default text and a weekly interval when the component
 * is added in the editor.
 */
using UnityEngine;
using WelbeVel.Notifications;
using WelbeVel.Notifications.Api;
using VoxelBusters.NativePlugins;
using System;
using UnityEngine.Events;

public class BasicNotifications : MonoBehaviour {

	private const string FirstLaunchedKey = "FIRST_LAUNCHED_KEY";
	public NotificationSetup RepeatableNotification;
	private const string DefaultTitle="Time to have some fun?";
	private const string DefaultText="Play now!";
	public UnityEvent OnLaunchedWithLocalNotification;
	public UnityEvent OnLaunchedWithRemoteNotification;
	/// <summary>
	/// Stored as 1 or 0 under FirstLaunchedKey; a missing key reads as 0, so a fresh install
	/// reports false.
	/// </summary>
	public bool FirstNotificationLaunched {
		get
		{
			return PlayerPrefs.GetInt(FirstLaunchedKey, 0) == 0 ? false : true;
		}
		set
		{
			PlayerPrefs.SetInt(FirstLaunchedKey, value?1:0);
		}
	}	private void Awake()
	{
		NotificationManager.GetEnabledState();
		// Keeps the component alive across scene loads so the launch-event subscriptions survive.
		DontDestroyOnLoad(this);
		if(!FirstNotificationLaunched)
		{
			// Uses local time; a first launch at 10:00 on a Monday schedules the first
			// notification for 10:00 on Thursday.
			var date = DateTime.Now.AddDays(3);
			
			var notification = CreateNotification(RepeatableNotification);
			
			NotificationManager.ScheduleRepeatingNotification(date, RepeatableNotification.Interval, notification);
			
			// Set only after scheduling returns, so if scheduling throws, the flag stays false and
			// the next launch tries again.
			FirstNotificationLaunched = true;
		}
	}

	
	private void OnEnable ()
	{
		NotificationService.DidLaunchWithLocalNotificationEvent += OnDidLaunchWithLocalNotificationEvent;
		NotificationService.DidLaunchWithRemoteNotificationEvent += OnDidLaunchWithRemoteNotificationEvent;
	}
	private void OnDisable ()
	{
		NotificationService.DidLaunchWithLocalNotificationEvent -= OnDidLaunchWithLocalNotificationEvent;
		NotificationService.DidLaunchWithRemoteNotificationEvent -= OnDidLaunchWithRemoteNotificationEvent;
	}
	
	private void OnDidLaunchWithRemoteNotificationEvent (CrossPlatformNotification notification)
	{
		if(OnLaunchedWithRemoteNotification!=null)
			OnLaunchedWithRemoteNotification.Invoke();
	}
	
	private void OnDidLaunchWithLocalNotificationEvent (CrossPlatformNotification notification)
	{
		if(OnLaunchedWithLocalNotification!=null)
			OnLaunchedWithLocalNotification.Invoke();
	}

	private Notification CreateNotification(NotificationSetup setup)
	{
		if(setup==null)
			return null;
		return WelbeVel.Notifications.NotificationManager.CreateNotification().SetTitle(setup.Title)
			.SetText(setup.Text)
			.SetAndroidTickerText(setup.AndroidTickerText).Build();
	}

	void Reset(){
		RepeatableNotification=new NotificationSetup();
		RepeatableNotification.Title=DefaultTitle;
		RepeatableNotification.Text=DefaultText;
		RepeatableNotification.AndroidTickerText=DefaultTitle;
		RepeatableNotification.Interval=NotificationRepeatInterval.WEEK;
	}

}

[Serializable]
public class NotificationSetup{
	
	public string Title;
	public string Text;
	public string AndroidTickerText;
	public NotificationRepeatInterval Interval=NotificationRepeatInterval.WEEK;
}
