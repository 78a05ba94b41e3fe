// Stand-in for the Unity engine: the messages (Awake, OnEnable, OnDisable, OnDestroy...) sent by reflection, activation and destruction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static partial class EngineHost
    {
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();

        /// <summary>The most derived instance method of that name with at most one parameter, private ones included.</summary>
        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo found))
            {
                for (Type t = type; found == null && t != null && t != typeof(Object); t = t.BaseType)
                {
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsAbstract);
                }
                methods[(type, name)] = found;
            }
            return found;
        }

        /// <summary>Calls the message if the object has it; an exception is logged, as Unity does, and an IEnumerator result runs as a coroutine.</summary>
        internal static void Send(Object target, string message, object arg = null)
        {
            MethodInfo m = FindMethod(target.GetType(), message);
            if (m == null)
            {
                return;
            }
            try
            {
                object result = m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
                if (result is IEnumerator routine && target is MonoBehaviour mb)
                {
                    mb.StartCoroutine(routine);
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        /// <summary>Sends the message to every script on the object.</summary>
        internal static void SendToAll(GameObject go, string message, object arg)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour && !c.isDestroyed)
                {
                    Send(c, message, arg);
                }
            }
        }

        /// <summary>Awake once, then OnEnable if enabled; for a component whose object is active.</summary>
        internal static void Wake(Component c)
        {
            if (!(c is MonoBehaviour mb) || mb.isDestroyed)
            {
                return;
            }
            if (!mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
            if (mb.enabledFlag && !mb.running && !mb.isDestroyed && mb.gameObject.activeInHierarchy)
            {
                mb.running = true;
                Send(mb, "OnEnable");
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (b is MonoBehaviour mb && mb.awoken && !mb.isDestroyed && mb.gameObject.activeInHierarchy)
            {
                if (mb.enabledFlag && !mb.running)
                {
                    mb.running = true;
                    Send(mb, "OnEnable");
                }
                else if (!mb.enabledFlag && mb.running)
                {
                    mb.running = false;
                    Send(mb, "OnDisable");
                }
            }
        }

        /// <summary>Sends the activation or deactivation messages if activeInHierarchy changed.</summary>
        internal static void ActiveChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (now && !was)
            {
                Activate(go);
            }
            else if (was && !now)
            {
                Deactivate(go);
            }
        }

        private static void Activate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!go.activeInHierarchy)
                {
                    return;
                }
                Wake(c);
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelfFlag && go.activeInHierarchy)
                {
                    Activate(child.gameObject);
                }
            }
        }

        private static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb)
                {
                    StopCoroutines(mb);
                    if (mb.running)
                    {
                        mb.running = false;
                        Send(mb, "OnDisable");
                    }
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelfFlag)
                {
                    Deactivate(child.gameObject);
                }
            }
        }

        /// <summary>OnDisable and OnDestroy, then the object counts as null.</summary>
        internal static void DestroyNow(Object o)
        {
            // A Transform is skipped here silently, whereas Unity refuses to destroy a Transform
            // and logs an error saying to destroy its GameObject instead.
            if (o.isDestroyed || o is Transform)
            {
                return;
            }
            if (o is GameObject go)
            {
                if (go.activeInHierarchy)
                {
                    Deactivate(go);
                }
                Transform parent = go.transform._parent;
                if (!ReferenceEquals(parent, null))
                {
                    parent.children.Remove(go.transform);
                }
                DestroyTree(go);
            }
            else if (o is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    StopCoroutines(mb);
                    if (mb.running)
                    {
                        mb.running = false;
                        Send(mb, "OnDisable");
                    }
                    if (mb.awoken)
                    {
                        Send(mb, "OnDestroy");
                    }
                }
                c.gameObject.components.Remove(c);
                c.isDestroyed = true;
            }
            else
            {
                if (o is ScriptableObject)
                {
                    Send(o, "OnDisable");
                    Send(o, "OnDestroy");
                }
                o.isDestroyed = true;
            }
            Object.live.RemoveAll(x => x.isDestroyed);
        }

        private static void DestroyTree(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb && mb.awoken && !mb.isDestroyed)
                {
                    Send(mb, "OnDestroy");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                DestroyTree(child.gameObject);
            }
            foreach (Component c in go.components)
            {
                c.isDestroyed = true;
            }
            go.isDestroyed = true;
        }

        /// <summary>Destroys the queued objects that are due.</summary>
        private static void ProcessDestroys()
        {
            float now = Time.time + Slack;
            List<KeyValuePair<Object, float>> due;
            while ((due = destroyQueue.Where(i => i.Value <= now).ToList()).Count > 0)
            {
                destroyQueue.RemoveAll(i => i.Value <= now);
                foreach (KeyValuePair<Object, float> item in due)
                {
                    DestroyNow(item.Key);
                }
            }
        }
    }
}
