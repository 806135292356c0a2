// Stand-in for the Unity engine (namespace UnityEngine): vectors, rays, sphere colliders and the physics
// queries that the scripts make. There are no rigid bodies; Engine.cs runs the trigger messages.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// A point or a direction in the world.
    /// </summary>
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 one { get { return new Vector3(1, 1, 1); } }

        public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }

        public Vector3 normalized { get { return magnitude > 0 ? this / magnitude : this; } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

        public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

        /// <summary>Moves current toward target by at most maxDistanceDelta, never past it.</summary>
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            return distance <= maxDistanceDelta || distance == 0 ? target : current + (target - current) / distance * maxDistanceDelta;
        }// MoveTowards()

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }// ToString()
    }// struct Vector3

    /// <summary>
    /// A rotation. Nothing is rendered, so the stand-in keeps only the direction that an object faces.
    /// </summary>
    public struct Quaternion
    {
        public Vector3 forward;

        public static Quaternion identity { get { return new Quaternion { forward = new Vector3(0, 0, 1) }; } }

        public static Quaternion LookRotation(Vector3 forward) { return new Quaternion { forward = forward.normalized }; }
    }// struct Quaternion

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }// struct Ray

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }// struct RaycastHit

    /// <summary>
    /// A collider. Every collider here is a SphereCollider.
    /// </summary>
    public class Collider : Component
    {
        public bool isTrigger;
    }// class Collider

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        internal Vector3 worldCenter { get { return transform.position + center; } }
    }// class SphereCollider

    /// <summary>
    /// The physics queries: rays and overlaps against the scene's active sphere colliders.
    /// </summary>
    public static class Physics
    {
        internal static IEnumerable<SphereCollider> Active() { return Object.FindObjectsOfType<SphereCollider>(); }

        internal static bool Touch(SphereCollider collider, Vector3 center, float radius)
        {
            return Vector3.Distance(collider.worldCenter, center) <= collider.radius + radius;
        }// Touch()

        /// <summary>The nearest collider that the ray meets, triggers included, skipping "Ignore Raycast".</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            foreach (SphereCollider collider in Active().Where(c => c.gameObject.layer != LayerMask.NameToLayer("Ignore Raycast")))
            {
                Vector3 toRay = ray.origin - collider.worldCenter;
                float along = Vector3.Dot(toRay, ray.direction);
                float square = along * along - Vector3.Dot(toRay, toRay) + collider.radius * collider.radius;
                if (square < 0)
                {
                    continue;
                }
                // The near crossing, or the far one where the ray starts inside the sphere.
                float root = (float)Math.Sqrt(square);
                float distance = -along - root >= 0 ? -along - root : -along + root;
                if (distance >= 0 && distance < hitInfo.distance)
                {
                    hitInfo = new RaycastHit { collider = collider, distance = distance };
                }
            }
            return hitInfo.collider != null;
        }// Raycast()

        /// <summary>The colliders on the mask's layers that the sphere touches.</summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            return Active().Where(c => (layerMask & 1 << c.gameObject.layer) != 0 && Touch(c, position, radius)).ToArray<Collider>();
        }// OverlapSphere()
    }// class Physics

    /// <summary>
    /// Layer names: Unity's built-in ones and the user layers that the host names (Engine.AddLayer).
    /// </summary>
    public struct LayerMask
    {
        public static int NameToLayer(string layerName)
        {
            int layer;
            return Engine.layers.TryGetValue(layerName, out layer) ? layer : -1;
        }// NameToLayer()
    }// struct LayerMask
}// namespace UnityEngine
