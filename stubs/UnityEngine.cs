// A stand-in for the Unity engine: what src/ and example/ call, and a plain frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 right => new(1, 0, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
}

public struct Quaternion { public static Quaternion identity; }

public class Object
{
    public virtual string name { get; set; }
    /// <summary>
    /// Removes the object from the scene at once, while Unity waits until the frame ends; a
    /// component passed here is ignored rather than destroyed.
    /// </summary>
    public static void Destroy(Object obj) => Engine.scene.Remove(obj as GameObject);
    public static T FindObjectOfType<T>() => Engine.Live().OfType<T>().FirstOrDefault();

    /// <summary>
    /// Keeps the name, where Unity adds "(Clone)", and ignores rotation; components are copied
    /// shallowly, so their fields still point at whatever the prefab's did.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name);
        copy.transform.position = position;
        copy.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
        copy.components.ForEach(c => c.gameObject = copy);
        return copy;
    }
}

public class GameObject : Object
{
    public Transform transform = new();
    public bool activeSelf = true;
    internal List<Component> components = [];
    public GameObject(string name) { this.name = name; Engine.scene.Add(this); }
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SendMessage(string methodName, params object[] args) => components.ToList().ForEach(c => Engine.Call(c, methodName, args));

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public override string name => gameObject.name;
}

public class Behaviour : Component { public bool enabled = true; }

public class MonoBehaviour : Behaviour
{
    public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.time + (decimal)time));
}

public class Transform
{
    public Vector3 position;
    Vector3 forward = new(0, 0, 1);
    public void LookAt(Transform target) => forward = target.position + position * -1;
    // Along its right axis, the one the scripts use.
    public void Translate(Vector3 translation) =>
        position += new Vector3(forward.z, 0, -forward.x) * (translation.x / MathF.Sqrt(forward.x * forward.x + forward.z * forward.z));
}

public enum ForceMode { Impulse, VelocityChange }
public enum RigidbodyConstraints { None, FreezeAll }

public class Rigidbody : Component
{
    internal Vector3 velocity;
    public RigidbodyConstraints constraints;
    public Vector3 position => transform.position;
    // A mass of 1.
    public void AddForce(float x, float y, float z, ForceMode mode) => velocity += new Vector3(x, y, z);
}

public class Collider : Component
{
    public Vector3 center, size = new(1, 1, 1);
    public bool isTrigger;
}

public class Collision { }

/// <summary>
/// Max is excluded here, unlike Unity's float Range, which includes it.
/// </summary>
public static class Random { public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min); }

public static class Input { internal static string[] buttons = []; public static bool GetButtonDown(string buttonName) => buttons.Contains(buttonName); }

/// <summary>
/// Fixed at 0.02 on every frame, while Unity's varies with the frame rate outside FixedUpdate.
/// </summary>
public static class Time { public static float deltaTime => 0.02f; }

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public static class Application { public static bool hasQuit; public static void Quit() => hasQuit = true; }

public static class Engine
{
    public static List<GameObject> scene = [];
    internal static List<(MonoBehaviour behaviour, string method, decimal at)> invokes = [];
    static HashSet<object> started = [], touching = [];
    internal static decimal time;

    internal static List<Component> Live() => scene.Where(o => o.activeSelf).SelectMany(o => o.components).ToList();

    internal static void Call(object target, string method, params object[] args) =>
        target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);

    public static void Frame(params string[] pressed)
    {
        Input.buttons = pressed;
        time += (decimal)Time.deltaTime;
        var behaviours = Live().OfType<MonoBehaviour>().Where(b => b.enabled);
        foreach (var b in behaviours.Where(started.Add).ToList()) Call(b, "Start");
        foreach (var b in behaviours) Call(b, "FixedUpdate");
        foreach (var body in Live().OfType<Rigidbody>().Where(r => r.constraints != RigidbodyConstraints.FreezeAll)) Step(body);
        foreach (var b in behaviours) Call(b, "Update");
        var due = invokes.FindAll(i => i.at <= time);
        invokes.RemoveAll(due.Contains);
        foreach (var i in due) if (scene.Contains(i.behaviour.gameObject)) Call(i.behaviour, i.method);
    }

    static void Step(Rigidbody body)
    {
        body.velocity.y -= 9.81f * Time.deltaTime;
        body.transform.position += body.velocity * Time.deltaTime;
        foreach (var a in body.gameObject.components.OfType<Collider>())
            foreach (var b in Live().OfType<Collider>().Where(c => c.gameObject != body.gameObject))
            {
                Vector3 d = a.transform.position + a.center + (b.transform.position + b.center) * -1, s = (a.size + b.size) * 0.5f;
                if (MathF.Abs(d.x) >= s.x || MathF.Abs(d.y) >= s.y || MathF.Abs(d.z) >= s.z) touching.Remove((a, b));
                else if (!touching.Add((a, b))) continue;
                else if (a.isTrigger || b.isTrigger)
                {
                    a.gameObject.SendMessage("OnTriggerEnter", b);
                    b.gameObject.SendMessage("OnTriggerEnter", a);
                }
                else
                {
                    body.velocity = new();
                    a.gameObject.SendMessage("OnCollisionEnter", new Collision());
                }
            }
    }
}
