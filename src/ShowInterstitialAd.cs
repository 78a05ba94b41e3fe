using UnityEngine;

public class ShowInterstitialAd : MonoBehaviour 
{
	public void ShowAd()
	{
		// With no HeyzapHandler instance, the call does nothing.
		if (HeyzapHandler.Instance != null)
		{
			HeyzapHandler.Instance.ShowInterstitialAd();
		}
	}
}
