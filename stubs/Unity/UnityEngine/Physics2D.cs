// Stand-in for UnityEngine's 2D physics (Unity 4.x), only what the battle needs: bodies move with their velocity
// and gravity; overlapping colliders (axis-aligned boxes, circles) report OnTriggerEnter2D / OnCollisionEnter2D once
// when they start to overlap. No collision response.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class Physics2D
    {
        private static readonly HashSet<int> _ignored = new HashSet<int>();
        private static HashSet<(Collider2D, Collider2D)> _contacts = new HashSet<(Collider2D, Collider2D)>();

        public static Vector2 gravity { get; set; } = new Vector2(0f, -9.81f);

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
        {
            if (ignore)
            {
                _ignored.Add(Key(layer1, layer2));
            }
            else
            {
                _ignored.Remove(Key(layer1, layer2));
            }
        }

        private static int Key(int a, int b) => System.Math.Min(a, b) * 32 + System.Math.Max(a, b);

        internal static void Reset()
        {
            _ignored.Clear();
            _contacts.Clear();
            gravity = new Vector2(0f, -9.81f);
        }

        internal static void Step(float deltaTime)
        {
            // Each call moves every body by one plain Euler step of its velocity, with no drag,
            // mass or fixed time step, unlike Unity's Rigidbody2D, which also applies linear drag.
            foreach (var body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                if (!body.isKinematic)
                {
                    body.velocity += gravity * (body.gravityScale * deltaTime);
                }
                body.transform.position += (Vector3)(body.velocity * deltaTime);
            }
            var colliders = Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).ToArray();
            var contacts = new HashSet<(Collider2D, Collider2D)>();
            for (var i = 0; i < colliders.Length; i++)
            {
                for (var j = i + 1; j < colliders.Length; j++)
                {
                    var a = colliders[i];
                    var b = colliders[j];
                    if (a.gameObject == b.gameObject || ReferenceEquals(a.Body, b.Body) ||
                        _ignored.Contains(Key(a.gameObject.layer, b.gameObject.layer)) || !Overlap(a, b))
                    {
                        continue;
                    }
                    contacts.Add((a, b));
                    if (_contacts.Contains((a, b)))
                    {
                        continue;
                    }
                    // Only enter messages are ever sent here; Unity also sends OnTriggerStay2D,
                    // OnTriggerExit2D, OnCollisionStay2D and OnCollisionExit2D, which never arrive
                    // in this stub.
                    if (a.isTrigger || b.isTrigger)
                    {
                        Engine.Broadcast(a.gameObject, "OnTriggerEnter2D", b);
                        Engine.Broadcast(b.gameObject, "OnTriggerEnter2D", a);
                    }
                    else
                    {
                        Engine.Broadcast(a.gameObject, "OnCollisionEnter2D", new Collision2D(b));
                        Engine.Broadcast(b.gameObject, "OnCollisionEnter2D", new Collision2D(a));
                    }
                }
            }
            _contacts = contacts;
        }

        private static bool Overlap(Collider2D a, Collider2D b)
        {
            if (a is CircleCollider2D)
            {
                var t = a;
                a = b;
                b = t;
            }
            // Both shapes are centred on their transform's position, so any centre offset a
            // collider has in Unity is not taken into account.
            Vector2 d = b.transform.position - a.transform.position;
            Vector2 ea = a.Extents;
            Vector2 eb = b.Extents;
            if (!(b is CircleCollider2D))
            {
                return Mathf.Abs(d.x) < ea.x + eb.x && Mathf.Abs(d.y) < ea.y + eb.y;
            }
            if (a is CircleCollider2D)
            {
                return d.magnitude < ea.x + eb.x;
            }
            return (d - new Vector2(Mathf.Clamp(d.x, -ea.x, ea.x), Mathf.Clamp(d.y, -ea.y, ea.y))).magnitude < eb.x;
        }
    }

    public sealed class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float gravityScale { get; set; } = 1f;
        public bool isKinematic { get; set; }
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }

        // Half extents in world units (scaled by the transform's lossy scale); a circle's radius is x.
        internal abstract Vector2 Extents { get; }

        internal Rigidbody2D Body
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                {
                    var body = t.GetComponent<Rigidbody2D>();
                    if (body != null)
                    {
                        return body;
                    }
                }
                return null;
            }
        }
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1f, 1f);

        internal override Vector2 Extents => new Vector2(size.x * Mathf.Abs(transform.lossyScale.x), size.y * Mathf.Abs(transform.lossyScale.y)) * 0.5f;
    }

    public sealed class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;

        internal override Vector2 Extents
        {
            get
            {
                var s = transform.lossyScale;
                var r = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y));
                return new Vector2(r, r);
            }
        }
    }

    /// <summary>
    /// Carries only the other collider; Unity's Collision2D also gives contact points and relative
    /// velocity.
    /// </summary>
    public class Collision2D
    {
        internal Collision2D(Collider2D other)
        {
            collider = other;
        }

        public Collider2D collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }
}
