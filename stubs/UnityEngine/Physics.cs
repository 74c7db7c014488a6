// Stand-in for the Unity engine: box colliders, rays and the camera (an 800x600 screen).
using System;
using System.Linq;
using N = System.Numerics;
namespace UnityEngine;

// A box of its object's lossyScale, centred on it; its bounds hold the turned box.
public class Collider : Component
{
    internal (N.Vector3 min, N.Vector3 max) bounds
    {
        get
        {
            var (s, r) = (transform.lossyScale, transform.rotation);
            var half = (N.Vector3.Abs(r * new Vector3(s.x, 0, 0)) + N.Vector3.Abs(r * new Vector3(0, s.y, 0)) + N.Vector3.Abs(r * new Vector3(0, 0, s.z))) / 2;
            N.Vector3 at = transform.position;
            return (at - half, at + half);
        }
    }

    internal bool Overlaps(Collider other)
    {
        var (a, b) = (bounds, other.bounds);
        var d = N.Vector3.Min(a.max, b.max) - N.Vector3.Max(a.min, b.min);
        return d.X > 0 && d.Y > 0 && d.Z > 0;
    }

    internal RaycastHit Hit(Ray ray)
    {
        var (min, max) = bounds;
        N.Vector3 o = ray.origin, d = ray.direction, a = (min - o) / d, b = (max - o) / d;
        N.Vector3 near = N.Vector3.Min(a, b), far = N.Vector3.Max(a, b);
        float t = MathF.Max(near.X, MathF.Max(near.Y, near.Z));
        var face = t == near.X ? N.Vector3.UnitX * d.X : t == near.Y ? N.Vector3.UnitY * d.Y : N.Vector3.UnitZ * d.Z;
        return t >= 0 && t <= MathF.Min(far.X, MathF.Min(far.Y, far.Z))
            ? new RaycastHit { point = o + d * t, normal = -N.Vector3.Normalize(face), transform = transform, distance = t }
            : default;
    }
}

public struct Ray
{
    /// <summary>
    /// Keeps direction as given, while Unity's Ray normalizes it. A hit's distance is measured in
    /// lengths of direction.
    /// </summary>
    public Vector3 origin, direction;
}

public struct RaycastHit
{
    public Vector3 point, normal;
    public Transform transform;
    public float distance;
}

public static class Physics
{
    public static RaycastHit[] RaycastAll(Ray ray) => Engine.Active<Collider>().Select(c => c.Hit(ray)).Where(h => h.transform != null).ToArray();

    public static bool Raycast(Ray ray, out RaycastHit hitInfo)
    {
        hitInfo = RaycastAll(ray).OrderBy(h => h.distance).FirstOrDefault();
        return hitInfo.transform != null;
    }
}

public class Camera : Component
{
    // 60 degrees high over 600 pixels.
    public Ray ScreenPointToRay(Vector3 pos)
    {
        float k = MathF.Tan(MathF.PI / 6) / 300;
        var look = N.Vector3.Normalize(new((pos.x - 400) * k, (pos.y - 300) * k, 1));
        return new Ray { origin = transform.position, direction = transform.rotation * look };
    }
}
