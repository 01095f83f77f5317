// A plain stand-in for Unity's Camera, Ray, RaycastHit and Physics.Raycast (not Unity's code):
// an orthographic camera looking straight down -Y with a fixed pixels-per-unit.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        private const float pixelsPerUnit = 20f;

        // The first enabled camera of an active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (Camera cam in FindAll<Camera>())
                {
                    if (cam.enabled && cam.tag == "MainCamera")
                    {
                        return cam;
                    }
                }
                return null;
            }
        }

        // z is the depth below the camera: camera.y - point.y.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3(Screen.width / 2f + (position.x - c.x) * pixelsPerUnit,
                Screen.height / 2f + (position.z - c.z) * pixelsPerUnit,
                c.y - position.y);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x - Screen.width / 2f) / pixelsPerUnit,
                c.y - position.z,
                c.z + (position.y - Screen.height / 2f) / pixelsPerUnit);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            position.z = 0f;
            return new Ray(ScreenToWorldPoint(position), new Vector3(0f, -1f, 0f));
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        // The nearest enabled BoxCollider of an active object that the ray passes through.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float best = float.PositiveInfinity;
            foreach (BoxCollider box in Object.FindAll<BoxCollider>())
            {
                if (!box.enabled)
                {
                    continue;
                }
                Vector3 c = box.transform.position;
                Vector3 e = Vector3.Scale(box.size, box.transform.lossyScale) * 0.5f;
                float tMin = 0f;
                float tMax = float.PositiveInfinity;
                if (Slab(ray.origin.x, ray.direction.x, c.x, e.x, ref tMin, ref tMax)
                    && Slab(ray.origin.y, ray.direction.y, c.y, e.y, ref tMin, ref tMax)
                    && Slab(ray.origin.z, ray.direction.z, c.z, e.z, ref tMin, ref tMax)
                    && tMin < best)
                {
                    best = tMin;
                    hitInfo.collider = box;
                }
            }
            return hitInfo.collider != null;
        }

        private static bool Slab(float origin, float dir, float centre, float extent, ref float tMin, ref float tMax)
        {
            extent = Math.Abs(extent);
            if (Math.Abs(dir) < 1e-8f)
            {
                return origin >= centre - extent && origin <= centre + extent;
            }
            float t1 = (centre - extent - origin) / dir;
            float t2 = (centre + extent - origin) / dir;
            tMin = Math.Max(tMin, Math.Min(t1, t2));
            tMax = Math.Min(tMax, Math.Max(t1, t2));
            return tMin <= tMax;
        }
    }
}
