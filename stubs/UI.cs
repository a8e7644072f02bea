// Stand-in of Unity's uGUI and EventSystem classes: a plain replacement written from how the
// game's scripts use them, not Unity itself.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Listeners wired in the scene (target and method, copied by Instantiate) and ones added at run time (not copied).</summary>
    public abstract class UnityEventBase
    {
        internal List<(Object target, string method)> persistent = new List<(Object, string)>();
        internal abstract UnityEventBase Clone(Func<Object, Object> remap);
        /// <summary>Stand-in member: wires the event to a method, as the scene's inspector does.</summary>
        public void AddPersistentListener(Object target, string method) => persistent.Add((target, method));
        protected void InvokePersistent()
        {
            foreach (var (target, method) in persistent.ToArray())
                if (target != null) target.GetType().GetMethod(method).Invoke(target, null);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent : UnityEventBase
        {
            List<Action> runtime = new List<Action>();
            public void AddListener(Action call) => runtime.Add(call);
            public void Invoke()
            {
                InvokePersistent();
                foreach (var a in runtime.ToArray()) a();
            }
            internal override UnityEventBase Clone(Func<Object, Object> remap)
            {
                var e = new ButtonClickedEvent();
                foreach (var (t, m) in persistent) e.persistent.Add((remap(t), m));
                return e;
            }
        }
    }

    public class Slider : Behaviour
    {
        float _value;
        public SliderEvent onValueChanged = new SliderEvent();
        /// <summary>Setting a new value runs onValueChanged, as in Unity.</summary>
        public float value
        {
            get => _value;
            set { value = Mathf.Clamp(value, 0f, 1f); if (value == _value) return; _value = value; onValueChanged.Invoke(); }
        }

        public class SliderEvent : UnityEventBase
        {
            public void Invoke() => InvokePersistent();
            internal override UnityEventBase Clone(Func<Object, Object> remap)
            {
                var e = new SliderEvent();
                foreach (var (t, m) in persistent) e.persistent.Add((remap(t), m));
                return e;
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;
        void Awake() { current = this; }
        /// <summary>True while that touch is on a UI element.</summary>
        public bool IsPointerOverGameObject(int pointerId)
        {
            foreach (var t in Input.touches) if (t.fingerId == pointerId && t.ui != null) return true;
            return false;
        }
    }
}
