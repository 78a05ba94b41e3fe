// Stand-in for the Unity engine: KeyCode, with the keys the scripts read.
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        A = 97,
    }
}
