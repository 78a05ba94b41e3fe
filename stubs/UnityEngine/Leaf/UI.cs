// Stand-in for the Unity engine: UnityEngine.UI components. Nothing is drawn; they keep their values.
using System;
using System.Collections;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] private Color m_Color = Color.white;
        private IEnumerator m_Fade;

        public virtual Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        /// <summary>
        /// Fades color.a to alpha over duration seconds (unscaled time when ignoreTimeScale);
        /// at once when duration is 0 or the object is inactive. A new fade replaces a running one.
        /// </summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            if (m_Fade != null)
            {
                StopCoroutine(m_Fade);
                m_Fade = null;
            }
            if (duration <= 0f || !isActiveAndEnabled)
            {
                SetAlpha(alpha);
                return;
            }
            // Unlike Unity, which fades the CanvasRenderer's alpha and leaves color as it is, this
            // stub changes color.a itself.
            m_Fade = Fade(m_Color.a, alpha, duration, ignoreTimeScale);
            StartCoroutine(m_Fade);
        }

        private IEnumerator Fade(float from, float to, float duration, bool ignoreTimeScale)
        {
            float start = ignoreTimeScale ? Time.unscaledTime : Time.time;
            float t = 0f;
            while (t < 1f)
            {
                yield return null;
                t = Mathf.Clamp01(((ignoreTimeScale ? Time.unscaledTime : Time.time) - start) / duration);
                SetAlpha(from + (to - from) * t);
            }
            m_Fade = null;
        }

        private void SetAlpha(float alpha)
        {
            Color c = m_Color;
            c.a = alpha;
            m_Color = c;
        }
    }

    public class Image : Graphic
    {
        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private float m_FillAmount = 1f;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }

        /// <summary>Clamped to 0..1.</summary>
        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = Mathf.Clamp01(value); }
        }

        /// <summary>Sprites have no size here, so this changes nothing.</summary>
        public void SetNativeSize() { }
    }

    public class Text : Graphic
    {
        [SerializeField] private string m_Text = "";

        public string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }
    }

    /// <summary>
    /// Button here has no interactable flag and no click handling, while Unity's derives from
    /// Selectable and raises onClick when the pointer clicks it.
    /// </summary>
    public class Button : UIBehaviour
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        [SerializeField] private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return m_OnClick; }
            set { m_OnClick = value; }
        }
    }

    public class Toggle : UIBehaviour
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool> { }

        public ToggleEvent onValueChanged = new ToggleEvent();
        [SerializeField] private bool m_IsOn;

        /// <summary>Setting a different value raises onValueChanged.</summary>
        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn == value)
                {
                    return;
                }
                m_IsOn = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    /// <summary>Keeps the positions and velocity it is given; content does not move.</summary>
    public class ScrollRect : UIBehaviour
    {
        public Vector2 velocity;
        public Vector2 normalizedPosition;

        public float horizontalNormalizedPosition
        {
            get { return normalizedPosition.x; }
            set { normalizedPosition.x = value; }
        }

        public float verticalNormalizedPosition
        {
            get { return normalizedPosition.y; }
            set { normalizedPosition.y = value; }
        }
    }
}
