// Stand-in for the Unity engine (namespace UnityEngine): camera, canvas, animator, navigation agent,
// resources, random numbers, logging and the application. It renders and plays nothing.
using System;
using System.Globalization;

namespace UnityEngine
{
    /// <summary>
    /// The scene's camera, looking straight down: the screen point (x, y) lies over the world point (x, z).
    /// </summary>
    public class Camera : Component
    {
        public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }

        public Ray ScreenPointToRay(Vector3 pos)
        {
            return new Ray(new Vector3(pos.x, transform.position.y, pos.y), new Vector3(0, -1, 0));
        }// ScreenPointToRay()
    }// class Camera

    /// <summary>
    /// A UI canvas; the higher sorting order draws on top.
    /// </summary>
    public class Canvas : Component
    {
        public int sortingOrder;
    }// class Canvas

    /// <summary>
    /// Plays no clip. Its one animation event sends eventMethod to its object once per clipLength while
    /// the bool eventBool is true.
    /// </summary>
    public class Animator : Component
    {
        public string eventBool;
        public float clipLength;
        public string eventMethod;
        bool playing;
        float clipTime;

        public void SetBool(string name, bool value)
        {
            playing = name == eventBool ? value : playing;
        }// SetBool()

        void Update()
        {
            clipTime = playing ? clipTime + Time.deltaTime : 0;
            if (playing && clipTime >= clipLength)
            {
                clipTime -= clipLength;
                gameObject.SendMessage(eventMethod);
            }
        }// Update()
    }// class Animator

    /// <summary>
    /// There is no navmesh: an agent that is not stopped walks straight toward its destination at its speed.
    /// </summary>
    public class NavMeshAgent : Component
    {
        public float speed;
        Vector3 destination;
        bool hasDestination;
        bool stopped;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return hasDestination = true;
        }// SetDestination()

        public void Stop() { stopped = true; }

        public void Resume() { stopped = false; }

        void Update()
        {
            if (hasDestination && !stopped)
            {
                transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
            }
        }// Update()
    }// class NavMeshAgent

    /// <summary>
    /// A blank placeholder: there is no art.
    /// </summary>
    public class Sprite : Object
    {
    }// class Sprite

    /// <summary>
    /// The prefabs that the host stored by path (Engine.Store).
    /// </summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            Object found;
            Engine.resources.TryGetValue(path, out found);
            return found as T ?? (found as GameObject)?.GetComponent<T>();
        }// Load()
    }// class Resources

    /// <summary>
    /// Unity's random numbers: the int range leaves out its top; InitState makes a run repeatable.
    /// </summary>
    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed) { generator = new System.Random(seed); }

        public static int Range(int min, int max) { return max > min ? generator.Next(min, max) : min; }
    }// class Random

    /// <summary>
    /// The log, written to standard output.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }// class Debug

    public enum SystemLanguage { English, Russian, Unknown }

    /// <summary>
    /// The application: its language comes from the process's culture, and an address it opens is printed.
    /// </summary>
    public static class Application
    {
        public static SystemLanguage systemLanguage
        {
            get
            {
                string language = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
                return language == "ru" ? SystemLanguage.Russian : language == "en" ? SystemLanguage.English : SystemLanguage.Unknown;
            }
        }// systemLanguage

        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
    }// class Application
}// namespace UnityEngine
