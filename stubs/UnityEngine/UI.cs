// Stand-in for the Unity engine's UI (not the real engine), written for this project:
// UnityEvent, Text, Image, Button, Toggle, ScrollRect. UI objects get a RectTransform.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        List<Action> calls = new();
        /// <summary>
        /// Listeners can only be added here; Unity's UnityEvent can also remove them.
        /// </summary>
        public void AddListener(Action call) => calls.Add(call);
        public void Invoke() { foreach (var c in calls.ToArray()) c(); }
        internal UnityEvent Copy() => new UnityEvent { calls = new List<Action>(calls) };
    }

    public class UnityEvent<T0>
    {
        List<Action<T0>> calls = new();
        public void AddListener(Action<T0> call) => calls.Add(call);
        public void Invoke(T0 arg) { foreach (var c in calls.ToArray()) c(arg); }
        internal UnityEvent<T0> Copy() => new UnityEvent<T0> { calls = new List<Action<T0>>(calls) };
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public abstract class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        float fill = 1;
        public Sprite sprite, overrideSprite;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public UnityEvent onClick = new();
        internal override void AfterClone() => onClick = onClick.Copy();
    }

    public class Toggle : Selectable
    {
        bool on;
        public UnityEvent<bool> onValueChanged = new();
        // A new value invokes onValueChanged.
        public bool isOn
        {
            get => on;
            set { if (on == value) return; on = value; onValueChanged.Invoke(value); }
        }
        internal override void AfterClone() => onValueChanged = onValueChanged.Copy();
    }

    /// <summary>
    /// An empty behaviour here, with no content or scrolling, unlike Unity's ScrollRect.
    /// </summary>
    public class ScrollRect : Behaviour { }
}
