/*
 * Opens a 640x480 form holding a platform text box and a TpsCtrlNumPadWrapper that edits it, with
 * limits 0 to 100 displayed. When the wrapper closes, its DialogResult and the typed text are
 * written to the console and the form is closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DRAVEVIO.Robotics.Tps.Controls;

namespace Example
{
    /// <summary>
    /// A 640x480 window in which a number is typed into a text box on the numpad wrapper
    /// </summary>
    public class Program
    {
        [STAThread]
        public static void Main()
        {
            Form form = new Form();
            form.ClientSize = new Size(640, 480);
            form.Text = "TPSBase example";

            DRAVEVIO.Robotics.Tps.Windows.Forms.TextBox textBox = new DRAVEVIO.Robotics.Tps.Windows.Forms.TextBox();
            textBox.Location = new Point(20, 24);
            textBox.Width = 200;

            TpsCtrlNumPadWrapper numPad = new TpsCtrlNumPadWrapper();
            numPad.Target = textBox;
            numPad.DisplayLimits = true;
            numPad.Min = 0;
            numPad.Max = 100;
            // Closing the form here makes Application.Run return, so closing the wrapper ends the
            // program.
            numPad.Closed += delegate
            {
                Console.WriteLine(numPad.DialogResult + " " + textBox.Text);
                form.Close();
            };

            form.Controls.Add(textBox);
            form.Controls.Add(numPad);
            Application.Run(form);
        }
    }
}
