// Stand-in for the game engine's runtime (the engine cannot be had here): the loaded scene, the
// frame loop, messages, coroutines, box-overlap physics, and a printed line for what the engine
// would show or play. The host builds the scenes and drives it; not the engine's own code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine { public MonoBehaviour owner; public IEnumerator body; public double until; public int frame; }

        public static TextWriter Out = Console.Out;
        public static Action<int> SceneBuilder;
        public static bool Quit;
        internal static int Frames;

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> destroyQueue = new List<Object>();
        internal static int pendingLoad = -1;
        static List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static string Format(float f) => f.ToString("0.###", CultureInfo.InvariantCulture);
        public static void Print(string line) => Out.WriteLine(line);

        // Resets the engine's state and loads the scene with that build index.
        public static void Start(int scene)
        {
            Quit = false;
            Time.timeScale = 1;
            AudioListener.volume = 1;
            pendingLoad = -1;
            GUI.focused = null;
            GUI.Begin();
            GUI.End();
            Input.Clear();
            Load(scene);
        }

        static void Load(int scene)
        {
            foreach (var o in objects) Kill(o);
            objects.Clear();
            routines.Clear();
            Physics.touching.Clear();
            destroyQueue.Clear();
            Print("[scene] " + scene);
            SceneBuilder(scene);
            foreach (var b in Live()) Awake(b);
        }

        // Removes a built object and its children from the scene, keeping it as a prefab.
        public static GameObject Prefab(GameObject go)
        {
            objects.Remove(go);
            foreach (var child in go.transform.children) Prefab(child.gameObject);
            return go;
        }

        static List<MonoBehaviour> Live() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();

        static bool Alive(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        static void Awake(MonoBehaviour b)
        {
            if (b.awoken) return;
            b.awoken = true;
            Call(b, "Awake");
        }

        public static void Frame()
        {
            Frames++;
            Time.deltaTime = Time.timeScale / 60f;
            Time.now += Time.deltaTime;
            // Behaviours made by a Start start in the same frame.
            List<MonoBehaviour> fresh;
            while ((fresh = Live().Where(b => !b.started).ToList()).Count > 0)
                foreach (var b in fresh)
                {
                    Awake(b);
                    b.started = true;
                    Call(b, "Start");
                }
            foreach (var b in Live()) if (Alive(b)) Call(b, "Update");
            foreach (var r in routines.ToList())
                if (!Alive(r.owner)) routines.Remove(r);
                else if (r.frame < Frames && Time.now >= r.until && !Step(r)) routines.Remove(r);
            Physics.Step();
            GUI.Begin();
            foreach (var b in Live()) if (Alive(b)) Call(b, "OnGUI");
            GUI.End();
            foreach (var go in destroyQueue.OfType<GameObject>())
            {
                go.transform.parent?.children.Remove(go.transform);
                Kill(go);
            }
            destroyQueue.Clear();
            objects.RemoveAll(o => o.destroyed);
            if (pendingLoad >= 0)
            {
                var scene = pendingLoad;
                pendingLoad = -1;
                Load(scene);
            }
            Input.EndFrame();
        }

        // Marks an object, its components and its children destroyed; the caller drops them from the scene.
        static void Kill(GameObject go)
        {
            go.destroyed = true;
            foreach (var c in go.components) c.destroyed = true;
            foreach (var child in go.transform.children) Kill(child.gameObject);
        }

        static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out var m))
                methods[(type, name)] = m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return m;
        }

        // Calls a script's method by name; an exception is printed and the frame goes on.
        static bool Call(MonoBehaviour b, string name, object arg = null)
        {
            var m = Method(b.GetType(), name);
            if (m == null) return false;
            try
            {
                var result = m.Invoke(b, m.GetParameters().Length == 1 ? new[] { arg } : null);
                if (result is IEnumerator routine) StartCoroutine(b, routine);
            }
            catch (TargetInvocationException e) { Error(e.InnerException); }
            return true;
        }

        static void Error(Exception e) => Print($"[error] {e.GetType().Name}: {e.Message}");

        internal static void Send(GameObject go, string name, object arg, bool needsReceiver)
        {
            bool received = false;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
                received |= Call(b, name, arg);
            if (!received && needsReceiver) Print($"[error] SendMessage {name} has no receiver!");
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            if (Step(r)) routines.Add(r);
            return new Coroutine();
        }

        static bool Step(Routine r)
        {
            try
            {
                if (!r.body.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Error(e);
                return false;
            }
            r.until = r.body.Current is WaitForSeconds w ? Time.now + w.seconds : 0;
            r.frame = Frames;
            return true;
        }

        internal static GameObject Instantiate(GameObject original, Vector3 position)
        {
            var copy = Clone(original, null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            foreach (var b in Tree(copy).Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>())
                Awake(b);
            return copy;
        }

        static IEnumerable<GameObject> Tree(GameObject go) =>
            new[] { go }.Concat(go.transform.children.SelectMany(c => Tree(c.gameObject)));

        // Copies an object with its components' public fields and its children, as a new object in
        // the scene; private fields start fresh, as the engine's serializer leaves them.
        static GameObject Clone(GameObject source, Transform parent)
        {
            var go = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
            go.transform.parent = parent;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localScale = source.transform.localScale;
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                var n = go.AddComponent(c.GetType());
                foreach (var f in c.GetType().GetFields())
                {
                    var value = f.GetValue(c);
                    f.SetValue(n, value is IList list && !f.FieldType.IsArray ? Activator.CreateInstance(f.FieldType, list) : value);
                }
                if (c is Behaviour b) ((Behaviour)n).enabled = b.enabled;
            }
            foreach (var child in source.transform.children) Clone(child.gameObject, go.transform);
            return go;
        }

        // Host input: a key goes down or up for the next frame; a click of mouse button 0.
        public static void Press(KeyCode key) { Input.held.Add(key); Input.down.Add(key); }
        public static void Release(KeyCode key) { Input.held.Remove(key); Input.up.Add(key); }

        public static void Click(float x, float z)
        {
            Input.mouseDown = true;
            Input.mousePosition = new Vector3(x, z, 0);
        }

        // Clicks the nth button (from 1) whose text or tooltip is this text, in the next frame.
        public static bool Button(string text, int nth)
        {
            GUI.click = text;
            GUI.clickNth = nth;
            Frame();
            bool missed = GUI.click != null;
            GUI.click = null;
            return !missed;
        }

        // Types text into the text field with this index (in drawing order), in the next frame.
        public static void Type(int index, string text)
        {
            GUI.typeIndex = index;
            GUI.typeText = text;
            Frame();
            GUI.typeIndex = -1;
        }

        // What the last frame's GUI drew, then each active GUIText and GUITexture.
        public static IEnumerable<string> Screen()
        {
            int field = 0;
            foreach (var i in GUI.last)
            {
                var line = i.kind == "field" ? $"field {field++} \"{i.text}\"" : $"{i.kind} \"{i.text}\"";
                if (!string.IsNullOrEmpty(i.tooltip)) line += $" tooltip \"{i.tooltip}\"";
                if (i.style != null) line += " style " + i.style;
                if (i.control != null && i.control == GUI.focused) line += " [focused]";
                yield return line.Replace("\n", "\\n");
            }
            yield return "focus: " + GUI.focused;
            foreach (var o in objects.Where(o => o.activeInHierarchy))
            {
                if (o.GetComponent<GUIText>() is GUIText t) yield return $"guitext {o.name} \"{t.text}\"";
                if (o.GetComponent<GUITexture>() is GUITexture x) yield return $"guitexture {o.name} {x.texture?.name ?? "none"} {x.color}";
            }
        }

        // Each active object whose name starts with the prefix: name, position, and halo if lit.
        public static IEnumerable<string> List(string prefix) =>
            objects.Where(o => o.activeInHierarchy && o.name.StartsWith(prefix))
                .Select(o => o.name + " " + o.transform.position + (o.components.OfType<Halo>().Any(h => h.enabled) ? " halo" : ""));
    }
}
