// Stand-in for Unity's UI: texts, images, sliders, scroll views and buttons that keep their values.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform => (RectTransform)transform;
    }
    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
    }
    public class Image : Graphic
    {
        public Sprite sprite = new Sprite { name = "blank" };
        public float fillAmount = 1f;
    }
    public class Slider : Behaviour
    {
        public float value, minValue, maxValue = 1f;
        /// <summary>
        /// Neither value nor normalizedValue is clamped here, while Unity keeps a slider's value
        /// within its range.
        /// </summary>
        public float normalizedValue { get => maxValue == minValue ? 0f : (value - minValue) / (maxValue - minValue); set => this.value = minValue + value * (maxValue - minValue); }
    }
    public class ScrollRect : Behaviour
    {
        public float verticalNormalizedPosition = 1f;
    }
    public class CanvasScaler : Behaviour
    {
        public Vector2 referenceResolution = new Vector2(1080, 1920);
    }
    public class Button : Behaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public class ButtonClickedEvent : UnityEvent { }
        internal override void ResetClone() { onClick = new ButtonClickedEvent(); }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction a) => listeners.Add(a);
        public void Invoke() { foreach (var a in listeners.ToArray()) a(); }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        static EventSystem currentSystem;
        /// <summary>
        /// Reading current creates an EventSystem when none is alive, while Unity returns null.
        /// </summary>
        public static EventSystem current => currentSystem ? currentSystem : (currentSystem = new GameObject("EventSystem").AddComponent<EventSystem>());
        public GameObject currentSelectedGameObject;
        /// <summary>No UI is drawn here, so no UI element is under the pointer.</summary>
        public void RaycastAll(PointerEventData data, List<RaycastResult> results) { }
    }
    public class PointerEventData
    {
        public Vector2 position;
        public PointerEventData(EventSystem system) { }
    }
    public struct RaycastResult { public GameObject gameObject; }
}
