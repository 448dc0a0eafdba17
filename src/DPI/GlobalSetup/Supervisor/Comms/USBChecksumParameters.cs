/*
 * Lets the user choose the USB checksum setting as Off, On or Auto from three rows that share one
 * label. The selected row index, 0, 1 or 2, is passed straight to the instrument, and both Enter
 * and Back return to the USB settings page.
 */
using DPI.View;

namespace DPI.GlobalSetup.Supervisor.Comms
{
    internal class USBChecksumParameters : DPI.Classes.BaseParameters
    {
        public USBChecksumParameters(int selected_parameter)
            : base(selected_parameter)
        {
            // all supervisor comms parameters are the same
            PEV.lTitle.Text = (string)DView.CurrentLanguageTable["ID_USB"];
            // The row order fixes the values sent: row 0 is Off, row 1 is On and row 2 is Auto, as
            // set in GetData.
            PEV.iNumberOfParameters = 3;
            PEV.sDescription[0] = (string)DView.CurrentLanguageTable["ID_CHECKSUM"];
            PEV.sDescription[1] = (string)DView.CurrentLanguageTable["ID_CHECKSUM"];
            PEV.sDescription[2] = (string)DView.CurrentLanguageTable["ID_CHECKSUM"];
            
            Initialise();
        }

        protected override void GetData()
        {
            PEV.sData[0] = (string)DView.CurrentLanguageTable["ID_OFF"];
            PEV.sData[1] = (string)DView.CurrentLanguageTable["ID_ON"];
            PEV.sData[2] = (string)DView.CurrentLanguageTable["ID_AUTO"];
            
        }


        public override void ModifyHandler()
        {
            int sel = PEV.iSelectedParameter;
            // The row index itself is the setting sent to the instrument.
            Program.MyInstrument.SetUSBChecksum(sel);
            BackHandler(string.Empty);
        }

        public override void BackHandler(string s)
        {
            // Returns to the USB settings page with row 3 selected, whether or not a value was
            // chosen.
            Program.mMainView.ShowParametersPage(new USBParameters(3));
        }
    }
}
