// Stands in for Unity's engine: vectors, box colliders, raycasts, trigger messages and the plain
// camera, which looks straight down.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float this[int i] => i == 0 ? x : i == 1 ? y : z;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
    }

    public class Collider : Component
    {
        public bool isTrigger;
        internal virtual Vector3 min => transform.position;
        internal virtual Vector3 max => transform.position;

        public Vector3 ClosestPointOnBounds(Vector3 position) => new Vector3(
            Math.Clamp(position.x, min.x, max.x), Math.Clamp(position.y, min.y, max.y), Math.Clamp(position.z, min.z, max.z));
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = new Vector3(1, 1, 1);
        internal override Vector3 min => transform.position + center - size * 0.5f;
        internal override Vector3 max => transform.position + center + size * 0.5f;
    }

    public static class Physics
    {
        internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        /// <summary>The nearest non-trigger box the ray enters, with the point and the face's normal.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float best = float.MaxValue;
            foreach (Collider box in Engine.Colliders().Where(c => !c.isTrigger))
            {
                float near = 0, far = float.MaxValue;
                int face = -1;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    float o = ray.origin[i], d = ray.direction[i];
                    if (d == 0)
                    {
                        if (o < box.min[i] || o > box.max[i]) far = -1;
                        continue;
                    }
                    float t1 = (box.min[i] - o) / d, t2 = (box.max[i] - o) / d;
                    if (Math.Min(t1, t2) > near)
                    {
                        near = Math.Min(t1, t2);
                        face = i;
                    }
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (face < 0 || near > far || near >= best) continue;
                best = near;
                float side = ray.direction[face] > 0 ? -1 : 1;
                hitInfo.point = ray.origin + ray.direction * near;
                hitInfo.normal = new Vector3(face == 0 ? side : 0, face == 1 ? side : 0, face == 2 ? side : 0);
            }
            return best < float.MaxValue;
        }

        // Once a frame: a collider that starts to overlap a trigger sends OnTriggerEnter to the
        // scripts of both.
        internal static void Triggers()
        {
            List<Collider> all = Engine.Colliders().ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (!(a.isTrigger || b.isTrigger) || !Overlap(a, b)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    Enter(a, b);
                    Enter(b, a);
                }
            touching.Clear();
            touching.UnionWith(now);
        }

        static bool Overlap(Collider a, Collider b) => Enumerable.Range(0, 3).All(i => a.min[i] < b.max[i] && b.min[i] < a.max[i]);

        static void Enter(Collider self, Collider other)
        {
            foreach (MonoBehaviour script in self.GetComponents<MonoBehaviour>())
                if (script.enabledNow) Engine.Send(script, "OnTriggerEnter", other);
        }
    }

    public class Camera : Component
    {
        /// <summary>The active camera on an object tagged MainCamera.</summary>
        public static Camera main => Engine.objects
            .Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        /// <summary>Starts at the camera moved by x along world x and y along world z, pointing down.</summary>
        public Ray ScreenPointToRay(Vector3 position) =>
            new Ray(transform.position + new Vector3(position.x, 0, position.y), new Vector3(0, -1, 0));
    }
}
