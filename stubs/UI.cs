// Stand-in for Unity's UI (UnityEngine.UI), its events (UnityEngine.Events) and pointer
// handlers (UnityEngine.EventSystems): only what src/ calls.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public class UnityEvent<T>
    {
        readonly List<Action<T>> _listeners = new();
        public void AddListener(Action<T> call) => _listeners.Add(call);
        public void Invoke(T arg) { foreach (var call in _listeners.ToArray()) call(arg); }
    }

    public class UnityEvent
    {
        readonly UnityEvent<bool> _inner = new();
        public void AddListener(Action call) => _inner.AddListener(_ => call());
        public void Invoke() => _inner.Invoke(true);
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public float fillAmount = 1;
    }

    public class Button : Component
    {
        public UnityEvent onClick = new();
    }

    public class Slider : Component
    {
        float _value;
        public UnityEvent<float> onValueChanged = new();

        /// <summary>Setting a different value calls the listeners, as a drag does.</summary>
        public float value
        {
            get => _value;
            // Unity's Slider clamps value into minValue..maxValue, 0 to 1 by default. This stub
            // keeps any float.
            set { if (_value == value) return; _value = value; onValueChanged.Invoke(value); }
        }
    }
}
