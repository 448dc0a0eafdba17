/*
 * Offers a two-row choice of USB protocol, with SCPI at row 0 and a second protocol at row 1, and
 * stores the choice on the instrument. The selected row index is cast straight to ePROTOCOL, so
 * the row order must match the enum's numeric values. Picking a different protocol restarts the
 * command parsers, and in every case the page then returns to the USB settings page.
 */
using System;
using Utils.MessageBoxExLib;
using DPI.Classes;
using DPI.Utilities;
using DPI.Controls;
using DPI.View;

namespace DPI
{
    namespace GlobalSetup
    {
        namespace Supervisor
        {
            namespace Comms
            {
                internal class USBProtocolParameters : DPI.Classes.BaseParameters
                {
                    #region Constructors (1)

                    public USBProtocolParameters(int selected_parameter)
                        : base(selected_parameter)
                    {
                        // Both rows carry the same Protocol description, and FormatLabelsHandler
                        // displays only the data text.
                        Program.mMainView.mParameterEntry.iNumberOfParameters = 2;

                        Program.mMainView.mParameterEntry.lTitle.Text = View.DView.CurrentLanguageTable[GC.ID_USB_PARAMETERS] as string;
                        Program.mMainView.mParameterEntry.sDescription[0] = View.DView.CurrentLanguageTable[GC.ID_PROTOCOL] as string;
                        Program.mMainView.mParameterEntry.sDescription[1] = View.DView.CurrentLanguageTable[GC.ID_PROTOCOL] as string;

                        Initialise();
                    }

                    #endregion Constructors

                    #region Methods (4)

                    protected override void GetData()
                    {
                        Program.mMainView.mParameterEntry.sData[0] = View.DView.CurrentLanguageTable[GC.ID_SCPI] as string;
                        Program.mMainView.mParameterEntry.sData[1] = View.DView.CurrentLanguageTable[GC.ID_DPI142_150] as string;
                    }


                    public override void FormatLabelsHandler()
                    {
                        int iCnt = 0;

                        foreach (ClickLabel o in PEV.LabelItems)
                        {
                            o.Text = PEV.sData[iCnt];
                            iCnt++;
                        }
                    }

                    public override void BackHandler(string str)
                    {
                        // Returns to the USB summary page with 1 as the selection argument.
                        Program.mMainView.ShowParametersPage(new USBParameters(1));
                    }

                    public override void ModifyHandler()
                    {
                        int iSelectedItem = Program.mMainView.mParameterEntry.iSelectedParameter;

                        // The parsers are stopped and started only when the protocol actually
                        // changes; picking the current protocol just returns. The new protocol is
                        // set before the parsers are stopped and restarted.
                        if (Program.MyInstrument.GetUSBProtocol() != (ePROTOCOL)iSelectedItem)
                        {
                            Program.MyInstrument.SetUSBProtocol((ePROTOCOL)iSelectedItem);
                            Program.apParsers.stopParsers();
                            Program.apParsers.startParsers();
                        }

                        BackHandler(string.Empty);
                    }

                    #endregion Methods
                }
            }
        }
    }
}
