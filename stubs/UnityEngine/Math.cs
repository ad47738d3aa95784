// Stand-in for the Unity engine's maths types: vectors, quaternions with the engine's Euler conventions, matrices, colours.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
            return new Vector3(r.x, r.y, r.z);
        }

        public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        // Turns about z, then about x, then about y, in degrees.
        public static Quaternion Euler(float x, float y, float z) => Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);

        static Quaternion Axis(float x, float y, float z, float degrees)
        {
            double half = degrees * Math.PI / 360, s = Math.Sin(half);
            return new Quaternion((float)(x * s), (float)(y * s), (float)(z * s), (float)Math.Cos(half));
        }

        // The angles that Euler takes back to this rotation, each in 0..360.
        public Vector3 eulerAngles
        {
            get
            {
                double ex = Math.Asin(Math.Clamp(-2 * (y * z - w * x), -1, 1));
                double ey = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
                double ez = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
                return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
            }
        }

        static float Degrees(double radians) => (float)((radians * 180 / Math.PI + 360) % 360);
    }

    /// <summary>
    /// Matrix4x4 is a class here, unlike Unity, where it is a struct: assigning one, such as
    /// Camera.projectionMatrix, shares its sixteen values instead of copying them, and a new
    /// Camera's projectionMatrix is null.
    /// </summary>
    public class Matrix4x4
    {
        readonly float[] values = new float[16];
        public float this[int row, int column] { get => values[row * 4 + column]; set => values[row * 4 + column] = value; }
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public static float Tan(float f) => (float)Math.Tan(f);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red => new Color(1, 0, 0, 1);
        public static Color green => new Color(0, 1, 0, 1);
        public override string ToString() => $"RGBA({r:F2}, {g:F2}, {b:F2}, {a:F2})";
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        // The upper bound is excluded.
        public static int Range(int min, int max) => random.Next(min, max);
    }
}
