// Stand-in for the Unity engine: what the scripts call, plus the scene, frames and messages.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    /// <summary>
    /// This stub returns nothing and ignores the rotation, unlike Unity, where Instantiate returns
    /// the clone and applies the rotation.
    /// </summary>
    public static void Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name);
        foreach (var c in original.components) copy.Add((Component)c.MemberwiseClone());
        copy.transform.position = position;
        Engine.scene.Add(copy);
    }

    /// <summary>
    /// This stub removes the object at once and removes only a GameObject, unlike Unity, which
    /// destroys at the end of the current frame and can also destroy a single component.
    /// </summary>
    public static void Destroy(Object obj) => Engine.scene.Remove(obj as GameObject);
}

public class GameObject : Object
{
    public string name;
    public Transform transform = new();
    internal List<Component> components = new();

    // Made outside the scene, as a prefab is.
    public GameObject(string name, params System.Type[] types)
    {
        this.name = name;
        foreach (var t in types) Add((Component)System.Activator.CreateInstance(t));
    }

    internal void Add(Component c)
    {
        c.gameObject = this;
        components.Add(c);
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SendMessage(string methodName, object value)
    {
        foreach (var c in components.ToArray()) Engine.Call(c, methodName, value);
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { }

// The speaker: counts its plays.
public class AudioSource : Component
{
    public int plays;
    public void Play() => plays++;
}

public class Transform
{
    public Vector3 position;
    public void Translate(float x, float y, float z) => position = new Vector3(position.x + x, position.y + y, position.z + z);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
}

public struct Quaternion { public static Quaternion identity; }

public class SerializeField : System.Attribute { }

public static class Time { public static float deltaTime; }

public static class Screen { public static int width = 1920, height = 1080; }

public static class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public static class Mathf { public static float Sqrt(float f) => (float)System.Math.Sqrt(f); }

// The engine's own part.
public static class Engine
{
    public static List<GameObject> scene = new();
    static HashSet<Component> started = new();

    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        foreach (var b in scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray())
            if (started.Add(b)) Call(b, "Start");
        foreach (var g in scene.ToArray())
            if (scene.Contains(g))
                foreach (var b in g.components.OfType<MonoBehaviour>()) Call(b, "Update");
    }

    internal static void Call(Component c, string name, params object[] args) =>
        c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);
}
