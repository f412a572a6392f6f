// Stand-in for the Unity engine: the host's part. Unity runs the scene's frames; here the example
// and the tests build the scene in code and call Host.Frame, which runs one frame in Unity's order.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int frame;
        private static readonly HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>
        /// One frame: Start once before a behaviour's first update, FixedUpdate, the bodies' moves,
        /// OnTriggerEnter2D/Exit2D, Update, the coroutines, then the pending Destroy calls.
        /// </summary>
        public static void Frame(float deltaTime = 0.02f)
        {
            frame++;
            Time.preciseTime += deltaTime;
            Time.deltaTime = deltaTime;
            foreach (MonoBehaviour behaviour in Running()) Begin(behaviour);
            // FixedUpdate runs exactly once per Frame with that frame's deltaTime, whereas Unity
            // runs it on its own fixed timestep, zero or more times per frame.
            foreach (MonoBehaviour behaviour in Running()) Run(behaviour, "FixedUpdate");
            // A body here only moves by velocity times deltaTime, with no gravity, drag or
            // collision response as a dynamic Rigidbody2D has in Unity.
            foreach (Rigidbody2D body in Live<Rigidbody2D>()) body.transform.position += (Vector3)(body.velocity * deltaTime);
            Triggers();
            foreach (MonoBehaviour behaviour in Running()) Run(behaviour, "Update");
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.owner.destroyed || !coroutine.owner.gameObject.activeInHierarchy) coroutine.done = true;
                else if (frame >= coroutine.resumeFrame && Time.preciseTime >= coroutine.resumeTime - 1e-6) coroutine.Step();
            }
            coroutines.RemoveAll(c => c.done);
            while (pendingDestroy.Count > 0)
            {
                Object obj = pendingDestroy[0];
                pendingDestroy.RemoveAt(0);
                if (!obj.destroyed) DestroyNow(obj);
            }
        }

        /// <summary>Frames of deltaTime for the given seconds.</summary>
        public static void Run(float seconds, float deltaTime = 0.02f)
        {
            int frames = (int)Math.Round(seconds / deltaTime);
            for (int i = 0; i < frames; i++) Frame(deltaTime);
        }

        /// <summary>A new, empty scene at time 0.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component component in go.components) component.destroyed = true;
            }
            objects.Clear();
            pendingDestroy.Clear();
            coroutines.Clear();
            touching.Clear();
            frame = 0;
            Time.preciseTime = 0;
            Time.deltaTime = 0;
            Input.Reset();
        }

        private static IEnumerable<T> Live<T>()
        {
            return objects.Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<T>()).ToArray();
        }

        private static IEnumerable<MonoBehaviour> Running()
        {
            return Live<MonoBehaviour>();
        }

        private static void Begin(MonoBehaviour behaviour)
        {
            if (behaviour.started || !behaviour.isActiveAndEnabled || behaviour.destroyed) return;
            behaviour.started = true;
            Call(behaviour, "Start");
        }

        private static void Run(MonoBehaviour behaviour, string method)
        {
            if (!behaviour.isActiveAndEnabled || behaviour.destroyed) return;
            Begin(behaviour);
            Call(behaviour, method);
        }

        /// <summary>Enabled box colliders on active objects: both objects hear of each start and end of an overlap.</summary>
        private static void Triggers()
        {
            BoxCollider2D[] colliders = Live<BoxCollider2D>().Where(c => c.enabled).ToArray();
            // A pair whose collider was disabled, destroyed or deactivated is dropped here without
            // an OnTriggerExit2D, whereas Unity sends that exit by default.
            touching.RemoveWhere(pair => !colliders.Contains(pair.Item1) || !colliders.Contains(pair.Item2));
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    BoxCollider2D a = colliders[i], b = colliders[j];
                    // Any two enabled box colliders on different objects raise trigger messages
                    // here, needing neither isTrigger nor a Rigidbody2D as Unity does, and no
                    // OnTriggerStay2D is ever sent.
                    if (a.gameObject == b.gameObject || !a.enabled || !b.enabled) continue;
                    bool overlap = a.bounds.Intersects(b.bounds);
                    if (overlap == touching.Contains((a, b))) continue;
                    string message = overlap ? "OnTriggerEnter2D" : "OnTriggerExit2D";
                    if (overlap) touching.Add((a, b)); else touching.Remove((a, b));
                    Tell(a.gameObject, message, b);
                    Tell(b.gameObject, message, a);
                }
            }
        }

        private static void Tell(GameObject go, string message, Collider2D other)
        {
            if (go.destroyed) return;
            foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour>()) Call(behaviour, message, other);
        }

        internal static void Wake(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            if (behaviour.enabled && !behaviour.destroyed) Call(behaviour, "OnEnable");
        }

        /// <summary>Awake and OnEnable, or OnDisable, down the part of the tree that changed.</summary>
        internal static void ActivationChanged(GameObject go, bool nowActive)
        {
            if (!go.activeSelf) return;
            foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour>())
            {
                if (nowActive) Wake(behaviour);
                else if (behaviour.enabled && behaviour.awoken) Call(behaviour, "OnDisable");
            }
            foreach (Transform child in go.transform.children.ToArray()) ActivationChanged(child.gameObject, nowActive);
        }

        private static void DestroyNow(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                bool active = go.activeInHierarchy;
                foreach (Component component in go.components.ToArray()) DestroyComponent(component, active);
                go.destroyed = true;
                go.transform.AttachTo(null);
                objects.Remove(go);
            }
            else if (obj is Component component && !(obj is Transform))
            {
                DestroyComponent(component, component.gameObject.activeInHierarchy);
                component.gameObject.components.Remove(component);
            }
        }

        private static void DestroyComponent(Component component, bool active)
        {
            if (component is MonoBehaviour behaviour && behaviour.awoken)
            {
                if (active && behaviour.enabled) Call(behaviour, "OnDisable");
                Call(behaviour, "OnDestroy");
            }
            component.destroyed = true;
        }

        internal static bool Call(MonoBehaviour behaviour, string method, params object[] args)
        {
            MethodInfo info = Find(behaviour.GetType(), method, args.Length);
            if (info == null) return false;
            try
            {
                info.Invoke(behaviour, args);
            }
            catch (TargetInvocationException e)
            {
                // An exception from a script method escapes Frame here and ends the frame, unlike
                // Unity, which logs it and goes on with the next callbacks.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }

        /// <summary>The most derived method of that name, whatever its access, taking the arguments given.</summary>
        private static MethodInfo Find(Type type, string method, int argCount)
        {
            var key = (type, method, argCount);
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == argCount);
            }
            methods[key] = found;
            return found;
        }
    }
}
