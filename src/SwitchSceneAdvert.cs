using UnityEngine;

/// <summary>
/// Switches scenes, requesting an ad first when one is ready. The scene loads in every branch.
/// </summary>
public class SwitchSceneAdvert : MonoBehaviour
{
    public void LoadLevel(string level)
    {
        if (AdsHandler.Instance == null)
        {
            Debug.Log("Adhandler is null");

            Application.LoadLevel(level);
            return;
        }

        if (AdsHandler.Instance.IsReady())
        {
            AdsHandler.Instance.LoadAd();
            Application.LoadLevel(level);
        }
        else
        {
            Debug.Log("AD NOT READY");

            Application.LoadLevel(level);
        }
    }
}
