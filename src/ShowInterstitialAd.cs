using UnityEngine;

public class ShowInterstitialAd : MonoBehaviour 
{
	public void ShowAd()
	{
		// With no vg_interstitial instance, the call does nothing.
		if (vg_interstitial.instance != null)
		{
			vg_interstitial.instance.ShowAd();
		}
	}
}
