// Stand-in for the Unity engine: UnityEngine.Object, ScriptableObject and Resources.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object. A destroyed object compares equal to null.
    /// </summary>
    public class Object
    {
        /// <summary>Every object not yet destroyed, in creation order.</summary>
        internal static readonly List<Object> live = new List<Object>();
        internal bool isDestroyed;
        private string _name = "";

        public Object()
        {
            live.Add(this);
        }

        public virtual string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>Destroyed at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (obj != null)
            {
                EngineHost.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time));
            }
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        public static Object Instantiate(Object original)
        {
            return EngineHost.Clone(original);
        }

        /// <summary>Keeps the object's root through non-additive scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : target as GameObject;
            if (go != null)
            {
                go.transform.root.gameObject.dontDestroyOnLoad = true;
            }
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        private static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.isDestroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public override bool Equals(object other)
        {
            return other == null ? isDestroyed : ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>A data object outside the scene; it gets Awake and OnEnable when created.</summary>
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
            EngineHost.InitDefaults(so, type, 0);
            EngineHost.Send(so, "Awake");
            EngineHost.Send(so, "OnEnable");
            return so;
        }
    }

    public static class Resources
    {
        /// <summary>All live objects of the type, active or not, ScriptableObjects included.</summary>
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            return Object.live.OfType<T>().Where(o => !o.isDestroyed).ToArray();
        }
    }
}
