namespace DPI.Controls.Buttons
{
    /// <summary>
    /// Designer switches for the parts of the button: the main text, the second text, the icon
    /// and the grey icon used while disabled. All are shown unless switched off.
    /// </summary>
    public partial class ButtonControl
    {
        private bool bL1Visible = true;
        private bool bL2Visible = true;
        private bool bPB1Visible = true;
        private bool bPBGreyVisible = true;

        public bool DkL1Visible
        {
            get { return bL1Visible; }
            set { bL1Visible = value; Invalidate(); }
        }

        public bool DkL2Visible
        {
            get { return bL2Visible; }
            set { bL2Visible = value; Invalidate(); }
        }

        public bool DkPB1Visible
        {
            get { return bPB1Visible; }
            set { bPB1Visible = value; Invalidate(); }
        }

        public bool DkPBGreyVisible
        {
            get { return bPBGreyVisible; }
            set { bPBGreyVisible = value; Invalidate(); }
        }
    }
}
