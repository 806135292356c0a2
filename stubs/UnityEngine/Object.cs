// Stand-in for the Unity engine (namespace UnityEngine): objects, game objects and components.
// It renders nothing; Engine.cs runs the scene.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object. A destroyed object equals null and tests false, as in Unity.
    /// </summary>
    public class Object
    {
        public string name;
        internal bool destroyed;

        internal virtual bool Alive { get { return !destroyed; } }

        static bool IsNull(Object o) { return (object)o == null || !o.Alive; }

        public static bool operator ==(Object a, Object b)
        {
            return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        }// ==

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public static Object Instantiate(Object original) { return Engine.Clone(original, null, null); }

        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, null, null); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Engine.Clone(original, position, rotation);
        }// Instantiate()

        public static void Destroy(Object obj) { Engine.Destroy(obj, 0); }

        public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.scene.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray();
        }// FindObjectsOfType()

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
    }// class Object

    /// <summary>
    /// An object of the scene, or of a prefab, with its components and its place in the hierarchy.
    /// </summary>
    public sealed class GameObject : Object
    {
        public int layer;
        public readonly Transform transform;
        public bool activeSelf { get; internal set; } = true;
        internal readonly List<Component> components = new List<Component>();
        // A prefab's objects stay out of the scene and get no messages.
        internal bool prefab;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.scene.Add(this);
        }// GameObject()

        /// <summary>A scene object's scene is loaded from the first frame until the engine unloads it.</summary>
        public SceneManagement.Scene scene
        {
            get { return new SceneManagement.Scene { isLoaded = Engine.loaded && !prefab }; }
        }// scene

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }// activeInHierarchy

        public T AddComponent<T>() where T : Component, new() { return (T)Add(new T()); }

        internal Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (scene.isLoaded && activeInHierarchy)
            {
                Engine.Awake(component);
            }
            return component;
        }// Add()

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value && scene.isLoaded)
            {
                Engine.AwakeTree(this);
            }
        }// SetActive()

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }// GetComponent()

        public T GetComponentInChildren<T>()
        {
            return Engine.Tree(this).Select(go => go.GetComponent<T>()).FirstOrDefault(c => c != null);
        }// GetComponentInChildren()

        public T GetComponentInParent<T>()
        {
            T found = GetComponent<T>();
            return found != null || transform.parent == null ? found : transform.parent.gameObject.GetComponentInParent<T>();
        }// GetComponentInParent()

        /// <summary>Calls the named method, whatever its access, on each component of this object.</summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToArray())
            {
                Engine.Send(component, methodName);
            }
        }// SendMessage()

        public static GameObject Find(string name)
        {
            return Engine.scene.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }// Find()
    }// class GameObject

    /// <summary>
    /// A part of a game object. It is null once its object is destroyed.
    /// </summary>
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool awoken, started;

        internal override bool Alive { get { return !destroyed && !gameObject.destroyed; } }

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }

        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
    }// class Component

    /// <summary>
    /// Place, facing and size. A child's world position is its parent's position plus its local one.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        public Transform parent { get; private set; }
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }// position

        /// <summary>Hangs this transform under another; its local position stays as it is.</summary>
        public void SetParent(Transform newParent)
        {
            if (parent != null)
            {
                parent.children.Remove(this);
            }
            parent = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
        }// SetParent()

        public void LookAt(Vector3 worldPosition)
        {
            rotation = Quaternion.LookRotation(worldPosition - position);
        }// LookAt()
    }// class Transform

    /// <summary>
    /// Base of the game's scripts. Its messages (Awake, Start, Update...) are found by name.
    /// </summary>
    public class MonoBehaviour : Component
    {
        public static void print(object message) { Debug.Log(message); }
    }// class MonoBehaviour
}// namespace UnityEngine

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// The scene an object belongs to, as far as the scripts ask: whether it is loaded.
    /// </summary>
    public struct Scene
    {
        public bool isLoaded { get; internal set; }
    }// struct Scene
}// namespace UnityEngine.SceneManagement
