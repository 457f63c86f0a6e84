// Stand-in for the Unity engine: Vector2, a 2-D vector of floats.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero { get { return new Vector2(0f, 0f); } }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }

        public Vector2 normalized
        {
            get
            {
                float m = magnitude;
                return m > 1E-05f ? this / m : zero;
            }
        }

        // Unity 4: angle in degrees between the two directions.
        public static float Angle(Vector2 from, Vector2 to)
        {
            Vector2 a = from.normalized;
            Vector2 b = to.normalized;
            return Mathf.Acos(Mathf.Clamp(a.x * b.x + a.y * b.y, -1f, 1f)) * Mathf.Rad2Deg;
        }

        public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }

        public static bool operator ==(Vector2 a, Vector2 b)
        {
            float dx = a.x - b.x;
            float dy = a.y - b.y;
            return dx * dx + dy * dy < 9.99999944E-11f;
        }

        public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }

        public override bool Equals(object other)
        {
            return other is Vector2 && x.Equals(((Vector2)other).x) && y.Equals(((Vector2)other).y);
        }

        public override int GetHashCode()
        {
            return x.GetHashCode() ^ (y.GetHashCode() << 2);
        }
    }
}
