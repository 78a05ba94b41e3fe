// Stand-in for the Unity engine: Sprite, a blank named placeholder (EngineHost.MakeSprite).
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        internal Sprite() { }
    }
}
