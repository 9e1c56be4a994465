// Stand-in for the Unity engine: the values, components and 2D box physics that the scripts in src/ use.
using System;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 zero => new Vector2(0f, 0f);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);

        /// <summary>Moves at most maxDistanceDelta along the straight line to target.</summary>
        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            float dx = target.x - current.x, dy = target.y - current.y;
            float distance = (float)Math.Sqrt(dx * dx + dy * dy);
            if (distance <= maxDistanceDelta) return target;
            return new Vector2(current.x + dx / distance * maxDistanceDelta, current.y + dy / distance * maxDistanceDelta);
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Quaternion
    {
        /// <summary>
        /// This stub's Quaternion holds no values at all. In Unity, identity is the rotation (0, 0,
        /// 0, 1).
        /// </summary>
        public static Quaternion identity => default;
    }

    public static class Mathf
    {
        public static float Clamp01(float value) => Math.Max(0f, Math.Min(1f, value));
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public class Material
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Animator : Component
    {
        public float speed = 1f;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    /// <summary>Plays nothing aloud: isPlaying holds for the clip's length after Play.</summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        float playingUntil;
        public bool isPlaying => Time.time < playingUntil;
        public void Play() => playingUntil = Time.time + clip.length;
    }

    public enum ForceMode2D { Impulse }

    public class Rigidbody2D : Component
    {
        /// <summary>No physics beyond box overlaps: a force moves nothing.</summary>
        public void AddForce(Vector2 force, ForceMode2D mode) { }
    }

    /// <summary>A box of size, scaled by the object's localScale; z is ignored.</summary>
    public class Collider2D : Component
    {
        /// <summary>
        /// In Unity, Collider2D is an abstract base with no size; the box and its size belong to
        /// BoxCollider2D there.
        /// </summary>
        public Vector2 size = new Vector2(1f, 1f);

        Vector2 Half => new Vector2(size.x * transform.localScale.x / 2f, size.y * transform.localScale.y / 2f);

        internal bool Overlaps(Collider2D other)
        {
            Vector2 a = transform.position, b = other.transform.position, ha = Half, hb = other.Half;
            return Math.Abs(a.x - b.x) < ha.x + hb.x && Math.Abs(a.y - b.y) < ha.y + hb.y;
        }

        internal bool Touches(Vector2 point, float radius)
        {
            Vector2 centre = transform.position, half = Half;
            float dx = Math.Max(Math.Abs(point.x - centre.x) - half.x, 0f);
            float dy = Math.Max(Math.Abs(point.y - centre.y) - half.y, 0f);
            return dx * dx + dy * dy <= radius * radius;
        }
    }

    public class Collision2D
    {
        public Transform transform;
    }

    public static class Physics2D
    {
        /// <summary>The first live collider on one of the mask's layers that the circle touches, or null.</summary>
        public static Collider2D OverlapCircle(Vector2 point, float radius, LayerMask layerMask) =>
            Engine.Live<Collider2D>().FirstOrDefault(c => (layerMask.value & 1 << c.gameObject.layer) != 0 && c.Touches(point, radius));
    }

    public class AsyncOperation
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }
}
