using WelbeVel.VGAnalytics.Api;
using WelbeVel.VGAnalytics.Impl;

namespace WelbeVel.VGAnalytics
{
	/// <summary>
	/// Static entry point; every caller gets the same analytics service.
	/// </summary>
	public static class AnalyticsManager
	{
		private static IAnalytics _analyticsService = new GoogleAnalyticsService();

		public static IAnalytics GetAnalyticsService()
		{
			return _analyticsService;
		}
	}
}
