// Stand-in for the Unity engine: the host-side calls for the leaf types.
namespace UnityEngine
{
    public static partial class EngineHost
    {
        /// <summary>A blank sprite with the given name.</summary>
        public static Sprite MakeSprite(string name)
        {
            return new Sprite { name = name };
        }

        /// <summary>The next GUILayout.Button(label) call returns true, once per click.</summary>
        public static void ClickGUI(string label)
        {
            GUILayout.pendingClicks.Add(label);
        }

        static partial void ResetLeaf()
        {
            GUILayout.pendingClicks.Clear();
            Random.rng = new System.Random(0);
        }
    }
}
