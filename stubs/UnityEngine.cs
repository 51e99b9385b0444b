// A plain stand-in for the Unity engine: only what the scripts in src/ call, and what the engine
// does for them each frame (Engine.Frame). It prints lines in place of a screen and speakers.
using System.Collections;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public class Object
{
    // Copies a prefab, with its components and their fields, into the running scene
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        var source = original as GameObject ?? (original as Component).gameObject;
        // Unlike Unity, the rotation is ignored and the name is kept without "(Clone)".
        var copy = new GameObject(source.name) { tag = source.tag };
        copy.transform.position = position;
        foreach (var component in source.components)
        {
            var clone = (Component)component.MemberwiseClone();
            clone.gameObject = copy;
            copy.components.Add(clone);
        }
        Engine.objects.Add(copy);
        Engine.Log("created " + copy.name);
        return (T)(object)(original is Component c ? copy.components[source.components.IndexOf(c)] : copy);
    }

    public static void Destroy(GameObject gameObject)
    {
        // Removed at once, unlike Unity, which destroys at the end of the frame; Frame's copied
        // list still updates the object this frame.
        Engine.objects.Remove(gameObject);
        Engine.Log("destroyed " + gameObject.name);
    }
}

public class GameObject : Object
{
    public string name, tag;
    public Transform transform = new();
    public List<Component> components = new();
    internal bool started;

    public GameObject(string name) => this.name = name;

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            Engine.coroutines.Add(routine);
        }
    }
}

public class Transform
{
    public Vector3 position;
    public Quaternion rotation;
    public Vector3 right => new(1, 0); // nothing is rotated
}

public struct Quaternion
{
}

public struct Vector2
{
    public float x, y;
    public static Vector2 up => new(0, 1);
    public Vector2(float x, float y) => (this.x, this.y) = (x, y);
    public static Vector2 operator *(Vector2 v, float f) => new(v.x * f, v.y * f);
}

public struct Vector3
{
    public float x, y;
    public Vector3(float x, float y) => (this.x, this.y) = (x, y);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y);
    public static Vector3 operator -(Vector3 v) => new(-v.x, -v.y);
    public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f);
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
}

// A unit box around its object
public class BoxCollider2D : Component
{
}

public class Collision2D
{
    public GameObject gameObject;
}

public class SpriteRenderer : Component
{
    public bool enabled = true;
}

public class Animator : Component
{
    HashSet<string> triggers = new();

    // A trigger stays set until it is reset, so only a newly set one is printed
    public void SetTrigger(string name)
    {
        if (triggers.Add(name))
        {
            Engine.Log(gameObject.name + " " + name);
        }
    }

    public void ResetTrigger(string name) => triggers.Remove(name);
}

public class AudioSource : Component
{
    public bool isPlaying;

    public void Play()
    {
        // Never turns back to false, unlike Unity once the clip ends.
        isPlaying = true;
        Engine.Log(gameObject.name + " sound");
    }
}

public class WaitForSeconds
{
    public float until;
    public WaitForSeconds(float seconds) => until = Time.time + seconds;
}

public enum KeyCode { Space, UpArrow, Escape }

public static class Input
{
    // A key is held for one frame, so it is also down in that frame
    public static HashSet<KeyCode> held = new();
    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => held.Contains(key);
}

public static class Time
{
    /// <summary>
    /// Fixed at 1/60, unlike Unity's measured frame time.
    /// </summary>
    public static float deltaTime = 1f / 60;
    public static int frameCount;
    public static float time => frameCount / 60f;
}

public static class Mathf
{
    public static int FloorToInt(float f) => (int)Math.Floor(f);
}

public static class Application
{
    public static bool quit;

    public static void Quit()
    {
        quit = true;
        Engine.Log("quit");
    }
}

// The engine's own loop, which the host runs
public static class Engine
{
    public static List<GameObject> objects = new();
    public static List<IEnumerator> coroutines = new();
    static HashSet<(GameObject, GameObject)> contacts = new();

    public static void Log(string line) => Console.WriteLine($"{Time.time:0.00} {line}");

    // Start, Update and OnCollisionEnter2D are private in the scripts: found by name
    static void Send(GameObject target, string message, params object[] args)
    {
        foreach (var script in target.components.OfType<MonoBehaviour>())
        {
            script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)?.Invoke(script, args);
        }
    }

    public static void Frame()
    {
        var scene = objects.ToList();
        foreach (var o in scene.Where(o => !o.started))
        {
            o.started = true;
            Send(o, "Start");
        }
        foreach (var o in scene)
        {
            Send(o, "Update");
        }
        foreach (var routine in coroutines.ToList())
        {
            if (!(routine.Current is WaitForSeconds wait && Time.time < wait.until) && !routine.MoveNext())
            {
                coroutines.Remove(routine);
            }
        }
        foreach (var body in objects.SelectMany(o => o.components).OfType<Rigidbody2D>())
        {
            body.transform.position += new Vector3(body.velocity.x, body.velocity.y) * Time.deltaTime;
        }
        // The scripts of both boxes hear of a contact when it begins
        var boxes = objects.Where(o => o.GetComponent<BoxCollider2D>() != null).ToList();
        var touching = (from a in boxes from b in boxes
                        let d = a.transform.position + -b.transform.position
                        where a != b && Math.Abs(d.x) < 1 && Math.Abs(d.y) < 1
                        select (a, b)).ToHashSet();
        foreach (var (a, b) in touching.Except(contacts))
        {
            Send(a, "OnCollisionEnter2D", new Collision2D { gameObject = b });
        }
        contacts = touching;
        // A scene load takes effect at the end of the frame
        if (SceneManager.next != null)
        {
            objects = SceneManager.scenes[SceneManager.next]().ToList();
            coroutines.Clear();
            Log("scene " + SceneManager.next);
            SceneManager.next = null;
        }
        Time.frameCount++;
    }
}
