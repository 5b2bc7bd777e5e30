// Stand-in for the Unity engine, so the scripts run without it: vectors, bounds and maths.
using System;

namespace UnityEngine
{
    /// <summary>
    /// A point or direction in space.
    /// </summary>
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        /// <summary>
        /// The point at t (clamped to 0..1) of the way from a to b; b itself at 1.
        /// </summary>
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a * (1 - Math.Clamp(t, 0, 1)) + b * Math.Clamp(t, 0, 1);

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    /// <summary>
    /// A point in the plane.
    /// </summary>
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) => (this.x, this.y) = (x, y);

        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    /// <summary>
    /// An axis-aligned box.
    /// </summary>
    public struct Bounds
    {
        public Vector3 center, size;

        public Bounds(Vector3 center, Vector3 size) => (this.center, this.size) = (center, size);

        public Vector3 ClosestPoint(Vector3 p) => new Vector3(Clamp(p.x, center.x, size.x), Clamp(p.y, center.y, size.y), Clamp(p.z, center.z, size.z));

        static float Clamp(float value, float center, float size) => Math.Clamp(value, center - size / 2, center + size / 2);
    }

    /// <summary>
    /// Maths helpers.
    /// </summary>
    public static class Mathf
    {
        public static int Abs(int value) => Math.Abs(value);

        public static float Abs(float value) => Math.Abs(value);
    }
}
