// Stand-in for Unity's math and time types, not the engine's: only the members the scripts call.
namespace UnityEngine
{
    public struct Vector3
    {
        /// <summary>
        /// No == operator is defined here, unlike Unity, whose == allows a tiny difference; Equals
        /// compares exactly.
        /// </summary>
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp01(t);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
        public static float Distance(Vector3 a, Vector3 b) =>
            (float)System.Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
    }

    public struct Quaternion
    {
        System.Numerics.Quaternion q;

        public static Quaternion identity => new Quaternion { q = System.Numerics.Quaternion.Identity };
        public static Quaternion Euler(Vector3 e) => new Quaternion
        {
            q = System.Numerics.Quaternion.CreateFromYawPitchRoll(e.y * Mathf.Deg2Rad, e.x * Mathf.Deg2Rad, e.z * Mathf.Deg2Rad)
        };
        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion { q = a.q * b.q };
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) =>
            new Quaternion { q = System.Numerics.Quaternion.Slerp(a.q, b.q, Mathf.Clamp01(t)) };
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)System.Math.PI / 180;
        public static float Clamp01(float t) => t < 0 ? 0 : t > 1 ? 1 : t;
        public static float SmoothStep(float from, float to, float t)
        {
            t = Clamp01(t);
            t = t * t * (3 - 2 * t);
            return from + (to - from) * t;
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        // The upper bound is excluded, as in Unity's int overload
        public static int Range(int min, int max) => random.Next(min, max);
    }

    // Virtual time: each frame of the player adds deltaTime
    public static class Time
    {
        public static float time;
        /// <summary>
        /// This is fixed, unlike Unity, where it is the measured length of the last frame.
        /// </summary>
        public static float deltaTime = 0.02f;
    }
}
