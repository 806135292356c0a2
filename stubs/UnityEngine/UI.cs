// Stand-in for the Unity engine's UI (namespaces UnityEngine.UI and UnityEngine.EventSystems).
// It draws nothing: the host reads the texts and presses buttons by name.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }// class Text

    public class Image : Component
    {
        public float fillAmount = 1;
        public Sprite sprite;
    }// class Image
}// namespace UnityEngine.UI

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// The UI's input. Buttons are pressed by name, so the pointer never lies over a UI element.
    /// </summary>
    public class EventSystem : Component
    {
        public static EventSystem current { get { return Object.FindObjectOfType<EventSystem>(); } }

        public bool IsPointerOverGameObject() { return false; }
    }// class EventSystem
}// namespace UnityEngine.EventSystems
