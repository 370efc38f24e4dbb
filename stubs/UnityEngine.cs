// A plain stand-in for the Unity engine: the members called, with plain state.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public record struct Vector2(float x, float y);
public record struct Vector3(float x, float y, float z);
public record struct Resolution(int width, int height);

public class Object
{
    public string name;
    public bool destroyed;
    public static void Destroy(Object obj) => obj.destroyed = true;
}

public class Transform
{
    public Vector3 position, eulerAngles;
}

public class GameObject : Object
{
    public string tag;
    public readonly Transform transform = new();
    public readonly List<Component> components = new();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    // The engine's part: calls a method by name, private ones too.
    public void SendMessage(string methodName, object value = null)
    {
        foreach (var script in components.OfType<MonoBehaviour>())
        {
            // A name that no script has is skipped silently here. Unity instead logs an error by
            // default when nothing receives the message.
            var method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
}

public class MonoBehaviour : Component
{
    readonly List<IEnumerator> coroutines = new();

    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext()) coroutines.Add(routine);
    }

    // The engine's part, once a frame.
    public void RunCoroutines() =>
        coroutines.RemoveAll(routine => (routine.Current is not WaitForSeconds wait || Time.time >= wait.until) && !routine.MoveNext());
}

public class WaitForSeconds(float seconds)
{
    public readonly float until = Time.time + seconds;
}

public static class Time
{
    public static float time;
}

public static class Input
{
    public static readonly Dictionary<string, float> axes = new();
    public static readonly HashSet<string> buttonsDown = new();
    /// <summary>
    /// An unset axis gives 0 here. Unity throws an ArgumentException for an axis that is not set
    /// up.
    /// </summary>
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);
}

public class Rigidbody2D : Component
{
    /// <summary>
    /// Only holds what scripts assign: nothing moves the body or applies gravity, unlike Unity's
    /// physics.
    /// </summary>
    public Vector2 velocity;
}

public class Collider2D : Component { }

public class Collision2D
{
    public GameObject gameObject;
}

public class Animator : Component
{
    public readonly Dictionary<string, bool> parameters = new();
    public void SetBool(string name, bool value) => parameters[name] = value;
    public void SetTrigger(string name) => parameters[name] = true;
}

public class AudioSource : Component
{
    public int plays;
    public void Play() => plays++;
}

public class Sprite : Object { }

public class SpriteRenderer : Component
{
    public Sprite sprite;
}

public class Camera : Component { }

public static class Application
{
    public static bool quitAsked;
    public static void Quit() => quitAsked = true;
}

public static class Screen
{
    public static Resolution[] resolutions;
    public static Resolution currentResolution;
    public static bool fullScreen;

    public static void SetResolution(int width, int height, bool fullscreen) =>
        (currentResolution, fullScreen) = (new Resolution(width, height), fullscreen);
}

public static class QualitySettings
{
    static int level;
    public static int GetQualityLevel() => level;
    public static void SetQualityLevel(int index) => level = index;
}
