// Stand-in for the Unity engine: scene objects, components and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;
namespace UnityEngine;

public class Object
{
    public string name;

    public static Object FindObjectOfType(Type type) => Engine.Active<Component>().FirstOrDefault(type.IsInstanceOfType);

    public static void DontDestroyOnLoad(Component target) => target.gameObject.kept = true;

    public static void DestroyImmediate(GameObject obj) => Engine.objects.RemoveAll(obj.tree.Contains);

    // The copy's public fields that pointed into the original point into the copy.
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var map = new Dictionary<object, object>();
        var copy = Copy(original, map);
        foreach (var c in map.Values.OfType<Component>())
            foreach (var f in c.GetType().GetFields())
                if (f.GetValue(c) is object v && map.TryGetValue(v, out var w))
                    f.SetValue(c, w);
        (copy.transform.rotation, copy.transform.position) = (rotation, position);
        return copy;
    }

    static GameObject Copy(GameObject original, Dictionary<object, object> map)
    {
        // The copy starts active even when the original is not, unlike Unity's Instantiate, which
        // keeps the original's active state. So copies of an inactive prefab take part in frames.
        var copy = new GameObject(original.name) { tag = original.tag };
        var (t, o) = (copy.transform, original.transform);
        (t.position, t.rotation, t.localScale, map[original]) = (o.position, o.rotation, o.localScale, copy);
        foreach (var c in original.components)
            copy.components.Add((Component)(map[c] = c.MemberwiseClone()));
        foreach (var child in o.children)
            Copy(child.gameObject, map).transform.parent = t;
        return copy;
    }
}

public class GameObject : Object
{
    public string tag;
    public Transform transform;
    internal bool active = true, kept;
    internal List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        Engine.objects.Add(this);
    }

    public bool activeInHierarchy => active && transform.parent?.gameObject.activeInHierarchy != false;
    internal IEnumerable<GameObject> tree => transform.children.SelectMany(t => t.gameObject.tree).Prepend(this);
    public void SetActive(bool value) => active = value;

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }

    /// <summary>
    /// The transform is not in components, so GetComponent&lt;Transform&gt;() gives null here,
    /// unlike Unity, which returns the transform.
    /// </summary>
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    /// <summary>
    /// Counts inactive objects too. Unity's GetComponentInChildren() without an argument skips
    /// inactive ones.
    /// </summary>
    public T GetComponentInChildren<T>() => tree.SelectMany(o => o.components).OfType<T>().FirstOrDefault();
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public new string name => gameObject.name;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

// Holds its place relative to its parent, so that children move and turn with it.
public class Transform : Component
{
    Transform p;
    Vector3 local;
    Quaternion localRotation = Quaternion.identity;
    public Vector3 localScale = new(1, 1, 1);
    internal List<Transform> children = new();

    public Vector3 lossyScale => p == null ? localScale : N.Vector3.Multiply(localScale, p.lossyScale);
    public Vector3 up => rotation * Vector3.up;

    public Vector3 position
    {
        get => p == null ? local : p.position + p.rotation * N.Vector3.Multiply(p.lossyScale, local);
        set => local = p == null ? value : N.Vector3.Divide(Quaternion.Inverse(p.rotation) * (value - p.position), p.lossyScale);
    }

    public Quaternion rotation
    {
        get => p == null ? localRotation : p.rotation * localRotation;
        set => localRotation = p == null ? value : Quaternion.Inverse(p.rotation) * value;
    }

    public Transform parent
    {
        get => p;
        set
        {
            var (at, turn) = (position, rotation);
            p?.children.Remove(this);
            p = value;
            p?.children.Add(this);
            (position, rotation) = (at, turn);
        }
    }

    public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers);

    public void RotateAround(Vector3 point, Vector3 axis, float angle)
    {
        var turn = Quaternion.AngleAxis(angle, axis);
        rotation = turn * rotation;
        position = point + turn * (position - point);
    }
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine)
    {
        var r = (this, Engine.Frames(routine));
        Engine.routines.Add(r);
        Engine.Step(r);
    }

    public void StopAllCoroutines() => Engine.routines.RemoveAll(r => r.owner == this);
}

public class WaitForSeconds
{
    internal int frames;
    public WaitForSeconds(float seconds) => frames = (int)MathF.Round(seconds / Time.deltaTime);
}

public class WaitForEndOfFrame { }

public class AudioClip : Object { }

public class AudioSource : Component
{
    public AudioClip clip;
    /// <summary>
    /// Only prints; no sound is played.
    /// </summary>
    public void Play() => Console.WriteLine("plays " + clip.name);
}

public enum KeyCode { Space, R, Mouse0 }

public static class Input
{
    public static Vector3 mousePosition;
    public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
}

public static class Time
{
    /// <summary>
    /// Fixed at 60 frames a second. In Unity it is the time the last frame took, so WaitForSeconds
    /// here is always a whole number of frames.
    /// </summary>
    public const float deltaTime = 1 / 60f;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}
