/*
 * Lets the user enable or disable the USB pseudo hash tag from two rows. The chosen row index is
 * sent to the instrument, with row 0 meaning Enabled and row 1 meaning Disabled, and the page then
 * returns to the USB settings page.
 */
using DPI.View;

namespace DPI.GlobalSetup.Supervisor.Comms
{
    internal class USBPesudoRangeHashParameters : DPI.Classes.BaseParameters
    {
        public USBPesudoRangeHashParameters(int selected_parameter)
            : base(selected_parameter)
        {
            // all supervisor comms parameters are the same
            PEV.iNumberOfParameters = 2;

            PEV.lTitle.Text = (string)DView.CurrentLanguageTable["ID_USB"];
            PEV.sDescription[0] = (string)DView.CurrentLanguageTable["ID_RS232_PESUDO_HASH_TAG"];
            PEV.sDescription[1] = (string)DView.CurrentLanguageTable["ID_RS232_PESUDO_HASH_TAG"];
            
            Initialise();
        }

        protected override void GetData()
        {
            PEV.sData[0] = (string)DView.CurrentLanguageTable["ID_ENABLED"];
            PEV.sData[1] = (string)DView.CurrentLanguageTable["ID_DISABLED"];
            
        }

        /// <summary>
        /// Replaces the base formatting so that each label shows only its value text, Enabled or
        /// Disabled, instead of the shared description; label i takes sData[i] in the order the
        /// labels are listed.
        /// </summary>
        public override void FormatLabelsHandler()
        {
            int i = 0;
            foreach (Controls.ClickLabel Item in PEV.LabelItems)
            {
                Item.Text = PEV.sData[i];
                ++i;
            }
        }

        public override void ModifyHandler()
        {
            int sel = PEV.iSelectedParameter;
            // The row index is sent as is: 0 for Enabled and 1 for Disabled.
            Program.MyInstrument.SetUSBPseudoHashTag(sel);
            BackHandler(string.Empty);
        }

        public override void BackHandler(string s)
        {
            // Returns to the USB settings page with row 0 selected.
            Program.mMainView.ShowParametersPage(new USBParameters(0));
        }
    }
}
