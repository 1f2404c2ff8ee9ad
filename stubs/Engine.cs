/*
 * Stand-in for the Unity player loop, for the host that runs the game (the example, the tests).
 * The host registers a builder for each scene and drives frames, taps and pauses; this class sends
 * the scripts' messages (Awake, OnEnable, Start, Update, OnGUI, OnDisable, OnDestroy,
 * OnApplicationPause) found by name through reflection, runs coroutines, clones and destroys
 * objects and loads scenes at the end of a frame. The last frame's GUI pass is kept as the screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame here lasts exactly 1/30 second, and Time.deltaTime is set to that, unlike
        /// Unity, where deltaTime follows the real time each frame took.
        /// </summary>
        public const float FrameTime = 1f / 30f;

        // What one GUI call drew: the object, the texture's name, where, and whether it was a button.
        public record Drawn(string obj, string texture, Rect rect, bool button)
        {
            public override string ToString() =>
                $"{obj}  {texture ?? "-"}  ({rect.x:0},{rect.y:0},{rect.width:0},{rect.height:0}){(button ? "  button" : "")}";
        }

        public static readonly List<Drawn> screen = new List<Drawn>();
        public static readonly List<Exception> errors = new List<Exception>();
        public static bool quit;

        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<GameObject> toDestroy = new List<GameObject>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<Drawn> drawing = new List<Drawn>();
        static string sceneToLoad;
        static bool building;
        static long frame;
        static Vector2? tap;
        static Behaviour drawer;

        public static void AddScene(string name, Action builder) => scenes[name] = builder;

        // Destroys every object, the kept ones too, and starts time again: a new run of the game.
        public static void Reset()
        {
            foreach (GameObject o in Roots()) DestroyNow(o);
            routines.Clear();
            screen.Clear();
            errors.Clear();
            sceneToLoad = null;
            quit = false;
            tap = null;
            Time.time = Time.timeSinceLevelLoad = 0;
        }

        // Takes an object built by a scene builder out of the scene: it is an asset to clone.
        public static void Prefab(GameObject prefab)
        {
            prefab.prefab = true;
            objects.Remove(prefab);
            foreach (Transform child in prefab.transform) Prefab(child.gameObject);
        }

        public static void Tap(float x, float y) => tap = new Vector2(x, y);

        public static void Run(float seconds)
        {
            for (int i = 0; i < Mathf.RoundToInt(seconds / FrameTime) && !quit; i++) Frame();
        }

        public static void Pause(bool paused)
        {
            foreach (Behaviour b in Behaviours().Where(b => b.awoken)) Send(b, "OnApplicationPause", paused);
        }

        public static void Frame()
        {
            frame++;
            Time.deltaTime = FrameTime;
            Time.time += FrameTime;
            Time.timeSinceLevelLoad += FrameTime;

            List<Behaviour> toStart;
            while ((toStart = Behaviours().Where(b => b.awoken && !b.started && b.enabled).ToList()).Count > 0)
            {
                foreach (Behaviour b in toStart.Where(b => b.gameObject && b.enabled && !b.started))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            foreach (Behaviour b in Behaviours().Where(b => b.started)) if (b.enabled && b.gameObject) Send(b, "Update");
            foreach (Coroutine c in routines.ToList()) if (c.resumeFrame <= frame && c.resumeAt <= Time.time + 0.0001f) Step(c);
            Gui();
            foreach (GameObject o in toDestroy.ToList()) DestroyNow(o);
            toDestroy.Clear();
            if (sceneToLoad != null) LoadScene();
        }

        static void Gui()
        {
            drawing.Clear();
            GUI.color = Color.white;
            // OnGUI is sent once per frame here, unlike Unity, which calls it several times a
            // frame, once for each GUI event such as layout, repaint and input.
            var order = Behaviours().Where(b => b.started && FindMethod(b.GetType(), "OnGUI") != null).OrderBy(b => b.guiDepth).ToList();
            foreach (Behaviour b in order)
            {
                if (!b.enabled || !b.gameObject) continue;
                GUI.depth = 0;
                drawer = b;
                Send(b, "OnGUI");
                b.guiDepth = GUI.depth;
            }
            drawer = null;
            tap = null;
            screen.Clear();
            screen.AddRange(drawing);
        }

        internal static void Draw(Rect rect, Texture texture, bool button) =>
            drawing.Add(new Drawn(drawer ? drawer.gameObject.name : "", texture ? texture.name : null, rect, button));

        internal static bool Hit(Rect rect)
        {
            if (tap is Vector2 point && rect.Contains(point))
            {
                tap = null;
                return true;
            }
            return false;
        }

        internal static void LoadLevel(string name) => sceneToLoad = name;

        static void LoadScene()
        {
            string name = sceneToLoad;
            sceneToLoad = null;
            foreach (GameObject o in Roots().Where(o => !o.kept)) DestroyNow(o);
            Time.timeSinceLevelLoad = 0;
            var before = new HashSet<GameObject>(objects);
            building = true;
            try
            {
                scenes[name]();
            }
            finally
            {
                building = false;
            }
            Awaken(objects.Where(o => !before.Contains(o)).ToList());
        }

        internal static void Register(GameObject o) => objects.Add(o);

        internal static GameObject Find(Func<GameObject, bool> match) => objects.FirstOrDefault(o => !o.destroyed && match(o));

        static IEnumerable<GameObject> Roots() => objects.Where(o => o.transform.parent == null).ToList();

        static List<Behaviour> Behaviours() => objects.SelectMany(o => o.components).OfType<Behaviour>().ToList();

        internal static Component AddComponent(GameObject o, Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = o;
            // Fields as the engine's serializer leaves them: strings empty, arrays empty, styles new.
            foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (f.GetValue(c) != null) continue;
                if (f.FieldType == typeof(string)) f.SetValue(c, "");
                else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                else if (f.FieldType == typeof(GUIStyle)) f.SetValue(c, new GUIStyle());
            }
            o.components.Add(c);
            if (!building && !o.prefab && c is Behaviour b) Awaken(b);
            return c;
        }

        static void Awaken(List<GameObject> list)
        {
            foreach (GameObject o in list)
            {
                foreach (Behaviour b in o.components.OfType<Behaviour>().ToList())
                {
                    if (!o) break;
                    Awaken(b);
                }
            }
        }

        static void Awaken(Behaviour b)
        {
            b.awoken = true;
            Send(b, "Awake");
            if (b.enabled && b.gameObject) Send(b, "OnEnable");
        }

        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            var made = new List<GameObject>();
            GameObject root = CloneTree(original, map, made);
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                // Clone copies every public instance field, whatever its type, and no private
                // ones. Unity's Instantiate copies through serialization instead, so it also
                // copies private fields marked SerializeField and skips fields of types it cannot
                // serialize.
                foreach (FieldInfo f in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
                }
            }
            root.name = original.name + "(Clone)";
            Awaken(made);
            return root;
        }

        static GameObject CloneTree(GameObject original, Dictionary<Object, Object> map, List<GameObject> made)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            made.Add(copy);
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)Activator.CreateInstance(c.GetType());
                clone.gameObject = copy;
                if (c is Behaviour b) ((Behaviour)clone).enabled = b.enabled;
                copy.components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in original.transform)
            {
                CloneTree(child.gameObject, map, made).transform.parent = copy.transform;
            }
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out Object mapped)) return mapped;
            if (value is Array array)
            {
                var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            return value;
        }

        internal static void Destroy(Object obj, bool immediate)
        {
            var o = obj as GameObject ?? (obj as Component)?.gameObject;
            if (!o) return;
            if (immediate) DestroyNow(o);
            else if (!toDestroy.Contains(o)) toDestroy.Add(o);
        }

        static void DestroyNow(GameObject o)
        {
            if (o.destroyed) return;
            foreach (Behaviour b in o.components.OfType<Behaviour>().Where(b => b.awoken))
            {
                if (b.enabled) Send(b, "OnDisable");
                Send(b, "OnDestroy");
            }
            o.destroyed = true;
            foreach (Component c in o.components) c.destroyed = true;
            objects.Remove(o);
            routines.RemoveAll(r => r.owner.gameObject == o);
            foreach (Transform child in o.transform) DestroyNow(child.gameObject);
            o.transform.parent = null;
        }

        internal static void Keep(Object obj)
        {
            var o = obj as GameObject ?? (obj as Component)?.gameObject;
            o.kept = true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { routine = routine, owner = owner };
            routines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Report(e);
                more = false;
            }
            if (!more || !c.owner.gameObject)
            {
                routines.Remove(c);
                return;
            }
            c.resumeFrame = frame + 1;
            // Only WaitForSeconds sets a delay here. Any other yielded value, a Coroutine or
            // WaitForEndOfFrame included, resumes on the next frame. In Unity, yielding a
            // Coroutine waits until that coroutine ends.
            c.resumeAt = c.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name);
                if (found != null) break;
            }
            return methods[(type, name)] = found;
        }

        // Sends a message to one behaviour, as the engine does: an error in it is reported, not thrown.
        internal static void Send(Behaviour b, string message, params object[] args)
        {
            MethodInfo method = FindMethod(b.GetType(), message);
            if (method == null || method.GetParameters().Length != args.Length) return;
            try
            {
                method.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        static void Report(Exception e)
        {
            errors.Add(e);
            Console.Error.WriteLine(e);
        }
    }
}
