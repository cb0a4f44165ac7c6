// Stand-in for the Unity engine: the members that src/ and the start call, and a plain player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    /// <summary>
    /// Position and rotation are ignored here, while Unity places the copy there.
    /// </summary>
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Instantiate(original);

    public static Object Instantiate(Object original)
    {
        GameObject copy = (GameObject)original.MemberwiseClone();
        copy.name += "(Clone)";
        copy.components = copy.components.Select(c => (Component)c.MemberwiseClone()).ToList();
        copy.components.ForEach(c => c.gameObject = copy);
        Application.objects.Add(copy);
        return copy;
    }
}

public class GameObject : Object
{
    public string tag;
    public bool isStatic;
    public List<Component> components = new();

    public GameObject(string name) { this.name = name; }

    public T AddComponent<T>() where T : Component, new() { T c = new T { gameObject = this }; components.Add(c); return c; }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);
    public static GameObject Find(string name) => Application.objects.Find(o => o.name == name);
    public static GameObject FindGameObjectWithTag(string tag) => Application.objects.Find(o => o.tag == tag);
}

public class Component : Object { public GameObject gameObject; }

public class MonoBehaviour : Component
{
    /// <summary>
    /// Unity runs a started coroutine at once up to its first yield, while this stub only queues
    /// it, so its first step waits for Application.Play.
    /// </summary>
    public void StartCoroutine(string methodName) => Application.running[(IEnumerator)Send(methodName)] = 0f;

    // Calls a method by name, private ones too, as Unity sends its messages.
    internal object Send(string method) =>
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
}

public class Camera : Component
{
    public float orthographicSize, aspect;
    public static Camera main => GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
}

public class AudioClip : Object { }
public class WaitForSeconds(float seconds) { public float seconds = seconds; }
public class AsyncOperation { public float progress; public bool isDone; }
public struct Vector3(float x, float y, float z) { public float x = x, y = y, z = z; }
public struct Quaternion { public static Quaternion identity; }
public static class Screen { public static int sleepTimeout; }
public static class SleepTimeout { public const int NeverSleep = -1; }
public static class Time { public static float timeScale = 1f; }

public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
    /// <summary>
    /// This stub does nothing, while Unity pauses the editor.
    /// </summary>
    public static void Break() { }
}

public static class Application
{
    // The host registers each scene by name, with a builder that makes its objects.
    public static Dictionary<string, Func<GameObject[]>> levels = new();
    public static List<GameObject> objects = new();
    public static string loadedLevelName;
    internal static Dictionary<IEnumerator, float> running = new();
    static float now;

    public static void LoadLevel(string name)
    {
        objects = levels[name]().ToList();
        loadedLevelName = name;
        running.Clear();
        MonoBehaviour[] scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();
        foreach (string message in new[] { "Awake", "Start" })
            Array.ForEach(scripts, s => s.Send(message));
    }

    public static AsyncOperation LoadLevelAsync(string name)
    {
        AsyncOperation operation = new();
        running[Load(name, operation)] = 0f;
        return operation;
    }

    static IEnumerator Load(string name, AsyncOperation operation)
    {
        for (; operation.progress < 1f; operation.progress += 0.3f)
            yield return null;
        LoadLevel(name);
        operation.isDone = true;
    }

    // Plays frames of a tenth of a second until no coroutine is left.
    public static void Play()
    {
        // Waits are counted on a clock that ignores Time.timeScale, while Unity's WaitForSeconds
        // runs on scaled time.
        for (; running.Count > 0; now += 0.1f)
            foreach (IEnumerator routine in running.Keys.ToArray())
                if (running.TryGetValue(routine, out float wake) && now >= wake)
                    if (routine.MoveNext())
                        running[routine] = routine.Current is WaitForSeconds wait ? now + wait.seconds : now;
                    else
                        running.Remove(routine);
    }
}
