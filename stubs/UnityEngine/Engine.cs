// Stand-in for the Unity engine's player loop: scenes, messages, coroutines and frames, driven by a host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The host's side of the engine: register and load scenes, run frames, send input.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static bool loading;

        /// <summary>Set by Application.Quit.</summary>
        public static bool quit;
        /// <summary>Exceptions thrown by messages and coroutines; the engine logs them and goes on.</summary>
        public static readonly List<Exception> exceptions = new List<Exception>();

        public static IEnumerable<GameObject> Roots() { return objects.Where(g => g && g.transform.parent == null).ToList(); }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        /// <summary>Destroys the objects of the previous scene, builds the new one with messages held
        /// back, then wakes its active objects in creation order.</summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject g in Roots().Where(g => !g.kept)) DestroyNow(g);
            int first = objects.Count;
            loading = true;
            try { scenes[name](); }
            finally { loading = false; }
            foreach (GameObject g in objects.Skip(first).ToList())
                if (g && g.activeInHierarchy)
                    foreach (Behaviour b in g.components.OfType<Behaviour>().ToList()) Wake(b);
        }

        internal static AsyncOperation LoadAsync(string name)
        {
            var operation = new AsyncOperation { scene = name };
            loads.Add(operation);
            return operation;
        }

        /// <summary>Empties the engine for a fresh start (tests).</summary>
        public static void Reset()
        {
            foreach (GameObject g in Roots()) DestroyNow(g);
            objects.Clear(); routines.Clear(); doomed.Clear(); loads.Clear(); exceptions.Clear();
            quit = false;
            Time.Reset();
            Input.Clear();
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }

        /// <summary>Runs one frame of the given length.</summary>
        public static void Frame(float seconds = 1f / 30f)
        {
            Time.Advance(seconds);
            // Each frame sends only Start, Update and LateUpdate, whereas Unity's loop also runs
            // FixedUpdate steps, physics and rendering callbacks.
            foreach (Behaviour b in Live().Where(b => !b.started).ToList())
                if (b.live && !b.started) { b.started = true; Send(b, "Start"); }
            foreach (Behaviour b in Live().ToList()) if (b.live) Send(b, "Update");
            foreach (Routine r in routines.ToList()) if (!r.done && r.Ready()) Step(r);
            routines.RemoveAll(r => r.done);
            foreach (Behaviour b in Live().ToList()) if (b.live) Send(b, "LateUpdate");
            foreach (Object o in doomed.ToList()) DestroyNow(o);
            doomed.Clear();
            foreach (AsyncOperation op in loads.ToList())
            {
                // A load here takes a fixed number of frames whatever the scene holds. Progress
                // climbs 0.3 in each frame that sees it, so it reads 0.3, 0.6 and then about 0.9,
                // and the load finishes on the third of those frames. In Unity the time depends on
                // the scene, and activation can be held back with allowSceneActivation.
                op.progress += 0.3f;
                if (op.progress < 0.9f) continue;
                loads.Remove(op);
                LoadScene(op.scene);
                op.progress = 1f;
                op.isDone = true;
            }
            Input.Clear();
        }

        /// <summary>Runs frames for the given time.</summary>
        public static void Run(float seconds, float frame = 1f / 30f)
        {
            for (float t = 0; t < seconds - 0.0001f && !quit; t += frame) Frame(frame);
        }

        public static void Key(KeyCode key) { Input.keys.Add(key); Frame(); }

        /// <summary>One frame with a touch; on a phone the touch also moves and presses the mouse.</summary>
        public static void Touch(TouchPhase phase, Vector2 position)
        {
            Input.touchList = new[] { new Touch { phase = phase, position = position } };
            Input.mousePosition = position;
            Input.mouseDown = phase == TouchPhase.Began;
            Input.mouseUp = phase == TouchPhase.Ended;
            Frame();
        }

        public static void Swipe(Vector2 from, Vector2 to) { Touch(TouchPhase.Began, from); Touch(TouchPhase.Ended, to); }

        /// <summary>Sends an application message such as OnApplicationPause to every live behaviour.</summary>
        public static void Send(string message, bool value)
        {
            foreach (Behaviour b in Live().ToList()) if (b.live) Send(b, message, value);
        }

        /// <summary>Clicks the active Button or Toggle of that name; false when there is none or it is not interactable.</summary>
        public static bool Click(string name)
        {
            var target = Live().OfType<UI.Selectable>().FirstOrDefault(s => s.name == name);
            if (target == null || !target.interactable) return false;
            if (target is UI.Toggle toggle) toggle.isOn = !toggle.isOn;
            else (target as UI.Button)?.onClick.Invoke();
            return true;
        }

        static IEnumerable<Behaviour> Live()
        {
            return objects.ToList().Where(g => g && g.activeInHierarchy).SelectMany(g => g.components.OfType<Behaviour>()).Where(b => b.live);
        }

        internal static MethodInfo Find(Type type, string name, int parameters)
        {
            if (methods.TryGetValue((type, name, parameters), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
            return methods[(type, name, parameters)] = found;
        }

        static void Send(Behaviour b, string message, params object[] args)
        {
            MethodInfo method = Find(b.GetType(), message, args.Length);
            if (method == null) return;
            try { method.Invoke(b, args); }
            catch (TargetInvocationException e) { Fail(e.InnerException); }
        }

        static void Fail(Exception e)
        {
            exceptions.Add(e);
            Debug.LogException(e);
        }

        /// <summary>Fills null public strings, arrays and lists as the engine's serializer does.</summary>
        internal static void Serialize(Component c)
        {
            // Only null public string, array and List fields are filled here; Unity's serializer
            // also covers private fields marked SerializeField and creates instances of
            // serializable classes.
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.GetValue(c) != null) continue;
                if (f.FieldType == typeof(string)) f.SetValue(c, "");
                else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
            }
        }

        internal static void Added(Component c)
        {
            if (!loading && c is Behaviour b) Wake(b);
        }

        /// <summary>Awake once when first active, then OnEnable; OnDisable when no longer active and enabled.</summary>
        internal static void Wake(Behaviour b)
        {
            if (loading || !b) return;
            bool on = b.gameObject.activeInHierarchy && b.enabled;
            if (b.gameObject.activeInHierarchy && !b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
                if (!b || !b.gameObject.activeInHierarchy) return;
                on = b.enabled;
            }
            if (on == b.live) return;
            b.live = on;
            Send(b, on ? "OnEnable" : "OnDisable");
        }

        internal static void ActiveChanged(GameObject g, bool nowActive)
        {
            if (loading || !g || g.activeInHierarchy != nowActive) return;
            if (!nowActive) StopCoroutines(g);
            foreach (Behaviour b in g.components.OfType<Behaviour>().ToList()) Wake(b);
            foreach (Transform child in g.transform)
                if (child.gameObject.activeSelf) ActiveChanged(child.gameObject, nowActive);
        }

        internal static void Destroy(Object o)
        {
            if (o && !doomed.Contains(o)) doomed.Add(o);
        }

        static void DestroyNow(Object o)
        {
            if (!o) return;
            if (o is GameObject g)
            {
                if (g.activeInHierarchy) { g.active = false; ActiveChanged(g, false); }
                if (g.transform.parent != null) g.transform.SetParent(null, false);
                Discard(g);
            }
            else if (o is Component c)
            {
                if (c is Behaviour b) { if (b is MonoBehaviour m) StopCoroutines(m, null); if (b.live) { b.live = false; Send(b, "OnDisable"); } }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        static void Discard(GameObject g)
        {
            foreach (Transform child in g.transform) Discard(child.gameObject);
            foreach (Component c in g.components) c.destroyed = true;
            g.destroyed = true;
            objects.Remove(g);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var r = new Routine { owner = owner, name = name };
            r.stack.Push(routine);
            routines.Add(r);
            Step(r);
            return r.handle;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string name)
        {
            foreach (Routine r in routines) if (r.owner == (object)owner && (name == null || r.name == name)) r.done = true;
        }

        static void StopCoroutines(GameObject g)
        {
            foreach (Routine r in routines) if (r.owner.gameObject == (object)g) r.done = true;
        }

        static void Step(Routine r)
        {
            while (!r.done)
            {
                IEnumerator top = r.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Fail(e); r.done = true; return; }
                if (!more)
                {
                    r.stack.Pop();
                    if (r.stack.Count == 0) r.done = true;
                    continue;
                }
                if (top.Current is IEnumerator nested) { r.stack.Push(nested); continue; }
                r.wait = top.Current;
                r.frame = Time.frameCount;
                r.until = top.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
                return;
            }
        }

        class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public object wait;
            public int frame;
            public float until;
            public readonly Coroutine handle = new Coroutine();
            public bool done { get { return handle.done; } set { handle.done = value; } }

            public bool Ready()
            {
                if (!owner || !owner.gameObject.activeInHierarchy) { done = true; return false; }
                switch (wait)
                {
                    case WaitForSeconds _: return Time.time >= until;
                    case AsyncOperation op: return op.isDone;
                    case WWW www: return www.isDone;
                    case Coroutine c: return c.done;
                    default: return Time.frameCount > frame;
                }
            }
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction { internal bool done; }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal string scene;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }
}
