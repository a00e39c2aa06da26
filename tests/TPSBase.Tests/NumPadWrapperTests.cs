/*
 * Tests a TpsCtrlNumPadWrapper by clicking its own buttons, found by name inside it, then checking
 * the target text, DialogResult, the number of Closed events and any message box it opens. xUnit
 * builds a new instance per test, so each test gets a fresh form, shown in the constructor and
 * disposed in Dispose. Test parallelization is off for the assembly, so these forms are not shown
 * at the same time.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DRAVEVIO.Robotics.Tps.Controls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TPSBase.Tests
{
    /// <summary>
    /// Drives a TpsCtrlNumPadWrapper on a shown Form by pressing its own buttons
    /// </summary>
    public class NumPadWrapperTests : IDisposable
    {
        private Form _form = new Form();
        private TextBox _target = new TextBox();
        private TpsCtrlNumPadWrapper _wrapper = new TpsCtrlNumPadWrapper();
        private int _closedCount;

        public NumPadWrapperTests()
        {
            _wrapper.Target = _target;
            _wrapper.Closed += delegate { _closedCount++; };
            _form.Controls.Add(_target);
            _form.Controls.Add(_wrapper);
            _form.Show();
            // Handles the window messages queued by Show before any test clicks.
            Application.DoEvents();
        }

        public void Dispose()
        {
            _form.Dispose();
        }

        private void Press(params string[] keys)
        {
            Control pad = _wrapper.Controls["NumPadWrpPan"];
            foreach (string key in keys)
            {
                // Keys are matched by their text, and First throws if the keypad has no such key.
                pad.Controls.Cast<Button>().First(b => b.Text == key).PerformClick();
            }
        }

        private void PressOk()
        {
            ((Button)_wrapper.Controls["NumPadWrpOkBtn"]).PerformClick();
            // Handles the messages queued by the OK click before the test checks its effects.
            Application.DoEvents();
        }

        private Form OwnedMessageBox()
        {
            // Single throws unless there is exactly one owned form. The message box is found here
            // because it takes the owner's form as its Owner.
            return _form.OwnedForms.Single();
        }

        [Fact]
        public void KeysTypeIntoTarget()
        {
            // The keys 1, 2, . and 5 type 12.5 at the caret. +/- adds the minus and moves the
            // caret one place right, so the caret stays at the end and <- removes the 5.
            Press("1", "2", ".", "5", "+/-");
            Assert.Equal("-12.5", _target.Text);
            Press("<-");
            Assert.Equal("-12.", _target.Text);

            _wrapper.EnablePoint = false;
            _wrapper.ExponentFormatButton = true;
            // The disabled point key is expected to type nothing, while the Exp key, now shown,
            // types E.
            Press(".", "Exp");
            Assert.Equal("-12.E", _target.Text);
        }

        [Fact]
        public void OkAcceptsValueWithinLimits()
        {
            _wrapper.DisplayLimits = true;
            _wrapper.Min = 0;
            _wrapper.Max = 100;
            Press("4", "2");
            PressOk();
            Assert.Equal(DialogResult.OK, _wrapper.DialogResult);
            Assert.Equal(1, _closedCount);
        }

        [Fact]
        public void OkAcceptsAnyValueWithoutLimits()
        {
            // Max is set but DisplayLimits is not, and 500 is still expected to be accepted.
            _wrapper.Max = 100;
            Press("5", "0", "0");
            PressOk();
            Assert.Equal(DialogResult.OK, _wrapper.DialogResult);
            Assert.Equal(1, _closedCount);
        }

        [Fact]
        public void OkOutOfRangeShowsMessageAndSelectsText()
        {
            _wrapper.DisplayLimits = true;
            _wrapper.Max = 100;
            Press("5", "0", "0");
            PressOk();
            Form box = OwnedMessageBox();
            Assert.Equal("Value out of range", box.Controls["MsgBoxText"].Text);
            Assert.Equal(0, _closedCount);
            // While the box is open, the wrapper has not closed and its DialogResult is Cancel.
            Assert.Equal(DialogResult.Cancel, _wrapper.DialogResult);

            ((Button)box.Controls["MsgBoxOkBtn"]).PerformClick();
            // Closing the box is expected to select all three characters of 500.
            Assert.Equal(3, _target.SelectionLength);
        }

        [Fact]
        public void OkWithoutNumberShowsInvalidValue()
        {
            PressOk();
            Assert.Equal("Invalid value", OwnedMessageBox().Controls["MsgBoxText"].Text);
            Assert.Equal(0, _closedCount);
        }

        [Fact]
        public void OkOverflowShowsOutOfRangeWithoutLimits()
        {
            _wrapper.ExponentFormatButton = true;
            // 1E999 is expected to be reported out of range even though no limits are displayed.
            Press("1", "Exp", "9", "9", "9");
            PressOk();
            Assert.Equal("Value out of range", OwnedMessageBox().Controls["MsgBoxText"].Text);
            Assert.Equal(0, _closedCount);
        }

        [Fact]
        public void CancelClosesWithCancel()
        {
            Press("4", "2");
            PressOk();
            ((Button)_wrapper.Controls["NumPadWrpCanBtn"]).PerformClick();
            Assert.Equal(DialogResult.Cancel, _wrapper.DialogResult);
            // Closed is counted once for OK and again for Cancel.
            Assert.Equal(2, _closedCount);
        }

        [Fact]
        public void DisplayLimitsMakesRoomForLimitsBox()
        {
            Control ok = _wrapper.Controls["NumPadWrpOkBtn"];
            Control cancel = _wrapper.Controls["NumPadWrpCanBtn"];
            Assert.Equal("OK", ok.Text);
            Assert.Equal("Cancel", cancel.Text);

            _wrapper.DisplayLimits = true;
            Assert.Equal(new System.Drawing.Point(10, 286), ok.Location);
            Assert.Equal(new System.Drawing.Point(120, 286), cancel.Location);
            // Turning limits on moves the buttons down by 66. It also makes the wrapper 323 high
            // instead of 267 and moves its top from 80 to 24, so its bottom stays at 347.
            Assert.Equal(new System.Drawing.Rectangle(429, 24, 210, 323), _wrapper.Bounds);

            _wrapper.DisplayLimits = false;
            Assert.Equal(new System.Drawing.Point(10, 220), ok.Location);
            Assert.Equal(new System.Drawing.Point(110, 220), cancel.Location);
            Assert.Equal(new System.Drawing.Rectangle(429, 80, 210, 267), _wrapper.Bounds);
        }
    }
}
