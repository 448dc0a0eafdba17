using System;
using System.Drawing;
using DPI.Controls.Buttons;

namespace DPI.Task.Divider
{
    public partial class DividerTaskView
    {
        // Setpoint button over the function area: shows the step, opens the divider parameters.
        private bcBase bcSetpoint = new bcBase();

        /// <summary>
        /// Index of the setpoint now sent, 0 to divisions - 1.
        /// </summary>
        public uint TargetCount;

        protected override void OnLoad(EventArgs e)
        {
            bcSetpoint.DkButtonSize = bcBase.E_BUTTON_SIZE.PEAK;
            bcSetpoint.BackColor = Color.FromArgb(198, 222, 255);
            bcSetpoint.Location = new Point(4, 194);
            bcSetpoint.Size = new Size(395, 74);
            bcSetpoint.DkL2Location = new Point(7, 34);
            bcSetpoint.DkL2Size = new Size(384, 30);
            bcSetpoint.DkL2Visible = true;
            bcSetpoint.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(DisplayParameterEntry);
            Controls.Add(bcSetpoint);
            bcSetpoint.BringToFront();
            base.OnLoad(e);
        }
    }
}
