// Stand-in for the Unity engine, written for this project from how its scripts call it; not Unity.
// Built-in components. No physics simulation and no drawing: bounds come from the transform, with the
// centre at its position and the size from its local scale (a blank sprite is one unit).
using System;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Orthographic only: orthographicSize is half the view's height, the pixel size gives its width.
    /// </summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public int pixelWidth = 1600;
        public int pixelHeight = 900;

        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");

        float halfWidth => orthographicSize * pixelWidth / pixelHeight;

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector3 p = transform.position;
            return new Vector3(p.x + (v.x * 2 - 1) * halfWidth, p.y + (v.y * 2 - 1) * orthographicSize, p.z + v.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 w)
        {
            Vector3 p = transform.position;
            return new Vector3((w.x - p.x) / halfWidth / 2 + 0.5f, (w.y - p.y) / orthographicSize / 2 + 0.5f, w.z - p.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 s) => ViewportToWorldPoint(new Vector3(s.x / pixelWidth, s.y / pixelHeight, s.z));
    }

    public class AudioListener : Behaviour { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Bounds bounds => new Bounds(transform.position, transform.localScale);
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Collider2D : Behaviour
    {
        public PhysicsMaterial2D sharedMaterial;
        public Bounds bounds => new Bounds(transform.position, transform.localScale);
    }

    public class BoxCollider2D : Collider2D { }

    public class Rigidbody2D : Component
    {
        public float gravityScale = 1;
        public Vector2 velocity;
    }

    public class PhysicsMaterial2D : Object
    {
        public float bounciness;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        /// <summary>
        /// The nearest enabled collider box along the ray, of any length; distance 0 where the origin
        /// lies inside one.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            RaycastHit2D hit = new RaycastHit2D();
            float nearest = float.PositiveInfinity;
            foreach (Collider2D collider in Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled))
            {
                Bounds box = collider.bounds;
                float enter = 0, exit = float.PositiveInfinity;
                Slab(origin.x, direction.x, box.center.x, box.size.x / 2, ref enter, ref exit);
                Slab(origin.y, direction.y, box.center.y, box.size.y / 2, ref enter, ref exit);
                if (enter <= exit && enter < nearest)
                {
                    nearest = enter;
                    hit.collider = collider;
                }
            }
            return hit;
        }

        static void Slab(float origin, float direction, float center, float half, ref float enter, ref float exit)
        {
            if (direction == 0)
            {
                if (Math.Abs(origin - center) > half) exit = -1;
                return;
            }
            float t1 = (center - half - origin) / direction, t2 = (center + half - origin) / direction;
            enter = Math.Max(enter, Math.Min(t1, t2));
            exit = Math.Min(exit, Math.Max(t1, t2));
        }

        /// <summary>With no physics simulation there are no collisions to ignore.</summary>
        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2, bool ignore) { }
    }

    public static class Input
    {
        public static Vector3 mousePosition => Engine.mouse;
        public static bool GetMouseButtonDown(int button) => Engine.down[button];
        public static bool GetMouseButton(int button) => Engine.held[button];
        public static bool GetMouseButtonUp(int button) => Engine.up[button];
    }
}
