// Stand-in for the Unity player's host side, for the example and the tests: scenes registered in build
// order, frames, the pointer, collisions and the back key.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // Invokes, coroutine steps and delayed destroys; step returns false when the timer is done.
        internal class Timer
        {
            public Object owner;
            public float due;
            public int frame;
            public Func<Timer, bool> step;
        }

        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static readonly List<string> Urls = new List<string>();
        public static bool Quitted;
        internal static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        internal static List<Timer> timers = new List<Timer>();
        internal static List<Object> doomed = new List<Object>();
        internal static bool building;
        internal static float time;
        internal static int frame;
        internal static int pendingLoad = -1;
        internal static KeyCode? keyUp;
        static GameObject pressed;

        public static string SceneName { get { return scenes[Application.loadedLevel].Key; } }

        // A scene is code that creates its objects.
        public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

        // Takes an object made while building a scene out of the scene: it gets no messages until copied.
        public static void Prefab(GameObject go)
        {
            Objects.Remove(go);
            foreach (Transform child in go.transform.children) Prefab(child.gameObject);
        }

        public static void Load(int index)
        {
            pendingLoad = -1;
            foreach (GameObject go in Objects.ToList()) Kill(go);
            timers.Clear();
            doomed.Clear();
            building = true;
            scenes[index].Value();
            building = false;
            Application.loadedLevel = index;
            foreach (MonoBehaviour b in Behaviours()) Call(b, "Awake");
        }

        // Runs one frame; true when it ended by loading a scene.
        public static bool Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            StartNew();
            List<MonoBehaviour> all = Behaviours();
            // Unity runs FixedUpdate on its own fixed step, zero or more times a frame; here it
            // runs exactly once per frame whenever timeScale is above 0.
            if (Time.timeScale > 0) Each(all, "FixedUpdate");
            Each(all, "Update");
            foreach (Timer t in timers.ToList())
            {
                if (!t.owner) timers.Remove(t);
                else if (t.frame < frame && t.due <= time)
                {
                    t.frame = frame;
                    if (!t.step(t)) timers.Remove(t);
                }
            }
            Each(all, "LateUpdate");
            foreach (Object o in doomed.ToList()) Kill(o);
            doomed.Clear();
            keyUp = null;
            if (pendingLoad < 0) return false;
            Load(pendingLoad);
            return true;
        }

        // As in Unity, behaviours made in the last frame start before the pointer and collisions reach them.
        public static void Press(GameObject go)
        {
            StartNew();
            // Unity picks the pressed object by a raycast under the pointer; here the named object
            // is pressed directly if its first Collider2D is enabled, and the pointer is then
            // moved onto it.
            if (!Touchable(go)) return;
            pressed = go;
            Point(go.transform.position);
            go.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
        }

        public static void Drag(Vector3 world)
        {
            if (!pressed) return;
            Point(world);
            pressed.SendMessage("OnMouseDrag", null, SendMessageOptions.DontRequireReceiver);
        }

        public static void Release()
        {
            if (pressed) pressed.SendMessage("OnMouseUp", null, SendMessageOptions.DontRequireReceiver);
            pressed = null;
        }

        public static void Collide(GameObject a, GameObject b)
        {
            StartNew();
            if (!Touchable(a) || !Touchable(b)) return;
            // Unity raises OnCollisionEnter2D from its physics step when bodies touch; here both
            // objects get it at once on request, with no Rigidbody2D needed, and Collision2D
            // carries only the other object.
            a.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b }, SendMessageOptions.DontRequireReceiver);
            b.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a }, SendMessageOptions.DontRequireReceiver);
        }

        // GetKeyUp answers true for the next frame.
        public static void KeyUp(KeyCode key) { keyUp = key; }

        internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            List<MonoBehaviour> woken = new List<MonoBehaviour>();
            GameObject copy = Copy(original, null, woken);
            copy.name += "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (MonoBehaviour b in woken) Call(b, "Awake");
            return copy;
        }

        internal static Timer Later(Object owner, float delay, Func<Timer, bool> step)
        {
            Timer t = new Timer { owner = owner, due = time + delay, frame = frame, step = step };
            timers.Add(t);
            return t;
        }

        // Calls a message by name, public or not, with its one argument if it takes one.
        internal static void Call(MonoBehaviour b, string method, object value = null)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
        }

        // Behaviours made by a Start are started too.
        static void StartNew()
        {
            List<MonoBehaviour> fresh;
            while ((fresh = Behaviours().FindAll(b => !b.started)).Count > 0)
            {
                foreach (MonoBehaviour b in fresh)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
        }

        static List<MonoBehaviour> Behaviours() { return Object.FindObjectsOfType<MonoBehaviour>().ToList(); }

        static bool Touchable(GameObject go)
        {
            Collider2D c = go.GetComponent<Collider2D>();
            return c != null && c.enabled;
        }

        static void Each(List<MonoBehaviour> all, string method)
        {
            // Disabled behaviours are called too, while Unity sends Start, Update, FixedUpdate and
            // LateUpdate only to enabled ones.
            foreach (MonoBehaviour b in all) Call(b, method);
        }

        static void Point(Vector3 world)
        {
            Vector3 screen = Camera.main.WorldToScreenPoint(world);
            Input.mousePosition = new Vector3(screen.x, screen.y, 0);
        }

        static GameObject Copy(GameObject original, Transform parent, List<MonoBehaviour> woken)
        {
            GameObject copy = (GameObject)original.Clone();
            copy.components = new List<Component>();
            Objects.Add(copy);
            foreach (Component c in original.components)
            {
                Component k = (Component)c.Clone();
                k.gameObject = copy;
                copy.components.Add(k);
                if (k is MonoBehaviour b) woken.Add(b);
                if (k is Transform t)
                {
                    copy.transform = t;
                    t.children = new List<Transform>();
                    t.mParent = null;
                    t.parent = parent;
                }
            }
            foreach (Transform child in original.transform.children) Copy(child.gameObject, copy.transform, woken);
            return copy;
        }

        static void Kill(Object o)
        {
            if (o is Component c) c.gameObject.components.Remove(c);
            if (o is GameObject go && !go.destroyed)
            {
                Objects.Remove(go);
                go.transform.parent = null;
                foreach (Component k in go.components) k.destroyed = true;
                foreach (Transform child in go.transform.children.ToList()) Kill(child.gameObject);
            }
            o.destroyed = true;
        }
    }
}
