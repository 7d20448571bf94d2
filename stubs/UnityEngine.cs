// The game engine's stand-in: only the members the scripts call, plus Engine, the frame loop that runs them.
using System.Reflection;
namespace UnityEngine;

public record struct Vector2(float x, float y)
{
    public static readonly Vector2 up = new(0, 1), right = new(1, 0), left = new(-1, 0);
    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    public static Vector2 operator *(Vector2 a, float f) => new(a.x * f, a.y * f);
    public static Vector2 operator /(Vector2 a, float f) => new(a.x / f, a.y / f);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    public override string ToString() => $"({x:0.00}, {y:0.00})";
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public Vector3 normalized => MathF.Sqrt(x * x + y * y + z * z) is var m && m > 0 ? new(x / m, y / m, z / m) : default;
    public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    // Turned counter-clockwise about z by d degrees.
    internal Vector3 Turn(float d) => MathF.SinCos(d * MathF.PI / 180) is var (s, c) ? new(x * c - y * s, x * s + y * c, z) : default;
}

// A turn about z only, kept as its angle in degrees.
public struct Quaternion
{
    internal float d;
    public static Quaternion Euler(float x, float y, float z) => new() { d = z };
    public float z => MathF.Sin(d * MathF.PI / 360);
    public Vector3 eulerAngles => new(0, 0, (d % 360 + 360) % 360);
}

public static class Mathf { public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max); }
public static class Time { public static float deltaTime; }

public static class Input
{
    public static Vector3 mousePosition;
    public static bool leftButton;
    public static Dictionary<string, float> axes = new();
    public static bool GetMouseButton(int button) => button == 0 && leftButton;
    /// <summary>
    /// An axis name that is not set gives 0 here, unlike Unity, which throws for an axis that is
    /// not set up.
    /// </summary>
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
}

public class Object
{
    /// <summary>
    /// Removes a GameObject at once and ignores a component, unlike Unity, which destroys either
    /// after the frame.
    /// </summary>
    public static void Destroy(Object obj) => Engine.objects.Remove(obj as GameObject);
    public static void DontDestroyOnLoad(Object target) => Engine.kept.Add(target);
}

public class GameObject : Object
{
    public string tag;
    public readonly Transform transform;
    internal List<Component> components = new();
    public GameObject() { transform = AddComponent<Transform>(); Engine.objects.Add(this); }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        component.Call("Awake");
        component.Call("OnEnable");
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    internal bool started;
    /// <summary>
    /// Only non-public methods are found, unlike Unity, which calls public Awake or Update too.
    /// </summary>
    internal void Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null);
}

public class MonoBehaviour : Component { }

public class Transform : Component
{
    public Vector3 localPosition;
    public Quaternion localRotation;
    Transform parent;
    List<Transform> children = new();
    public Quaternion rotation => new() { d = (parent?.rotation.d ?? 0) + localRotation.d };
    public Vector3 position => parent == null ? localPosition : parent.position + localPosition.Turn(parent.rotation.d);
    public Transform GetChild(int index) => children[index];
    // Keeps the local position.
    public void SetParent(Transform newParent) { parent = newParent; newParent.children.Add(this); }
}

public class Rigidbody2D : Component
{
    public Vector2 centerOfMass, velocity;
    public float angularVelocity;
    Vector2 force;
    public void AddForce(Vector2 f) => force += f;
    // At mass 1: forces change the velocity, which moves the body; spin turns it.
    void Simulate()
    {
        // No gravity is applied, unlike Unity, whose bodies fall under gravity scale 1 by default.
        velocity += force * Time.deltaTime;
        force = default;
        var move = velocity * Time.deltaTime;
        transform.localPosition += new Vector3(move.x, move.y, 0);
        transform.localRotation.d += angularVelocity * Time.deltaTime;
    }
}

// Orthographic: an 800 x 600 pixel screen shows 10 units high, centred on the camera.
public class Camera : Component
{
    public static Camera main => Engine.objects.FirstOrDefault(o => o.tag == "MainCamera")?.GetComponent<Camera>();
    public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + new Vector3((p.x - 400) / 60, (p.y - 300) / 60, p.z);
}

public static class Engine
{
    public static List<GameObject> objects = new();
    internal static List<Object> kept = new();
    static float pending;

    // Start once, Update, then FixedUpdate and the physics step per 1/60 s passed.
    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        var components = objects.SelectMany(o => o.components).ToList();
        foreach (var c in components.Where(c => !c.started)) { c.started = true; c.Call("Start"); }
        components.ForEach(c => c.Call("Update"));
        // Unity runs FixedUpdate and physics before Update, and this loop runs them after it.
        for (pending += deltaTime, Time.deltaTime = 1 / 60f; pending >= 1 / 60f; pending -= 1 / 60f)
        {
            components.ForEach(c => c.Call("FixedUpdate"));
            components.ForEach(c => c.Call("Simulate"));
        }
    }

    public static void LoadScene() => objects.RemoveAll(o => !kept.Contains(o));
}
