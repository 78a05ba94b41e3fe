// Stand-in for the Google Analytics V4 plug-in: keeps and logs each event hit instead of sending it.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public static GoogleAnalyticsV4 instance;

    /// <summary>
    /// Each event hit as "category/action/label/value", oldest first.
    /// </summary>
    public readonly List<string> Hits = new List<string>();

    private void Awake()
    {
        instance = this;
    }

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        string hit = eventCategory + "/" + eventAction + "/" + eventLabel + "/" + value;
        Hits.Add(hit);
        Debug.Log("GoogleAnalyticsV4 event: " + hit);
    }
}
