// A stand-in for the Unity engine: 2D bodies and boxes, box casts and trigger contacts. Bodies move
// by their velocity, with no gravity or contacts of their own.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        /// <summary>
        /// The transform's x and y.
        /// </summary>
        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }

        /// <summary>
        /// Sweeps the body's boxes along the direction and fills the results with the boxes of other
        /// objects that the filter lets through, met within the distance: nearest first.
        /// </summary>
        public int Cast(Vector2 direction, ContactFilter2D contactFilter, RaycastHit2D[] results, float distance)
        {
            List<RaycastHit2D> hits = new List<RaycastHit2D>();
            Vector2 unit = direction.normalized;
            foreach (BoxCollider2D box in gameObject.components.OfType<BoxCollider2D>())
            {
                foreach (BoxCollider2D other in Engine.Live<BoxCollider2D>())
                {
                    if (other.gameObject != gameObject && (contactFilter.useTriggers || !other.isTrigger)
                        && (!contactFilter.useLayerMask || (contactFilter.layerMask & 1 << other.gameObject.layer) != 0)
                        && box.Sweep(other, unit, out RaycastHit2D hit) && hit.distance <= distance)
                    {
                        hits.Add(hit);
                    }
                }
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            int count = Math.Min(hits.Count, results.Length);
            hits.CopyTo(0, results, 0, count);
            return count;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        private Vector2 center => (Vector2)transform.position + offset;

        internal bool Overlaps(BoxCollider2D other)
        {
            Vector2 apart = center - other.center;
            return Math.Abs(apart.x) < (size.x + other.size.x) / 2 && Math.Abs(apart.y) < (size.y + other.size.y) / 2;
        }

        /// <summary>
        /// Where this box, moved along the unit direction, first meets the other, and the normal of
        /// the face it meets: a ray from its center against the other box grown by its half size.
        /// </summary>
        internal bool Sweep(BoxCollider2D other, Vector2 direction, out RaycastHit2D hit)
        {
            Vector2 from = center - other.center;
            float[] start = { from.x, from.y };
            float[] step = { direction.x, direction.y };
            float[] half = { (size.x + other.size.x) / 2, (size.y + other.size.y) / 2 };
            float enter = float.NegativeInfinity;
            float exit = float.PositiveInfinity;
            hit = default;
            for (int axis = 0; axis < 2; axis++)
            {
                if (step[axis] == 0)
                {
                    if (Math.Abs(start[axis]) >= half[axis])
                    {
                        return false;
                    }
                    continue;
                }
                float near = (-Math.Sign(step[axis]) * half[axis] - start[axis]) / step[axis];
                float far = (Math.Sign(step[axis]) * half[axis] - start[axis]) / step[axis];
                if (near > enter)
                {
                    enter = near;
                    hit.normal = axis == 0 ? new Vector2(-Math.Sign(step[0]), 0) : new Vector2(0, -Math.Sign(step[1]));
                }
                exit = Math.Min(exit, far);
            }
            hit.distance = Math.Max(enter, 0);
            return enter < exit && exit > 0;
        }
    }

    public struct RaycastHit2D
    {
        public Vector2 normal;
        public float distance;
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public struct ContactFilter2D
    {
        public bool useTriggers;
        public bool useLayerMask;
        public LayerMask layerMask;

        public void SetLayerMask(LayerMask mask)
        {
            layerMask = mask;
            useLayerMask = true;
        }
    }

    public static class Physics2D
    {
        private static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        private static readonly int[] collisionMasks = Enumerable.Repeat(~0, 32).ToArray();

        public static Vector2 gravity => new Vector2(0, -9.81f);

        /// <summary>
        /// Every layer, less those that IgnoreLayerCollision took off.
        /// </summary>
        public static int GetLayerCollisionMask(int layer) => collisionMasks[layer];

        public static void IgnoreLayerCollision(int layer1, int layer2)
        {
            collisionMasks[layer1] &= ~(1 << layer2);
            collisionMasks[layer2] &= ~(1 << layer1);
        }

        internal static void Reset()
        {
            Array.Fill(collisionMasks, ~0);
            contacts.Clear();
        }

        /// <summary>
        /// Moves the bodies by their velocity, then tells both objects of each trigger contact that
        /// begins or ends: a trigger box and another box, one of the two with a body.
        /// </summary>
        internal static void Step()
        {
            foreach (Rigidbody2D body in Engine.Live<Rigidbody2D>())
            {
                body.position = body.position + body.velocity * Time.deltaTime;
            }

            List<BoxCollider2D> boxes = Engine.Live<BoxCollider2D>();
            HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i];
                    BoxCollider2D b = boxes[j];
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.Overlaps(b)
                        && (a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null))
                    {
                        touching.Add((a, b));
                    }
                }
            }
            foreach ((BoxCollider2D a, BoxCollider2D b) in touching.Except(contacts).ToList())
            {
                Tell(a, b, "OnTriggerEnter2D");
                Tell(b, a, "OnTriggerEnter2D");
            }
            foreach ((BoxCollider2D a, BoxCollider2D b) in contacts.Except(touching).ToList())
            {
                Tell(a, b, "OnTriggerExit2D");
                Tell(b, a, "OnTriggerExit2D");
            }
            contacts = touching;
        }

        /// <summary>
        /// Sends the message, with the other box, to every behaviour of the box's object.
        /// </summary>
        private static void Tell(BoxCollider2D box, BoxCollider2D other, string message)
        {
            foreach (MonoBehaviour behaviour in box.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Engine.Send(behaviour, message, other);
            }
        }
    }
}
