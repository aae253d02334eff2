// A stand-in for the Unity engine: 2D bodies and boxes. Bodies move by their velocity, with no
// gravity or contacts of their own.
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

        public int Cast(Vector2 direction, ContactFilter2D contactFilter, RaycastHit2D[] results, float distance)
        {
            return 0;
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
        private static readonly int[] collisionMasks = Enumerable.Repeat(~0, 32).ToArray();

        public static Vector2 gravity => new Vector2(0, -9.81f);

        /// <summary>
        /// Every layer, less those that IgnoreLayerCollision took off.
        /// </summary>
        public static int GetLayerCollisionMask(int layer) => collisionMasks[layer];

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            SetCollision(layer1, layer2, !ignore);
            SetCollision(layer2, layer1, !ignore);
        }

        private static void SetCollision(int layer, int other, bool collide)
        {
            collisionMasks[layer] = collide ? collisionMasks[layer] | 1 << other : collisionMasks[layer] & ~(1 << other);
        }

        internal static void Reset()
        {
            System.Array.Fill(collisionMasks, ~0);
        }

        internal static void Step()
        {
            foreach (Rigidbody2D body in Engine.Live<Rigidbody2D>())
            {
                body.position = body.position + body.velocity * Time.deltaTime;
            }
        }
    }
}
