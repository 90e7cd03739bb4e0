// Stand-in for Unity 4's UnityEngine: only the members the game's scripts call. The engine is not
// rebuilt: nothing is rendered, played or simulated. Engine.cs plays the host's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// == is not overloaded here, so a destroyed object still does not equal null, unlike in
        /// Unity; only this conversion treats it as gone.
        /// </summary>
        public static implicit operator bool(Object o) { return o != null && !o.destroyed; }
        internal Object Clone() { return (Object)MemberwiseClone(); }

        public static Object Instantiate(Object original)
        {
            // Only a GameObject can be copied here, and the cast throws for anything else; Unity
            // also accepts a component.
            Transform t = ((GameObject)original).transform;
            return Instantiate(original, t.position, t.rotation);
        }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Engine.Instantiate((GameObject)original, position, rotation);
        }
        public static void Destroy(Object obj) { Engine.doomed.Add(obj); }
        public static void Destroy(Object obj, float t)
        {
            Engine.Later(obj, t, timer => { Destroy(obj); return false; });
        }
        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.Objects.SelectMany(g => g.components).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            if (!Engine.building && Engine.Objects.Contains(this) && c is MonoBehaviour b) Engine.Call(b, "Awake");
            return c;
        }
        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            // The options are ignored: with RequireReceiver and no receiver, nothing is reported,
            // while Unity logs an error.
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) Engine.Call(b, methodName, value);
        }
        public static GameObject Find(string name) { return Engine.Objects.FirstOrDefault(g => g.name == name); }
        /// <summary>
        /// An undefined tag just gives null here, where Unity throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Objects.Where(g => g.tag == tag).ToArray(); }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() where T : Component
        {
            T c = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (c == null) c = child.GetComponentInChildren<T>();
            }
            return c;
        }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            gameObject.SendMessage(methodName, value, options);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Returns nothing, while Unity's StartCoroutine returns a Coroutine that can be yielded
        /// on.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Func<Engine.Timer, bool> resume = timer =>
            {
                if (!routine.MoveNext()) return false;
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                timer.due = Engine.time + (wait == null ? 0 : wait.seconds);
                return true;
            };
            Engine.Timer first = Engine.Later(this, 0, resume);
            if (!resume(first)) Engine.timers.Remove(first);
        }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.Later(this, time, timer => { Engine.Call(this, methodName); timer.due += repeatRate; return true; });
        }
    }

    public class Transform : Component
    {
        /// <summary>
        /// A plain world position: children do not follow when their parent moves, unlike in Unity.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        internal List<Transform> children = new List<Transform>();
        internal Transform mParent;

        public Transform parent
        {
            get { return mParent; }
            set
            {
                if (mParent != null) mParent.children.Remove(this);
                mParent = value;
                if (value != null) value.children.Add(this);
            }
        }
        public Transform FindChild(string name) { return children.FirstOrDefault(c => c.gameObject.name == name); }
    }

    public class Camera : Behaviour
    {
        public float aspect = (float)Screen.width / Screen.height;
        public float orthographicSize = 5;
        public Rect rect = new Rect(0, 0, 1, 1);

        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }
        // A full-screen orthographic camera looking down z from its position.
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / (orthographicSize * aspect) * Screen.width / 2 + Screen.width / 2,
                (p.y - c.y) / orthographicSize * Screen.height / 2 + Screen.height / 2, p.z - c.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2) / (Screen.width / 2) * orthographicSize * aspect,
                c.y + (p.y - Screen.height / 2) / (Screen.height / 2) * orthographicSize, c.z + p.z);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed values, where Unity reports the real screen size.
        /// </summary>
        public static int width = 480, height = 800;
    }

    public record struct Rect(float x, float y, float width, float height);

    public record struct Vector2(float x, float y)
    {
        public static Vector2 zero { get { return new Vector2(0, 0); } }
    }

    /// <summary>
    /// Equality is exact here; Unity's Vector3 == treats nearly equal vectors as equal.
    /// </summary>
    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
    }

    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public static class Mathf
    {
        public static int Abs(int value) { return Math.Abs(value); }
        public static float Abs(float value) { return Math.Abs(value); }
        /// <summary>
        /// Math.Clamp throws when min exceeds max; Unity's Mathf.Clamp does not.
        /// </summary>
        public static int Clamp(int value, int min, int max) { return Math.Clamp(value, min, max); }
        public static float Clamp(float value, float min, float max) { return Math.Clamp(value, min, max); }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int min, int max) { return random.Next(min, max); }
        /// <summary>
        /// Never returns max, since NextDouble stays below 1, while Unity's float Range can return
        /// max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    // Ints kept in memory for the run.
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Application
    {
        public static int loadedLevel;

        public static void LoadLevel(int index) { Engine.pendingLoad = index; }
        /// <summary>
        /// An unknown name gives index -1 and so no load at all, where Unity logs that the level
        /// cannot be loaded.
        /// </summary>
        public static void LoadLevel(string name) { LoadLevel(Engine.scenes.FindIndex(s => s.Key == name)); }
        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Engine.Quitted = true;
        }
        public static void OpenURL(string url)
        {
            Console.WriteLine("Application.OpenURL " + url);
            Engine.Urls.Add(url);
        }
    }

    public static class Time
    {
        public static float timeScale = 1, deltaTime;
    }

    public static class Input
    {
        public static Vector3 mousePosition;

        public static bool GetKeyUp(KeyCode key) { return Engine.keyUp == key; }
    }

    public enum KeyCode { Escape }
    public enum TextAnchor { LowerCenter }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioClip : Object { }
    public class Sprite : Object { }

    // Remembers what it was asked to play; no sound.
    public class AudioSource : Behaviour
    {
        public int plays;

        public void Play() { plays++; }
        public void PlayOneShot(AudioClip clip) { plays++; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Animator : Behaviour
    {
        public string lastTrigger;

        public void SetTrigger(string name) { lastTrigger = name; }
    }

    // Kept, not simulated.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity, force;

        /// <summary>
        /// Replaces the stored force, where Unity adds forces up.
        /// </summary>
        public void AddForce(Vector2 force) { this.force = force; }
    }

    public class Collider2D : Behaviour { }
    public class CircleCollider2D : Collider2D { }
    public class BoxCollider2D : Collider2D { }
    public class PolygonCollider2D : Collider2D { }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
    public class ExecuteInEditMode : Attribute { }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
