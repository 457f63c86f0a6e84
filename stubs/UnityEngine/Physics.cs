// Stand-in for the Unity engine: Physics queries (rays and lines against enabled box colliders).
namespace UnityEngine
{
    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        // Nearest hit of the ray on an enabled BoxCollider of an active object in layerMask.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo,
            float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = new RaycastHit();
            float length = direction.magnitude;
            if (length < 1e-12f) return false;
            Vector3 dir = direction / length;
            bool hit = false;
            foreach (GameObject go in EngineHost.s_objects)
            {
                if ((layerMask & (1 << go.layer)) == 0 || !go.activeInHierarchy) continue;
                foreach (Component c in go.m_components)
                {
                    BoxCollider box = c as BoxCollider;
                    if ((object)box == null || !box.enabled) continue;
                    float distance;
                    if (!HitBox(box, origin, dir, out distance) || distance > maxDistance) continue;
                    if (hit && distance >= hitInfo.distance) continue;
                    hit = true;
                    hitInfo = new RaycastHit(box, origin + dir * distance, distance);
                }
            }
            return hit;
        }

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = DefaultRaycastLayers)
        {
            Vector3 d = end - start;
            return Raycast(start, d, out hitInfo, d.magnitude, layerMask);
        }

        // Slab test in the box's local frame (world position, rotation and lossy scale of its transform).
        static bool HitBox(BoxCollider box, Vector3 origin, Vector3 dir, out float distance)
        {
            distance = 0f;
            Transform t = box.transform;
            Vector3 s = t.lossyScale;
            if (s.x == 0f || s.y == 0f || s.z == 0f) return false;
            Quaternion inv = Quaternion.Inverse(t.rotation);
            Vector3 o = Transform.Divide(inv * (origin - t.position), s) - box.center;
            Vector3 d = Transform.Divide(inv * dir, s);
            Vector3 half = box.size * 0.5f;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float oi = Get(o, i), di = Get(d, i), h = Mathf.Abs(Get(half, i));
                if (Mathf.Abs(di) < 1e-12f)
                {
                    if (oi < -h || oi > h) return false;
                    continue;
                }
                float t1 = (-h - oi) / di, t2 = (h - oi) / di;
                near = Mathf.Max(near, Mathf.Min(t1, t2));
                far = Mathf.Min(far, Mathf.Max(t1, t2));
                if (near > far) return false;
            }
            // A ray that starts inside the box does not hit it, as in Unity.
            if (near < 0f) return false;
            distance = near;
            return true;
        }

        static float Get(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }
    }
}
