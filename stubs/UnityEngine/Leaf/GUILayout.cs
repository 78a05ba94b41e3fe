// Stand-in for the Unity engine: GUILayout. Nothing is drawn; a button is pressed by EngineHost.ClickGUI.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUILayout
    {
        internal static readonly List<string> pendingClicks = new List<string>();

        /// <summary>True once for each EngineHost.ClickGUI(text) not yet consumed.</summary>
        public static bool Button(string text)
        {
            return pendingClicks.Remove(text);
        }
    }
}
