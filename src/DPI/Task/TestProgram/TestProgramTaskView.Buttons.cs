/*
 * Adds the task view's four extra buttons when it loads, setting each one's size style, position,
 * colour and click handler, then runs the base OnLoad.
 */
using System;
using System.Drawing;
using DPI.Controls.Buttons;

namespace DPI.Task.TestProgram
{
    public partial class TestProgramTaskView
    {
        // Setpoint/status line over the function area, Run (decrement) and Step (increment)
        // beside it, and the control button that this task hides.
        private bcBase bcSetpoint = new bcBase();
        private bcBase bcDecrement = new bcBase();
        private bcBase bcIncrement = new bcBase();
        private bcBase bcControl = new bcBase();

        protected override void OnLoad(EventArgs e)
        {
            Place(bcSetpoint, bcBase.E_BUTTON_SIZE.PEAK, 4, 194, 318, 74, DisplayParameterEntry);
            Place(bcDecrement, bcBase.E_BUTTON_SIZE.NUMERAL_WITH_ICON, 326, 194, 74, 74, DoDecrement);
            Place(bcIncrement, bcBase.E_BUTTON_SIZE.NUMERAL_WITH_ICON, 404, 194, 74, 74, DoIncrement);
            Place(bcControl, bcBase.E_BUTTON_SIZE.NUMERAL_WITH_ICON, 404, 116, 74, 74, DisplayControlSetupMenu);
            // The base OnLoad runs after the buttons are added, so they are already in Controls
            // when it runs.
            base.OnLoad(e);
        }

        /// <summary>
        /// Styles one button, hooks the given handler to ClickedItem and adds the button to this
        /// view; BringToFront keeps it above controls added earlier at the same place.
        /// </summary>
        private void Place(bcBase b, bcBase.E_BUTTON_SIZE size, int x, int y, int w, int h, EventHandler click)
        {
            b.DkButtonSize = size;
            b.BackColor = Color.FromArgb(198, 222, 255);
            b.Location = new Point(x, y);
            b.Size = new Size(w, h);
            b.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(click);
            Controls.Add(b);
            b.BringToFront();
        }
    }
}
