// A plain stand-in for Unity's Collider and BoxCollider (not Unity's code): data for Physics.Raycast.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }
}
