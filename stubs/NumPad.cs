// Stand-in for the FlexPendant platform (DRAVEVIO.Robotics.Tps.Windows.Forms): the numeric
// keypad and the wrapper through which it edits its target.
using System;
using System.Windows.Forms;

namespace DRAVEVIO.Robotics.Tps.Windows.Forms
{
    /// <summary>
    /// Edits a target control: a TextBoxBase at its caret and selection, any other Control at the end of its Text
    /// </summary>
    public class TextBoxWrapper
    {
        private Control _target;

        public TextBoxWrapper(Control target)
        {
            _target = target;
        }

        private TextBoxBase TextBoxBase
        {
            get
            {
                return _target as TextBoxBase;
            }
        }

        private int SelectionStart
        {
            get
            {
                return (TextBoxBase != null) ? TextBoxBase.SelectionStart : _target.Text.Length;
            }
        }

        private int SelectionLength
        {
            get
            {
                return (TextBoxBase != null) ? TextBoxBase.SelectionLength : 0;
            }
        }

        private void SetText(string text, int caret)
        {
            _target.Text = text;
            if (TextBoxBase != null)
            {
                TextBoxBase.SelectionStart = caret;
                TextBoxBase.SelectionLength = 0;
            }
        }

        /// <summary>
        /// Types the text at the caret, replacing any selection
        /// </summary>
        public void Insert(string text)
        {
            int start = SelectionStart;
            SetText(_target.Text.Remove(start, SelectionLength).Insert(start, text), start + text.Length);
        }

        /// <summary>
        /// Removes the selection, or else the character before the caret
        /// </summary>
        public void Backspace()
        {
            int start = SelectionStart;
            int length = SelectionLength;
            if (length == 0 && start > 0)
            {
                start--;
                length = 1;
            }
            SetText(_target.Text.Remove(start, length), start);
        }

        /// <summary>
        /// Adds or removes a leading minus sign
        /// </summary>
        public void ToggleSign()
        {
            int start = SelectionStart;
            if (_target.Text.StartsWith("-"))
            {
                SetText(_target.Text.Substring(1), Math.Max(start - 1, 0));
            }
            else
            {
                SetText("-" + _target.Text, start + 1);
            }
        }
    }

    /// <summary>
    /// Numeric keypad: keys 0-9, point, +/-, backspace and Exp, laid out to fill its Size
    /// </summary>
    public class NumPad : Panel
    {
        private static readonly string[] _keys = { "7", "8", "9", "<-", "4", "5", "6", "+/-", "1", "2", "3", "Exp", "0", "." };

        private Control _target;
        private TextBoxWrapper _targetWrapper;
        private Button[] _buttons = new Button[_keys.Length];
        private bool _enablePoint = true;
        private bool _enableSign = true;
        private bool _exponentFormatButton;

        public NumPad()
        {
            for (int i = 0; i < _keys.Length; i++)
            {
                _buttons[i] = new Button();
                _buttons[i].Text = _keys[i];
                _buttons[i].Font = TpsFont.Font13;
                _buttons[i].Click += new EventHandler(_key_Click);
            }
            base.Controls.AddRange(_buttons);
            Key("Exp").Visible = false;
        }

        /// <summary>
        /// Gets and sets the control that the keys edit
        /// </summary>
        public Control Target
        {
            get
            {
                return _target;
            }
            set
            {
                _target = value;
                _targetWrapper = new TextBoxWrapper(value);
            }
        }

        /// <summary>
        /// Gets the wrapper through which the keys edit the Target
        /// </summary>
        public TextBoxWrapper TargetWrapper
        {
            get
            {
                return _targetWrapper;
            }
        }

        /// <summary>
        /// Gets and sets whether the point key is enabled
        /// </summary>
        public bool EnablePoint
        {
            get
            {
                return _enablePoint;
            }
            set
            {
                _enablePoint = value;
                Key(".").Enabled = value;
            }
        }

        /// <summary>
        /// Gets and sets whether the +/- key is enabled
        /// </summary>
        public bool EnableSign
        {
            get
            {
                return _enableSign;
            }
            set
            {
                _enableSign = value;
                Key("+/-").Enabled = value;
            }
        }

        /// <summary>
        /// Gets and sets whether the Exp key is shown
        /// </summary>
        public bool ExponentFormatButton
        {
            get
            {
                return _exponentFormatButton;
            }
            set
            {
                _exponentFormatButton = value;
                Key("Exp").Visible = value;
            }
        }

        private Button Key(string text)
        {
            return _buttons[Array.IndexOf(_keys, text)];
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            int width = base.Width / 4;
            int height = base.Height / 4;
            for (int i = 0; i < _buttons.Length; i++)
            {
                _buttons[i].SetBounds((i % 4) * width, (i / 4) * height, width - 2, height - 2);
            }
            base.OnLayout(e);
        }

        private void _key_Click(object sender, EventArgs e)
        {
            string key = ((Button)sender).Text;
            if (key == "<-")
            {
                _targetWrapper.Backspace();
            }
            else if (key == "+/-")
            {
                _targetWrapper.ToggleSign();
            }
            else
            {
                _targetWrapper.Insert(key == "Exp" ? "E" : key);
            }
        }
    }
}
