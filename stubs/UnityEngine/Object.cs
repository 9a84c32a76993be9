// A plain stand-in for the Unity engine (not Unity itself): objects, components and the transform
// hierarchy, with only the members that the scripts and the host call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane }

    public class Object
    {
        private string objectName = "";
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        public static void Destroy(Object obj) => Engine.QueueDestroy(obj);

        /// <summary>
        /// Instantiate casts the original to GameObject, so passing a component throws
        /// InvalidCastException in this stub, unlike Unity, which clones that component's object
        /// and returns the copied component.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = Engine.Clone((GameObject)original, null);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Engine.AwakeClone(clone);
            return clone;
        }

        // Like Unity, an object that has been destroyed compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o ? this == o : base.Equals(other);

        public override int GetHashCode() => base.GetHashCode();

        public override string ToString() => name;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool asset;
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.Register(this);
        }

        public Transform transform { get; }
        public Rigidbody rigidbody => (Rigidbody)GetComponent(typeof(Rigidbody));
        public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));
        public Light light => (Light)GetComponent(typeof(Light));
        public Collider collider => (Collider)GetComponent(typeof(Collider));
        public ParticleEmitter particleEmitter => (ParticleEmitter)GetComponent(typeof(ParticleEmitter));

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            Engine.Added(component);
            return component;
        }

        public Component AddComponent(string className) => AddComponent(Engine.ScriptType(className));

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component GetComponent(Type type)
        {
            foreach (Component component in components)
            {
                if (!component.destroyed && type.IsInstanceOfType(component))
                {
                    return component;
                }
            }
            return null;
        }

        public Component GetComponent(string type) => GetComponent(Engine.ScriptType(type));

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public Component GetComponentInChildren(Type type)
        {
            Component found = GetComponent(type);
            for (int i = 0; found == null && i < transform.children.Count; i++)
            {
                found = transform.children[i].gameObject.GetComponentInChildren(type);
            }
            return found;
        }

        public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
            SendMessage(methodName, null, options);

        public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (Component component in components.ToArray())
            {
                if (component is MonoBehaviour behaviour && !component.destroyed)
                {
                    received |= Engine.Call(behaviour, methodName, value);
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
            }
        }

        /// <summary>
        /// This stub finds an object only by an exact match on its whole name, unlike Unity's
        /// GameObject.Find, which also accepts a path such as "a/b" and skips inactive objects.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject gameObject in Engine.Objects)
            {
                if (gameObject.name == name)
                {
                    return gameObject;
                }
            }
            return null;
        }

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            GameObject primitive = new GameObject(type.ToString());
            primitive.AddComponent(typeof(Renderer));
            // Every shape except the sphere gets a BoxCollider in this stub, unlike Unity, which
            // gives capsules and cylinders a CapsuleCollider and planes a MeshCollider.
            primitive.AddComponent(type == PrimitiveType.Sphere ? typeof(SphereCollider) : typeof(BoxCollider));
            return primitive;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public Rigidbody rigidbody => gameObject.rigidbody;
        public Renderer renderer => gameObject.renderer;
        public Light light => gameObject.light;
        public Collider collider => gameObject.collider;
        public ParticleEmitter particleEmitter => gameObject.particleEmitter;

        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public Component GetComponent(string type) => gameObject.GetComponent(type);
        public Component GetComponentInChildren(Type type) => gameObject.GetComponentInChildren(type);

        public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
            gameObject.SendMessage(methodName, options);

        // Copies this component onto another object when a prefab is instantiated.
        internal virtual Component CloneTo(GameObject target)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = target;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    public class Transform : Component
    {
        private Vector3 localPositionValue;
        private Quaternion localRotationValue = Quaternion.identity;
        private Vector3 localScaleValue = Vector3.one;
        private Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get => localPositionValue; set => localPositionValue = value; }
        public Vector3 localScale { get => localScaleValue; set => localScaleValue = value; }

        public Vector3 lossyScale => parentValue == null ? localScaleValue : Vector3.Scale(parentValue.lossyScale, localScaleValue);

        // Setting the parent keeps the world position and rotation, as Unity does.
        public Transform parent
        {
            get => parentValue;
            set
            {
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                parentValue?.children.Remove(this);
                parentValue = value;
                parentValue?.children.Add(this);
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        public Vector3 position
        {
            get => parentValue == null ? localPositionValue : parentValue.TransformPoint(localPositionValue);
            set => localPositionValue = parentValue == null ? value : parentValue.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentValue == null ? localRotationValue : parentValue.rotation * localRotationValue;
            set => localRotationValue = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;

        public Vector3 TransformPoint(Vector3 point) => position + rotation * Vector3.Scale(lossyScale, point);

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 scale = lossyScale;
            Vector3 local = Quaternion.Inverse(rotation) * (point - position);
            return new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
        }

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        public void Translate(Vector3 translation) => position += rotation * translation;

        public void LookAt(Vector3 worldPosition)
        {
            if (worldPosition != position)
            {
                rotation = Quaternion.LookRotation(worldPosition - position);
            }
        }

        /// <summary>
        /// This stub searches only the direct children, by exact name, unlike Unity's
        /// Transform.Find, which also follows a path such as "a/b" down the hierarchy.
        /// </summary>
        public Transform Find(string name) => children.Find(child => child.name == name && !child.destroyed);

        internal override Component CloneTo(GameObject target) => target.transform;
    }
}
