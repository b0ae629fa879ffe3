// Stand-in for the Unity engine, which no registry serves: vectors, rotations and numbers, with Unity's math.
using System;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 zero => new Vector3(0, 0, 0);
    public static Vector3 one => new Vector3(1, 1, 1);
    public static Vector3 right => new Vector3(1, 0, 0);
    public static Vector3 forward => new Vector3(0, 0, 1);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
    {
        Vector3 delta = target - current;
        float distance = (float)Math.Sqrt(delta.x * delta.x + delta.y * delta.y + delta.z * delta.z);
        return distance <= maxDistanceDelta ? target : current + delta * (maxDistanceDelta / distance);
    }

    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion
{
    public float x, y, z, w;
    public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    public static Quaternion identity => new Quaternion(0, 0, 0, 1);
    internal static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

    // Degrees, turned about Z first, then X, then Y.
    public static Quaternion Euler(Vector3 euler) => Axis(new Vector3(0, 1, 0), euler.y) * Axis(Vector3.right, euler.x) * Axis(Vector3.forward, euler.z);

    static Quaternion Axis(Vector3 axis, float degrees)
    {
        Vector3 v = axis * (float)Math.Sin(degrees * Math.PI / 360);
        return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(degrees * Math.PI / 360));
    }

    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
        a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
        a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
        a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
        a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        Vector3 t = Cross(q, v) * 2;
        return v + t * q.w + Cross(q, t);
    }

    static Vector3 Cross(Quaternion q, Vector3 v) => new Vector3(q.y * v.z - q.z * v.y, q.z * v.x - q.x * v.z, q.x * v.y - q.y * v.x);

    // Blends the shorter way round, then normalizes.
    public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
    {
        t = Mathf.Clamp01(t) * (a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1);
        float s = 1 - Math.Abs(t);
        Quaternion q = new Quaternion(a.x * s + b.x * t, a.y * s + b.y * t, a.z * s + b.z * t, a.w * s + b.w * t);
        float length = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
        return new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
    }

    // The angles that Euler takes back, each in 0..360.
    public Vector3 eulerAngles => new Vector3(Degrees(Math.Asin(Mathf.Clamp(2 * (w * x - y * z), -1, 1))),
        Degrees(Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))), Degrees(Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));

    static float Degrees(double radians) => (float)((radians * 180 / Math.PI + 360) % 360);
}

public static class Mathf
{
    public static float MoveTowards(float current, float target, float maxDelta) => Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
    public static float Clamp(float value, float min, float max) => Math.Min(Math.Max(value, min), max);
    public static float Clamp01(float value) => Clamp(value, 0, 1);
    public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
}

public static class Random
{
    static readonly System.Random generator = new System.Random();
    public static int Range(int min, int max) => generator.Next(min, max);
}

/// <summary>
/// Has no alpha, so it prints three channels, where Unity's Color prints RGBA with four.
/// </summary>
public struct Color
{
    public float r, g, b;
    public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; }
    public static Color yellow => new Color(1, 0.92f, 0.016f);
    public static Color magenta => new Color(1, 0, 1);
    public override string ToString() => $"RGB({r:F3}, {g:F3}, {b:F3})";
}
