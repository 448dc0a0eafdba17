/*
 * Lets the user pick the USB line terminator from three rows: CR, LF and CR LF. The row index (0,
 * 1 or 2) is stored as the terminator code, and USBParameters.GetData decodes it in the same
 * order. Choosing a row saves it and goes back to the USB settings page.
 */
using System;
using Utils.MessageBoxExLib;
using DPI.Classes;
using DPI.Utilities;
using DPI.Controls;

namespace DPI
{
    namespace GlobalSetup
    {
        namespace Supervisor
        {
            namespace Comms
            {
                internal class USBTerminatorParameters : DPI.Classes.BaseParameters
                {
                    #region Constructors (1)

                    public USBTerminatorParameters(int selected_parameter)
                        : base(selected_parameter)
                    {

                        PEV.lTitle.Text = View.DView.CurrentLanguageTable[GC.ID_USB] as string;

                        // There are three rows sharing the Terminator description; the row text
                        // comes from GetData.
                        PEV.iNumberOfParameters = 3;

                        PEV.sDescription[0] = View.DView.CurrentLanguageTable[GC.ID_TERMINATOR] as string;
                        PEV.sDescription[1] = View.DView.CurrentLanguageTable[GC.ID_TERMINATOR] as string;
                        PEV.sDescription[2] = View.DView.CurrentLanguageTable[GC.ID_TERMINATOR] as string;

                        Initialise();
                    }

                    #endregion Constructors

                    #region Methods (3)

                    protected override void GetData()
                    {
                        PEV.sData[0] = View.DView.CurrentLanguageTable[GC.ID_CR] as string;
                        PEV.sData[1] = View.DView.CurrentLanguageTable[GC.ID_LF] as string;
                        PEV.sData[2] = View.DView.CurrentLanguageTable[GC.ID_CR_LF] as string;
                    }

                    public override void ModifyHandler()
                    {
                        int iSelectedItem = PEV.iSelectedParameter;

                        // The index is stored as it stands, and it comes from the three rows on
                        // this page.
                        Program.MyInstrument.SetUSBTerminator(iSelectedItem);

                        BackHandler(string.Empty);
                    }

                    public override void BackHandler(string s)
                    {
                        // Passes 1, the Terminator row's index on the USB summary page.
                        Program.mMainView.ShowParametersPage(new USBParameters(1));
                    }

                    #endregion Methods
                }
            }
        }
    }
}
