// Stand-in for Unity's UI (UnityEngine.UI) and events (UnityEngine.Events), written for this project:
// not Unity's code. Only the members that src/ or the player call.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 _arg0);

    public class UnityEvent
    {
        List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction _call) => listeners.Add(_call);
        public void RemoveAllListeners() => listeners.Clear();

        public void Invoke()
        {
            foreach (UnityAction _call in listeners.ToArray())
            {
                _call();
            }
        }
    }

    public class UnityEvent<T0>
    {
        List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> _call) => listeners.Add(_call);

        public void Invoke(T0 _arg0)
        {
            foreach (UnityAction<T0> _call in listeners.ToArray())
            {
                _call(_arg0);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
        public bool interactable = true;
    }

    public class Dropdown : Behaviour
    {
        public class OptionData
        {
            public string text;
            public Sprite image;

            public OptionData(string _text, Sprite _image)
            {
                text = _text;
                image = _image;
            }
        }

        public List<OptionData> options = new List<OptionData>();
        public UnityEvent<int> onValueChanged = new UnityEvent<int>();
        int selected;

        // Setting a new value invokes onValueChanged.
        public int value
        {
            get => selected;
            // Unlike Unity's Dropdown, which clamps a new value to the range of its options, this
            // stub stores and reports any value as given.
            set
            {
                if (selected != value)
                {
                    selected = value;
                    onValueChanged.Invoke(value);
                }
            }
        }

        public void ClearOptions()
        {
            options.Clear();
            selected = 0;
        }

        public void AddOptions(List<OptionData> _options) => options.AddRange(_options);
    }
}
