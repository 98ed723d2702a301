// Stand-in for the Unity engine: what the scripts call, and a frame for the example to run.
// Nothing is drawn; x and y are pixels of a 480 x 800 screen.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public enum KeyCode { Mouse0, Space, Escape }

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
}

public static class Time { public static float deltaTime; internal static float now; }
public static class Debug { public static void Log(object message) => System.Console.WriteLine(message); }
public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }
public static class Mathf
{
    public static float Round(float f) => System.MathF.Round(f);
    public static int RoundToInt(float f) => (int)System.MathF.Round(f);
}

public class Object
{
    public virtual string name { get; set; }

    /// <summary>
    /// Copies only the object's own components, not its children or its active flag, and accepts
    /// only a GameObject; Unity clones the whole hierarchy, keeps the active state and also accepts
    /// a component.
    /// </summary>
    public static Object Instantiate(Object original)
    {
        var o = (GameObject)original;
        var copy = new GameObject(o.name + "(Clone)");
        copy.transform.position = o.transform.position;
        copy.components.AddRange(o.components.Skip(1).Select(c => (Component)c.MemberwiseClone()));
        copy.components.ForEach(c => c.gameObject = copy);
        return copy;
    }

    /// <summary>
    /// Removes the whole GameObject at once, even when given a component; Unity removes only that
    /// component, at the end of the frame.
    /// </summary>
    public static void Destroy(Object o) => GameObject.scene.Remove(o as GameObject ?? ((Component)o).gameObject);

    // Calls a method by name, whatever its access.
    internal static void call(object target, string method, object value = null)
    {
        var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        m?.Invoke(target, m.GetParameters().Length > 0 ? new[] { value } : null);
    }
}

public class GameObject : Object
{
    internal static List<GameObject> scene = new();
    internal List<Component> components = new();
    internal bool active = true, seen;
    public Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        scene.Add(this);
    }

    // In the scene, active, and under no inactive or destroyed parent.
    internal static bool live(GameObject g) =>
        scene.Contains(g) && g.active && (g.transform.parent == null || live(g.transform.parent.gameObject));
    internal static List<GameObject> liveObjects => scene.Where(live).ToList();

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public void SetActive(bool value) => active = value;
    public static GameObject Find(string name) => scene.FirstOrDefault(g => g.name == name && live(g));

    public void SendMessage(string methodName, object value = null) => components.ForEach(c => call(c, methodName, value));
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public override string name { get => gameObject.name; }
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Vector3 position;
    public Transform parent;
    public void Translate(float x, float y, float z) => position = new(position.x + x, position.y + y, position.z + z);
}

public class MonoBehaviour : Component
{
    internal static HashSet<MonoBehaviour> started = new();
    internal static List<(MonoBehaviour behaviour, string method, float at, float repeatRate)> invokes = new();

    public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);
    public void InvokeRepeating(string methodName, float time, float repeatRate) =>
        invokes.Add((this, methodName, Time.now + time, repeatRate));
}

public class Camera : Component
{
    public float depth;
    /// <summary>
    /// Looks up the object named Main Camera; Unity returns the first enabled camera tagged
    /// MainCamera.
    /// </summary>
    public static Camera main => GameObject.Find("Main Camera")?.GetComponent<Camera>();
    public Ray ScreenPointToRay(Vector3 position) => new() { origin = position };
}

public class TextMesh : Component { public string text; }
// A box of this size around its object.
public class Collider : Component { public Vector3 size; }

public struct Ray { public Vector3 origin; }
public struct RaycastHit { public Collider collider; }

public static class Physics
{
    /// <summary>
    /// Finds a live box that contains the screen point and ignores direction and maxDistance; Unity
    /// casts the ray through the 3D scene.
    /// </summary>
    public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
    {
        var p = ray.origin;
        hitInfo = new() { collider = GameObject.liveObjects.Select(g => g.GetComponent<Collider>()).FirstOrDefault(c => c != null
            && System.Math.Abs(p.x - c.transform.position.x) * 2 <= c.size.x && System.Math.Abs(p.y - c.transform.position.y) * 2 <= c.size.y) };
        return hitInfo.collider != null;
    }
}

public class Texture : Object { }
public class Material : Object { public Texture mainTexture; }

public static class PlayerPrefs
{
    /// <summary>
    /// Values are kept in memory only; Unity stores PlayerPrefs on disk across runs.
    /// </summary>
    static Dictionary<string, float> values = new();
    public static float GetFloat(string key) => values.GetValueOrDefault(key);
    public static void SetFloat(string key, float value) => values[key] = value;
}

public static class Input
{
    public static Vector3 mousePosition;
    internal static KeyCode[] down = { };
    public static bool GetKeyDown(KeyCode key) => down.Contains(key);
}

public static class Application
{
    public static string loadedLevelName;
    internal static Dictionary<string, System.Action> levels = new();
    internal static bool hasQuit;
    static string next;

    public static void LoadLevel(string name) => next = name;
    public static void Quit() => hasQuit = true;
    public static void OpenURL(string url) => Debug.Log("Open URL: " + url);

    // One frame, with these keys down.
    public static void frame(float deltaTime, params KeyCode[] keys)
    {
        Time.deltaTime = deltaTime;
        Time.now += deltaTime;
        Input.down = keys;
        var behaviours = GameObject.liveObjects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        foreach (var b in behaviours.Where(b => MonoBehaviour.started.Add(b)))
            Object.call(b, "Start");
        behaviours.ForEach(b => Object.call(b, "Update"));
        foreach (var i in MonoBehaviour.invokes.Where(i => i.at <= Time.now).ToList())
        {
            MonoBehaviour.invokes.Remove(i);
            if (!GameObject.scene.Contains(i.behaviour.gameObject))
                continue;
            if (i.repeatRate > 0)
                MonoBehaviour.invokes.Add(i with { at = i.at + i.repeatRate });
            Object.call(i.behaviour, i.method);
        }
        foreach (var g in GameObject.liveObjects)
        {
            var p = g.transform.position;
            // Visibility here is the object's position on the screen; Unity tests renderer bounds
            // against cameras.
            bool seen = p.x >= 0 && p.x <= 480 && p.y >= 0 && p.y <= 800;
            if (g.seen && !seen)
                g.SendMessage("OnBecameInvisible");
            g.seen = seen;
        }
        if (next == null)
            return;
        GameObject.scene.Clear();
        loadedLevelName = next;
        next = null;
        levels[loadedLevelName]();
    }
}
