// Stand-in for the Unity engine: only what src/ and the example call. No renderer, no physics motion, no editor;
// colliders are boxes around the objects' positions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Numerics = System.Numerics;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 zero => new Vector3(0, 0, 0);
    public static Vector3 right => new Vector3(1, 0, 0);
    public static Vector3 forward => new Vector3(0, 0, 1);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
}

public struct Quaternion
{
    const float Radians = MathF.PI / 180;
    Numerics.Quaternion q;

    Quaternion(Numerics.Quaternion q) => this.q = q;

    public static Quaternion identity => new Quaternion(Numerics.Quaternion.Identity);

    // Unity's order: z, then x, then y.
    public static Quaternion Euler(float x, float y, float z) =>
        new Quaternion(Numerics.Quaternion.CreateFromYawPitchRoll(y * Radians, x * Radians, z * Radians));

    public Vector3 eulerAngles => new Vector3(
        Degrees(MathF.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1))),
        Degrees(MathF.Atan2(2 * (q.W * q.Y + q.X * q.Z), 1 - 2 * (q.X * q.X + q.Y * q.Y))),
        Degrees(MathF.Atan2(2 * (q.W * q.Z + q.X * q.Y), 1 - 2 * (q.X * q.X + q.Z * q.Z))));

    static float Degrees(float radians) => (radians / Radians % 360 + 360) % 360;

    public static Quaternion Inverse(Quaternion rotation) => new Quaternion(Numerics.Quaternion.Inverse(rotation.q));
    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);

    public static Vector3 operator *(Quaternion rotation, Vector3 point)
    {
        var v = Numerics.Vector3.Transform(new Numerics.Vector3(point.x, point.y, point.z), rotation.q);
        return new Vector3(v.X, v.Y, v.Z);
    }
}

public class Object
{
    public string name;
    internal bool destroyed;

    public static implicit operator bool(Object o) => o != null && !o.destroyed;

    /// <summary>
    /// Destroy takes effect at once here and removes only this object. Unity waits until the end of
    /// the current frame and also destroys the children.
    /// </summary>
    public static void Destroy(Object obj)
    {
        var g = (GameObject)obj;
        g.destroyed = true;
        g.components.ForEach(c => c.destroyed = true);
        Engine.objects.Remove(g);
    }

    // A copy of the GameObject and its components, put into the running scene.
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        var from = original as GameObject;
        var copy = new GameObject(from.name + "(Clone)") { active = from.active };
        // Only the object's own components are copied here; Unity's Instantiate also copies the
        // children in its hierarchy.
        foreach (Component c in from.components.Skip(1).Select(c => c.MemberwiseClone()))
        {
            c.gameObject = copy;
            copy.components.Add(c);
        }
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return copy as T;
    }
}

public class GameObject : Object
{
    internal List<Component> components = new();
    internal bool active = true;

    public GameObject(string name)
    {
        this.name = name;
        AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public Transform transform => (Transform)components[0];
    public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
    public void SetActive(bool value) => active = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }

    // Reaches private methods, as Unity's messages do; a script's exception is printed, as Unity logs it.
    public void SendMessage(string methodName, object value = null)
    {
        foreach (var b in components.OfType<MonoBehaviour>().ToList()) Engine.Call(b, methodName, value);
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    Vector3 localPosition;
    Quaternion localRotation = Quaternion.identity;
    Transform parentTransform;

    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
        set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
    }

    public Quaternion rotation
    {
        get => parent == null ? localRotation : parent.rotation * localRotation;
        set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
    }

    // Keeps the world position and rotation, as Unity does.
    public Transform parent
    {
        get => parentTransform;
        set => (parentTransform, position, rotation) = (value, position, rotation);
    }

    public void Translate(Vector3 translation) => position += rotation * translation;
}

public class Behaviour : Component
{
    public bool enabled = true;
    public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
}

public class MonoBehaviour : Behaviour { }

public class Canvas : Behaviour { }

public class Rigidbody : Component
{
    public bool useGravity = true;
    public bool isKinematic;

    // No physics motion is simulated, so a force moves nothing.
    public void AddForce(Vector3 force) { }
}

public class Collider : Component
{
    public bool isTrigger;
    public Vector3 size = new Vector3(1, 1, 1);

    internal bool Overlaps(Collider other)
    {
        var d = transform.position - other.transform.position;
        return Math.Abs(d.x) * 2 < size.x + other.size.x && Math.Abs(d.y) * 2 < size.y + other.size.y && Math.Abs(d.z) * 2 < size.z + other.size.z;
    }
}

public static class Input
{
    // The keys that the host holds down: letters, and "left", "right", "up", "down" for the arrows.
    public static HashSet<string> keys = new();

    /// <summary>
    /// Any axis name other than Horizontal reads the vertical keys here. Unity throws an
    /// ArgumentException for an axis that is not set up.
    /// </summary>
    public static float GetAxisRaw(string axisName) => axisName == "Horizontal"
        ? Held("d", "right") - Held("a", "left")
        : Held("w", "up") - Held("s", "down");

    static float Held(string key, string arrow) => keys.Contains(key) || keys.Contains(arrow) ? 1 : 0;
}

public static class Time
{
    public static float deltaTime;
}

// The stand-in's player loop and build settings, which the host drives; Unity itself has no such class.
public static class Engine
{
    public static List<GameObject> objects = new();
    public static Dictionary<string, Action> scenes = new();
    static HashSet<MonoBehaviour> started = new();
    static HashSet<(Collider, Collider)> touching = new();

    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        var behaviours = objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
        foreach (var b in behaviours) if (b.isActiveAndEnabled && started.Add(b)) Call(b, "Start");
        foreach (var b in behaviours) if (b.isActiveAndEnabled) Call(b, "Update");
        var colliders = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Collider>().ToList();
        var now = (from t in colliders where t.isTrigger from c in colliders
                   where c.gameObject != t.gameObject && t.Overlaps(c) select (t, c)).ToHashSet();
        // Trigger messages here go only to the trigger's own object and need no Rigidbody. Unity
        // sends them to both objects, and only when one of them has a Rigidbody.
        foreach (var (t, c) in now.Except(touching)) if (t && c) t.gameObject.SendMessage("OnTriggerEnter", c);
        // A destroyed object sends no exit.
        foreach (var (t, c) in touching.Except(now)) if (t && c) t.gameObject.SendMessage("OnTriggerExit", c);
        touching = now;
    }

    internal static void Call(MonoBehaviour b, string methodName, object value = null)
    {
        // A missing method is skipped silently here, whereas Unity's SendMessage by default logs
        // an error when a message has no receiver.
        var m = b.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        try { m?.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value }); }
        catch (TargetInvocationException e) { Console.WriteLine(e.InnerException.Message); }
    }
}
