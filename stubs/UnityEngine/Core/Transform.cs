// Stand-in for the Unity engine: Transform and RectTransform (hierarchy, position and scale; no rotation).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>World position = parent position + parent lossy scale * localPosition.</summary>
    public class Transform : Component, IEnumerable
    {
        internal Transform _parent;
        internal List<Transform> children = new List<Transform>();
        private Vector3 _localPosition;
        private Vector3 _localScale = new Vector3(1, 1, 1);

        /// <summary>Setting the parent keeps the world position.</summary>
        public Transform parent
        {
            get { return _parent; }
            set { SetParent(value, true); }
        }

        public Transform root
        {
            get { return ReferenceEquals(_parent, null) ? this : _parent.root; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        /// <summary>Moves under the new parent as its last child; activation follows the new parent.</summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, _parent))
            {
                return;
            }
            Vector3 worldPos = position, worldScale = lossyScale;
            bool was = gameObject.activeInHierarchy;
            if (!ReferenceEquals(_parent, null))
            {
                _parent.children.Remove(this);
            }
            _parent = parent;
            if (!ReferenceEquals(parent, null))
            {
                parent.children.Add(this);
            }
            if (worldPositionStays)
            {
                position = worldPos;
                _localScale = ReferenceEquals(parent, null) ? worldScale : Divide(worldScale, parent.lossyScale);
            }
            EngineHost.ActiveChanged(gameObject, was);
        }

        public Vector3 localPosition
        {
            get { return _localPosition; }
            set { _localPosition = value; }
        }

        public Vector3 localScale
        {
            get { return _localScale; }
            set { _localScale = value; }
        }

        public Vector3 lossyScale
        {
            // Lossy scale here is a plain per-axis product of the scales, while Unity's also takes
            // rotation into account, which this stub lacks.
            get { return ReferenceEquals(_parent, null) ? _localScale : Multiply(_parent.lossyScale, _localScale); }
        }

        public Vector3 position
        {
            // Unlike Unity, no parent rotation enters this sum, so a rotated hierarchy would give
            // a different world position here than in the engine.
            get { return ReferenceEquals(_parent, null) ? _localPosition : _parent.position + Multiply(_parent.lossyScale, _localPosition); }
            set { _localPosition = ReferenceEquals(_parent, null) ? value : Divide(value - _parent.position, _parent.lossyScale); }
        }

        /// <summary>Hands this transform's place, children and values to a new one (for RectTransform).</summary>
        internal void ReplaceWith(Transform other)
        {
            other._parent = _parent;
            if (!ReferenceEquals(_parent, null))
            {
                _parent.children[_parent.children.IndexOf(this)] = other;
            }
            other.children = children;
            foreach (Transform child in children)
            {
                child._parent = other;
            }
            other._localPosition = _localPosition;
            other._localScale = _localScale;
            other.go = go;
            go.components[0] = other;
            isDestroyed = true;
            live.RemoveAll(o => ReferenceEquals(o, this));
        }

        internal static Vector3 Multiply(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        }

        private static Vector3 Divide(Vector3 a, Vector3 b)
        {
            return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
        }
    }

    /// <summary>
    /// RectTransform adds nothing in this stub, unlike Unity's, which has anchors, a pivot,
    /// sizeDelta and rect.
    /// </summary>
    public class RectTransform : Transform
    {
    }
}
