// Stand-in for the Unity engine: InputField (text, onValueChanged, onEndEdit, onValidateInput).
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>
    /// Setting text invokes onValueChanged when it changes. Typing (the host's, through
    /// UIInput.Type) replaces the text (focusing selects all of it; typing nothing deletes it) one character at a time:
    /// onValidateInput may change the character or drop it ('\0'); each added character changes
    /// the text; the edit then ends with onEndEdit.
    /// </summary>
    public class InputField : Selectable
    {
        public delegate char OnValidateInput(string text, int charIndex, char addedChar);

        [Serializable]
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        [Serializable]
        public class SubmitEvent : UnityEvent<string>
        {
        }

        [SerializeField]
        protected string m_Text = "";

        private OnValidateInput m_OnValidateInput;

        public OnChangeEvent onValueChanged = new OnChangeEvent();

        public SubmitEvent onEndEdit = new SubmitEvent();

        public OnValidateInput onValidateInput
        {
            get { return m_OnValidateInput; }
            set { m_OnValidateInput = value; }
        }

        public string text
        {
            get { return m_Text; }
            set
            {
                string newText = value ?? "";
                if (m_Text == newText)
                {
                    return;
                }
                m_Text = newText;
                onValueChanged.Invoke(m_Text);
            }
        }

        internal void TypeFromHost(string typed)
        {
            // Focusing the field selects all its text, so the first character typed replaces it (nothing typed: it is
            // deleted).
            string kept = "";
            if (typed.Length == 0)
            {
                text = kept;
            }
            foreach (char c in typed)
            {
                char added = c;
                if (m_OnValidateInput != null)
                {
                    added = m_OnValidateInput(kept, kept.Length, added);
                }
                if (added == '\0')
                {
                    continue;
                }
                text = kept + added;
                kept = m_Text;
            }
            onEndEdit.Invoke(m_Text);
        }
    }
}
