// Stand-in for Unity's UnityEngine.UI.InputField.

namespace UnityEngine.UI
{
    public class InputField : UnityEngine.UI.Selectable
    {
        string m_Text = string.Empty;
        bool m_Editing;

        public InputField.OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
        public InputField.SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
        public int characterLimit { get; set; }

        // A change (cut to characterLimit when that is above 0) calls onValueChanged, whether the
        // player typed it or a script set it.
        public string text
        {
            get { return m_Text; }
            set
            {
                string newText = value ?? string.Empty;
                if (characterLimit > 0 && newText.Length > characterLimit)
                {
                    newText = newText.Substring(0, characterLimit);
                }
                if (m_Text == newText)
                {
                    return;
                }
                m_Text = newText;
                onValueChanged.Invoke(m_Text);
            }
        }

        public bool isFocused
        {
            get { return m_Editing; }
        }

        // Starts an edit (the on-screen keyboard opens, the player types into the text).
        public void ActivateInputField()
        {
            m_Editing = IsActive();
        }

        // Ends an edit: onEndEdit gets the text.
        public void DeactivateInputField()
        {
            if (!m_Editing)
            {
                return;
            }
            m_Editing = false;
            onEndEdit.Invoke(m_Text);
        }
        public class OnChangeEvent : UnityEngine.Events.UnityEvent<string>
        {
        }
        public class SubmitEvent : UnityEngine.Events.UnityEvent<string>
        {
        }
    }
}
