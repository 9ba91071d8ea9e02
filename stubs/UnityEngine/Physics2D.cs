// Stand-in for the Unity engine, which no registry serves: the 2D bodies, joints and colliders
// that the game touches, and the pointer's point query. Contacts are sent by the host.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
    }

    public class HingeJoint2D : Component
    {
        /// <summary>
        /// The body that this one hangs from.
        /// </summary>
        public Rigidbody2D connectedBody
        {
            get;
            set
            {
                field = value;
                PlayerLoop.Print(name + " hangs from " + value.name);
            }
        }
    }

    public abstract class Collider2D : Component
    {
        internal abstract bool OverlapPoint(Vector2 point);
    }

    /// <summary>
    /// A box of the given size in world units, centred on its object.
    /// </summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override bool OverlapPoint(Vector2 point) =>
            Math.Abs(point.x - transform.position.x) <= size.x / 2
            && Math.Abs(point.y - transform.position.y) <= size.y / 2;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public class Collision2D
    {
        /// <summary>
        /// The other object of the contact.
        /// </summary>
        public GameObject gameObject;
    }

    public static class Physics2D
    {
        /// <summary>
        /// Only the zero direction that the game casts: a point query for the collider of an
        /// active, live object that holds the origin. Where none does, the hit's collider is null.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => new RaycastHit2D
        {
            collider = PlayerLoop.objects.Where(o => o.activeSelf).SelectMany(o => o.components)
                .OfType<Collider2D>().FirstOrDefault(c => c.OverlapPoint(origin))
        };
    }
}
