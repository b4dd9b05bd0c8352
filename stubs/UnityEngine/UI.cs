// Stand-in for the Unity engine (UnityEngine.UI and UnityEngine.Events): the UI controls the
// scripts read and set, and the events that the host's clicks raise. Nothing is drawn.
using System;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        UnityAction calls;
        public void AddListener(UnityAction call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }

    public class UnityEvent<T0>
    {
        UnityAction<T0> calls;
        public void AddListener(UnityAction<T0> call) => calls += call;
        public void Invoke(T0 arg0) => calls?.Invoke(arg0);
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public readonly UnityEvent onClick = new UnityEvent();
    }

    public class Toggle : Selectable
    {
        public bool isOn;
        public readonly UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
    }

    public class Slider : Selectable
    {
        float current;
        public float minValue;
        public float maxValue = 1;

        // Kept between minValue and maxValue, as Unity's slider does.
        public float value
        {
            get => current;
            set => current = Math.Clamp(value, minValue, maxValue);
        }
    }

    public class Text : Behaviour
    {
        public string text;
    }
}
