// A plain stand-in for the Unity engine (not Unity itself): the frame loop the host drives. A frame
// starts new scripts, runs FixedUpdate and physics on a 0.02 s step, then Update, coroutines and one
// OnGUI pass, and ends by destroying what was marked. Messages reach scripts by method name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
        private static readonly List<Object> destroyQueue = new List<Object>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static readonly Dictionary<string, Type> scriptTypes = new Dictionary<string, Type>();
        private static bool loading;
        private static double fixedAccumulator;

        /// <summary>Seconds one frame takes; the host sets it from its frame rate.</summary>
        public static float FrameTime = 0.02f;

        /// <summary>The live scene objects, prefabs left out.</summary>
        public static IEnumerable<GameObject> Objects => objects.Where(o => !o.destroyed && !o.asset);

        /// <summary>Clears the scene and the engine's clocks and input, as a new start does.</summary>
        public static void Reset()
        {
            Clear();
            Time.Reset();
            Input.EndFrame();
            GUI.LastPass.Clear();
            Application.Reset();
            fixedAccumulator = 0;
        }

        /// <summary>Empties the scene, lets build create the named level's objects, then wakes them.</summary>
        public static void Load(string level, Action build)
        {
            Clear();
            RenderSettings.Reset();
            Application.loadedLevelName = level;
            loading = true;
            try
            {
                build();
            }
            finally
            {
                loading = false;
            }
            foreach (MonoBehaviour behaviour in pendingAwake.ToArray())
            {
                if (!behaviour.gameObject.asset && !behaviour.destroyed)
                {
                    Call(behaviour, "Awake", null);
                }
            }
            pendingAwake.Clear();
            FlushDestroy();
        }

        /// <summary>Marks an object built by the host as a prefab: it stays out of the scene.</summary>
        public static GameObject Asset(GameObject prefab)
        {
            prefab.asset = true;
            foreach (Transform child in prefab.transform.children)
            {
                Asset(child.gameObject);
            }
            return prefab;
        }

        public static void Frame()
        {
            float frameTime = FrameTime;
            StartPending();
            fixedAccumulator += frameTime * Time.timeScale;
            // The steps are not capped. Unity limits a frame's catch-up by its maximum delta time,
            // but here a long frame runs every step it owes: "fps 1" runs 50 steps of 0.02 s in
            // one frame.
            while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.BeginFixedStep();
                Each("FixedUpdate");
                Physics.Step(Time.fixedDeltaTime);
            }
            Time.BeginFrame(frameTime);
            Each("Update");
            RunCoroutines();
            GUI.BeginPass();
            Each("OnGUI");
            GUI.EndPass();
            FlushDestroy();
            Input.EndFrame();
        }

        internal static void Register(GameObject gameObject) => objects.Add(gameObject);

        internal static void Added(Component component)
        {
            if (component is MonoBehaviour behaviour)
            {
                behaviours.Add(behaviour);
                if (loading || component.gameObject.asset)
                {
                    pendingAwake.Add(behaviour);
                }
                else
                {
                    Call(behaviour, "Awake", null);
                }
            }
        }

        internal static Type ScriptType(string className)
        {
            if (!scriptTypes.TryGetValue(className, out Type type))
            {
                type = AppDomain.CurrentDomain.GetAssemblies()
                    .Select(assembly => assembly.GetType(className))
                    .FirstOrDefault(found => found != null && typeof(Component).IsAssignableFrom(found));
                scriptTypes[className] = type ?? throw new ArgumentException("No script named " + className);
            }
            return type;
        }

        /// <summary>Calls a script's method by name, with its one argument when it takes one.</summary>
        internal static bool Call(MonoBehaviour behaviour, string name, object argument)
        {
            Type type = behaviour.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                }
                methods[(type, name)] = method;
            }
            if (method == null)
            {
                return false;
            }
            try
            {
                object result = method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { argument });
                if (result is IEnumerator routine)
                {
                    StartCoroutine(behaviour, routine);
                }
            }
            catch (TargetInvocationException error)
            {
                // As in Unity, a script's exception is logged and the frame goes on.
                Debug.Log(type.Name + "." + name + ": " + error.InnerException);
            }
            return true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
            if (Advance(coroutine))
            {
                coroutines.Add(coroutine);
            }
            return coroutine;
        }

        private static bool Advance(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                return false;
            }
            // Only WaitForSeconds delays a routine here. Any other yielded value resumes once
            // Time.time reaches the current time, whereas Unity waits for WaitForFixedUpdate,
            // WaitForEndOfFrame or a yielded coroutine to finish.
            coroutine.resumeAt = coroutine.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : Time.time;
            return true;
        }

        private static void RunCoroutines()
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.owner.destroyed)
                {
                    coroutines.Remove(coroutine);
                }
                else if (Time.time >= coroutine.resumeAt && !Advance(coroutine))
                {
                    coroutines.Remove(coroutine);
                }
            }
        }

        private static void StartPending()
        {
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                Begin(behaviour);
            }
        }

        private static bool Begin(MonoBehaviour behaviour)
        {
            if (behaviour.destroyed || behaviour.gameObject.asset || !behaviour.enabled)
            {
                return false;
            }
            if (!behaviour.started)
            {
                behaviour.started = true;
                Call(behaviour, "Start", null);
            }
            return !behaviour.destroyed;
        }

        private static void Each(string message)
        {
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (Begin(behaviour))
                {
                    Call(behaviour, message, null);
                }
            }
        }

        internal static void QueueDestroy(Object obj)
        {
            if (obj != null)
            {
                destroyQueue.Add(obj);
            }
        }

        private static void FlushDestroy()
        {
            foreach (Object obj in destroyQueue.ToArray())
            {
                if (obj is GameObject gameObject)
                {
                    DestroyNow(gameObject);
                }
                else if (obj is Component component && !component.destroyed)
                {
                    component.destroyed = true;
                    component.gameObject.components.Remove(component);
                }
            }
            destroyQueue.Clear();
            behaviours.RemoveAll(b => b.destroyed);
            objects.RemoveAll(o => o.destroyed);
        }

        private static void DestroyNow(GameObject gameObject)
        {
            // Scripts are only flagged as destroyed; no OnDisable or OnDestroy message is sent,
            // unlike Unity's Destroy.
            gameObject.destroyed = true;
            foreach (Component component in gameObject.components)
            {
                component.destroyed = true;
            }
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                DestroyNow(child.gameObject);
            }
            gameObject.transform.parent?.children.Remove(gameObject.transform);
        }

        private static void Clear()
        {
            // Unloading the scene likewise only flags objects. Unity sends OnDestroy to the
            // scripts of a scene it unloads.
            foreach (GameObject gameObject in objects)
            {
                gameObject.destroyed = true;
                gameObject.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            behaviours.Clear();
            pendingAwake.Clear();
            destroyQueue.Clear();
            coroutines.Clear();
            Physics.Clear();
        }

        // Copies an object, its components and children; references to the prefab's own parts are
        // not remapped, which the scripts do not need.
        internal static GameObject Clone(GameObject original, Transform parent)
        {
            GameObject clone = new GameObject(parent == null ? original.name + "(Clone)" : original.name) { layer = original.layer };
            clone.transform.parent = parent;
            clone.transform.localPosition = original.transform.localPosition;
            clone.transform.rotation = original.transform.rotation;
            clone.transform.localScale = original.transform.localScale;
            foreach (Component component in original.components)
            {
                if (!(component is Transform) && !component.destroyed)
                {
                    Component copy = component.CloneTo(clone);
                    if (copy is MonoBehaviour behaviour)
                    {
                        behaviour.started = false;
                    }
                    clone.components.Add(copy);
                }
            }
            foreach (Transform child in original.transform.children)
            {
                Clone(child.gameObject, clone.transform);
            }
            return clone;
        }

        // A clone's scripts wake once all its parts exist, as an instantiated prefab's do.
        internal static void AwakeClone(GameObject clone)
        {
            foreach (Component component in clone.components.ToArray())
            {
                Added(component);
            }
            foreach (Transform child in clone.transform.children.ToArray())
            {
                AwakeClone(child.gameObject);
            }
        }
    }
}
