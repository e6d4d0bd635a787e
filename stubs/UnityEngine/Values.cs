// Stand-in for the Unity engine: its value types, input, events and time, as far as the scripts use them.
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

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)System.Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
        }
    }

    public static class Mathf
    {
        public const float PI = (float)System.Math.PI;
        public static float Acos(float f) => (float)System.Math.Acos(f);
    }

    /// <summary>
    /// Holds only seven of Unity's key codes, with Unity's values.
    /// </summary>
    public enum KeyCode
    {
        Return = 13,
        Escape = 27,
        KeypadEnter = 271,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276
    }

    public static class Input
    {
        internal static KeyCode? key;
        internal static bool mouse;

        public static bool anyKeyDown => key != null || mouse;

        public static bool GetKeyDown(KeyCode code) => key == code;

        public static bool GetMouseButtonDown(int button) => button == 0 && mouse;
    }

    public class Event
    {
        public static Event current;
        public bool isKey;
        public KeyCode keyCode;
    }

    public static class Time
    {
        /// <summary>
        /// Unity measures the real time since the last frame; this stub always gives one sixtieth
        /// of a second, matching the host's 60 frames per second.
        /// </summary>
        public static float deltaTime => 1f / 60;
    }
}
