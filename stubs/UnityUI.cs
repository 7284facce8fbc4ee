// Stand-in for Unity's UI components (UnityEngine.UI, UnityEngine.Events). Not Unity: plain fields
// that the scripts set and read; the host wires and invokes onClick and onValueChanged.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> calls = new List<Action>();

        public void AddListener(Action call) { calls.Add(call); }

        public void Invoke()
        {
            foreach (Action call in calls.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour { }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic { }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Toggle : Selectable
    {
        public bool isOn;
        public Events.UnityEvent onValueChanged = new Events.UnityEvent();
    }

    public class Slider : Selectable
    {
        public float value;
        public float maxValue = 1f;
    }
}
