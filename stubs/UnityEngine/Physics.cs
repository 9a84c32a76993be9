// A plain stand-in for the Unity engine (not Unity itself): simple physics. Colliders are their
// axis-aligned boxes; only moving, non-kinematic bodies are integrated and checked, they are pushed
// out of what they overlap, and OnCollisionEnter goes to both sides when two start to touch. Bodies
// that stay still fall asleep until a force wakes them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64,
    }

    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    internal struct Box
    {
        public Vector3 min, max;

        public Vector3 center => (min + max) / 2;

        public bool Touches(Box other, float margin) =>
            min.x < other.max.x + margin && other.min.x < max.x + margin &&
            min.y < other.max.y + margin && other.min.y < max.y + margin &&
            min.z < other.max.z + margin && other.min.z < max.z + margin;
    }

    public abstract class Collider : Component
    {
        public Vector3 center;
        // The body this collider moves with: its own or the nearest parent's.
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform part = transform; part != null; part = part.parent)
                {
                    if (part.rigidbody != null)
                    {
                        return part.rigidbody;
                    }
                }
                return null;
            }
        }

        internal abstract Vector3 HalfSize { get; }

        internal Box Bounds
        {
            get
            {
                Vector3 middle = transform.TransformPoint(center);
                // Rotation moves the centre here but never turns or widens the box, so a rotated
                // collider keeps its unrotated extents. Unity's Collider.bounds instead grows to
                // enclose the rotated shape. Example: a 30 by 1 wall turned 90 degrees still spans
                // 30 along world x here.
                Vector3 half = Vector3.Scale(HalfSize, transform.lossyScale);
                half = new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z));
                return new Box { min = middle - half, max = middle + half };
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override Vector3 HalfSize => size / 2;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override Vector3 HalfSize => Vector3.one * radius;
    }

    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        public float height = 2;
        internal override Vector3 HalfSize => new Vector3(radius, height / 2, radius);

        /// <summary>
        /// Moves by the full motion with no collision check and returns nothing. Unity's
        /// CharacterController.Move instead stops or slides against colliders in the way and
        /// returns CollisionFlags.
        /// </summary>
        public void Move(Vector3 motion) => transform.position += motion;
    }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public float drag;
        public bool useGravity = true;
        public RigidbodyConstraints constraints;
        private bool kinematic;
        private Vector3 velocityValue;
        internal Vector3 force;
        internal int stillSteps;
        internal bool sleeping;

        public bool isKinematic { get => kinematic; set { kinematic = value; WakeUp(); } }
        public Vector3 velocity { get => velocityValue; set { velocityValue = value; WakeUp(); } }
        public Vector3 position { get => transform.position; set => transform.position = value; }

        public void WakeUp()
        {
            sleeping = false;
            stillSteps = 0;
        }

        public void AddForce(Vector3 added, ForceMode mode = ForceMode.Force)
        {
            WakeUp();
            if (mode == ForceMode.Force)
            {
                force += added;
            }
            else
            {
                // ForceMode.Acceleration also lands here and is added at once as a velocity
                // change. Unity ignores mass for that mode but applies it over the physics step.
                // So AddForce of 10 up in Acceleration mode adds 10 to the velocity here, not 10
                // times the step.
                velocityValue += mode == ForceMode.Impulse ? added / mass : added;
            }
        }

        public void AddRelativeForce(Vector3 added, ForceMode mode = ForceMode.Force) =>
            AddForce(transform.TransformDirection(added), mode);

        // The push falls off with distance and reaches nothing past the radius; the upwards
        // modifier moves the centre down so that bodies are also lifted.
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius,
            float upwardsModifier, ForceMode mode = ForceMode.Force)
        {
            Vector3 from = explosionPosition - Vector3.up * upwardsModifier;
            Vector3 away = position - from;
            float distance = Vector3.Distance(position, explosionPosition);
            if (distance <= explosionRadius)
            {
                AddForce(away.normalized * explosionForce * (1 - distance / explosionRadius), mode);
            }
        }

        internal void Integrate(float step)
        {
            Vector3 change = force / mass * step;
            if (useGravity)
            {
                change += Physics.gravity * step;
            }
            force = Vector3.zero;
            velocityValue = (velocityValue + change) * (1 / (1 + drag * step));
            Freeze();
            transform.position += velocityValue * step;
        }

        internal void Freeze()
        {
            if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) velocityValue.x = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) velocityValue.y = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) velocityValue.z = 0;
        }

        internal void Stop(int axis, float sign)
        {
            float along = axis == 0 ? velocityValue.x : axis == 1 ? velocityValue.y : velocityValue.z;
            if (along * sign < 0)
            {
                if (axis == 0) velocityValue.x = 0;
                else if (axis == 1) velocityValue.y = 0;
                else velocityValue.z = 0;
            }
        }
    }

    public class Collision
    {
        public GameObject gameObject;
        public Collider collider;
        public Rigidbody rigidbody;
        public Vector3 relativeVelocity;
    }

    public struct RaycastHit
    {
        public float distance;
        public Vector3 point;
        public Collider collider;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        private const float Cell = 16;
        private const float Contact = 0.01f;
        private static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        internal static void Clear() => contacts.Clear();

        private static List<Collider> Colliders() =>
            Engine.Objects.SelectMany(o => o.components).OfType<Collider>().Where(c => !c.destroyed).ToList();

        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            Colliders().Where(c => Distance(c.Bounds, position) <= radius).ToArray();

        private static float Distance(Box box, Vector3 point)
        {
            float dx = Math.Max(0, Math.Max(box.min.x - point.x, point.x - box.max.x));
            float dy = Math.Max(0, Math.Max(box.min.y - point.y, point.y - box.max.y));
            float dz = Math.Max(0, Math.Max(box.min.z - point.z, point.z - box.max.z));
            return (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        // Layer 2 (Ignore Raycast) and colliders around the origin are passed over, as in Unity.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
        {
            hit = default;
            float nearest = float.PositiveInfinity;
            Vector3 d = direction.normalized;
            foreach (Collider collider in Colliders())
            {
                Box box = collider.Bounds;
                if (collider.gameObject.layer == 2 || Distance(box, origin) == 0)
                {
                    continue;
                }
                float enter = 0, exit = float.PositiveInfinity;
                float[] o = { origin.x, origin.y, origin.z }, v = { d.x, d.y, d.z };
                float[] lo = { box.min.x, box.min.y, box.min.z }, hi = { box.max.x, box.max.y, box.max.z };
                for (int axis = 0; axis < 3 && enter <= exit; axis++)
                {
                    if (Math.Abs(v[axis]) < 1e-9f)
                    {
                        if (o[axis] < lo[axis] || o[axis] > hi[axis]) enter = float.PositiveInfinity;
                        continue;
                    }
                    float t1 = (lo[axis] - o[axis]) / v[axis], t2 = (hi[axis] - o[axis]) / v[axis];
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (enter <= exit && enter < nearest)
                {
                    nearest = enter;
                    hit = new RaycastHit { distance = enter, point = origin + d * enter, collider = collider };
                }
            }
            return nearest < float.PositiveInfinity;
        }

        internal static void Step(float step)
        {
            List<Collider> colliders = Colliders();
            Dictionary<Collider, Box> bounds = new Dictionary<Collider, Box>();
            List<(Rigidbody body, Collider collider, Vector3 before)> moving = new List<(Rigidbody, Collider, Vector3)>();
            foreach (Rigidbody body in Engine.Objects.Select(o => o.rigidbody).Where(b => b != null && !b.isKinematic && !b.sleeping))
            {
                Vector3 before = body.position;
                body.Integrate(step);
                moving.Add((body, body.collider, before));
            }
            foreach (Collider collider in colliders)
            {
                bounds[collider] = collider.Bounds;
            }
            // A grid over x and z finds the neighbours; very large colliders are checked by all.
            Dictionary<(int, int), List<Collider>> grid = new Dictionary<(int, int), List<Collider>>();
            List<Collider> large = new List<Collider>();
            foreach (Collider collider in colliders)
            {
                Box box = bounds[collider];
                if (box.max.x - box.min.x > 4 * Cell || box.max.z - box.min.z > 4 * Cell)
                {
                    large.Add(collider);
                    continue;
                }
                foreach ((int, int) cell in Cells(box))
                {
                    if (!grid.TryGetValue(cell, out List<Collider> list))
                    {
                        grid[cell] = list = new List<Collider>();
                    }
                    list.Add(collider);
                }
            }
            Dictionary<Rigidbody, Vector3> previous = moving.ToDictionary(m => m.body, m => m.before);
            HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>(
                contacts.Where(pair => Asleep(pair.Item1) || Asleep(pair.Item2)));
            // Lowest first, so a stack is pushed up from its bottom.
            foreach ((Rigidbody body, Collider own, Vector3 before) in moving.OrderBy(m => m.before.y))
            {
                if (own == null || own.destroyed)
                {
                    continue;
                }
                HashSet<Collider> near = new HashSet<Collider>(large);
                foreach ((int, int) cell in Cells(bounds[own]))
                {
                    if (grid.TryGetValue(cell, out List<Collider> list))
                    {
                        near.UnionWith(list);
                    }
                }
                for (int pass = 0; pass < 2; pass++)
                {
                    foreach (Collider other in near)
                    {
                        if (other == own || IsPartOf(other.transform, own.transform))
                        {
                            continue;
                        }
                        Box mine = bounds[own];
                        Box theirs = bounds[other];
                        if (!mine.Touches(theirs, Contact))
                        {
                            continue;
                        }
                        touching.Add(Pair(own, other));
                        if (mine.Touches(theirs, -1e-4f))
                        {
                            Separate(body, own, other, before, previous, bounds);
                        }
                    }
                }
                // A body falls asleep once its speed has stayed under 0.1 for 21 steps in a row.
                // Unity instead compares the body's mass-normalized kinetic energy with
                // Rigidbody.sleepThreshold.
                body.stillSteps = body.velocity.magnitude < 0.1f ? body.stillSteps + 1 : 0;
                if (body.stillSteps > 20)
                {
                    body.sleeping = true;
                }
            }
            HashSet<(Collider, Collider)> started = new HashSet<(Collider, Collider)>(touching.Except(contacts));
            contacts = touching;
            foreach ((Collider a, Collider b) in started)
            {
                Enter(a, b);
                Enter(b, a);
            }
        }

        private static bool Asleep(Collider collider)
        {
            Rigidbody body = collider.rigidbody;
            return body != null && body.sleeping && !collider.destroyed;
        }

        private static (Collider, Collider) Pair(Collider a, Collider b) =>
            a.GetHashCode() < b.GetHashCode() ? (a, b) : (b, a);

        private static bool IsPartOf(Transform part, Transform whole)
        {
            for (Transform t = part; t != null; t = t.parent)
            {
                if (t == whole)
                {
                    return true;
                }
            }
            return false;
        }

        private static IEnumerable<(int, int)> Cells(Box box)
        {
            for (int x = (int)Math.Floor((box.min.x - 1) / Cell); x <= (int)Math.Floor((box.max.x + 1) / Cell); x++)
            {
                for (int z = (int)Math.Floor((box.min.z - 1) / Cell); z <= (int)Math.Floor((box.max.z + 1) / Cell); z++)
                {
                    yield return (x, z);
                }
            }
        }

        // Pushes out along the axis of least overlap. Of two moving bodies stacked on each other,
        // the one that was higher before the step moves.
        private static void Separate(Rigidbody body, Collider own, Collider other, Vector3 before,
            Dictionary<Rigidbody, Vector3> previous, Dictionary<Collider, Box> bounds)
        {
            Box a = bounds[own], b = bounds[other];
            float[] overlap =
            {
                Math.Min(a.max.x, b.max.x) - Math.Max(a.min.x, b.min.x),
                Math.Min(a.max.y, b.max.y) - Math.Max(a.min.y, b.min.y),
                Math.Min(a.max.z, b.max.z) - Math.Max(a.min.z, b.min.z),
            };
            int axis = Array.IndexOf(overlap, overlap.Min());
            Rigidbody otherBody = other.rigidbody;
            Vector3 otherBefore = otherBody != null && previous.TryGetValue(otherBody, out Vector3 p) ? p : b.center;
            float[] mine = { before.x, before.y, before.z }, theirs = { otherBefore.x, otherBefore.y, otherBefore.z };
            float sign = mine[axis] > theirs[axis] ? 1 : mine[axis] < theirs[axis] ? -1 : (axis == 1 ? 1 : -1);
            bool moveOther = axis == 1 && sign < 0 && otherBody != null && previous.ContainsKey(otherBody);
            Rigidbody moved = moveOther ? otherBody : body;
            Collider movedCollider = moveOther ? other : own;
            float direction = moveOther ? -sign : sign;
            Vector3 push = new Vector3(axis == 0 ? 1 : 0, axis == 1 ? 1 : 0, axis == 2 ? 1 : 0) * (overlap[axis] * direction);
            moved.transform.position += push;
            Box box = bounds[movedCollider];
            bounds[movedCollider] = new Box { min = box.min + push, max = box.max + push };
            moved.Stop(axis, direction);
        }

        private static void Enter(Collider self, Collider other)
        {
            if (self.destroyed || other.destroyed)
            {
                return;
            }
            Collision collision = new Collision
            {
                gameObject = other.gameObject,
                collider = other,
                rigidbody = other.rigidbody,
                relativeVelocity = (other.rigidbody?.velocity ?? Vector3.zero) - (self.rigidbody?.velocity ?? Vector3.zero),
            };
            foreach (Component component in self.gameObject.components.ToArray())
            {
                if (component is MonoBehaviour behaviour && !behaviour.destroyed)
                {
                    Engine.Call(behaviour, "OnCollisionEnter", collision);
                }
            }
        }
    }
}
