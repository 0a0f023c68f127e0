// Stand-in for the Unity engine's built-in components (renderers, animator, audio, camera, colliders,
// 3D raycast): not Unity itself, only the members the game's scripts call. Nothing is drawn or heard:
// a played sound is printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public int sortingOrder { get; set; }
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    /// <summary>No state machine runs: a trigger once set stays set.</summary>
    public class Animator : Behaviour
    {
        public readonly List<string> triggers = new List<string>();

        /// <summary>
        /// A trigger is never cleared in this stub, unlike Unity, where a transition consumes it.
        /// </summary>
        public void SetTrigger(string name)
        {
            if (!triggers.Contains(name))
                triggers.Add(name);
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => Debug.Log("[sound] " + clip.name);
    }

    /// <summary>An orthographic camera looking along +z without rotation.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;

        public static Camera main =>
            Engine.Objects(true).Where(o => o.tag == "MainCamera")
                .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        private float HalfWidth => orthographicSize * Screen.width / Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 point)
        {
            var eye = transform.position;
            return new Vector3(eye.x + (2f * point.x / Screen.width - 1f) * HalfWidth,
                eye.y + (2f * point.y / Screen.height - 1f) * orthographicSize, eye.z + point.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 point)
        {
            var eye = transform.position;
            return new Vector3((point.x - eye.x) / HalfWidth * 0.5f * Screen.width + 0.5f * Screen.width,
                (point.y - eye.y) / orthographicSize * 0.5f * Screen.height + 0.5f * Screen.height, point.z - eye.z);
        }

        public Ray ScreenPointToRay(Vector3 point) =>
            new Ray(ScreenToWorldPoint(new Vector3(point.x, point.y, 0)), Vector3.forward);
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class Collider : Component
    {
    }

    /// <summary>A 3D box around the object's position, its size scaled by the object's localScale.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        /// <summary>The nearest active box the ray enters within maxDistance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float nearest = maxDistance;
            // Only BoxColliders are tested, and rotation is ignored. A ray starting inside a box
            // hits it at distance 0, whereas Unity misses such colliders.
            foreach (var box in Engine.Objects(true).SelectMany(o => o.components).OfType<BoxCollider>())
            {
                var scale = box.transform.localScale;
                var centre = box.transform.position + box.center;
                var half = new Vector3(box.size.x * scale.x, box.size.y * scale.y, box.size.z * scale.z) * 0.5f;
                float enter = 0f, exit = float.MaxValue;
                bool missed = false;
                for (int axis = 0; axis < 3 && !missed; axis++)
                {
                    float origin = Axis(ray.origin, axis), direction = Axis(ray.direction, axis);
                    float min = Axis(centre, axis) - Math.Abs(Axis(half, axis)), max = Axis(centre, axis) + Math.Abs(Axis(half, axis));
                    if (direction == 0f)
                    {
                        missed = origin < min || origin > max;
                        continue;
                    }
                    float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                    missed = enter > exit;
                }
                if (!missed && enter <= nearest)
                {
                    nearest = enter;
                    hitInfo = new RaycastHit { collider = box, distance = enter };
                }
            }
            return hitInfo.collider != null;
        }

        private static float Axis(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;
    }
}
