// Stand-in for the Unity engine (UnityEngine): the objects, components and values that the
// game's scripts and the host use. Not the engine itself: nothing is drawn, and physics is only
// the contact that Engine.Frame checks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Copies the object with its components' field values, places the copy and wakes it.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Only the object and its components are copied, unlike Unity's Instantiate, which
            // also copies every child beneath the original.
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var component in original.components)
            {
                var clone = component.Copy();
                clone.gameObject = copy;
                if (clone is MonoBehaviour script)
                    script.awoken = script.started = false;
                copy.components.Add(clone);
            }
            Engine.Wake(copy);
            return copy;
        }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj) => Engine.destroying.Add((GameObject)obj);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        // A new object belongs to the scene being built or played.
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes in this stub, whereas Unity also runs OnEnable or OnDisable on the
        /// object's enabled scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() =>
            activeInHierarchy && GetComponent<T>() is T own ? own
            : Engine.objects.Where(child => child.transform.parent == transform)
                .Select(child => child.GetComponentInChildren<T>()).FirstOrDefault(found => found != null);

        // Like Unity's, these find active objects only.
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        /// <summary>
        /// This is a plain field that ignores the parent, so moving a parent leaves its children
        /// where they were. In Unity, position is in world space and children move with their
        /// parent.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;

        public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        // Runs to the first yield at once; Engine.Frame resumes it.
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
    }

    /// <summary>
    /// Only two of Unity's wrap modes are defined here.
    /// </summary>
    public enum WrapMode { Default = 0, Loop = 2 }

    public class AnimationClip { }

    public class AnimationState
    {
        public string name { get; internal set; }
    }

    public class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> states = new List<AnimationState>();
        string playing;
        public WrapMode wrapMode;

        /// <summary>
        /// The clip is ignored, and only the state's name is kept.
        /// </summary>
        public void AddClip(AnimationClip clip, string newName) => states.Add(new AnimationState { name = newName });
        /// <summary>
        /// No blending happens in this stub: the named state simply becomes the one reported as
        /// playing, where Unity fades between states over time.
        /// </summary>
        public void CrossFade(string animation) => playing = animation;
        public bool IsPlaying(string name) => playing == name;
        public IEnumerator GetEnumerator() => states.GetEnumerator();
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public static float Distance(Vector3 a, Vector3 b) =>
            MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));

        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        // Unity's order: z, then x, then y, in degrees.
        public static Quaternion Euler(float x, float y, float z)
        {
            Quaternion Axis(float ax, float ay, float az, float degrees)
            {
                float half = degrees * MathF.PI / 360, s = MathF.Sin(half);
                return new Quaternion(ax * s, ay * s, az * s, MathF.Cos(half));
            }
            return Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
            a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }
}
