// A plain stand-in of the Unity engine's physics, camera and input (UnityEngine): bodies of mass 1
// moved by the frame loop, ray casts against colliders as boxes around their object's position,
// and a perspective camera over a fixed stand-in screen of 800 by 600 pixels.
using System;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool isKinematic;

        // Force acts over the frame's time; Impulse and VelocityChange change the speed at once.
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (!isKinematic) velocity += Scaled(force, mode);
        }

        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) => AddForce(new Vector3(x, y, z), mode);
        public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) => AddForce(transform.rotation * force, mode);

        public void AddTorque(float x, float y, float z, ForceMode mode = ForceMode.Force)
        {
            if (!isKinematic) angularVelocity += Scaled(new Vector3(x, y, z), mode);
        }

        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force)
        {
            AddForce(force, mode);
            var torque = Vector3.Cross(position - transform.position, force);
            AddTorque(torque.x, torque.y, torque.z, mode);
        }

        static Vector3 Scaled(Vector3 v, ForceMode mode) => mode == ForceMode.Force ? v * Time.deltaTime : v;

        /// <summary>
        /// No gravity, drag or collisions act in this stub, so a body keeps its velocity until a
        /// force changes it; in Unity a body with default settings also falls and is stopped by
        /// colliders.
        /// </summary>
        internal void Step(float dt)
        {
            if (isKinematic) return;
            transform.position += velocity * dt;
            float turn = angularVelocity.magnitude;
            if (turn > 0f)
            {
                var spin = System.Numerics.Quaternion.CreateFromAxisAngle(angularVelocity.normalized.Num, turn * dt);
                transform.rotation = new Quaternion(spin * transform.rotation.q);
            }
        }
    }

    public class Collider : Behaviour { }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) => Cast(new Ray(origin, direction), maxDistance, out _);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Cast(ray, float.PositiveInfinity, out hitInfo);

        // The nearest box that the ray enters; as in Unity, a box that holds the origin is not hit.
        static bool Cast(Ray ray, float maxDistance, out RaycastHit hit)
        {
            hit = default;
            float best = maxDistance;
            bool found = false;
            foreach (var c in Host.Live<Collider>())
            {
                // The box is taken as aligned to the world axes whatever its object's rotation,
                // unlike Unity, where a box collider turns with its object.
                var half = ((c as BoxCollider)?.size ?? Vector3.one) * 0.5f;
                var p = c.transform.position;
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                int axis = 0;
                for (int i = 0; i < 3; i++)
                {
                    float a = (p[i] - half[i] - ray.origin[i]) / ray.direction[i];
                    float b = (p[i] + half[i] - ray.origin[i]) / ray.direction[i];
                    if (a > b) (a, b) = (b, a);
                    if (a > near) { near = a; axis = i; }
                    far = Math.Min(far, b);
                }
                if (near < 0f || near > far || near > best) continue;
                best = near;
                found = true;
                float side = -Math.Sign(ray.direction[axis]);
                hit.point = ray.origin + ray.direction * near;
                hit.normal = new Vector3(axis == 0 ? side : 0, axis == 1 ? side : 0, axis == 2 ? side : 0);
            }
            return found;
        }
    }

    public class Camera : Behaviour
    {
        const float width = 800, height = 600;
        public float fieldOfView = 60f;

        public static Camera main => Host.Live<Camera>().FirstOrDefault(c => c.tag == "MainCamera");

        public Ray ScreenPointToRay(Vector3 position)
        {
            float tan = MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            var through = new Vector3((position.x / width * 2 - 1) * tan * width / height, (position.y / height * 2 - 1) * tan, 1);
            return new Ray(transform.position, transform.rotation * through);
        }
    }

    public static class Input
    {
        internal static bool click;
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButtonDown(int button) => button == 0 && click;
    }
}
