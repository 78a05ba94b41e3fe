using WelbeVel.VGAnalytics.Api;

namespace WelbeVel.VGAnalytics.Impl
{
	/// <summary>
	/// Hands each hit to the GoogleAnalyticsV4 instance in the scene, as AchievementsTracker does.
	/// </summary>
	public class GoogleAnalyticsService : IAnalytics
	{
		public GoogleAnalyticsService ()
		{
		}

		#region IAnalytics implementation
		public void SendEventHit (string category, string action, string label, long value)
		{
			GoogleAnalyticsV4.instance.LogEvent(category, action, label, value);
		}
		#endregion
	}
}
