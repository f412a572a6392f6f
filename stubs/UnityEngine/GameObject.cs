// Stand-in for the Unity engine: GameObject, with activation, components and SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool active = true;
        [NonSerialized] private readonly Transform ownTransform;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            ownTransform = new Transform();
            ownTransform.go = this;
            components.Add(ownTransform);
            Host.objects.Add(this);
        }

        public Transform transform { get { return ownTransform; } }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (ownTransform.parent == null || ownTransform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) Host.ActivationChanged(this, !was);
        }

        /// <summary>Awake, then OnEnable when active.</summary>
        public T AddComponent<T>() where T : Component
        {
            var component = (T)Activator.CreateInstance(typeof(T), true);
            component.go = this;
            components.Add(component);
            if (activeInHierarchy && component is MonoBehaviour behaviour) Host.Wake(behaviour);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found && !component.destroyed) return found;
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            var found = new List<T>();
            foreach (Component component in components)
            {
                if (component is T t && !component.destroyed) found.Add(t);
            }
            return found.ToArray();
        }

        /// <summary>
        /// Calls the method, whatever its access, on each MonoBehaviour of this object; logs an error
        /// when none has it.
        /// </summary>
        public void SendMessage(string methodName)
        {
            // The message reaches the behaviours here even when this object is inactive, unlike
            // Unity, which sends no messages to inactive objects.
            Send(methodName, new object[0]);
        }

        private void Send(string methodName, object[] args)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
            {
                received |= Host.Call(behaviour, methodName, args);
            }
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>Among active objects.</summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Host.objects)
            {
                if (go.name == name && go.activeInHierarchy) return go;
            }
            return null;
        }
    }
}
