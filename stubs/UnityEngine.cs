// A plain stand-in for the Unity engine, which can't be had here: only what the scripts and example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    // Turned about y; as in Unity, +90 degrees takes z to x.
    internal Vector3 Turn(float degrees)
    {
        float r = degrees / 180 * MathF.PI, c = MathF.Round(MathF.Cos(r), 6), s = MathF.Round(MathF.Sin(r), 6);
        return new(x * c + z * s, y, z * c - x * s);
    }
}

public record struct Quaternion(Vector3 eulerAngles);

public class Component
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    internal Component Copy(GameObject to) { var c = (Component)MemberwiseClone(); c.gameObject = to; return c; }
    // Calls the method of that name, public or not; false where there is none.
    internal bool Call(string method, params object[] args)
    {
        var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        m?.Invoke(this, args);
        return m != null;
    }
}

public class Transform : Component
{
    /// <summary>
    /// Setting parent keeps the local offset, so the world position moves, unlike Unity's parent
    /// setter, which keeps the world position.
    /// </summary>
    public Transform parent;
    Vector3 local;
    float turn;
    float angle => turn + (parent?.angle ?? 0);
    public Vector3 position
    {
        get => parent == null ? local : parent.position + local.Turn(parent.angle);
        set => local = parent == null ? value : (value - parent.position).Turn(-parent.angle);
    }
    public Quaternion rotation => new(new(0, (angle % 360 + 360) % 360, 0));
    /// <summary>
    /// Only the y angle is used; x and z are ignored, unlike Unity, which turns about all three
    /// axes.
    /// </summary>
    public void Rotate(float x, float y, float z) => turn += y;
    public Transform FindChild(string name) => gameObject.Children().FirstOrDefault(g => g.name == name)?.transform;
}

public class GameObject
{
    internal static List<GameObject> scene = new();
    internal List<Component> components = new();
    public string name, tag;
    /// <summary>
    /// The engine loop reads only the object's own flag, so children of an inactive object still
    /// run, unlike Unity, where they go inactive with it.
    /// </summary>
    public bool active = true;
    public Transform transform => GetComponent<Transform>();
    public AudioSource audio => GetComponent<AudioSource>();
    public GameObject(string name) { this.name = name; AddComponent<Transform>(); scene.Add(this); }
    public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T[] GetComponentsInChildren<T>() => components.OfType<T>().Concat(Children().SelectMany(g => g.GetComponentsInChildren<T>())).ToArray();
    internal GameObject[] Children() => scene.Where(g => g.transform.parent == transform).ToArray();
    public void SendMessage(string method, object value)
    {
        if (components.ToArray().Count(c => c.Call(method, value)) == 0) Debug.LogError($"SendMessage {method} has no receiver!");
    }
}

public class MonoBehaviour : Component
{
    public static void print(object message) => Console.WriteLine(message);
    public void StartCoroutine(IEnumerator routine) => Engine.Run(routine);
    // Copies the object, its components' fields and its children; the copies start anew.
    public static GameObject Instantiate(GameObject original)
    {
        var copy = new GameObject(original.name) { tag = original.tag };
        copy.components = original.components.Select(c => c.Copy(copy)).ToList();
        foreach (var child in original.Children()) Instantiate(child).transform.parent = copy.transform;
        return copy;
    }
}

public class Collider : Component { }
public class AudioClip { }
public class AudioSource : Component
{
    public float time;
    public AudioClip clip { get; set { field = value; time = 0; } }
    public bool isPlaying;
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}
public record WaitForSeconds(float seconds);
public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }
public enum KeyCode { Space = 32 }
public static class Input
{
    public static KeyCode key; // set by the host for each frame
    /// <summary>
    /// True on every frame while the host leaves the key set, unlike Unity, which gives true only
    /// in the frame the key goes down.
    /// </summary>
    public static bool GetKeyDown(KeyCode k) => k == key;
}
public static class Debug { public static void LogError(object message) => Console.Error.WriteLine(message); }

public static class Application
{
    public static Action[] levels; // the build list, handed in by the host
    public static int loadedLevel;
    public static void LoadLevel(int index)
    {
        GameObject.scene.Clear();
        Engine.routines.Clear();
        levels[loadedLevel = index]();
    }
}

// The engine's loop: Start, Update, the routines that are due, then the time of playing sounds.
public static class Engine
{
    static float time;
    static HashSet<MonoBehaviour> started = new();
    internal static List<(IEnumerator routine, float at)> routines = new();
    internal static void Run(IEnumerator routine)
    {
        if (routine.MoveNext()) routines.Add((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
    }
    public static void Frame(float seconds)
    {
        time += seconds;
        foreach (var b in Active<MonoBehaviour>().Where(started.Add)) b.Call("Start");
        foreach (var b in Active<MonoBehaviour>().Where(started.Contains)) b.Call("Update");
        foreach (var r in routines.ToArray().Where(r => r.at <= time)) { routines.Remove(r); Run(r.routine); }
        foreach (var a in Active<AudioSource>().Where(a => a.isPlaying)) a.time += seconds;
    }
    static T[] Active<T>() => GameObject.scene.Where(g => g.active).SelectMany(g => g.components.OfType<T>()).ToArray();
}
