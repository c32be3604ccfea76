// Stands in for Unity's engine: UI text, buttons and the click handler the event system calls.
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class PointerEventData { }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    /// <summary>Calls its On Click entry, as the Inspector holds it: a script, a method name and an
    /// optional argument.</summary>
    public class Button : Component, IPointerClickHandler
    {
        public MonoBehaviour target;
        public string method;
        public object argument;

        public void OnPointerClick(PointerEventData eventData) => Engine.Send(target, method, argument);
    }
}
