// Stand-in for Unity's maths types, not Unity: System.Numerics does the sums, in Unity's conventions
// (z forward, y up, Euler angles in degrees applied z, then x, then y; a * b turns by b, then by a).
using System;
using System.Globalization;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public Vector3 normalized { get { return magnitude > 1e-5f ? this / magnitude : new Vector3(); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    public struct Vector4
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Vector4(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }
    }

    public struct Quaternion
    {
        private const float Deg2Rad = (float)Math.PI / 180f;
        private N.Quaternion m_Value;

        private Quaternion(N.Quaternion value)
        {
            m_Value = value;
        }

        /// <summary>
        /// Internal in this stub, so the game's scripts can't reach it; Unity's Quaternion.identity
        /// is public.
        /// </summary>
        internal static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Deg2Rad, x * Deg2Rad, z * Deg2Rad));
        }

        internal static Quaternion Inverse(Quaternion rotation)
        {
            return new Quaternion(N.Quaternion.Inverse(rotation.m_Value));
        }

        // The rotation that looks along forward with no roll.
        internal static Quaternion LookRotation(Vector3 forward)
        {
            // A zero forward gives the identity rotation here with no message, whereas Unity also
            // returns identity but logs that the look rotation viewing vector is zero.
            Vector3 f = forward.normalized;
            return Euler((float)-Math.Asin(f.y) / Deg2Rad, (float)Math.Atan2(f.x, f.z) / Deg2Rad, 0f);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(a.m_Value * b.m_Value);
        }

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            N.Vector3 v = N.Vector3.Transform(new N.Vector3(point.x, point.y, point.z), rotation.m_Value);
            return new Vector3(v.X, v.Y, v.Z);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Vector4 v)
        {
            return new Color(v.x, v.y, v.z, v.w);
        }
    }

    public static class Random
    {
        private static readonly System.Random s_Random = new System.Random();

        // The upper bound is excluded.
        public static int Range(int minInclusive, int maxExclusive)
        {
            return s_Random.Next(minInclusive, maxExclusive);
        }

        // Both bounds are included.
        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (maxInclusive - minInclusive) * (float)(s_Random.Next(int.MaxValue) / (double)(int.MaxValue - 1));
        }
    }
}
