/*
 * Shows a number pad with OK and Cancel buttons in a bordered panel near the right edge of a
 * 640-pixel-wide area, and checks the entered number against optional min and max limits. The
 * constructor builds the child controls and points the pad at a hidden internal TextBox unless
 * Target is replaced. The paint handler draws the border and, when DisplayLimits is on, a limit
 * box, its title and the min and max rows; all of these share one vertical cursor, _yOffset. OK
 * parses the target text and either shows an out-of-range or invalid-value message or stores OK
 * and raises Closed. Cancel stores Cancel and raises Closed, and callers read DialogResult after
 * Closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using DRAVEVIO.Robotics.Dcl;
using DRAVEVIO.Robotics.Tps.Resources;
using DRAVEVIO.Robotics.Tps.Windows.Forms;

namespace DRAVEVIO.Robotics.Tps.Controls
{
    /// <summary>
    /// Summary description for NumPadWrapper.
    /// </summary>
    public class TpsCtrlNumPadWrapper : TpsControl
    {
        /// <summary>
        /// Invariant format is used both to parse the entered text and to print the limits, so the
        /// decimal separator is '.' whatever the current culture is.
        /// </summary>
        internal static NumberFormatInfo _nfi = NumberFormatInfo.InvariantInfo;

        private TpsResourceManager _tpsRM;

        private NumPad _numpad;
        private DRAVEVIO.Robotics.Tps.Windows.Forms.Button _okBtn;
        private DRAVEVIO.Robotics.Tps.Windows.Forms.Button _cancelBtn;
        private System.Windows.Forms.TextBox _txtBox;
        private string _limitTitleText;
        private Font _limitFont = TpsFont.Font12b;
        /// <summary>
        /// Running vertical cursor for the paint helpers; its resting value is the pad's top plus
        /// height plus 5, which is 10 + 200 + 5 = 215 with the layout set in InitializeComponent.
        /// </summary>
        private int _yOffset;

        private double _minVal;
        private string _minText = string.Empty;
        /// <summary>
        /// Until Min and Max are set, the accepted range is 0 to 12; if Min is set above Max, no
        /// value passes the check.
        /// </summary>
        private double _maxVal = 12.0;
        private string _maxText = string.Empty;

        private int _borderWidth = 1;
        private Color _borderColor = TpsControl.DRAVEVIO_BG_Head_B;

        private bool _displayLimits;

        private SolidBrush _brush;
        private Pen _pen;
        /// <summary>
        /// Starts as Cancel, so reading DialogResult before either button is pressed gives Cancel.
        /// </summary>
        private DialogResult _result = DialogResult.Cancel;

        /// <summary>
        /// Kept as a field so the same delegate is passed to every out-of-range message box;
        /// Dispose clears it.
        /// </summary>
        private MessageBoxEventHandler _msgBoxEventHandler;

        /// <summary>
        /// Both click handlers invoke this directly, so a subscriber must be attached before either
        /// button can be pressed.
        /// </summary>
        public event System.EventHandler Closed;

        public TpsCtrlNumPadWrapper()
        {
            try
            {
                _brush = new SolidBrush(Color.Black);
                _pen = new Pen(TpsControl.DRAVEVIO_BG_Head_B);

                _tpsRM = new TpsResourceManager();
                // _tpsRM must exist before InitializeComponent runs, because the button captions
                // are read from it there.
                _limitTitleText = _tpsRM.GetString("NPWRPR_TXT_LIMITS");
                _minText = _tpsRM.GetString("VIEWSPOT_TXT_MIN");
                _maxText = _tpsRM.GetString("VIEWSPOT_TXT_MAX");

                _msgBoxEventHandler = new MessageBoxEventHandler(OutOfRangeCallback);

                InitializeComponent();
                // Runs after InitializeComponent because it sets names on the child controls
                // created there.
                ABBinit();

                _numpad.Target = _txtBox;
                _yOffset = (_numpad.Top + _numpad.Height + 5); // Space for title
                base.Name = "NumPadWrp";
            }
            catch (GeneralException gex)
            {
                // GeneralException goes through ReThrowException, and any other exception is
                // passed to GenerateException.
                ExceptionHelp.ReThrowException(this, "TpsCtrlNumPadWrapper", gex);
            }
            catch (Exception ex)
            {
                ExceptionHelp.GenerateException(this, "TpsCtrlNumPadWrapper", ex);
            }
        }

        /// <summary>
        /// Gets and sets the target System.Windows.Forms.Control object which the NumPad object will update
        /// </summary>
        public System.Windows.Forms.Control Target
        {
            get
            {
                // No separate storage; the wrapper reads and writes the pad's own target.
                return _numpad.Target;
            }
            set
            {
                _numpad.Target = value;
            }
        }

        /// <summary>
        /// Gets TextBoxWrapper object which is the target of NumPad Object
        /// </summary>
        public TextBoxWrapper TargetWrapper
        {
            get
            {
                return _numpad.TargetWrapper;
            }
        }

        /// <summary>
        /// Set and get for limits title
        /// </summary>
        public string LimitTitleText
        {
            get
            {
                return _limitTitleText;
            }
            set
            {
                _limitTitleText = value;
            }
        }

        /// <summary>
        /// Set and get font used for title text
        /// </summary>
        public System.Drawing.Font LimitFont
        {
            get
            {
                return _limitFont;
            }
            set
            {
                _limitFont = value;
            }
        }

        /// <summary>
        /// Set and get min value
        /// </summary>
        public double Min
        {
            get
            {
                return _minVal;
            }
            set
            {
                _minVal = value;
            }
        }

        /// <summary>
        /// Set and get max value
        /// </summary>
        public double Max
        {
            get
            {
                return _maxVal;
            }
            set
            {
                _maxVal = value;
            }
        }

        /// <summary>
        /// Set value to True/False to show text box with Limits
        /// </summary>
        public bool DisplayLimits
        {
            get
            {
                return _displayLimits;
            }
            set
            {
                try
                {
                    _displayLimits = value;

                    // Move OK and cancel buttons down to give space for limit info
                    if (_displayLimits == true)
                    {
                        // With limits shown, the buttons drop from y 220 to 286 and the panel
                        // grows from 267 to 323 high, leaving room for the 55-pixel limit box
                        // below the pad.
                        _cancelBtn.Location = new System.Drawing.Point(120, 286);
                        _okBtn.Location = new System.Drawing.Point(10, 286);
                        // Width stays 210 in both layouts, so x is 640 - 210 - 1 = 429 whether
                        // Location is set before or after Size.
                        base.Location = new System.Drawing.Point(640 - base.Width - 1, 24);
                        base.Size = new System.Drawing.Size(210, 323);
                    }
                    else
                    {
                        _okBtn.Location = new System.Drawing.Point(10, 220);
                        _cancelBtn.Location = new System.Drawing.Point(110, 220);
                        base.Size = new System.Drawing.Size(210, 267);
                        base.Location = new System.Drawing.Point(640 - base.Width - 1, 80);
                    }
                    // The pad itself is never moved, so the cursor goes back to just below it,
                    // 215.
                    _yOffset = (_numpad.Top + _numpad.Height + 5);

                    // Forces a repaint so the limit box appears or disappears at once.
                    base.Invalidate();
                }
                catch (System.Exception ex)
                {
                    ExceptionHelp.GenerateException(this, "set DisplayLimits", ex);
                }
            }
        }

        /// <summary>
        /// Gets and sets the ExPonentFormatButton of the Numpad
        /// When this property is set to true an additional "Exp" button is displayed
        /// which will add Exponent to the number on the TextBox.
        /// </summary>
        public bool ExponentFormatButton
        {
            get
            {
                return _numpad.ExponentFormatButton;
            }
            set
            {
                _numpad.ExponentFormatButton = value;
            }
        }

        /// <summary>
        /// Gets and sets the EnablePoint property of the Numpad
        /// When this property is set to true the "Point" button is enabled on the
        /// TextBox which will add a point (.) on the Text window.
        /// </summary>
        public bool EnablePoint
        {
            get
            {
                return _numpad.EnablePoint;
            }
            set
            {
                _numpad.EnablePoint = value;
            }
        }

        /// <summary>
        /// Gets and set the EnableSign
        /// When this property set to true the "+/-" button is enabled on the
        /// TextBox which will alternatively add the "+" or "-" sign before the number on the Text window
        /// </summary>
        public bool EnableSign
        {
            get
            {
                return _numpad.EnableSign;
            }
            set
            {
                _numpad.EnableSign = value;
            }
        }

        public DialogResult DialogResult
        {
            get
            {
                return _result;
            }
        }

        /// <summary>
        /// Catch and return to event that result in MessageBox
        /// </summary>
        private void OutOfRangeCallback(object sender, MessageBoxEventArgs e)
        {
            try
            {
                // The target may be either TextBox type, each with its own SelectAll; any other
                // control type only receives focus.
                if (_numpad.Target is System.Windows.Forms.TextBox)
                {
                    ((System.Windows.Forms.TextBox)_numpad.Target).SelectAll();
                }

                else if (_numpad.Target is DRAVEVIO.Robotics.Tps.Windows.Forms.TextBox)
                {
                    ((DRAVEVIO.Robotics.Tps.Windows.Forms.TextBox)_numpad.Target).SelectAll();

                }

                // Returns focus to the target with the rejected text selected, so the user can
                // enter a new value.
                _numpad.Target.Focus();
            }
            catch (System.Exception ex)
            {
                ExceptionHelp.HandleException(this, "OutOfRangeCallback", ex);
            }
        }


        /// <summary>
        /// Runs after _WriteLimitTitle has moved the cursor down 15: with the cursor at 215, min is
        /// drawn at y 230 and max one measured text height lower, labels at x 20 and values at x
        /// 60.
        /// </summary>
        private void _WriteLimits(PaintEventArgs pe)
        {
            try
            {
                _brush.Color = this.ForeColor;
				if (_displayLimits == true)
				{
					SizeF textSize = pe.Graphics.MeasureString(_minText, _limitFont);
					int x = 60;
					pe.Graphics.DrawString(_minText, _limitFont, _brush, 20, _yOffset);
					// The "f" format with invariant info gives two decimals, so a max of 12 prints
					// as "12.00".
					pe.Graphics.DrawString(_minVal.ToString("f", _nfi), _limitFont, _brush, x, _yOffset);

					_yOffset += System.Convert.ToInt32(textSize.Height);
					pe.Graphics.DrawString(_maxText, _limitFont, _brush, 20, _yOffset);
					pe.Graphics.DrawString(this._maxVal.ToString("f", _nfi), _limitFont, _brush, x, _yOffset);

					// Offset the keypad controls after limits
                    _yOffset = (_numpad.Top + _numpad.Height + 5);
				}
                else
                {
                    _yOffset = (_numpad.Top + _numpad.Height + 5); 
                }
            }
            catch (System.Exception ex)
            {
                ExceptionHelp.GenerateException(this, "_WriteLimits", ex);
            }
        }

        /// <summary>
        /// Centres the title on the top edge of the limit box; for a title 20 pixels high with the
        /// cursor at 215, the text starts at y 205.
        /// </summary>
        private void _WriteLimitTitle(PaintEventArgs pe)
        {
            try
            {
                SizeF textSize = pe.Graphics.MeasureString(this._limitTitleText, _limitFont);
                int yCenterOffset = (int)(_yOffset - textSize.Height / 2.0f);

                // Clear alpha rect under title
                const int rectYexpand = 2;
                // The rectangle starts at x 12 and is padded 2 pixels on each side; filling it
                // with the back colour erases the box line behind the title.
                Rectangle rect = new Rectangle(12, yCenterOffset - rectYexpand, (int)textSize.Width + 2 * rectYexpand,
                                               (int)textSize.Height + 2 * rectYexpand);
                _brush.Color = this.BackColor;
                pe.Graphics.FillRectangle(_brush, rect);

                _brush.Color = this.ForeColor;
                pe.Graphics.DrawString(this._limitTitleText, this._limitFont, _brush, 15, yCenterOffset);
                // Moves the cursor down so the limit rows start inside the box rather than on its
                // edge.
                _yOffset += 15;
            }
            catch (System.Exception ex)
            {
                ExceptionHelp.GenerateException(this, "_WriteLimitTitle", ex);
            }
        }

        private void _DrawLimitSquare(PaintEventArgs pe)
        {
            try
            {
                // Drawn at the current cursor, 190 by 55 pixels from x 10; this must happen before
                // the title so the title's filled background can cover part of its top line.
                pe.Graphics.DrawRectangle(_pen, 10, _yOffset, 190, 55);
            }
            catch (System.Exception ex)
            {
                ExceptionHelp.GenerateException(this, "_DrawLimitSquare", ex);
            }
        }

        private void _drawBorder(PaintEventArgs pe)
        {
            try
            {
                int yOffSet = 0;

                // The shared brush is recoloured here and again by the limit helpers, so each
                // helper sets its own colour before drawing.
                _brush.Color = _borderColor;

                // Border at top
                pe.Graphics.FillRectangle(_brush, 0, yOffSet, base.Width, _borderWidth);

                // Border at right
                pe.Graphics.FillRectangle(_brush, base.Width - _borderWidth, yOffSet, _borderWidth, base.Height);

                // Border at bottom
                pe.Graphics.FillRectangle(_brush, 0, base.Height - _borderWidth, base.Width, _borderWidth);

                // border at left
                pe.Graphics.FillRectangle(_brush, 0, yOffSet, _borderWidth, base.Height);
            }
            catch (System.Exception ex)
            {
                ExceptionHelp.HandleException(this, "_drawBorder", ex);
            }
        }

        private void NumPadWrapper_Paint(object sender, PaintEventArgs pe)
        {
            try
            {
                _drawBorder(pe);

                if (_displayLimits == true)
                {
                    // Order matters: box first, then the title, which paints over the box edge and
                    // moves the cursor, then the limits, which use the cursor and reset it.
                    _DrawLimitSquare(pe);
                    _WriteLimitTitle(pe);
                    _WriteLimits(pe);
                }
            }
            catch (System.Exception ex)
            {
                ExceptionHelp.HandleException(this, "NumPadWrapper_Paint", ex);
            }
        }

        /// <summary>
        /// Raises event and returns passed Target Control which is updated by NumPad object
        /// </summary>
        private void _okBtn_Click(object sender, EventArgs e)
        {
            try
            {

                // Empty or non-numeric text raises FormatException, and a number too large for a
                // double can raise OverflowException; both are caught below.
                double value = Convert.ToDouble(_numpad.Target.Text, _nfi);
                // Both bounds are inclusive: with 0 to 12, 12 is accepted and 12.01 is not.
                bool withinLimits = (value >= _minVal) && (value <= this._maxVal);
                // A value outside the range is rejected only while limits are displayed; with
                // DisplayLimits off, any parsable number is accepted.
                if (withinLimits == false & _displayLimits == true)
                {
                    // The dialog stays open and _result is unchanged; the callback selects the
                    // target text again after the message is closed.
                    GTPUMessageBox.Show(this.Parent, this._msgBoxEventHandler, _tpsRM.GetString("NPWRPR_TXT_VALOOR"));
                }
                else
                {
                    _result = DialogResult.OK;
           
                    // Raise Closed event.
                    Closed(this, EventArgs.Empty);
                }
            }
            catch (OverflowException ex)
            {
                ExceptionHelp.TraceHandledSystemExceptions(this, "_okBtn_Click", ex, "handle overflow exception");
                // An overflow is reported with the same out-of-range message and callback.
                GTPUMessageBox.Show(this.Parent, this._msgBoxEventHandler, _tpsRM.GetString("NPWRPR_TXT_VALOOR"));
            }
            catch (FormatException ex)
            {
                ExceptionHelp.TraceHandledSystemExceptions(this, "_okBtn_Click", ex, "handle format exception");
                // No callback is passed here, so the text is not selected again after the
                // invalid-value message.
                GTPUMessageBox.Show(this.Parent, null, _tpsRM.GetString("NPWRPR_TXT_INVALVAL"));
            }
            catch (Exception ex)
            {
                ExceptionHelp.HandleException(this, "_okBtn_Click", ex);
            }
        }

        /// <summary>
        /// Sets the result to Cancel and raises event
        /// </summary>
        private void _cancelBtn_Click(object sender, EventArgs e)
        {
            try
            {
                _result = DialogResult.Cancel;
                // Raise closed event.
                Closed(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                ExceptionHelp.HandleException(this, "_cancelBtn_Click", ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // The IsDisposed check stops a second Dispose call from disposing the brush and
                // pen again.
                if (!base.IsDisposed)
                {
                    if (disposing)
                    {
                        _brush.Dispose();
                        _pen.Dispose();
                        _msgBoxEventHandler = null;
                    }
                    base.Dispose(disposing);
                }
            }
            catch (Exception ex)
            {
                ExceptionHelp.GenerateException(this, "Dispose", ex);
            }
        }

        /// <summary>
        /// Sets up the same layout as the DisplayLimits false branch: pad at (10, 10), buttons at y
        /// 220, panel 210 by 267 at x 429. The internal TextBox is created but never added to
        /// Controls.
        /// </summary>
        private void InitializeComponent()
        {
            try
            {
                _numpad = new NumPad();
                _numpad.Size = new System.Drawing.Size(195, 200);
                _numpad.Location = new System.Drawing.Point(10, 10);
                _numpad.ExponentFormatButton = false;

                _okBtn = new DRAVEVIO.Robotics.Tps.Windows.Forms.Button();
                _okBtn.Font = TpsFont.Font13;
                _okBtn.Size = new System.Drawing.Size(90, 30);
                _okBtn.Location = new System.Drawing.Point(10, 220);
                _okBtn.Text = _tpsRM.GetString("COMMON_TXT_OK");
                _okBtn.Click += new System.EventHandler(this._okBtn_Click);

                _cancelBtn = new DRAVEVIO.Robotics.Tps.Windows.Forms.Button();
                _cancelBtn.Font = TpsFont.Font13;
                _cancelBtn.Size = new System.Drawing.Size(90, 30);
                _cancelBtn.Location = new System.Drawing.Point(110, 220);
                _cancelBtn.Text = _tpsRM.GetString("COMMON_TXT_CANCEL");
                _cancelBtn.Click += new System.EventHandler(this._cancelBtn_Click);

                _txtBox = new System.Windows.Forms.TextBox();

                base.Size = new System.Drawing.Size(210, 267);
                base.Location = new System.Drawing.Point(640 - base.Width - 1, 80);
                this.Paint += new PaintEventHandler(NumPadWrapper_Paint);

                base.Controls.Add(_numpad);
                base.Controls.Add(_okBtn);
                base.Controls.Add(_cancelBtn);
            }
            catch (System.Exception ex)
            {
                ExceptionHelp.GenerateException(this, "InitializeComponent", ex);
            }
        }

        /// <summary>
        /// These names are set on the children, and the constructor names the wrapper "NumPadWrp".
        /// </summary>
        private void ABBinit()
        {
            _okBtn.Name = "NumPadWrpOkBtn";
            _cancelBtn.Name = "NumPadWrpCanBtn";
            _numpad.Name = "NumPadWrpPan";
        }
    }
}
