// Stand-in for the Unity engine: Component, Behaviour and MonoBehaviour (coroutines, Invoke, print).
using System;
using System.Collections;

namespace UnityEngine
{
    /// <summary>Made by GameObject.AddComponent; shares its GameObject's name.</summary>
    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject
        {
            get { return go; }
        }

        public Transform transform
        {
            get { return go.transform; }
        }

        public override string name
        {
            get { return go.name; }
            set { go.name = value; }
        }

        public T GetComponent<T>()
        {
            return go.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return go.GetComponent(type);
        }
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;

        /// <summary>On an active object, turning it on sends OnEnable and off sends OnDisable.</summary>
        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag != value)
                {
                    enabledFlag = value;
                    EngineHost.EnabledChanged(this);
                }
            }
        }

        public bool isActiveAndEnabled
        {
            get { return enabledFlag && go != null && go.activeInHierarchy; }
        }
    }

    /// <summary>Base of the game's scripts; the engine sends it messages by name.</summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, running;

        /// <summary>Runs the routine to its first yield at once; the object must be active.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine(this, routine);
            EngineHost.coroutines.Add(co);
            EngineHost.Advance(co);
            return co;
        }

        /// <summary>Stops the coroutine started with this very enumerator.</summary>
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine co in EngineHost.coroutines)
            {
                if (ReferenceEquals(co.owner, this) && co.routine == routine)
                {
                    co.done = true;
                }
            }
        }

        /// <summary>Calls the parameterless method of that name after time seconds.</summary>
        public void Invoke(string methodName, float time)
        {
            EngineHost.invokes.Add(new EngineHost.Invocation { target = this, method = methodName, due = Time.time + time, frame = Time.frameCount });
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
