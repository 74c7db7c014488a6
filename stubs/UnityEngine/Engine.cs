// Stand-in for the Unity engine: the host's handle (not Unity API) on the scenes and frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
namespace UnityEngine;

public static class Engine
{
    public static List<Action> Scenes = new();
    public static List<GameObject> objects = new();
    public static HashSet<KeyCode> keys = new();
    internal static int scene = -1, next = -1;
    internal static List<(MonoBehaviour owner, IEnumerator steps)> routines = new();
    static List<(Collider, Collider)> touching = new();
    static HashSet<MonoBehaviour> started = new();

    internal static void Step((MonoBehaviour, IEnumerator steps) routine)
    {
        if (!routine.steps.MoveNext())
            routines.Remove(routine);
    }

    // One step a frame; WaitForSeconds holds the routine for its frames.
    internal static IEnumerator Frames(IEnumerator steps)
    {
        // Any yield other than WaitForSeconds, WaitForEndOfFrame included, waits a whole frame
        // here. Unity resumes WaitForEndOfFrame later in the same frame.
        while (steps.MoveNext())
            for (var wait = steps.Current is WaitForSeconds w ? w.frames : 1; wait > 0; wait--)
                yield return null;
    }

    internal static T[] Active<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();

    public static void Load(int index)
    {
        if (index >= Scenes.Count)
        {
            Console.WriteLine($"Scene {index} is not in the build");
            return;
        }
        objects.RemoveAll(o => !o.kept);
        scene = index;
        Scenes[index]();
        Console.WriteLine($"Scene {index} loaded");
    }

    public static void Frame()
    {
        var behaviours = Active<MonoBehaviour>();
        foreach (var b in behaviours.Where(started.Add))
            Send(b, "Start");
        foreach (var b in behaviours)
            Send(b, "Update");

        var colliders = Active<Collider>();
        var now = colliders.SelectMany((a, i) => colliders.Skip(i + 1).Where(a.Overlaps).Select(b => (a, b))).ToList();
        // Any two overlapping active colliders get OnTriggerEnter, both ways, once when they start
        // touching. Unity also needs a trigger and a Rigidbody.
        foreach (var (a, b) in now.Except(touching))
            foreach (var (self, other) in new[] { (a, b), (b, a) })
                foreach (var m in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
                    Send(m, "OnTriggerEnter", other);
        touching = now;

        routines.RemoveAll(r => !objects.Contains(r.owner.gameObject));
        foreach (var r in routines.ToArray())
            if (routines.Contains(r))
                Step(r);

        keys.Clear();
        var index = next;
        next = -1;
        if (index >= 0)
            Load(index);
    }

    // Reaches private methods, as Unity's messages do; skips what left the scene meanwhile.
    static void Send(MonoBehaviour b, string message, params object[] args)
    {
        if (objects.Contains(b.gameObject))
            b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
    }
}
