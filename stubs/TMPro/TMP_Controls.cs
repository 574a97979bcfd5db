// Stand-in for TextMesh Pro's TMP_Dropdown and TMP_InputField (the TMPro package; Unity can't run
// here). Events fire on a change, as in Unity: picking an option is setting value; typing is setting
// text; select, deselect, submit and end-edit are the host invoking those events.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_Dropdown : Selectable
    {
        [Serializable]
        public class OptionData
        {
            public string text;
            public Sprite image;
        }

        [Serializable]
        public class DropdownEvent : UnityEvent<int>
        {
        }

        public List<OptionData> options = new List<OptionData>();
        // Shows the chosen option's text.
        public TMP_Text captionText;
        public DropdownEvent onValueChanged = new DropdownEvent();
        int v;

        // Kept within the options; no options, no change.
        public int value
        {
            get { return v; }
            set
            {
                if (options.Count == 0)
                {
                    return;
                }
                int c = Mathf.Clamp(value, 0, options.Count - 1);
                if (c == v)
                {
                    return;
                }
                v = c;
                if (captionText)
                {
                    captionText.text = options[c].text;
                }
                onValueChanged.Invoke(c);
            }
        }
    }

    public class TMP_InputField : Selectable
    {
        [Serializable]
        public class SelectionEvent : UnityEvent<string>
        {
        }

        [Serializable]
        public class SubmitEvent : UnityEvent<string>
        {
        }

        [Serializable]
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        public SelectionEvent onSelect = new SelectionEvent();
        public SelectionEvent onDeselect = new SelectionEvent();
        public SubmitEvent onEndEdit = new SubmitEvent();
        public SubmitEvent onSubmit = new SubmitEvent();
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        // The label that shows the text, and the graphic shown while it is empty.
        public TMP_Text textComponent;
        public Graphic placeholder;
        // 0 is no limit.
        public int characterLimit;
        string t = string.Empty;

        // Cut to characterLimit; a change updates the label and fires onValueChanged.
        public string text
        {
            get { return t; }
            set
            {
                string s = value ?? string.Empty;
                if (characterLimit > 0 && s.Length > characterLimit)
                {
                    s = s.Substring(0, characterLimit);
                }
                if (s == t)
                {
                    return;
                }
                t = s;
                ForceLabelUpdate();
                onValueChanged.Invoke(s);
            }
        }

        public void ForceLabelUpdate()
        {
            if (textComponent)
            {
                textComponent.text = t;
            }
            if (placeholder)
            {
                placeholder.enabled = t.Length == 0;
            }
        }
    }
}
