/*
 * Opens a fixed store search URL through Application.OpenURL when called from the UI.
 */
using UnityEngine;

public class MoreGames: MonoBehaviour {
    private const string url = "market://search?q=pub:Example+Studio";

    public void OpenAppStore()
    {
        Application.OpenURL(url);
    }
}
