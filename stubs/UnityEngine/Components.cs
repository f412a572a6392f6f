// Stand-in for the Unity engine: the built-in components src/ uses. There are no clips, sounds,
// particles or pixels: each keeps the state its calls set, so it can be read back.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        [NonSerialized] private readonly HashSet<string> triggers = new HashSet<string>();
        [NonSerialized] private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        [NonSerialized] private AnimatorStateInfo state;

        /// <summary>
        /// Triggers stay set until ResetTrigger; Unity clears one when a transition uses it.
        /// </summary>
        public void SetTrigger(string name) { triggers.Add(name); }

        public void ResetTrigger(string name) { triggers.Remove(name); }

        /// <summary>A trigger that is set reads back as true.</summary>
        public bool GetBool(string name) { return triggers.Contains(name); }

        public void SetFloat(string name, float value) { floats[name] = value; }

        public float GetFloat(string name) { float value; floats.TryGetValue(name, out value); return value; }

        public void Play(string stateName) { Play(stateName, 0, 0); }

        public void Play(string stateName, int layer) { Play(stateName, layer, 0); }

        /// <summary>
        /// Layer is ignored and the state changes at once; Unity applies Play at its next update.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime)
        {
            state = new AnimatorStateInfo { name = stateName, normalizedTime = normalizedTime };
        }

        /// <summary>
        /// There is no blend here: the transition duration is ignored.
        /// </summary>
        public void CrossFade(string stateName, float transitionDuration) { Play(stateName); }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return state; }
    }

    public struct AnimatorStateInfo
    {
        internal string name;
        public float normalizedTime;

        public bool IsName(string stateName) { return name == stateName; }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        [NonSerialized] private bool playing;

        public bool isPlaying { get { return playing; } }

        /// <summary>
        /// Stays playing until Stop, with no clip; Unity stops when the clip ends.
        /// </summary>
        public void Play() { playing = true; }

        public void Stop() { playing = false; }
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
        public int sortingOrder;
    }

    public class ParticleSystem : Component
    {
        [NonSerialized] private bool playing;

        public bool isPlaying { get { return playing; } }

        public void Play() { playing = true; }

        public void Stop() { playing = false; }
    }

    public class Collider2D : Behaviour
    {
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        public override Bounds bounds
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                return new Bounds(transform.TransformPoint(offset), new Vector3(size.x * Math.Abs(scale.x), size.y * Math.Abs(scale.y), 0));
            }
        }
    }

    /// <summary>No gravity or collisions: velocity moves the body each fixed step.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;

        public void AddForce(Vector2 force) { velocity += force / mass * Time.deltaTime; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public int pixelWidth = 1920;
        public int pixelHeight = 1080;

        /// <summary>The first enabled camera among active objects.</summary>
        public static Camera main
        {
            get
            {
                // Tags are ignored; Unity's main camera is the one tagged MainCamera.
                Camera camera = Object.FindObjectOfType<Camera>();
                return camera != null && camera.enabled ? camera : null;
            }
        }

        /// <summary>Orthographic: the screen's height spans twice orthographicSize.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 screen)
        {
            float unitsPerPixel = 2 * orthographicSize / pixelHeight;
            Vector3 p = transform.position;
            return new Vector3(p.x + (screen.x - pixelWidth / 2f) * unitsPerPixel, p.y + (screen.y - pixelHeight / 2f) * unitsPerPixel, p.z + screen.z);
        }
    }
}
