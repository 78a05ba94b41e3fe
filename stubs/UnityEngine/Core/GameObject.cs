// Stand-in for the Unity engine: GameObject, a named holder of components in the Transform hierarchy.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        /// <summary>The components in add order; the first is always the Transform.</summary>
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool dontDestroyOnLoad;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Attach(new Transform());
            foreach (Type type in components)
            {
                AddComponent(type);
            }
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public bool activeSelf
        {
            get { return activeSelfFlag; }
        }

        public bool activeInHierarchy
        {
            get
            {
                Transform parent = transform._parent;
                return activeSelfFlag && (ReferenceEquals(parent, null) || parent.gameObject.activeInHierarchy);
            }
        }

        /// <summary>Activating runs Awake and OnEnable below it; deactivating runs OnDisable and stops coroutines.</summary>
        public void SetActive(bool value)
        {
            if (value == activeSelfFlag)
            {
                return;
            }
            bool was = activeInHierarchy;
            activeSelfFlag = value;
            EngineHost.ActiveChanged(this, was);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>Adds the [RequireComponent] types first; on an active object the component wakes at once.</summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type required in new[] { rc.m_Type0 })
                {
                    if (required != null && GetComponent(required) == null)
                    {
                        AddComponent(required);
                    }
                }
            }
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (!type.IsInstanceOfType(transform))
                {
                    transform.ReplaceWith((Transform)Activator.CreateInstance(type, true));
                }
                return transform;
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            EngineHost.InitDefaults(c, type, 0);
            Attach(c);
            if (activeInHierarchy)
            {
                EngineHost.Wake(c);
            }
            return c;
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        /// <summary>The first component, in add order, that is of the type or implements it.</summary>
        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c) && !c.isDestroyed)
                {
                    return c;
                }
            }
            return null;
        }
    }
}
