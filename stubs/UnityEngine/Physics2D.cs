// A stand-in for the Unity engine: plain 2D physics with no gravity, circles only.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;
        internal Vector2 force;

        // A force changes the velocity at the next step, an impulse at once.
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            if (mode == ForceMode2D.Impulse) velocity += force / mass;
            else this.force += force;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class Collision2D
    {
        public Transform transform { get; internal set; }
    }

    public static class Physics2D
    {
        internal static HashSet<(Collider2D, Collider2D)> touching = new();

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius) =>
            Colliders().Where(c => Overlap(c, point, radius)).ToArray();

        static List<CircleCollider2D> Colliders() => Engine.InScene<CircleCollider2D>().Where(c => c.enabled).ToList();

        static bool Overlap(CircleCollider2D c, Vector2 point, float radius) =>
            Vector3.Distance(c.transform.position, point) <= c.radius + radius;

        // Moves each body by its velocity, then tells both sides of each new overlap once:
        // OnTriggerEnter2D if either collider is a trigger, else OnCollisionEnter2D.
        internal static void Step()
        {
            foreach (Rigidbody2D body in Engine.InScene<Rigidbody2D>())
            {
                body.velocity += body.force / body.mass * Time.deltaTime;
                body.force = new Vector2();
                body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
            }
            List<CircleCollider2D> colliders = Colliders();
            HashSet<(Collider2D, Collider2D)> now = new();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    CircleCollider2D a = colliders[i], b = colliders[j];
                    // Unlike Unity, contacts here need no Rigidbody2D on either side, and solid
                    // colliders pass through each other instead of being pushed apart.
                    if (a.gameObject == b.gameObject || !Overlap(a, b.transform.position, b.radius)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    Enter(a, b);
                    Enter(b, a);
                }
            touching = now;
        }

        static void Enter(Collider2D self, Collider2D other)
        {
            if (self.isTrigger || other.isTrigger) self.gameObject.SendMessage("OnTriggerEnter2D", other);
            else self.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { transform = other.transform });
        }
    }
}
