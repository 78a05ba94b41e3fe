// Stand-in for the Unity engine: the host side, which registers scenes, steps frames and feeds input.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// What a host (the example, the tests) calls to do the engine's part. Each Step runs one frame:
    /// Start, trigger and mouse messages, Update, coroutines and Invoke timers, OnGUI, end-of-frame
    /// coroutines, then destroys and scene loads.
    /// </summary>
    public static partial class EngineHost
    {
        internal class Invocation
        {
            internal MonoBehaviour target;
            internal string method;
            internal float due;
            internal int frame;
        }

        private class SceneLoad
        {
            internal int index;
            internal bool additive;
            internal AsyncOperation operation;
            internal int frames;
        }

        internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        private static readonly List<SceneLoad> loads = new List<SceneLoad>();
        internal static string loadedLevelName = "";
        internal static int loadedLevel = -1;
        private static double scaledSeconds, unscaledSeconds;

        /// <summary>Slack for float time, so a wait of whole frames ends on its frame.</summary>
        internal const float Slack = 1e-4f;

        /// <summary>The URLs given to Application.OpenURL, in order.</summary>
        public static readonly List<string> OpenedUrls = new List<string>();

        /// <summary>Seconds per frame; Time.deltaTime is this times Time.timeScale.</summary>
        public static float DeltaTime { get; set; } = 0.02f;

        /// <summary>A fresh world: no objects, scenes, coroutines, invokes, input or time; PlayerPrefs re-read.</summary>
        public static void Reset()
        {
            foreach (Object o in Object.live)
            {
                o.isDestroyed = true;
            }
            Object.live.Clear();
            scenes.Clear();
            loads.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            contacts.Clear();
            hovered.Clear();
            OpenedUrls.Clear();
            loadedLevelName = "";
            loadedLevel = -1;
            DeltaTime = 0.02f;
            Time.time = Time.unscaledTime = 0;
            scaledSeconds = unscaledSeconds = 0;
            Time.timeScale = 1;
            Time.frameCount = 0;
            Input.mousePosition = new Vector3(0, 0, 0);
            Input.keysUp.Clear();
            Input.pendingKeysUp.Clear();
            PlayerPrefs.Reload();
            ResetLeaf();
        }

        static partial void ResetLeaf();

        /// <summary>Adds a scene; its build index is the registration order. The builder makes its objects.</summary>
        public static void RegisterScene(string name, Action build)
        {
            scenes.Add(new KeyValuePair<string, Action>(name, build));
        }

        /// <summary>Screen position in pixels read by Input.mousePosition and the mouse-over messages.</summary>
        public static void SetMousePosition(Vector3 screen)
        {
            Input.mousePosition = screen;
        }

        /// <summary>Input.GetKeyUp(key) is true during the next frame.</summary>
        public static void KeyUp(KeyCode key)
        {
            Input.pendingKeysUp.Add(key);
        }

        /// <summary>Runs enough frames to cover the seconds.</summary>
        public static void StepSeconds(float seconds)
        {
            Step((int)Math.Ceiling(seconds / DeltaTime - 1e-4));
        }

        public static void Step(int frames = 1)
        {
            for (int n = 0; n < frames; n++)
            {
                Frame();
            }
        }

        private static void Frame()
        {
            Time.frameCount++;
            scaledSeconds += Time.deltaTime;
            unscaledSeconds += DeltaTime;
            Time.time = (float)scaledSeconds;
            Time.unscaledTime = (float)unscaledSeconds;
            Input.keysUp.Clear();
            Input.keysUp.UnionWith(Input.pendingKeysUp);
            Input.pendingKeysUp.Clear();

            MonoBehaviour[] scripts = Object.live.OfType<MonoBehaviour>().ToArray();
            foreach (MonoBehaviour mb in scripts)
            {
                if (mb.running && !mb.started && !mb.isDestroyed)
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
            }
            UpdatePhysics();
            foreach (MonoBehaviour mb in scripts)
            {
                if (mb.running && mb.started && !mb.isDestroyed)
                {
                    Send(mb, "Update");
                }
            }
            ResumeCoroutines(false);
            foreach (Invocation call in invokes.Where(i => i.due <= Time.time + Slack && i.frame < Time.frameCount).ToArray())
            {
                invokes.Remove(call);
                if (!call.target.isDestroyed)
                {
                    CallInvoke(call.target, call.method);
                }
            }
            foreach (MonoBehaviour mb in Object.live.OfType<MonoBehaviour>().ToArray())
            {
                if (mb.running && !mb.isDestroyed)
                {
                    Send(mb, "OnGUI");
                }
            }
            ResumeCoroutines(true);
            ProcessDestroys();
            ProcessLoads();
            Input.keysUp.Clear();
        }

        private static void CallInvoke(MonoBehaviour target, string method)
        {
            if (FindMethod(target.GetType(), method) == null)
            {
                Debug.LogError("Trying to Invoke method: " + target.GetType().Name + "." + method + " couldn't be called.");
            }
            Send(target, method);
        }

        internal static int SceneIndex(string name)
        {
            return scenes.FindIndex(s => s.Key == name);
        }

        /// <summary>Queues a load for the end of the frame; an unknown scene logs an error and loads nothing.</summary>
        internal static AsyncOperation RequestLoad(int index, string name, bool additive, bool async)
        {
            if (index < 0 || index >= scenes.Count)
            {
                Debug.LogError(name != null
                    ? "Scene '" + name + "' couldn't be loaded because it has not been added to the build settings."
                    : "Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings.");
                return null;
            }
            SceneLoad load = new SceneLoad { index = index, additive = additive, operation = async ? new AsyncOperation() : null };
            loads.Add(load);
            return load.operation;
        }

        /// <summary>Sync loads happen now; async ones after three frames of rising progress.</summary>
        private static void ProcessLoads()
        {
            foreach (SceneLoad load in loads.ToArray())
            {
                if (load.operation != null && ++load.frames < 3)
                {
                    load.operation.progress = 0.3f * load.frames;
                    continue;
                }
                loads.Remove(load);
                if (!load.additive)
                {
                    foreach (GameObject go in Object.live.OfType<GameObject>().ToArray())
                    {
                        if (ReferenceEquals(go.transform._parent, null) && !go.dontDestroyOnLoad)
                        {
                            DestroyNow(go);
                        }
                    }
                    loadedLevel = load.index;
                    loadedLevelName = scenes[load.index].Key;
                }
                scenes[load.index].Value();
                if (load.operation != null)
                {
                    load.operation.progress = 1f;
                    load.operation.isDone = true;
                }
            }
        }
    }
}
