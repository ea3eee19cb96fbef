// Stand-in for Unity's UI, not Unity's own code: Text and a Scrollbar whose value stays within 0..1
// and calls its listeners when it changes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Scrollbar : Behaviour
    {
        float current;
        public readonly ScrollEvent onValueChanged = new ScrollEvent();

        public float value
        {
            get { return current; }
            set
            {
                value = Math.Clamp(value, 0f, 1f);
                if (value != current)
                {
                    current = value;
                    onValueChanged.Invoke(value);
                }
            }
        }

        public class ScrollEvent
        {
            readonly List<Action<float>> listeners = new List<Action<float>>();

            public void AddListener(Action<float> call)
            {
                listeners.Add(call);
            }

            internal void Invoke(float value)
            {
                listeners.ToList().ForEach(call => call(value));
            }
        }
    }
}
