// Stand-in for the Unity engine: box colliders, the straight-down camera and Physics.Raycast, with
// only the members that the game's scripts call.
using System;

namespace UnityEngine
{
    // An axis-aligned box: center is an offset from the object.
    public class Collider : Component
    {
        public Vector3 center;
        public Vector3 size;
        public bool isTrigger;

        internal Vector3 min => transform.position + center - size * 0.5f;
        internal Vector3 max => transform.position + center + size * 0.5f;

        // Touching faces do not overlap.
        internal bool Overlaps(Collider other)
        {
            for (int i = 0; i < 3; i++)
                if (!(min[i] < other.max[i] && other.min[i] < max[i])) return false;
            return true;
        }
    }

    public static class Physics
    {
        // The nearest box that the ray passes through; trigger boxes are left out.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float best = float.PositiveInfinity;
            foreach (var c in Engine.Active<Collider>())
            {
                if (c.isTrigger) continue;
                float near = 0, far = float.PositiveInfinity;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    float o = ray.origin[i], d = ray.direction[i];
                    if (d == 0)
                    {
                        if (o < c.min[i] || o > c.max[i]) near = float.PositiveInfinity;
                        continue;
                    }
                    float a = (c.min[i] - o) / d, b = (c.max[i] - o) / d;
                    near = Math.Max(near, Math.Min(a, b));
                    far = Math.Min(far, Math.Max(a, b));
                }
                if (near <= far && near < best)
                {
                    best = near;
                    hitInfo = new RaycastHit { point = ray.origin + ray.direction * near, collider = c };
                }
            }
            return hitInfo.collider is not null;
        }
    }

    // Looks straight down from its height.
    public class Camera : Component
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public Ray ScreenPointToRay(Vector3 pos) =>
            new Ray(new Vector3(pos.x, transform.position.y, pos.y), new Vector3(0, -1, 0));
    }
}
