// Stand-in for the Unity engine: plain 2D physics for circles. Bodies move by their
// velocity, point effectors push or pull them, and overlapping colliders send trigger or
// collision messages. There is no collision response.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f;
        public bool freezeRotation;

        public void AddForce(Vector2 force) => velocity += force / mass * Time.fixedDeltaTime;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
        public bool usedByEffector;
        internal virtual float reach => 0f;

        // Whether the two overlap now: never within one object's own hierarchy.
        public bool IsTouching(Collider2D other) =>
            this && other && gameObject.activeInHierarchy && other.gameObject.activeInHierarchy
            && Root(transform) != Root(other.transform)
            && Vector2.Distance(transform.position, other.transform.position) < reach + other.reach;

        static Transform Root(Transform t) => t.parent == null ? t : Root(t.parent);
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override float reach => radius;
    }

    public class PointEffector2D : Component
    {
        // Positive pushes away from the centre, negative pulls in.
        public float forceMagnitude;
        public float drag;
    }

    public struct ContactPoint2D
    {
        public Vector2 point;
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public ContactPoint2D[] contacts { get; internal set; }
    }

    public static class Physics2D
    {
        internal static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>
        /// Does nothing here, unlike Unity, where colliders on the two layers stop interacting.
        /// </summary>
        public static void IgnoreLayerCollision(int layer1, int layer2) { }

        internal static void Step(float dt)
        {
            List<Collider2D> colliders = Engine.Live<Collider2D>();
            List<Rigidbody2D> bodies = Engine.Live<Rigidbody2D>();
            foreach (PointEffector2D effector in Engine.Live<PointEffector2D>())
            {
                var fields = colliders.Where(c => c.gameObject == effector.gameObject && c.usedByEffector).ToList();
                foreach (Rigidbody2D body in bodies.Where(b => colliders.Any(c => c.gameObject == b.gameObject && fields.Any(c.IsTouching))))
                {
                    Vector2 away = ((Vector2)body.transform.position - (Vector2)effector.transform.position).normalized;
                    body.velocity = (body.velocity + away * (effector.forceMagnitude / body.mass * dt)) / (1f + effector.drag * dt);
                }
            }
            // Velocity alone moves a body, with no gravity, unlike Unity's default gravity scale
            // of 1.
            foreach (Rigidbody2D body in bodies) body.transform.position += (Vector3)(body.velocity * dt);

            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].IsTouching(colliders[j])) now.Add((colliders[i], colliders[j]));
            foreach ((Collider2D a, Collider2D b) in now)
                Contact(a, b, touching.Contains((a, b)) ? "Stay2D" : "Enter2D");
            foreach ((Collider2D a, Collider2D b) in touching.Where(p => !now.Contains(p) && p.Item1 && p.Item2).ToList())
                Contact(a, b, "Exit2D");
            touching.Clear();
            touching.UnionWith(now);
        }

        static void Contact(Collider2D a, Collider2D b, string phase)
        {
            bool trigger = a.isTrigger || b.isTrigger;
            Send(a, b, trigger, phase);
            Send(b, a, trigger, phase);
        }

        static void Send(Collider2D self, Collider2D other, bool trigger, string phase)
        {
            Vector2 centre = self.transform.position, towards = ((Vector2)other.transform.position - centre).normalized;
            object argument = trigger ? other : (object)new Collision2D
            {
                gameObject = other.gameObject,
                contacts = new[] { new ContactPoint2D { point = centre + towards * self.reach } },
            };
            foreach (MonoBehaviour behaviour in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                Engine.Send(behaviour, (trigger ? "OnTrigger" : "OnCollision") + phase, argument);
        }
    }
}
