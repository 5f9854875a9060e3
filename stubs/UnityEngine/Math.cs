// Stand-in for Unity's math types (UnityEngine.Vector2, Vector3, Quaternion, Mathf, Color, Bounds):
// only the members that the game's scripts, the asset stand-ins and the host call.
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

        public override string ToString()
        {
            return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ")";
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y)
        {
            this.x = x;
            this.y = y;
            z = 0f;
        }

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
        public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * t;
        }

        public static float Dot(Vector3 a, Vector3 b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z;
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 toTarget = target - current;
            float distance = toTarget.magnitude;
            if (distance <= maxDistanceDelta || distance == 0f)
            {
                return target;
            }
            return current + toTarget / distance * maxDistanceDelta;
        }

        /// <summary>
        /// Turns the direction of current toward target by at most maxRadiansDelta, and moves its
        /// length toward target's by at most maxMagnitudeDelta.
        /// </summary>
        public static Vector3 RotateTowards(Vector3 current, Vector3 target, float maxRadiansDelta, float maxMagnitudeDelta)
        {
            float fromLength = current.magnitude;
            float toLength = target.magnitude;
            float length = fromLength + Mathf.Clamp(toLength - fromLength, -maxMagnitudeDelta, maxMagnitudeDelta);
            if (fromLength == 0f || toLength == 0f)
            {
                return MoveTowards(current, target, maxMagnitudeDelta);
            }
            Vector3 from = current / fromLength;
            Vector3 to = target / toLength;
            float angle = (float)Math.Acos(Mathf.Clamp(Dot(from, to), -1f, 1f));
            if (angle <= maxRadiansDelta)
            {
                return to * length;
            }
            // Part of to that is at right angles to from, so that from turns in their common plane.
            Vector3 side = to - from * Dot(from, to);
            if (side.magnitude < 1e-6f)
            {
                side = Math.Abs(from.y) < 0.9f ? new Vector3(-from.z, 0f, from.x) : new Vector3(1f, 0f, 0f);
            }
            side = side / side.magnitude;
            Vector3 turned = from * (float)Math.Cos(maxRadiansDelta) + side * (float)Math.Sin(maxRadiansDelta);
            return turned * length;
        }

        public override string ToString()
        {
            return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ", " + z.ToString("0.##") + ")";
        }
    }

    /// <summary>
    /// Holds a rotation as Unity's Euler angles in degrees (x pitch, y yaw, z roll), which is all
    /// that the scripts build, copy and read back.
    /// </summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        /// <summary>
        /// A rotation whose forward axis points along forward, with no roll.
        /// </summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            float flat = (float)Math.Sqrt(forward.x * forward.x + forward.z * forward.z);
            Quaternion rotation = new Quaternion();
            rotation.eulerAngles = new Vector3(
                (float)(-Math.Atan2(forward.y, flat) * 180.0 / Math.PI),
                (float)(Math.Atan2(forward.x, forward.z) * 180.0 / Math.PI),
                0f);
            return rotation;
        }

        /// <summary>
        /// The forward axis of this rotation; roll does not change it.
        /// </summary>
        internal Vector3 Forward()
        {
            double pitch = eulerAngles.x * Math.PI / 180.0;
            double yaw = eulerAngles.y * Math.PI / 180.0;
            return new Vector3((float)(Math.Sin(yaw) * Math.Cos(pitch)), (float)-Math.Sin(pitch), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
        }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max)
        {
            if (value < min)
            {
                value = min;
            }
            else if (value > max)
            {
                value = max;
            }
            return value;
        }

        /// <summary>
        /// The angle in 0..360 that is the same direction as angle.
        /// </summary>
        internal static float Repeat360(float angle)
        {
            float result = angle % 360f;
            if (result < 0f)
            {
                result += 360f;
            }
            return result >= 360f ? 0f : result + 0f;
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

        public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }
        public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
    }

    public struct Bounds
    {
        public Vector3 center;
        public Vector3 size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        /// <summary>
        /// True where the two boxes overlap or touch.
        /// </summary>
        public bool Intersects(Bounds other)
        {
            return Math.Abs(center.x - other.center.x) <= (size.x + other.size.x) / 2f
                && Math.Abs(center.y - other.center.y) <= (size.y + other.size.y) / 2f
                && Math.Abs(center.z - other.center.z) <= (size.z + other.size.z) / 2f;
        }
    }
}
