using System;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Base of every test: a fresh engine world and persistent data folder, the game's Debug log
/// captured, and the few calls that build a scene as a scene file would.
/// </summary>
public abstract class GameTest : IDisposable
{
    private readonly string _dataPath;
    private readonly TextWriter _console;

    /// <summary>What the game wrote to the console (its Debug log) during the test.</summary>
    protected readonly StringWriter Log = new StringWriter();

    protected GameTest()
    {
        _dataPath = Path.Combine(Path.GetTempPath(), "welbevel-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(_dataPath);
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", _dataPath);
        EngineHost.Reset();
        _console = Console.Out;
        Console.SetOut(Log);
    }

    public void Dispose()
    {
        Console.SetOut(_console);
        EngineHost.Reset();
        Directory.Delete(_dataPath, true);
    }

    /// <summary>An inactive root; what is built under it wakes when it is activated.</summary>
    protected static GameObject Root(string name = "Scene")
    {
        GameObject root = new GameObject(name);
        root.SetActive(false);
        return root;
    }

    /// <summary>A new object under parent.</summary>
    protected static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    /// <summary>A new object under parent holding a T.</summary>
    protected static T Add<T>(GameObject parent, string name) where T : Component
    {
        return Child(parent, name).AddComponent<T>();
    }

    /// <summary>Registers a scene whose objects are built under an inactive root, then activated.</summary>
    protected static void Scene(string name, Action<GameObject> build)
    {
        EngineHost.RegisterScene(name, () =>
        {
            GameObject root = Root(name);
            build(root);
            root.SetActive(true);
        });
    }

    /// <summary>Loads a registered scene and runs its first frame.</summary>
    protected static void Load(string name)
    {
        Application.LoadLevel(name);
        EngineHost.Step(2);
    }

    /// <summary>Points the mouse at world (x, y) through the default camera at the origin (76.8 pixels a unit).</summary>
    protected static void Mouse(float x, float y)
    {
        EngineHost.SetMousePosition(new Vector3(512 + 76.8f * x, 384 + 76.8f * y, 0));
    }

    protected static Sprite Sprite(string name)
    {
        return EngineHost.MakeSprite(name);
    }

    /// <summary>Sets a field as the Inspector would (a static one when o is a Type).</summary>
    protected static void Set(object o, string name, object value)
    {
        Type t = o as Type ?? o.GetType();
        FieldInfo f;
        while ((f = t.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly)) == null)
        {
            t = t.BaseType;
        }
        f.SetValue(o is Type ? null : o, value);
    }
}
