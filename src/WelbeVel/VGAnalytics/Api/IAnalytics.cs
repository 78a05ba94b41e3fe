/*
 * Analytics backends implement one call, sending an event hit.
 */
namespace WelbeVel.VGAnalytics.Api
{
	public interface IAnalytics
	{
		void SendEventHit (string category, string action, string label, long value);
	}
}
