// Stand-in for Unity's UI (Text, Image, Button, Slider, InputField, ScrollRect) and its events
// (UnityEvent, UnityAction). Only what the game's scripts call; clicks come from Host.Click.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    // Listeners added while a scene is built are the inspector's (persistent): clones copy them,
    // RemoveListener and RemoveAllListeners leave them. Those added at run time are not copied;
    // RemoveListener drops every copy of the call, as Unity's does.
    public abstract class UnityEventBase
    {
        internal readonly List<Delegate> persistent = new List<Delegate>();
        internal readonly List<Delegate> listeners = new List<Delegate>();

        internal void Add(Delegate call)
        {
            (World.building ? persistent : listeners).Add(call);
        }

        internal Delegate[] Calls()
        {
            List<Delegate> all = new List<Delegate>(persistent);
            all.AddRange(listeners);
            return all.ToArray();
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            Add(call);
        }

        public void RemoveListener(UnityAction call)
        {
            listeners.RemoveAll(d => d.Equals(call));
        }

        public void Invoke()
        {
            foreach (Delegate d in Calls())
            {
                ((UnityAction)d)();
            }
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call)
        {
            Add(call);
        }

        public void RemoveListener(UnityAction<T0> call)
        {
            listeners.RemoveAll(d => d.Equals(call));
        }

        public void Invoke(T0 arg0)
        {
            foreach (Delegate d in Calls())
            {
                ((UnityAction<T0>)d)(arg0);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
    }

    public class Text : Graphic
    {
        private string m_Text = "";

        public string text
        {
            get { return m_Text; }
            set
            {
                World.MainThreadOnly("set_text");
                m_Text = value;
            }
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Selectable : Behaviour
    {
        private bool m_Interactable = true;

        public bool interactable
        {
            get { return m_Interactable; }
            set
            {
                World.MainThreadOnly("set_interactable");
                m_Interactable = value;
            }
        }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return m_OnClick; }
            set { m_OnClick = value; }
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float>
        {
        }

        private SliderEvent m_OnValueChanged = new SliderEvent();
        private float m_Value;
        public float minValue;
        public float maxValue = 1f;

        public SliderEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public float value
        {
            get { return Mathf.Clamp(m_Value, minValue, maxValue); }
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (v == m_Value) return;
                m_Value = v;
                m_OnValueChanged.Invoke(v);
            }
        }
    }

    public class InputField : Selectable
    {
        public string text = "";
    }

    public class ScrollRect : Behaviour
    {
    }
}
