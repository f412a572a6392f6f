// Stand-in for the Unity engine: Component, Behaviour, MonoBehaviour and coroutines.
using System;
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        [NonSerialized] internal GameObject go;

        public GameObject gameObject { get { return go; } }

        public Transform transform { get { return go.transform; } }

        public override string name { get { return go.name; } set { go.name = value; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }

        public T[] GetComponents<T>() { return go.GetComponents<T>(); }
    }

    public class Behaviour : Component
    {
        private bool enabledFlag = true;

        /// <summary>OnEnable and OnDisable follow, on an active object.</summary>
        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                if (this is MonoBehaviour behaviour && go.activeInHierarchy && behaviour.awoken)
                {
                    Host.Call(behaviour, value ? "OnEnable" : "OnDisable");
                }
            }
        }

        public bool isActiveAndEnabled { get { return enabledFlag && go.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool started;

        /// <summary>Runs to the first yield now; stops with its object.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // Unlike Unity, which refuses to start a coroutine on an inactive object, this stub
            // runs it whatever the object's state.
            var coroutine = new Coroutine { owner = this, routine = routine };
            coroutine.Step();
            if (!coroutine.done) Host.coroutines.Add(coroutine);
            return coroutine;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal int resumeFrame;
        internal double resumeTime;

        internal void Step()
        {
            if (!routine.MoveNext())
            {
                done = true;
                return;
            }
            resumeFrame = Host.frame + 1;
            // Only WaitForSeconds gets a resume time; Unity would also wait for a yielded nested
            // coroutine to finish.
            resumeTime = routine.Current is WaitForSeconds wait ? Time.preciseTime + wait.seconds : 0;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
