/*
 * Builds the USB settings summary page, whose rows depend on the current USB mode. In mass storage
 * mode (0) only the Mode row appears; in communications mode (1) Terminator and pseudo hash tag
 * rows follow. GetData reads the mode, terminator, protocol and hash tag setting and turns each
 * into language-table text, and it also switches the USB protocol to SCPI if it is anything else.
 * ModifyHandler opens the pick page for the selected row, and those pages return here when done.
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
                internal class USBParameters : DPI.Classes.BaseParameters
                {
                    #region Constructors (1)

                    public USBParameters(int selected_parameter)
                        : base(selected_parameter)
                    {
                        // Mode 1 starts at two rows, and GetData adds a third for the hash tag, so
                        // one GetData run in communications mode gives three rows. Any other mode
                        // value gives only the Mode row.
                        PEV.iNumberOfParameters = (Program.mUsb.GetUSBMode() == 1) ? 2 : 1;

                        PEV.lTitle.Text = View.DView.CurrentLanguageTable[GC.ID_USB] as string;

                        Initialise();
                    }

                    #endregion Constructors

                    #region Methods (3)

                    protected override void GetData()
                    {
                        int input;

                        PEV.sDescription[0] = View.DView.CurrentLanguageTable[GC.ID_MODE] as string;

                        input = Program.mUsb.GetUSBMode();

                        // A mode other than 0 or 1 leaves sData[0] as it was.
                        if (input == 0)
                        {
                            PEV.sData[0] = View.DView.CurrentLanguageTable[GC.ID_MASS_STORAGE_DEVICE] as string;
                        }
                        else if (input == 1)
                        {
                            PEV.sData[0] = View.DView.CurrentLanguageTable[GC.ID_COMMUNICATIONS] as string;
                            PEV.sDescription[1] = View.DView.CurrentLanguageTable[GC.ID_TERMINATOR] as string;

                            input = Program.MyInstrument.GetUSBTerminator();
                            // Terminator codes are 0 for CR, 1 for LF and 2 for CR LF, the same
                            // order in which the terminator pick page stores them. Any other value
                            // leaves the previous text.
                            if (input == 0)
                            {
                                PEV.sData[1] = View.DView.CurrentLanguageTable[GC.ID_CR] as string;
                            }
                            else if (input == 1)
                            {
                                PEV.sData[1] = View.DView.CurrentLanguageTable[GC.ID_LF] as string;
                            }
                            else if (input == 2)
                            {
                                PEV.sData[1] = View.DView.CurrentLanguageTable[GC.ID_CR_LF] as string;
                            }

                            // Any protocol other than SCPI is written back as SCPI here, so
                            // displaying this page in communications mode changes the instrument
                            // setting. After this step the protocol is SCPI, so the block below
                            // runs.
                            ePROTOCOL protocol = Program.MyInstrument.GetUSBProtocol();
                            if (protocol != ePROTOCOL.SCPI)
                            {
                                Program.MyInstrument.SetUSBProtocol(ePROTOCOL.SCPI);
                                protocol = ePROTOCOL.SCPI;
                            }

                            if (protocol == ePROTOCOL.SCPI)
                            {
                                // This adds to the count set in the constructor, and each GetData
                                // call in communications mode raises it by one.
                                PEV.iNumberOfParameters += 1;

                                PEV.sDescription[2] = View.DView.CurrentLanguageTable[GC.ID_RS232_PESUDO_HASH_TAG] as string;
                                input = Program.MyInstrument.GetUSBPseudoHashTag();
                                // A stored value of 0 shows Enabled and 1 shows Disabled; any
                                // other value leaves the previous text.
                                if (input == 0)
                                {
                                    PEV.sData[2] = View.DView.CurrentLanguageTable[GC.ID_ENABLED] as string;
                                }
                                if (input == 1)
                                {
                                    PEV.sData[2] = View.DView.CurrentLanguageTable[GC.ID_DISABLED] as string;
                                }
                            }
                        }
                    }

                    public void FormatLabels()
                    {
                        int iCnt = 0;

                        // Each label reads "description = data", pairing the arrays by index.
                        foreach (ClickLabel o in PEV.LabelItems)
                        {
                            o.Text = PEV.sDescription[iCnt] + " = " + PEV.sData[iCnt];

                            iCnt++;
                        }
                    }

                    public override void ModifyHandler()
                    {
                        int iSelectedItem = PEV.iSelectedParameter;

                        // Rows 1 and 2 exist only in communications mode. Each pick page is opened
                        // with the current setting as its selection argument.
                        if (iSelectedItem == 0)
                        {
                            Program.mMainView.ShowParametersPage(new USBModeParameters(Program.MyInstrument.GetUSBMode()));
                        }
                        else if (iSelectedItem == 1)
                        {
                            Program.mMainView.ShowParametersPage(new USBTerminatorParameters(Program.MyInstrument.GetUSBTerminator()));
                        }
                        else if (iSelectedItem == 2)
                        {
                            Program.mMainView.ShowParametersPage(new USBPesudoRangeHashParameters(Program.MyInstrument.GetUSBPseudoHashTag()));
                        }
                    }

                    #endregion Methods
                }
            }
        }
    }
}
