/*
 * Shows the USB mode choice as a two-row pick list, with mass storage device at row 0 and
 * communications at row 1. The chosen row index is written to the instrument as the USB mode. The
 * constructor fills the shared parameter-entry view directly in a fixed order: row count, title,
 * descriptions and label visibility, then row texts, the current mode as the selection,
 * highlighting and label text. Choosing a row and going back both return to the USB settings page.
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
                internal class USBModeParameters : DPI.Classes.BaseParameters
                {
                    #region Constructors (1)

                    public USBModeParameters(int selected_parameter)
                        : base(selected_parameter)
                    {
                        Program.mMainView.mParameterEntry.iNumberOfParameters = 2;

                        Program.mMainView.mParameterEntry.lTitle.Text = View.DView.CurrentLanguageTable[GC.ID_USB_PARAMETERS] as string;
                        Program.mMainView.mParameterEntry.sDescription[0] = View.DView.CurrentLanguageTable[GC.ID_MODE] as string;
                        Program.mMainView.mParameterEntry.sDescription[1] = View.DView.CurrentLanguageTable[GC.ID_MODE] as string;

                        Program.mMainView.mParameterEntry.LabelItems[0].Visible = true;
                        Program.mMainView.mParameterEntry.LabelItems[1].Visible = true;
                        Program.mMainView.mParameterEntry.LabelItems[2].Visible = false;
                        Program.mMainView.mParameterEntry.LabelItems[3].Visible = false;
                        Program.mMainView.mParameterEntry.LabelItems[4].Visible = false;
                        Program.mMainView.mParameterEntry.LabelItems[5].Visible = false;

                        // GetData must run before FormatLabels, because FormatLabels copies sData
                        // into the label texts. The selection given to the base constructor is
                        // replaced by the mode read from the USB object, so the highlighted row is
                        // the active mode (0 mass storage, 1 communications).
                        GetData();
                        int which = Program.mUsb.GetUSBMode();
                        Program.mMainView.mParameterEntry.iSelectedParameter = which;
                        Program.mMainView.mParameterEntry.WhichParameterToHighlight();
                        FormatLabels();
                    }

                    #endregion Constructors

                    #region Methods (4)

                    protected override void GetData()
                    {
                        Program.mMainView.mParameterEntry.sData[0] = View.DView.CurrentLanguageTable[GC.ID_MASS_STORAGE_DEVICE] as string;
                        Program.mMainView.mParameterEntry.sData[1] = View.DView.CurrentLanguageTable[GC.ID_COMMUNICATIONS] as string;
                    }

                    public void FormatLabels()
                    {
                        int iCnt = 0;

                        // Each label gets only its data string, without the description and " = "
                        // used on the USB summary page, because both rows carry the same Mode
                        // description.
                        foreach (ClickLabel o in Program.mMainView.mParameterEntry.LabelItems)
                        {
                            o.Text = Program.mMainView.mParameterEntry.sData[iCnt];
                            iCnt++;
                        }
                    }

                    public override void BackHandler(string str)
                    {
                        // Passing 0 matches the Mode row's index on the USB summary page.
                        Program.mMainView.ShowParametersPage(new USBParameters(0));
                    }

                    public override void ModifyHandler()
                    {
                        // The row index is used as the mode value in GetData order, which matches
                        // the 0/1 decoding in USBParameters.GetData.
                        int iSelectedItem = Program.mMainView.mParameterEntry.iSelectedParameter;

                        Program.MyInstrument.SetUSBMode(iSelectedItem);

                        BackHandler("");
                    }

                    #endregion Methods
                }
            }
        }
    }
}
