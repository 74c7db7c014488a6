// Stand-in for the Unity engine: vectors, rotations and colours, by System.Numerics.
using System;
using N = System.Numerics;
namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 zero => new();
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 left => new(-1, 0, 0);
    public static Vector3 right => new(1, 0, 0);
    public static Vector3 forward => new(0, 0, 1);
    public static Vector3 back => new(0, 0, -1);
    public static implicit operator N.Vector3(Vector3 v) => new(v.x, v.y, v.z);
    public static implicit operator Vector3(N.Vector3 v) => new(v.X, v.Y, v.Z);
    public static Vector3 operator +(Vector3 a, Vector3 b) => N.Vector3.Add(a, b);
    public static Vector3 operator -(Vector3 a, Vector3 b) => N.Vector3.Subtract(a, b);
    public static Vector3 operator -(Vector3 a) => N.Vector3.Negate(a);
    public static bool operator ==(Vector3 a, Vector3 b) => N.Vector3.DistanceSquared(a, b) < 1e-10;
    public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
    public static Vector3 Cross(Vector3 a, Vector3 b) => N.Vector3.Cross(a, b);
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => N.Vector3.Lerp(a, b, Math.Clamp(t, 0, 1));
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion
{
    N.Quaternion q;
    const float D = MathF.PI / 180;
    public static implicit operator Quaternion(N.Quaternion q) => new() { q = q };
    public static Quaternion identity => N.Quaternion.Identity;
    public static Quaternion AngleAxis(float angle, Vector3 axis) => N.Quaternion.CreateFromAxisAngle(axis, angle * D);
    public static Quaternion Inverse(Quaternion r) => N.Quaternion.Inverse(r.q);
    /// <summary>
    /// Turns only about the up axis, toward forward's x and z. Unity's LookRotation also tilts to
    /// follow forward's y, so a direction with height gives a different rotation here.
    /// </summary>
    public static Quaternion LookRotation(Vector3 forward) => forward == Vector3.zero ? identity : AngleAxis(MathF.Atan2(forward.x, forward.z) / D, Vector3.up);
    internal static Quaternion Euler(Vector3 e) => N.Quaternion.CreateFromYawPitchRoll(e.y * D, e.x * D, e.z * D);
    public static Quaternion operator *(Quaternion a, Quaternion b) => a.q * b.q;
    public static Vector3 operator *(Quaternion r, Vector3 v) => N.Vector3.Transform(v, r.q);
}

public struct Color
{
    public float r, g, b, a;
    public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    public static Color clear => new(0, 0, 0, 0);
    public static Color white => new(1, 1, 1, 1);
    public static implicit operator N.Vector4(Color c) => new(c.r, c.g, c.b, c.a);
    public static implicit operator Color(N.Vector4 v) => new(v.X, v.Y, v.Z, v.W);
    public static Color Lerp(Color a, Color b, float t) => N.Vector4.Lerp(a, b, Math.Clamp(t, 0, 1));
    public static bool operator ==(Color a, Color b) => N.Vector4.DistanceSquared(a, b) < 1e-10;
    public static bool operator !=(Color a, Color b) => !(a == b);
    public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
}
