// Stands in for the Unity engine's UI, events, event system and TextMesh Pro.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Slider : Component
    {
        /// <summary>
        /// A plain field: unlike Unity's Slider, no clamping to a range and no onValueChanged
        /// event.
        /// </summary>
        public float value;
    }

    public class ScrollRect : Component
    {
        public float verticalNormalizedPosition;
    }

    /// <summary>
    /// Unlike Unity's Button, no active or interactable check comes before onClick here.
    /// </summary>
    public class Button : Component, IPointerClickHandler
    {
        public UnityEvent onClick = new UnityEvent();

        public void OnPointerClick(PointerEventData _eventData)
        {
            if (_eventData.button == PointerEventData.InputButton.Left) onClick.Invoke();
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0, T1>(T0 _arg0, T1 _arg1);

    public class UnityEvent
    {
        private UnityAction calls;

        public void AddListener(UnityAction _call) => calls += _call;
        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public enum InputButton
        {
            Left,
            Right
        }

        public InputButton button;
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Component
    {
        public string text = "";
        public UnityEngine.Color color = UnityEngine.Color.white;
        public float fontSize = 36;
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }
}
