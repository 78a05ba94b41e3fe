// Stand-in for the Unity engine: serialized-field defaults on AddComponent and Instantiate's cloning with reference remapping.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.Events;

namespace UnityEngine
{
    public static partial class EngineHost
    {
        private const BindingFlags FieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static bool IsBase(Type t)
        {
            return t == null || t == typeof(object) || t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour)
                || t == typeof(MonoBehaviour) || t == typeof(ScriptableObject);
        }

        private static bool IsList(Type t)
        {
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
        }

        /// <summary>Types Unity serializes: primitives, strings, enums, engine objects and structs, events, [Serializable] classes, arrays and lists of these.</summary>
        private static bool IsSerializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || typeof(UnityEventBase).IsAssignableFrom(t))
            {
                return true;
            }
            if (t.IsArray || IsList(t))
            {
                Type e = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                return (!t.IsArray || t.GetArrayRank() == 1) && !e.IsArray && !IsList(e) && IsSerializable(e);
            }
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsAbstract || t.IsInterface || t.IsGenericType || (t.Namespace ?? "").StartsWith("System"))
            {
                return false;
            }
            return (t.IsValueType && t.Assembly == typeof(Object).Assembly) || t.IsDefined(typeof(SerializableAttribute), false);
        }

        /// <summary>Engine types keep all their state; scripts only public and [SerializeField] fields.</summary>
        private static bool IsSerialized(FieldInfo f)
        {
            bool engine = f.DeclaringType.Assembly == typeof(Object).Assembly;
            return !f.IsNotSerialized && (engine || ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly))
                && IsSerializable(f.FieldType);
        }

        private static object New(Type t)
        {
            try
            {
                return Activator.CreateInstance(t, true);
            }
            catch (MissingMethodException)
            {
                return RuntimeHelpers.GetUninitializedObject(t);
            }
        }

        /// <summary>Unity's defaults for null serialized fields: "" for strings, empty arrays and lists, new events and [Serializable] objects.</summary>
        internal static void InitDefaults(object obj, Type type, int depth)
        {
            for (Type t = type; !IsBase(t); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(FieldFlags))
                {
                    Type ft = f.FieldType;
                    if (!IsSerialized(f) || f.GetValue(obj) != null || typeof(Object).IsAssignableFrom(ft) || ft.IsValueType)
                    {
                        continue;
                    }
                    if (ft == typeof(string))
                    {
                        f.SetValue(obj, "");
                    }
                    else if (ft.IsArray)
                    {
                        f.SetValue(obj, Array.CreateInstance(ft.GetElementType(), 0));
                    }
                    else if (IsList(ft) || typeof(UnityEventBase).IsAssignableFrom(ft))
                    {
                        f.SetValue(obj, Activator.CreateInstance(ft, true));
                    }
                    else if (depth < 7)
                    {
                        object value = New(ft);
                        InitDefaults(value, ft, depth + 1);
                        f.SetValue(obj, value);
                    }
                }
            }
        }

        /// <summary>Instantiate: a GameObject is cloned with its children and components; a component clones its GameObject.</summary>
        internal static Object Clone(Object original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject source = original is Component oc ? oc.gameObject : original as GameObject;
            if (source == null)
            {
                Object copy = (Object)New(original.GetType());
                CopyFields(original, copy, original.GetType(), map, 0);
                copy.name = original.name + "(Clone)";
                if (copy is ScriptableObject)
                {
                    Send(copy, "Awake");
                    Send(copy, "OnEnable");
                }
                return copy;
            }
            GameObject root = Build(source, null, map);
            root.name = source.name + "(Clone)";
            root.transform.localPosition = source.transform.position;
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component c && !(c is Transform))
                {
                    CopyFields(c, pair.Value, c.GetType(), map, 0);
                    if (c is Behaviour b)
                    {
                        ((Behaviour)pair.Value).enabledFlag = b.enabledFlag;
                    }
                }
            }
            ActiveChanged(root, false);
            return map[original];
        }

        private static GameObject Build(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name);
            Transform st = source.transform;
            if (st.GetType() != typeof(Transform))
            {
                go.transform.ReplaceWith((Transform)New(st.GetType()));
            }
            go.activeSelfFlag = source.activeSelfFlag;
            go.transform._parent = parent;
            if (parent != null)
            {
                parent.children.Add(go.transform);
            }
            go.transform.localPosition = st.localPosition;
            go.transform.localScale = st.localScale;
            map[source] = go;
            map[st] = go.transform;
            foreach (Component c in source.components)
            {
                if (!(c is Transform))
                {
                    Component copy = (Component)New(c.GetType());
                    go.Attach(copy);
                    map[c] = copy;
                }
            }
            foreach (Transform child in st.children)
            {
                Build(child.gameObject, go.transform, map);
            }
            return go;
        }

        private static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map, int depth)
        {
            for (Type t = type; !IsBase(t); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(FieldFlags))
                {
                    if (IsSerialized(f))
                    {
                        f.SetValue(to, Copy(f.GetValue(from), map, depth));
                    }
                }
            }
        }

        /// <summary>A deep copy in which references to objects inside the cloned hierarchy point at their clones.</summary>
        private static object Copy(object value, Dictionary<Object, Object> map, int depth)
        {
            if (value == null)
            {
                return null;
            }
            if (value is Object o)
            {
                return map.TryGetValue(o, out Object mapped) ? mapped : o;
            }
            if (value is UnityEventBase ev)
            {
                UnityEventBase copy = (UnityEventBase)New(ev.GetType());
                foreach (Delegate call in ev.calls)
                {
                    Delegate rebound = null;
                    foreach (Delegate d in call.GetInvocationList())
                    {
                        rebound = Delegate.Combine(rebound, d.Target is Object target && map.TryGetValue(target, out Object clone)
                            ? Delegate.CreateDelegate(d.GetType(), clone, d.Method) : d);
                    }
                    copy.calls.Add(rebound);
                }
                return copy;
            }
            Type t = value.GetType();
            if (t.IsPrimitive || t.IsEnum || value is string || (t.IsValueType && t.Assembly == typeof(Object).Assembly))
            {
                return value;
            }
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(Copy(array.GetValue(i), map, depth), i);
                }
                return copy;
            }
            if (value is IList list && IsList(t))
            {
                IList copy = (IList)Activator.CreateInstance(t);
                foreach (object item in list)
                {
                    copy.Add(Copy(item, map, depth));
                }
                return copy;
            }
            if (depth >= 7)
            {
                return null;
            }
            object result = t.IsValueType ? value : New(t);
            CopyFields(value, result, t, map, depth + 1);
            return result;
        }
    }
}
