// Stand-in for UnityEngine.UI's Selectable, Button, Toggle, ToggleGroup, Slider and Scrollbar (Unity
// can't run here). Events fire on a change, as in Unity: setting the value it already has does
// nothing. A click is onClick.Invoke().
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        // The checkmark.
        public Graphic graphic;
        public ToggleEvent onValueChanged = new ToggleEvent();
        bool on;

        public bool isOn
        {
            get { return on; }
            set
            {
                if (on == value)
                {
                    return;
                }
                on = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    // Only looked up by src; UiToggleGroup does the one-on switching itself through Toggle.isOn.
    public class ToggleGroup : MonoBehaviour
    {
    }

    // Slider's and Scrollbar's value, kept within 0..1.
    public abstract class UnitValueSelectable<TEvent> : Selectable where TEvent : UnityEvent<float>, new()
    {
        public TEvent onValueChanged = new TEvent();
        float v;

        public float value
        {
            get { return v; }
            set
            {
                float c = Mathf.Clamp01(value);
                if (c == v)
                {
                    return;
                }
                v = c;
                onValueChanged.Invoke(c);
            }
        }
    }

    public class Slider : UnitValueSelectable<Slider.SliderEvent>
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float>
        {
        }
    }

    public class Scrollbar : UnitValueSelectable<Scrollbar.ScrollEvent>
    {
        [Serializable]
        public class ScrollEvent : UnityEvent<float>
        {
        }
    }
}
