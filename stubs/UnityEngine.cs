// Stand-in for the Unity engine: only what the game calls, on a plain list of objects.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    bool started;
    List<(float at, string name)> invokes = new();

    public void Invoke(string methodName, float time) => invokes.Add((Time.time + time, methodName));

    void Call(string name) => GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

    // One frame: Start once, then Update and the Invokes due.
    public static void Frame(float seconds)
    {
        Time.deltaTime = seconds * Time.timeScale;
        Time.time += Time.deltaTime;
        foreach (var m in GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray())
        {
            if (!m.started)
                m.Call("Start");
            m.started = true;
            m.Call("Update");
            foreach (var i in m.invokes.FindAll(i => i.at <= Time.time))
            {
                m.invokes.Remove(i);
                m.Call(i.name);
            }
        }
    }
}

public class GameObject
{
    internal static List<GameObject> scene = new();
    internal List<Component> components = new();
    public string name, tag;
    public bool activeSelf = true;
    public Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        scene.Add(this);
    }

    /// <summary>
    /// Only sets the flag: unlike Unity, no OnEnable or OnDisable is called.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    /// <summary>
    /// An undefined tag just gives null here, where Unity throws.
    /// </summary>
    public static GameObject FindWithTag(string tag) => scene.Find(g => g.activeSelf && g.tag == tag);
}

public class Transform : Component { public Vector3 position, forward; }

public struct Vector3 { }

public class Collider : Component { }

public struct RaycastHit { public Transform transform; }

public static class Physics
{
    // No geometry: hits the first active object with a Collider.
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
    {
        hit.transform = GameObject.scene.Find(g => g.activeSelf && g.GetComponent<Collider>() != null)?.transform;
        return hit.transform != null;
    }
}

public class AudioSource : Component
{
    public bool played;
    /// <summary>
    /// Only records the call; no sound plays.
    /// </summary>
    public void Play() => played = true;
}

public static class Time { public static float timeScale = 1, deltaTime, time; }

public static class AudioListener { public static bool pause; }

public static class Application
{
    public static string loadedLevelName;
    public static Action<string> levelLoaded;

    public static void LoadLevel(string name)
    {
        // The old objects go and the new scene is built at once, where Unity finishes loading at
        // the end of the frame.
        GameObject.scene.Clear();
        loadedLevelName = name;
        levelLoaded(name);
    }
}

public static class PlayerPrefs
{
    static Dictionary<string, int> ints = new();
    public static int GetInt(string key) => ints.GetValueOrDefault(key);
    public static void SetInt(string key, int value) => ints[key] = value;
    public static void DeleteAll() => ints.Clear();
}

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
