// Stand-in for the Unity engine: Animator, Animation, their clips, ParticleSystem and CanvasGroup. Nothing animates; they record what was played.
namespace UnityEngine
{
    public class AnimationClip : Object
    {
        /// <summary>Seconds; settable here so a host can give clips a length.</summary>
        public float length { get; set; }
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }

    public class Animator : Behaviour
    {
        [SerializeField] private RuntimeAnimatorController m_Controller;
        private readonly System.Collections.Generic.Dictionary<string, bool> bools = new System.Collections.Generic.Dictionary<string, bool>();

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return m_Controller; }
            set { m_Controller = value; }
        }

        /// <summary>Not in Unity: the state last given to Play, for tests.</summary>
        public string playedState { get; private set; }

        public void Play(string stateName) { playedState = stateName; }
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
    }

    /// <summary>The legacy Animation component.</summary>
    public class Animation : Behaviour
    {
        [SerializeField] private AnimationClip m_Animation;

        public AnimationClip clip
        {
            get { return m_Animation; }
            set { m_Animation = value; }
        }

        /// <summary>Not in Unity: the clip name last played, for tests.</summary>
        public string playedClip { get; private set; }

        public bool Play(string animation)
        {
            playedClip = animation;
            return true;
        }
    }

    public class ParticleSystem : Component
    {
        /// <summary>Seconds; settable here so a host can set it.</summary>
        public float duration = 5f;
        public bool enableEmission = true;

        public bool isPlaying { get; private set; }

        public void Play() { Play(true); }

        public void Play(bool withChildren)
        {
            isPlaying = true;
            if (withChildren)
            {
                PlayChildren(transform);
            }
        }

        private static void PlayChildren(Transform parent)
        {
            foreach (Transform child in parent)
            {
                ParticleSystem ps = child.GetComponent<ParticleSystem>();
                if (ps != null)
                {
                    ps.isPlaying = true;
                }
                PlayChildren(child);
            }
        }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }
}
