// A stand-in for the Unity engine: it draws, sounds and simulates nothing. Engine lets a host run it.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;

    public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2 { x = a.x - b.x, y = a.y - b.y };
    public static implicit operator Vector2(Vector3 v) => new Vector2 { x = v.x, y = v.y };
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Color
{
    public float r, a;

    public static Color red => new Color { r = 1, a = 1 };
}

public static class Debug
{
    public static void Log(object message) => System.Console.WriteLine(message);
}

public static class Time
{
    public static int frameCount { get; internal set; }
    /// <summary>
    /// Time advances a fixed 0.02 s per Engine.Frame call, unlike Unity, where Time.time is the
    /// real time at the start of the frame.
    /// </summary>
    public static float time => frameCount * 0.02f;
}

public static class Input
{
    public static Vector3 mousePosition;
    // Set by the host; a press counts in the next frame only.
    public static bool leftPressed;

    /// <summary>
    /// Only the left button, 0, can report a press here, unlike Unity, which also reports the right
    /// and middle buttons.
    /// </summary>
    public static bool GetMouseButtonDown(int button) => button == 0 && leftPressed;
}

public class Object
{
    public string name;
    internal float? dies;

    public static void Destroy(Object obj, float t = 0)
    {
        obj.dies = Time.time + t;
        // A zero delay removes the object from the scene at once, unlike Unity, which destroys
        // objects only after the current Update loop.
        if (t == 0)
        {
            Engine.scene.Remove(obj as GameObject);
            Debug.Log($"{obj.name} destroyed at {Time.time:F2}");
        }
    }
}

public class GameObject : Object
{
    public Transform transform = new();
    internal List<Component> components = new();

    public GameObject(string name = "New Game Object")
    {
        this.name = name;
        Engine.scene.Add(this);
    }

    public static GameObject Find(string name) => Engine.scene.Find(g => g.name == name);

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        (component as MonoBehaviour)?.Call("OnEnable");
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SendMessage(string methodName, object value)
    {
        List<MonoBehaviour> receivers = components.OfType<MonoBehaviour>().Where(s => s.Method(methodName) != null).ToList();
        receivers.ForEach(s => s.Call(methodName, value));
        if (receivers.Count == 0)
        {
            Debug.Log($"SendMessage {methodName} has no receiver!");
        }
    }
}

public class Transform
{
    public Vector3 position;
}

public class Component : Object
{
    public GameObject gameObject;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    internal void Say(string what) => Debug.Log($"{gameObject.name} {what} at {Time.time:F2}");
}

public class WaitForSeconds
{
    internal float seconds;

    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class MonoBehaviour : Component
{
    internal bool started;

    // As in Unity, by name, private or public.
    internal MethodInfo Method(string name) => GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

    internal object Call(string name, params object[] args) => Method(name)?.Invoke(this, args);

    public void StartCoroutine(string methodName) => Resume((IEnumerator)Call(methodName));

    public void Invoke(string methodName, float time) => Resume(Later(methodName, time));

    IEnumerator Later(string methodName, float time)
    {
        yield return new WaitForSeconds(time);
        Call(methodName);
    }

    internal void Resume(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            Engine.pending.Add((Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), this, routine));
        }
    }
}

public class Rigidbody : Component
{
    public Vector3 velocity;

    // Unity's default force mode over one 0.02 s step, mass 1.
    public void AddForce(float x, float y, float z)
    {
        velocity = new Vector3(velocity.x + x * 0.02f, velocity.y + y * 0.02f, velocity.z + z * 0.02f);
        Say("velocity " + velocity);
    }
}

public class AudioClip : Object
{
}

public class AudioSource : Component
{
    public void Play() => Say("plays its sound");

    public void PlayOneShot(AudioClip clip) => Say("plays " + clip.name);
}

public class Animator : Component
{
    public void Play(string stateName) => Say("plays " + stateName);
}

public class Shader : Object
{
    /// <summary>
    /// Any name gives a new shader here, unlike Unity, which returns null for a shader it cannot
    /// find.
    /// </summary>
    public static Shader Find(string name) => new Shader { name = name };
}

public class Material : Object
{
    public Shader shader;

    public Material(Shader shader) => this.shader = shader;
}

public class LineRenderer : Component
{
    public Material material;
    public Color[] colors;
    public float[] widths;
    public Vector3[] positions = new Vector3[2];

    public void SetColors(Color start, Color end) => colors = new[] { start, end };

    public void SetWidth(float start, float end) => widths = new[] { start, end };

    public void SetPosition(int index, Vector3 position) => positions[index] = position;
}

public class Collider : Component
{
}

public class Collision
{
    public GameObject gameObject;
}

public static class Engine
{
    public static List<GameObject> scene = new();
    internal static List<(float at, MonoBehaviour script, IEnumerator routine)> pending = new();

    public static void Frame()
    {
        Time.frameCount++;
        scene.RemoveAll(g => g.dies <= Time.time);
        foreach (var due in pending.Where(p => p.at <= Time.time).ToList())
        {
            pending.Remove(due);
            if (scene.Contains(due.script.gameObject))
            {
                due.script.Resume(due.routine);
            }
        }
        foreach (string message in new[] { "Start", "Update", "OnGUI" })
        {
            foreach (MonoBehaviour script in scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
            {
                if (scene.Contains(script.gameObject) && !(message == "Start" && script.started))
                {
                    script.started = true;
                    script.Call(message);
                }
            }
        }
        Input.leftPressed = false;
    }
}
