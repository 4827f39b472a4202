// Stand-in for Unity's physics and camera (Physics, Rigidbody, colliders, joints, Camera, Ray):
// a plain step that lets bodies fall and touch, and a raycast that finds the box under a point.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public RigidbodyConstraints constraints;
    }

    public class FixedJoint : Component
    {
        public float breakForce = float.PositiveInfinity;
        public float breakTorque = float.PositiveInfinity;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class WheelCollider : Collider
    {
        public float motorTorque;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public struct Ray
    {
        public Vector3 origin;
    }

    public struct RaycastHit
    {
        public Transform transform;
        public Vector3 point;
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                // Only objects already in the engine's list and active are searched; finding
                // nothing gives null, as in Unity.
                GameObject go = Engine.objects.Find(o => o.active && o.tag == "MainCamera" && o.camera != null);
                return go == null ? null : go.camera;
            }
        }

        // An orthographic camera showing the 480 x 854 screen around its position.
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 at = transform.position;
            return new Ray { origin = new Vector3(position.x - Screen.width / 2 + at.x, position.y - Screen.height / 2 + at.y, at.z) };
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<(GameObject, GameObject)> contacts = new HashSet<(GameObject, GameObject)>();

        /// <summary>
        /// The distance argument is ignored here, unlike Unity, which reports only hits within it.
        /// Only box colliders under the ray's x and y count, and the one with the lowest z wins.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            GameObject best = null;
            foreach (GameObject go in Engine.objects)
            {
                BoxCollider box = Box(go);
                if (!go.active || box == null || (layerMask & (1 << go.layer)) == 0)
                    continue;
                Vector3 p = go.transform.position;
                if (System.Math.Abs(ray.origin.x - p.x) <= box.size.x / 2 && System.Math.Abs(ray.origin.y - p.y) <= box.size.y / 2
                    && (best == null || p.z < best.transform.position.z))
                    best = go;
            }
            if (best == null)
                return false;
            hitInfo.transform = best.transform;
            hitInfo.point = new Vector3(ray.origin.x, ray.origin.y, best.transform.position.z);
            return true;
        }

        internal static void Reset()
        {
            gravity = new Vector3(0, -9.81f, 0);
            contacts.Clear();
        }

        static BoxCollider Box(GameObject go)
        {
            return (BoxCollider)go.GetComponent(typeof(BoxCollider));
        }

        static bool Overlap(GameObject a, Vector3 at, GameObject b)
        {
            Vector3 sa = Box(a).size, sb = Box(b).size, pb = b.transform.position;
            // Boxes that only touch, within rounding, do not overlap.
            return System.Math.Abs(at.x - pb.x) < (sa.x + sb.x) / 2 - 0.01f && System.Math.Abs(at.y - pb.y) < (sa.y + sb.y) / 2 - 0.01f;
        }

        // One step: bodies fall unless frozen on Y or held by an unbroken joint; a body that would
        // overlap a solid box stops against it, and one entering a trigger sends OnTriggerEnter.
        internal static void Step()
        {
            HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();
            foreach (GameObject go in Engine.objects.ToArray())
            {
                Rigidbody body = go.rigidbody;
                if (!go.active || body == null)
                    continue;
                FixedJoint joint = (FixedJoint)go.GetComponent(typeof(FixedJoint));
                if (joint != null && joint.breakForce == 0)
                    go.components.Remove(joint);
                else if (joint != null || (body.constraints & RigidbodyConstraints.FreezePositionY) != 0)
                    continue;
                body.velocity = body.velocity + gravity * Time.deltaTime;
                Vector3 from = go.transform.position;
                Vector3 to = from + body.velocity * Time.deltaTime;
                BoxCollider box = Box(go);
                List<GameObject> others = box == null ? new List<GameObject>()
                    : Engine.objects.FindAll(o => o != go && o.active && Box(o) != null && Overlap(go, to, o));
                GameObject wall = others.Find(o => !Box(o).isTrigger && !box.isTrigger);
                if (wall != null)
                {
                    float reach = (box.size.y + Box(wall).size.y) / 2;
                    to = new Vector3(from.x, wall.transform.position.y + (from.y > wall.transform.position.y ? reach : -reach), from.z);
                    body.velocity = new Vector3(0, 0, 0);
                }
                go.transform.position = to;
                if (wall != null && touching.Add((go, wall)) && !contacts.Contains((go, wall)))
                {
                    Engine.Call(go, "OnCollisionEnter", new Collision { gameObject = wall });
                    Engine.Call(wall, "OnCollisionEnter", new Collision { gameObject = go });
                }
                foreach (GameObject trigger in others)
                    if (Box(trigger).isTrigger && !Overlap(go, from, trigger))
                        Engine.Call(trigger, "OnTriggerEnter", box);
            }
            contacts = touching;
        }
    }
}
