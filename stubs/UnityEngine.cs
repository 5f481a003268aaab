// A plain stand-in for the Unity engine: the members the scripts, host and tests call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine;

// The scene and its frame loop.
public static class Engine
{
    public static List<GameObject> scene = new();
    internal static List<(MonoBehaviour target, string method, float due)> invokes = new();

    // Awake and Start once each, Update every frame, due Invokes, rigidbody moves.
    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        foreach (var method in new[] { "Awake", "Start", "Update" })
            foreach (var b in Live<MonoBehaviour>())
                if (method == "Update" || b.called.Add(method))
                    Call(b, method);
        foreach (var i in invokes.Where(i => i.due <= Time.time).ToList())
        {
            invokes.Remove(i);
            Call(i.target, i.method);
        }
        // Velocity alone moves a rigidbody, with none of the gravity or collisions of Unity's
        // physics.
        foreach (var r in Live<Rigidbody>())
            r.transform.position += r.velocity * deltaTime;
    }

    static List<T> Live<T>() => scene.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToList();

    // By name, private ones too.
    static void Call(MonoBehaviour b, string method)
    {
        if (scene.Contains(b.gameObject))
            b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);
    }
}

public class Object
{
    /// <summary>
    /// Removes the object and everything parented under it at once, where Unity waits for the
    /// frame's end; a Component passed removes nothing, where Unity removes that component.
    /// </summary>
    public static void Destroy(Object obj) => Engine.scene.RemoveAll(g => g.transform.Within(obj));

    public static void DestroyObject(Object obj) => Destroy(obj);
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public bool activeSelf = true;
    public Transform transform;
    internal List<Component> components = new();

    public GameObject()
    {
        transform = AddComponent<Transform>();
        Engine.scene.Add(this);
    }

    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.scene.Where(g => g.activeSelf && g.tag == tag).ToArray();
    /// <summary>
    /// An undefined tag gives null here, whereas Unity throws.
    /// </summary>
    public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
    public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    internal HashSet<string> called = new();

    public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
}

public class Transform : Component
{
    public Vector3 position, localScale = new(1, 1, 1);
    public Quaternion rotation = Quaternion.identity;
    public Transform parent;

    Vector3 origin => parent == null ? Vector3.zero : parent.position;
    public Vector3 localPosition { get => position - origin; set => position = value + origin; }

    internal bool Within(Object obj) => gameObject == obj || parent?.Within(obj) == true;

    // Degrees, about its own axes.
    public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
    public void LookAt(Transform target) => LookAt(target.position);
    public void LookAt(Vector3 worldPosition) { if (worldPosition != position) rotation = Quaternion.LookRotation(worldPosition - position); }

    public void DetachChildren()
    {
        foreach (var g in Engine.scene.Where(g => g.transform.parent == this))
            g.transform.parent = null;
    }
}

public record struct Vector3(float x, float y, float z)
{
    internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }
    internal N.Vector3 n => new(x, y, z);

    public static Vector3 zero => new(0, 0, 0);
    public float sqrMagnitude => n.LengthSquared();
    public float magnitude => n.Length();
    public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : zero;
    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.n + b.n);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.n - b.n);
    public static Vector3 operator *(Vector3 a, float d) => new(a.n * d);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion
{
    N.Quaternion q;

    Quaternion(N.Quaternion q) => this.q = q;

    public static Quaternion identity => new(N.Quaternion.Identity);

    // Z, then X, then Y, as Unity turns.
    public static Quaternion Euler(float x, float y, float z) => new(N.Quaternion.CreateFromYawPitchRoll(y * Deg, x * Deg, z * Deg));

    // With y up; a zero forward gives identity.
    public static Quaternion LookRotation(Vector3 forward) =>
        forward.sqrMagnitude == 0 ? identity : new(N.Quaternion.CreateFromRotationMatrix(N.Matrix4x4.CreateWorld(default, -forward.n, N.Vector3.UnitY)));

    public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => new(N.Quaternion.Lerp(a.q, b.q, t));
    public static Quaternion operator *(Quaternion a, Quaternion b) => new(a.q * b.q);
    public static Vector3 operator *(Quaternion a, Vector3 v) => new(N.Vector3.Transform(v.n, a.q));

    const float Deg = System.MathF.PI / 180;
}

public static class Time
{
    public static float deltaTime, time;
}

public static class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public enum ScreenOrientation { Portrait, LandscapeLeft }

public static class Screen
{
    public static int width, height;
    public static ScreenOrientation orientation;
}

public class Camera : Component
{
    public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

    /// <summary>
    /// Gives only the offset from the camera, without Unity's projection to pixels.
    /// </summary>
    public Vector3 WorldToScreenPoint(Vector3 position) => position - transform.position;
}

public class Renderer : Component { }

public class SpriteRenderer : Renderer { }

public record struct Color(float r, float g, float b, float a)
{
    public static Color white => new(1, 1, 1, 1);
}

public static class Gizmos
{
    public static Color color;
    public static List<(Vector3 from, Vector3 to, Color color)> lines = new();
    public static void DrawLine(Vector3 from, Vector3 to) => lines.Add((from, to, color));
}

public class CharacterController : Component
{
    /// <summary>
    /// Adds the motion as is, without the collisions Unity resolves.
    /// </summary>
    public void Move(Vector3 motion) => transform.position += motion;
}

public class Rigidbody : Component
{
    public Vector3 velocity;
}

public class Animator : Component
{
    Dictionary<string, bool> bools = new();
    public void SetBool(string name, bool value) => bools[name] = value;
    public bool GetBool(string name) => bools.GetValueOrDefault(name);
}

public class Animation : Component
{
    string playing;
    public void CrossFade(string animation) => playing = animation;
    public bool IsPlaying(string name) => playing == name;
}
