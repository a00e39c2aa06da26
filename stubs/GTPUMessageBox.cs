// Stand-in for the FlexPendant platform (DRAVEVIO.Robotics.Tps.Windows.Forms): the
// platform's message box, a small window that is not modal.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVEVIO.Robotics.Tps.Windows.Forms
{
    public delegate void MessageBoxEventHandler(object sender, MessageBoxEventArgs e);

    /// <summary>
    /// Arguments of the callback called when a message box closes
    /// </summary>
    public class MessageBoxEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Shows a text with an OK button; OK closes the box, then calls the callback
    /// </summary>
    public class GTPUMessageBox : Form
    {
        private MessageBoxEventHandler _callback;

        private GTPUMessageBox(MessageBoxEventHandler callback, string text)
        {
            _callback = callback;

            Label label = new Label();
            label.Name = "MsgBoxText";
            label.Text = text;
            label.Font = TpsFont.Font13;
            label.Location = new Point(10, 10);
            label.Size = new Size(280, 60);

            Button okBtn = new Button();
            okBtn.Name = "MsgBoxOkBtn";
            okBtn.Text = "OK";
            okBtn.Size = new Size(90, 30);
            okBtn.Location = new Point(105, 80);
            okBtn.Click += new EventHandler(_okBtn_Click);

            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.StartPosition = FormStartPosition.CenterParent;
            base.ClientSize = new Size(300, 120);
            base.Controls.Add(label);
            base.Controls.Add(okBtn);
        }

        /// <summary>
        /// Opens a box owned by the owner's form, where there is one, showing the text
        /// </summary>
        public static void Show(Control owner, MessageBoxEventHandler callback, string text)
        {
            GTPUMessageBox box = new GTPUMessageBox(callback, text);
            if (owner != null)
            {
                box.Owner = owner.FindForm();
            }
            box.Show();
        }

        private void _okBtn_Click(object sender, EventArgs e)
        {
            base.Close();
            if (_callback != null)
            {
                _callback(this, new MessageBoxEventArgs());
            }
        }
    }
}
