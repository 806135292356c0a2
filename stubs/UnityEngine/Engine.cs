// Stand-in for the Unity engine (namespace UnityEngine): the engine's own part that runs the scripts,
// the frame loop, the physics step, prefabs, layers and input. Engine is the host's handle on it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the engine: it loads the scene, runs the frames and passes on clicks and keys.
    /// </summary>
    public static class Engine
    {
        // One frame of game time at time scale 1.
        public const float Step = 0.02f;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static bool loaded;
        internal static Dictionary<string, int> layers;
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        static readonly Dictionary<Object, float> dueDestroys = new Dictionary<Object, float>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static float clock;
        static bool click;

        static Engine() { Reset(); }

        /// <summary>Unloads the scene: its objects get OnDestroy while it reads as unloaded, and the next frame loads a new one.</summary>
        public static void Reset()
        {
            loaded = false;
            scene.ToList().SelectMany(go => go.components).Where(c => c.awoken).ToList().ForEach(c => Send(c, "OnDestroy"));
            scene.ForEach(go => go.destroyed = true);
            scene.Clear();
            dueDestroys.Clear();
            touching.Clear();
            resources.Clear();
            layers = new Dictionary<string, int> { { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 } };
            Time.timeScale = 1;
        }// Reset()

        public static void AddLayer(string name, int layer) { layers[name] = layer; }

        /// <summary>Takes an object and its children out of the scene: a prefab.</summary>
        public static GameObject Prefab(GameObject go)
        {
            foreach (GameObject part in Tree(go))
            {
                part.prefab = true;
                scene.Remove(part);
            }
            return go;
        }// Prefab()

        /// <summary>Keeps a prefab where Resources.Load finds it.</summary>
        public static void Store(string path, GameObject go) { resources[path] = Prefab(go); }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Step); i > 0; i--)
            {
                Frame();
            }
        }// Run()

        /// <summary>A mouse click on the screen point (x, y) for one frame.</summary>
        public static void Click(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            click = true;
            Frame();
            click = false;
        }// Click()

        /// <summary>A key press for one frame.</summary>
        public static void Press(KeyCode key)
        {
            Input.down = key;
            Frame();
            Input.down = KeyCode.None;
        }// Press()

        /// <summary>Loads the scene on the first call; then Start, physics, the click, Update and due destroys.</summary>
        public static void Frame()
        {
            if (!loaded)
            {
                loaded = true;
                Active(c => !c.awoken).ForEach(Awake);
            }
            Active(c => c.awoken && !c.started).ForEach(c => { c.started = true; Send(c, "Start"); });
            if (Time.timeScale > 0)
            {
                PhysicsStep();
            }
            RaycastHit hit;
            if (click && Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
            {
                hit.collider.gameObject.SendMessage("OnMouseUp");
            }
            Active(c => c.started).ForEach(c => Send(c, "Update"));
            clock += Time.deltaTime;
            foreach (KeyValuePair<Object, float> due in dueDestroys.Where(d => d.Value <= clock).ToList())
            {
                dueDestroys.Remove(due.Key);
                DestroyNow(due.Key);
            }
        }// Frame()

        static List<Component> Active(Func<Component, bool> which)
        {
            return Object.FindObjectsOfType<Component>().Where(which).ToList();
        }// Active()

        internal static IEnumerable<GameObject> Tree(GameObject go)
        {
            return new[] { go }.Concat(go.transform.children.ToArray().SelectMany(child => Tree(child.gameObject)));
        }// Tree()

        internal static void Awake(Component component)
        {
            if (!component.awoken)
            {
                component.awoken = true;
                Send(component, "Awake");
            }
        }// Awake()

        internal static void AwakeTree(GameObject go)
        {
            foreach (GameObject part in Tree(go).Where(part => part.activeInHierarchy))
            {
                part.components.ToList().ForEach(Awake);
            }
        }// AwakeTree()

        /// <summary>Calls a message by name, whatever its access; an exception is logged and the frame goes on.</summary>
        internal static void Send(Component component, string name, params object[] args)
        {
            MethodInfo method;
            if (!methods.TryGetValue((component.GetType(), name), out method))
            {
                method = component.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(component.GetType(), name)] = method;
            }
            try
            {
                method?.Invoke(component, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }// Send()

        internal static void Destroy(Object obj, float seconds)
        {
            float old;
            if ((object)obj != null && (!dueDestroys.TryGetValue(obj, out old) || clock + seconds < old))
            {
                dueDestroys[obj] = clock + seconds;
            }
        }// Destroy()

        static void DestroyNow(Object obj)
        {
            GameObject go = obj as GameObject;
            Component component = obj as Component;
            if (!obj)
            {
                return;
            }
            List<GameObject> parts = go is null ? new List<GameObject>() : Tree(go).ToList();
            List<Component> gone = go is null ? new List<Component> { component } : parts.SelectMany(part => part.components).ToList();
            gone.Where(c => c.awoken).ToList().ForEach(c => Send(c, "OnDestroy"));
            gone.ForEach(c => c.destroyed = true);
            parts.ForEach(part => { part.destroyed = true; scene.Remove(part); });
            go?.transform.SetParent(null);
            component?.gameObject.components.Remove(component);
        }// DestroyNow()

        /// <summary>
        /// Copies an object's whole hierarchy into the scene with each component's fields, pointing the
        /// references that lead inside it at their copies, and wakes the copy at once.
        /// </summary>
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original as GameObject ?? ((Component)original).gameObject, null, copies);
            foreach (KeyValuePair<Object, Object> pair in copies.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                for (Type type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        field.SetValue(pair.Value, Relink(field.GetValue(pair.Key), copies));
                    }
                }
            }
            copy.transform.localPosition = position ?? copy.transform.localPosition;
            copy.transform.rotation = rotation ?? copy.transform.rotation;
            foreach (GameObject part in Tree(copy))
            {
                part.prefab = false;
            }
            if (loaded)
            {
                AwakeTree(copy);
            }
            return copies[original];
        }// Clone()

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(source.name) { layer = source.layer, prefab = true, activeSelf = source.activeSelf };
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.rotation = source.transform.rotation;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.SetParent(parent);
            copies[source] = copy;
            copies[source.transform] = copy.transform;
            foreach (Component component in source.components.Where(c => !(c is Transform)))
            {
                copies[component] = copy.Add((Component)Activator.CreateInstance(component.GetType()));
            }
            foreach (Transform child in source.transform.children)
            {
                CopyTree(child.gameObject, copy.transform, copies);
            }
            return copy;
        }// CopyTree()

        static object Relink(object value, Dictionary<Object, Object> copies)
        {
            Object copy;
            Object[] array = value as Object[];
            if (array != null)
            {
                array = (Object[])array.Clone();
                for (int i = 0; i < array.Length; i++)
                {
                    array[i] = (Object)Relink(array[i], copies);
                }
                return array;
            }
            return value is Object && copies.TryGetValue((Object)value, out copy) ? copy : value;
        }// Relink()

        /// <summary>
        /// Sends OnTriggerEnter on the first step that a trigger overlaps a non-trigger collider of
        /// another object, and OnTriggerStay on every step that it does, to both objects.
        /// </summary>
        static void PhysicsStep()
        {
            List<SphereCollider> all = Physics.Active().ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>(
                from a in all where a.isTrigger
                from b in all where !b.isTrigger && b.gameObject != a.gameObject && Physics.Touch(b, a.worldCenter, a.radius)
                select ((Collider)a, (Collider)b));
            foreach ((Collider trigger, Collider other) in now)
            {
                string[] messages = touching.Contains((trigger, other)) ? new[] { "OnTriggerStay" } : new[] { "OnTriggerEnter", "OnTriggerStay" };
                foreach (string message in messages)
                {
                    Message(trigger, message, other);
                    Message(other, message, trigger);
                }
            }
            touching = now;
        }// PhysicsStep()

        static void Message(Collider to, string name, Collider other)
        {
            if (to && other)
            {
                to.gameObject.components.ToList().ForEach(c => Send(c, name, other));
            }
        }// Message()
    }// class Engine

    /// <summary>
    /// Game time: each frame is Engine.Step long, times the time scale; a scale of 0 stops it.
    /// </summary>
    public static class Time
    {
        public static float timeScale = 1;

        public static float deltaTime { get { return Engine.Step * timeScale; } }
    }// class Time

    /// <summary>
    /// The mouse and the keys as the host set them for this frame.
    /// </summary>
    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }
        internal static KeyCode down;

        public static bool GetKeyDown(KeyCode key) { return key == down; }
    }// class Input

    public enum KeyCode { None = 0, Escape = 27 }
}// namespace UnityEngine
