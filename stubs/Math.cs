// A plain stand-in for Unity's Vector2, Vector3, Quaternion, Color and Mathf: the members the
// scripts use.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y) : this(x, y, 0) { }

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 right => new Vector3(1, 0);
        public static Vector3 left => new Vector3(-1, 0);
        public static Vector3 up => new Vector3(0, 1);
        public static Vector3 down => new Vector3(0, -1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;

        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);

        public static Vector3 operator *(float d, Vector3 a) => new Vector3(d * a.x, d * a.y, d * a.z);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    // Components are clamped to 0..1, as the scripts' comments count on.
    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b) : this(r, g, b, 1) { }

        /// <summary>
        /// Unity's Color constructor keeps values outside 0..1 as given; this stub clamps them, so
        /// a red of 1.2 reads back as 1 here.
        /// </summary>
        public Color(float r, float g, float b, float a)
        {
            this.r = Math.Clamp(r, 0, 1);
            this.g = Math.Clamp(g, 0, 1);
            this.b = Math.Clamp(b, 0, 1);
            this.a = Math.Clamp(a, 0, 1);
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }
}
