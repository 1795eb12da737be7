// Stand-in for the Unity engine's object model (Object, GameObject, Component, MonoBehaviour,
// Transform), written for this game's scripts: 2D transforms turning about z only. Engine.cs runs
// the frames.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public class Object {
        public string name;
        internal bool destroyed;

        /// <summary>A destroyed object tests false, as in Unity.</summary>
        public static implicit operator bool(Object o) {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        public static T Instantiate<T>(T original) where T : Object {
            // Only a GameObject works as the original here; Unity also accepts a component, clones
            // its GameObject and returns the copy's component.
            return Engine.Enable(Engine.Clone(original as GameObject)) as T;
        }

        /// <summary>The original's position and rotation become local to the parent.</summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object {
            var copy = Engine.Clone(original as GameObject);
            copy.transform.parentTransform = parent;
            parent.children.Add(copy.transform);
            return Engine.Enable(copy) as T;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
            var copy = Engine.Clone(original as GameObject);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return Engine.Enable(copy) as T;
        }

        /// <summary>Takes effect at the end of the frame, or after t seconds; never later than asked before.</summary>
        public static void Destroy(Object obj, float t = 0) {
            // Only GameObjects are destroyed, and passing a component does nothing here; Unity
            // removes that component.
            if (obj is GameObject go && go && (go.destroyAt < 0 || go.destroyAt > Time.time + t)) {
                go.destroyAt = Time.time + t;
            }
        }
    }

    public class GameObject : Object {
        public string tag = "Untagged";
        public bool activeSelf = true;
        /// <summary>A prefab is kept out of play: it only serves as an original to clone.</summary>
        public bool prefab;
        internal float destroyAt = -1;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>
        /// The default name here is "GameObject"; Unity names a new GameObject "New Game Object".
        /// </summary>
        public GameObject(string name = "GameObject") {
            this.name = name;
            Attach(new Transform());
            Engine.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public bool activeInHierarchy {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal bool Live {
            get { return activeInHierarchy && !destroyed && !Root.prefab; }
        }

        internal GameObject Root {
            get { return transform.parent == null ? this : transform.parent.gameObject.Root; }
        }

        /// <summary>Adds a component; a RectTransform takes the place of the Transform, before any parenting.</summary>
        public T AddComponent<T>() where T : Component, new() {
            Component component = new T();
            if (component is Transform) {
                components[0] = component;
                component.gameObject = this;
                return (T)component;
            }
            return (T)Attach(component);
        }

        internal Component Attach(Component component) {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() {
            foreach (var component in components) {
                if (component is T found) {
                    return found;
                }
            }
            return default(T);
        }

        public bool CompareTag(string tag) {
            return this.tag == tag;
        }

        /// <summary>OnEnable runs on scripts that become active in the hierarchy.</summary>
        public void SetActive(bool value) {
            bool was = activeInHierarchy;
            activeSelf = value;
            // Only activation sends a message; deactivating sends no OnDisable, which Unity would
            // send.
            if (!was && activeInHierarchy) {
                Engine.Enable(this);
            }
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        internal bool awake;
        internal bool started;

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag) {
            return gameObject.CompareTag(tag);
        }
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
        public static void print(object message) {
            Debug.Log(message);
        }
    }

    /// <summary>Position and a turn about z, local to the parent.</summary>
    public class Transform : Component {
        public Vector3 localPosition;
        public float localAngle;
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get { return parentTransform; } }

        float Angle { get { return localAngle + (parent == null ? 0 : parent.Angle); } }

        public Vector3 position {
            get { return parent == null ? localPosition : parent.Turn(localPosition, parent.Angle) + parent.position; }
            set { localPosition = parent == null ? value : Turn(value - parent.position, -parent.Angle); }
        }

        public Quaternion rotation {
            get { return Quaternion.Euler(0, 0, Angle); }
            set { localAngle = value.angle - (parent == null ? 0 : parent.Angle); }
        }

        public Vector3 eulerAngles {
            get { return new Vector3(0, 0, ((Angle % 360) + 360) % 360); }
            set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public Vector3 up { get { return Turn(new Vector3(0, 1, 0), Angle); } }

        public void Rotate(float x, float y, float z) {
            // Only the z turn is applied here and x and y are ignored, while Unity rotates about
            // all three axes.
            localAngle += z;
        }

        /// <summary>Keeps the world position and rotation.</summary>
        public void SetParent(Transform newParent) {
            var worldPosition = position;
            var worldRotation = rotation;
            if (parent != null) {
                parent.children.Remove(this);
            }
            parentTransform = newParent;
            if (newParent != null) {
                newParent.children.Add(this);
            }
            position = worldPosition;
            rotation = worldRotation;
        }

        Vector3 Turn(Vector3 v, float degrees) {
            float cos = Mathf.Cos(degrees * Mathf.Deg2Rad), sin = Mathf.Sin(degrees * Mathf.Deg2Rad);
            return new Vector3(v.x * cos - v.y * sin, v.x * sin + v.y * cos, v.z);
        }
    }

    public class RectTransform : Transform {
        public Vector2 sizeDelta;
        public Vector2 offsetMin;
        public Vector2 offsetMax;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute {
    }
}
