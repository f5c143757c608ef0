// Stand-in for the Unity engine's player loop, written for this project; not Unity's code.
// A fixed step of game time a frame, one physics step a frame, trigger contacts fed by the start,
// and one line on standard output for what a player would see or hear.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame adds exactly 0.02 seconds of game time; in Unity, Time.deltaTime follows
        /// each frame's real length.
        /// </summary>
        public const float deltaTime = 0.02f;
        public static float time;
        internal static int frame;
        public static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>Builds a scene's objects by name; the start sets it.</summary>
        public static Action<string> Build;
        public static string activeScene;
        internal static string pendingScene;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<Object> toDestroy = new List<Object>();
        private static readonly List<Contact> contacts = new List<Contact>();
        private static bool loading;

        private class Contact { public GameObject a, b; public int state; } // 0 new, 1 touching, 2 leaving

        public static void Print(string line)
        {
            if (!loading) Console.WriteLine(line);
        }

        public static void Load(string scene)
        {
            objects.Clear(); invokes.Clear(); coroutines.Clear(); contacts.Clear(); toDestroy.Clear();
            activeScene = scene;
            Console.WriteLine("[scene] " + scene);
            loading = true;
            try { Build?.Invoke(scene); } finally { loading = false; }
            foreach (GameObject go in objects.ToList()) Wake(go);
        }

        public static void Press(KeyCode key) => keys.Add(key);
        /// <summary>
        /// Contacts exist only when the start calls Touch, and end by Leave or when either object
        /// is gone or inactive; collider shapes and positions are never checked, unlike Unity's
        /// physics, which finds overlaps itself.
        /// </summary>
        public static void Touch(GameObject a, GameObject b) => contacts.Add(new Contact { a = a, b = b });
        public static void Leave(GameObject a, GameObject b)
        {
            foreach (Contact c in contacts.Where(c => c.a == a && c.b == b)) c.state = 2;
        }

        public static void Frame()
        {
            foreach (Contact c in contacts.ToList())
            {
                if (!c.a || !c.b || !c.a.activeInHierarchy || !c.b.activeInHierarchy) { contacts.Remove(c); continue; }
                string message = c.state == 0 ? "OnTriggerEnter2D" : c.state == 1 ? "OnTriggerStay2D" : "OnTriggerExit2D";
                Trigger(c.a, c.b, message);
                Trigger(c.b, c.a, message);
                if (c.state == 2) contacts.Remove(c); else c.state = 1;
            }
            foreach (MonoBehaviour mb in Scripts().Where(mb => !mb.started && mb.gameObject.activeInHierarchy)) { mb.started = true; Send(mb, "Start"); }
            foreach (MonoBehaviour mb in Scripts().Where(mb => mb.started && mb.gameObject.activeInHierarchy)) Send(mb, "Update");
            foreach (var call in invokes.Where(i => i.due <= time + 0.001f).ToList())
            {
                invokes.Remove(call);
                if (call.owner) Send(call.owner, call.method);
            }
            foreach (Coroutine c in coroutines.ToList())
            {
                if (!c.owner || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
                else if (c.resumeFrame <= frame && c.resumeTime <= time + 0.001f) c.Step();
            }
            foreach (Object obj in toDestroy.ToList()) Remove(obj);
            toDestroy.Clear();
            keys.Clear();
            frame++;
            time = frame * deltaTime;
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                Load(scene);
            }
        }

        public static void Quit()
        {
            foreach (MonoBehaviour mb in Scripts()) Send(mb, "OnApplicationQuit");
        }

        private static List<MonoBehaviour> Scripts() =>
            objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();

        private static void Trigger(GameObject self, GameObject other, string message)
        {
            Collider2D collider = other.GetComponent<Collider2D>();
            foreach (MonoBehaviour mb in self.components.OfType<MonoBehaviour>().ToList()) Send(mb, message, collider);
            foreach (Transform child in self.transform.children.ToList())
                if (child.gameObject.activeInHierarchy) Trigger(child.gameObject, other, message);
        }

        /// <summary>Awake, once, for each script of an active object and its children, as it loads or is first activated.</summary>
        internal static void Wake(GameObject go)
        {
            if (loading || !go.activeInHierarchy) return;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().Where(mb => !mb.awoken).ToList())
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
            foreach (Transform child in go.transform.children.ToList()) Wake(child.gameObject);
        }

        /// <summary>Calls a message method, public or private, as Unity does; an exception is logged and the frame goes on.</summary>
        internal static void Send(MonoBehaviour mb, string method, params object[] args)
        {
            if (!mb || !mb.gameObject) return;
            MethodInfo m = mb.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try { m.Invoke(mb, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Print($"[exception] {mb.GetType().Name}.{method}: {e.InnerException.GetType().Name}: {e.InnerException.Message}"); }
        }

        internal static void Destroy(Object obj)
        {
            if (obj) toDestroy.Add(obj);
        }

        private static void Remove(Object obj)
        {
            if (!obj) return;
            obj.destroyed = true;
            if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                return;
            }
            GameObject go = (GameObject)obj;
            Print("[destroyed] " + go.name);
            go.transform.parent = null;
            foreach (GameObject gone in Tree(go))
            {
                gone.destroyed = true;
                gone.components.ForEach(component => component.destroyed = true);
                objects.Remove(gone);
            }
        }

        private static IEnumerable<GameObject> Tree(GameObject go) =>
            new[] { go }.Concat(go.transform.children.SelectMany(child => Tree(child.gameObject)));
    }
}
