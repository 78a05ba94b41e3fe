/*
 * Sends an analytics event when the app is launched from a notification, under one fixed category
 * with "Local" or "Remote" as the action. The analytics service is fetched in Awake, before Start
 * or any public method uses it.
 */
using UnityEngine;
using WelbeVel.Notifications;
using WelbeVel.VGAnalytics;
using WelbeVel.VGAnalytics.Api;

public class NotificationToAnalytics : MonoBehaviour 
{
	#region Public Variables
	public const string Category = "Launched With Notification";

	public const string Local = "Local";
	public const string Remote = "Remote";
	#endregion

	#region Inspector Variables
	[SerializeField]
	private bool _debug;
	#endregion
	#region Class Variables

	private IAnalytics _analytics;

	#endregion


	#region MonoBehaviours
	private void Awake()
	{
		_analytics = AnalyticsManager.GetAnalyticsService();
	}

	private void Start()
	{
		// With the inspector debug flag set, a test Local event is sent on each Start.
		if (_debug)
		{
			SendEventHit(Local);
		}
	}
	#endregion

	#region Public Methods
	public void LaunchedWithLocal()
	{
		SendEventHit(Local);
	}

	public void LaunchedWithRemote()
	{
		SendEventHit(Remote);
	}
	#endregion

	#region Helper Methods
	private void SendEventHit(string action)
	{
		_analytics.SendEventHit (Category, action, null, 0);
	}
	#endregion
}
