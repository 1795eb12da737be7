// Stand-in for the Unity player loop, the host of the scripts: it builds the scenes the example
// registers, clones prefabs, runs frames (Start, physics and triggers, Update, Destroy, scene
// loads) at a fixed step, and feeds touch, pointer and click input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine {
    public static class Engine {
        public const float step = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static string activeScene;
        internal static string pendingScene;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static void AddScene(string name, Action build) {
            scenes[name] = build;
        }

        /// <summary>Forgets the objects, time, input and prefs of a run, and seeds Random again.</summary>
        public static void Reset() {
            objects.Clear();
            touching.Clear();
            pendingScene = null;
            Time.time = 0;
            Time.timeScale = 1;
            Input.held = Input.released = false;
            PlayerPrefs.Open(null);
            // Every reset seeds Random with 1, so runs repeat; Unity seeds Random differently on
            // each launch.
            Random.InitState(1);
        }

        /// <summary>Destroys the scene's objects, then builds the named scene and starts its scripts.</summary>
        public static void Load(string name) {
            foreach (var go in objects.Where(o => o.transform.parent == null).ToList()) {
                Kill(go);
            }
            objects.Clear();
            touching.Clear();
            activeScene = name;
            scenes[name]();
            foreach (var go in objects.Where(o => o.transform.parent == null).ToList()) {
                Enable(go);
            }
            StartAll();
        }

        /// <summary>The objects in play, in the order they were made.</summary>
        public static List<GameObject> Objects() {
            return objects.Where(o => o.Live).ToList();
        }

        public static GameObject Find(string name) {
            return Objects().FirstOrDefault(o => o.name == name);
        }

        public static void Frame() {
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            StartAll();
            Physics();
            StartAll();
            foreach (var script in Scripts()) {
                if (script.started && script.gameObject.Live) {
                    Send(script, "Update");
                }
            }
            foreach (var go in objects.Where(Due).ToList()) {
                Kill(go);
            }
            objects.RemoveAll(o => o.destroyed);
            if (pendingScene != null) {
                string name = pendingScene;
                pendingScene = null;
                Load(name);
            }
        }

        public static void Run(float seconds) {
            for (int i = 0; i < Math.Round(seconds / step); i++) {
                Frame();
            }
        }

        /// <summary>Holds the screen, or presses the named object, for that long; then lets go for a frame.</summary>
        public static void Hold(float seconds, string name = null) {
            var button = name == null ? null : Find(name);
            if (name != null && button == null) {
                throw new ArgumentException("nothing named " + name + " is in play");
            }
            Input.held = button == null;
            Pointer<IPointerDownHandler>(button, h => h.OnPointerDown(new PointerEventData()));
            Run(seconds);
            Input.released = Input.held;
            Input.held = false;
            Pointer<IPointerUpHandler>(button, h => h.OnPointerUp(new PointerEventData()));
            Frame();
            Input.released = false;
        }

        /// <summary>Clicks the active button or toggle of that name, then runs a frame.</summary>
        public static bool Click(string name) {
            var go = Objects().FirstOrDefault(o => o.name == name && (o.GetComponent<Button>() != null || o.GetComponent<Toggle>() != null));
            if (go == null) {
                return false;
            }
            var button = go.GetComponent<Button>();
            if (button != null && button.interactable && button.onClick != null) {
                button.onClick();
            }
            var toggle = go.GetComponent<Toggle>();
            if (toggle != null) {
                toggle.isOn = !toggle.isOn;
                toggle.onValueChanged?.Invoke();
            }
            Frame();
            return true;
        }

        static void Pointer<T>(GameObject button, Action<T> send) {
            if (button != null) {
                button.components.OfType<T>().ToList().ForEach(send);
            }
        }

        static List<MonoBehaviour> Scripts() {
            return objects.Where(o => o.Live).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToList();
        }

        static void StartAll() {
            List<MonoBehaviour> waiting;
            while ((waiting = Scripts().Where(s => !s.started).ToList()).Count > 0) {
                foreach (var script in waiting.Where(s => !s.started && s.gameObject.Live)) {
                    script.started = true;
                    Send(script, "Start");
                }
            }
        }

        static void Physics() {
            var live = Objects();
            foreach (var body in live.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null)) {
                // Bodies only move by velocity times deltaTime; unlike Unity's 2D physics, this
                // stub applies no gravity, drag or collision response.
                body.transform.position = body.transform.position + new Vector3(body.velocity.x, body.velocity.y) * Time.deltaTime;
            }
            var colliders = live.Select(o => o.GetComponent<Collider2D>()).Where(c => c != null).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            var entered = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++) {
                for (int j = i + 1; j < colliders.Count; j++) {
                    if (colliders[i].Overlaps(colliders[j])) {
                        var pair = (colliders[i], colliders[j]);
                        now.Add(pair);
                        if (!touching.Contains(pair)) {
                            entered.Add(pair);
                        }
                    }
                }
            }
            touching = now;
            // Here any pair of overlapping colliders gets OnTriggerEnter2D once, when the overlap
            // begins; Unity also needs a trigger collider and a Rigidbody2D in the pair, and it
            // sends OnTriggerStay2D and OnTriggerExit2D, which this stub never sends.
            foreach (var (a, b) in entered) {
                Trigger(a, b);
                Trigger(b, a);
            }
        }

        static void Trigger(Collider2D self, Collider2D other) {
            if (self.gameObject.Live && other.gameObject.Live && !Due(self.gameObject) && !Due(other.gameObject)) {
                foreach (var script in self.gameObject.components.OfType<MonoBehaviour>().ToList()) {
                    Send(script, "OnTriggerEnter2D", other);
                }
            }
        }

        static bool Due(GameObject go) {
            return go.destroyAt >= 0 && go.destroyAt <= Time.time;
        }

        static IEnumerable<GameObject> Tree(GameObject go) {
            return new[] { go }.Concat(go.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));
        }

        /// <summary>Runs OnEnable on the scripts of every object of the tree that is in play.</summary>
        internal static GameObject Enable(GameObject go) {
            // This sends OnEnable to every script of the live tree, enabled or not, and never
            // sends Awake; Unity runs Awake first and sends OnEnable only to enabled behaviours.
            foreach (var script in Tree(go).Where(o => o.Live).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList()) {
                script.awake = true;
                Send(script, "OnEnable");
            }
            return go;
        }

        static void Kill(GameObject go) {
            if (go.destroyed) {
                return;
            }
            var tree = Tree(go).ToList();
            // Only OnDestroy is sent; Unity sends OnDisable first to enabled behaviours on active
            // objects.
            foreach (var script in tree.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(s => s.awake).ToList()) {
                Send(script, "OnDestroy");
            }
            foreach (var o in tree) {
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
            }
            go.transform.parent?.children.Remove(go.transform);
        }

        /// <summary>
        /// Copies the tree: each component gets the original's public and [SerializeField] fields,
        /// with references into the tree pointing at the copies; the copy is not started.
        /// </summary>
        internal static GameObject Clone(GameObject original) {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var copy = CloneTree(original, map);
            foreach (var pair in map.Where(p => p.Key is Component).ToList()) {
                for (var type = pair.Key.GetType(); type != typeof(Object); type = type.BaseType) {
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                        if (field.IsPublic || field.IsDefined(typeof(SerializeField))) {
                            field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
                        }
                    }
                }
            }
            return copy;
        }

        static GameObject CloneTree(GameObject original, Dictionary<object, object> map) {
            // The copy keeps the original's name; Unity adds "(Clone)" to the name of an
            // instantiated object.
            var copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            map[original] = copy;
            copy.components.Clear();
            foreach (var component in original.components) {
                map[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType()));
            }
            foreach (var child in original.transform.children) {
                var childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.parentTransform = copy.transform;
                copy.transform.children.Add(childCopy.transform);
            }
            return copy;
        }

        static object Remap(object value, Dictionary<object, object> map) {
            if (value != null && map.TryGetValue(value, out var mapped)) {
                return mapped;
            }
            if (value is Array array) {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) {
                    copy.SetValue(Remap(copy.GetValue(i), map), i);
                }
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType) {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list) {
                    copy.Add(Remap(item, map));
                }
                return copy;
            }
            return value;
        }

        internal static void Send(MonoBehaviour script, string method, params object[] args) {
            var key = (script.GetType(), method);
            if (!methods.TryGetValue(key, out var info)) {
                methods[key] = info = key.Item1.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            info?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
