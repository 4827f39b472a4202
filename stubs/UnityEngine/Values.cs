// Stand-in for Unity's value types and static services (Vector3, Color, Mathf, Random, Time,
// Screen, Input, Application): only the members the game's scripts call.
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

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public override string ToString()
        {
            return string.Format("({0:0.#}, {1:0.#}, {2:0.#})", x, y, z);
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

        public static Color red { get { return new Color(1, 0, 0, 1); } }
    }

    public static class Mathf
    {
        public static float Abs(float f)
        {
            return System.Math.Abs(f);
        }

        public static float Clamp01(float value)
        {
            return System.Math.Clamp(value, 0f, 1f);
        }

        public static float MoveTowards(float current, float target, float maxDelta)
        {
            if (System.Math.Abs(target - current) <= maxDelta)
                return target;
            return current + System.Math.Sign(target - current) * maxDelta;
        }
    }

    public static class Random
    {
        internal static System.Random source = new System.Random(0);

        // As in Unity, the int overload excludes max.
        public static int Range(int min, int max)
        {
            return source.Next(min, max);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 s here; in Unity deltaTime is the measured frame time, and 0.02 only
        /// inside FixedUpdate at the default step.
        /// </summary>
        public static float deltaTime { get { return 0.02f; } }
        public static float fixedTime { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed size here; Unity reports the real window's pixels.
        /// </summary>
        public static int width { get { return 480; } }
        public static int height { get { return 854; } }
    }

    public static class Input
    {
        internal static bool down;
        internal static bool held;
        internal static bool up;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && held;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && down;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && up;
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name)
        {
            Engine.pendingLevel = name;
        }
    }
}
