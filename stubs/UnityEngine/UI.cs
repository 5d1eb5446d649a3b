// Stand-in for Unity's UI, events and event-system types (UnityEngine.UI, UnityEngine.Events,
// UnityEngine.EventSystems): values are kept, nothing is drawn; the host clicks and drags.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveAllListeners() { listeners.Clear(); }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
                call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;

        public Sprite sprite;
        public Color color = new Color(1, 1, 1);
        public bool raycastTarget = true;
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }

        /// <summary>Nothing is drawn, so there is no size to take from the sprite.</summary>
        public void SetNativeSize() { }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        float valueHeld;

        /// <summary>
        /// The range is fixed at 0..1 and setting the value raises no event, unlike Unity's Slider,
        /// which clamps to minValue and maxValue and fires onValueChanged.
        /// </summary>
        public float value { get { return valueHeld; } set { valueHeld = Mathf.Clamp01(value); } }
    }

    public class Button : Behaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent : Events.UnityEvent { }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
    }

    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler { void OnDrop(PointerEventData eventData); }
}
