// Stand-in for the FlexPendant platform (DRAVEVIO.Robotics.Tps.Windows.Forms): the base
// control, fonts, button and text box, only as far as TPSBase calls them.
using System.Drawing;

namespace DRAVEVIO.Robotics.Tps.Windows.Forms
{
    /// <summary>
    /// Base of the platform's controls
    /// </summary>
    public class TpsControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The blue of headings and borders
        /// </summary>
        public static Color DRAVEVIO_BG_Head_B = Color.FromArgb(0, 62, 122);
    }

    /// <summary>
    /// The platform's fonts
    /// </summary>
    public class TpsFont
    {
        private static Font _font12b = new Font(FontFamily.GenericSansSerif, 12f, FontStyle.Bold);
        private static Font _font13 = new Font(FontFamily.GenericSansSerif, 13f);

        /// <summary>
        /// Gets the 12 pt bold font
        /// </summary>
        public static Font Font12b
        {
            get
            {
                return _font12b;
            }
        }

        /// <summary>
        /// Gets the 13 pt font
        /// </summary>
        public static Font Font13
        {
            get
            {
                return _font13;
            }
        }
    }

    /// <summary>
    /// The platform's button
    /// </summary>
    public class Button : System.Windows.Forms.Button
    {
    }

    /// <summary>
    /// The platform's text box
    /// </summary>
    public class TextBox : System.Windows.Forms.TextBox
    {
    }
}
