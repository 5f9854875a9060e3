// Stand-in for Unity's physics components (Collider, BoxCollider, MeshCollider, WheelCollider,
// Rigidbody). No dynamics: a collider is a box of its size around its object's position, which the
// frame loop in Host.cs tests for trigger contacts.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        /// <summary>
        /// The size of the collider's box; its object's scale is not applied.
        /// </summary>
        public Vector3 size = Vector3.one;

        public Bounds bounds { get { return new Bounds(transform.position, size); } }
    }

    public class BoxCollider : Collider
    {
    }

    public class MeshCollider : Collider
    {
    }

    public class WheelCollider : Collider
    {
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }
}
