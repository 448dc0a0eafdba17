/*
 * Builds the IEEE 488 setup pages of the supervisor comms menu: a summary page and the pick-list
 * pages it opens. The summary page reads the protocol, address, terminator and, only under SCPI,
 * the pseudo hash tag from Program.MyInstrument, and shows each as a "description = value" label.
 * Choosing a row either edits the address in place through the number entry dialog or opens a
 * sub-page. Each sub-page is given the current value as its selected row, writes the chosen row
 * index back to the instrument, and returns to the summary page. The DPI141 mode page does the
 * same for a serial or USB channel, picked by the type of the page that opened it.
 */
using DPI.Classes;
using DPI.Controls;
using DPI.Utilities;
using DPI.View;

namespace DPI.GlobalSetup.Supervisor.Comms
{
    /// <summary>
    /// Summary page, where each row index is a fixed setting: 0 protocol, 1 address, 2 terminator
    /// and 3 pseudo hash tag.
    /// </summary>
    class IEEE488Parameters : BaseParameters
    {
        public IEEE488Parameters(int selected_parameter) : base(selected_parameter)
        {
            PEV.iNumberOfParameters = 3;
            PEV.lTitle.Text = (string)View.DView.CurrentLanguageTable[DLanguage.ID_IEEE488];
            PEV.sDescription[0] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_PROTOCOL];
            PEV.sDescription[1] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_ADDRESS];
            PEV.sDescription[2] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_TERMINATOR];

            ePROTOCOL iEEEPROTOCOL = Program.MyInstrument.GetIEEE488Protocol();

            // Only SCPI gets the fourth row. With any other protocol the count stays at three and
            // the pseudo hash tag row is never offered.
            if (iEEEPROTOCOL == ePROTOCOL.SCPI)
            {
                PEV.iNumberOfParameters = 4;
                PEV.sDescription[3] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_RS232_PESUDO_HASH_TAG];
            }
            // Initialise comes last so that the row count and descriptions set above are already
            // in place when it runs.
            Initialise();
        }

        protected override void GetData()
        {
            int i;
            uint address;

            // The protocol is read again rather than cached, so a refresh after a sub-page has
            // changed it shows the new value. A protocol outside the three handled here leaves
            // sData[0] as it was.
            ePROTOCOL iEEEPROTOCOL = Program.MyInstrument.GetIEEE488Protocol();

            if (iEEEPROTOCOL == ePROTOCOL.SCPI)
            {
                PEV.sData[0] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_SCPI];
            }
            else if (iEEEPROTOCOL == ePROTOCOL.DPI142_150)
            {
                PEV.sData[0] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_DPI142_150];
            }
            else if (iEEEPROTOCOL == ePROTOCOL.DPI141)
            {
                PEV.sData[0] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_DPI141];
            }
            
            address = Program.MyInstrument.GetIEEE488Address();
            // The address is formatted with the instrument's FormatSpec(0) pattern.
            PEV.sData[1] = address.ToString(Program.MyInstrument.FormatSpec(0));

            // Terminator codes: 0 is CR+EOI, 1 is LF+EOI and 2 is CR+LF+EOI. This matches the row
            // order of IEEE488TerminatorParameters, so that page can store its row index
            // unchanged.
            i = Program.MyInstrument.GetIEEE488Terminator();

            if (i == 0) 
            {
                PEV.sData[2] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_CR_EOI];
            }
            else if (i == 1) 
            {
                PEV.sData[2] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_LF_EOI];
            }
            else if (i == 2)
            {
                PEV.sData[2] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_CR_LF_EOI];
            }

            if (iEEEPROTOCOL == ePROTOCOL.SCPI)
            {
                // A stored tag of 0 reads as Enabled and 1 as Disabled, the same order as the rows
                // of IEEE488PesudoRangeHashParameters.
                i = Program.MyInstrument.GetIEEE488PseudoHashTag();

                if (i == 0)
                {
                    PEV.sData[3] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_ENABLED];
                }

                if (i == 1)
                {
                    PEV.sData[3] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_DISABLED];
                }
            }
        }

        public override void FormatLabelsHandler()
        {
            int index = 0;

            # region Label Title

                // Each label pairs with the same index in sDescription and sData, so both arrays
                // need an entry for every label in LabelItems. For example, row 1 reads as the
                // address description, then " = ", then the formatted address.
                foreach (ClickLabel label in PEV.LabelItems)
                {
                    label.Text = PEV.sDescription[index] + " = " + PEV.sData[index];
                    index++;
                }

            #endregion

        }

        public override void ModifyHandler()
        {
            // The selected row decides the action: rows 0, 2 and 3 open a sub-page seeded with the
            // current value, while row 1 edits the address on this page.
            int index = PEV.iSelectedParameter;
            
            if (index == 0) // Protocol   
            {
                Program.mMainView.ShowParametersPage(new IEEE488ProtocolParameters((int)Program.MyInstrument.GetIEEE488Protocol()));  
            }
            
            else if (index == 1) // Address
            {
                // The dialog takes an unsigned entry with an upper bound of 30, and the address is
                // stored only when the dialog returns OK.
                if (Program.mMainView.mNumberEntry.Show
                    (NumberEntry.E_EntryMode.UINT32,
                    PEV.sDescription[index], PEV.bcModify.DkL1Text, 
                    string.Empty, 
                    30, // 30 is the real GPIB limit
                    0,
                    2,
                    0,
                    Instrument.E_PIN.NULL
                    ) == System.Windows.Forms.DialogResult.OK)
                {
                    uint ieee488Address = Program.mMainView.mNumberEntry.GetResultUInt32();
                    Program.MyInstrument.SetIEEE488Address(ieee488Address);
                }

                // This branch stays on the same page, so the data is reread and the labels redrawn
                // whether or not the entry was accepted.
                GetData();
                FormatLabelsHandler();
                PEV.HighLightLabels();
            }

            else if (index == 2) // Terminator
            {
                Program.mMainView.ShowParametersPage(new IEEE488TerminatorParameters(Program.MyInstrument.GetIEEE488Terminator())); 
            }

            else if ((index == 3) && (Program.MyInstrument.GetIEEE488Protocol() == ePROTOCOL.SCPI))
            {
                // Row 3 acts only under SCPI, matching the row count set in the constructor. Under
                // any other protocol, a selection of 3 does nothing.
                Program.mMainView.ShowParametersPage(new IEEE488PesudoRangeHashParameters(Program.MyInstrument.GetIEEE488PseudoHashTag()));
            }
        }

    }

    /// <summary>
    /// Protocol pick list with rows 0, 1 and 2 for SCPI, DPI142/150 and DPI141. The row index is
    /// cast straight to ePROTOCOL, and the caller selects the row by casting the current protocol
    /// to int, so this order must match the enum's numbering.
    /// </summary>
    class IEEE488ProtocolParameters : BaseParameters
    {
        public IEEE488ProtocolParameters(int selected_parameter) : base(selected_parameter)
        {
            PEV.iNumberOfParameters = 3;
            PEV.lTitle.Text = (string)View.DView.CurrentLanguageTable[DLanguage.ID_IEEE488];
            PEV.sDescription[0] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_PROTOCOL];
            PEV.sDescription[1] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_PROTOCOL];
            PEV.sDescription[2] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_PROTOCOL];

            Initialise();
        }

        protected override void GetData()
        {
            PEV.sData[0] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_SCPI];
            PEV.sData[1] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_DPI142_150];
            PEV.sData[2] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_DPI141];
        }

        public override void FormatLabelsHandler()
        {
            int index = 0;

            // Only the value is shown, since every row shares the same description.
            foreach (ClickLabel label in PEV.LabelItems)
            {
                label.Text = PEV.sData[index];
                index++;
            }
        }

        public override void ModifyHandler()
        {
            int index = PEV.iSelectedParameter;

            // The parsers are stopped and restarted only when the protocol actually changes, so
            // reselecting the current one returns without disturbing communications.
            if (Program.MyInstrument.GetIEEE488Protocol() != (ePROTOCOL)index)
            {
                Program.MyInstrument.SetIEEE488Protocol((ePROTOCOL)index);
                Program.apParsers.stopParsers();
                Program.apParsers.startParsers();
            }
            
            BackHandler(string.Empty);
        }

        public override void BackHandler(string s)
        {
            // Returns to the summary page with row 0, the protocol row, selected.
            Program.mMainView.ShowParametersPage(new IEEE488Parameters(0));
        }
    }


    /// <summary>
    /// Terminator pick list. The selected row 0, 1 or 2 is stored as the terminator code that
    /// IEEE488Parameters.GetData reads back.
    /// </summary>
    class IEEE488TerminatorParameters : BaseParameters
    {
        public IEEE488TerminatorParameters(int selected_parameter) : base(selected_parameter)
        {
            PEV.iNumberOfParameters = 3;
            PEV.lTitle.Text = (string)View.DView.CurrentLanguageTable[DLanguage.ID_IEEE488];
            PEV.sDescription[0] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_TERMINATOR];
            PEV.sDescription[1] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_TERMINATOR];
            PEV.sDescription[2] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_TERMINATOR];
            Initialise();
        }

        protected override void GetData()
        {
            PEV.sData[0] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_CR_EOI];
            PEV.sData[1] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_LF_EOI];
            PEV.sData[2] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_CR_LF_EOI];
        }

        public override void FormatLabelsHandler()
        {
            int index = 0;

            foreach (ClickLabel label in PEV.LabelItems)
            {
                label.Text = PEV.sData[index];
                index++;
            }
        }

        public override void ModifyHandler()
        {
            int index = PEV.iSelectedParameter;
            // Unlike a protocol change, storing the terminator does not restart the parsers.
            Program.MyInstrument.SetIEEE488Terminator(index);
            BackHandler(string.Empty);
        }

        public override void BackHandler(string s)
        {
            // Returns to the summary page with row 2, the terminator row, selected.
            Program.mMainView.ShowParametersPage(new IEEE488Parameters(2));
        }
    }

    /// <summary>
    /// Checksum pick list with Off, On and Auto at rows 0, 1 and 2; the row index is stored as the
    /// checksum setting. After a choice or on Back, it returns to the summary page with row 3
    /// selected.
    /// </summary>
    class IEEE488ChecksumParameters : BaseParameters
    {
        public IEEE488ChecksumParameters(int selected_parameter) : base(selected_parameter)
        {
            PEV.iNumberOfParameters = 3;
            PEV.lTitle.Text = (string)View.DView.CurrentLanguageTable[DLanguage.ID_IEEE488];
            PEV.sDescription[0] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_CHECKSUM];
            PEV.sDescription[1] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_CHECKSUM];
            PEV.sDescription[2] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_CHECKSUM];
            Initialise();
        }

        protected override void GetData()
        {
            PEV.sData[0] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_OFF];
            PEV.sData[1] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_ON];
            PEV.sData[2] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_AUTO];
        }

        public override void FormatLabelsHandler()
        {
            int index = 0;

            foreach (ClickLabel label in PEV.LabelItems)
            {
                label.Text = PEV.sData[index];
                index++;
            }
        }

        public override void ModifyHandler()
        {
            int index = PEV.iSelectedParameter;
            Program.MyInstrument.SetIEEE488Checksum(index);
            BackHandler(string.Empty);
        }

        public override void BackHandler(string s)
        {
            Program.mMainView.ShowParametersPage(new IEEE488Parameters(3));
        }

    }

    /// <summary>
    /// Two-row pick list for the pseudo hash tag: row 0 (Enabled) stores 0 and row 1 (Disabled)
    /// stores 1, the values the summary page maps back to text.
    /// </summary>
    class IEEE488PesudoRangeHashParameters : BaseParameters
    {
        public IEEE488PesudoRangeHashParameters(int selected_parameter) : base(selected_parameter)
        {
            PEV.iNumberOfParameters = 2;
            PEV.lTitle.Text = (string)View.DView.CurrentLanguageTable[DLanguage.ID_IEEE488];
            PEV.sDescription[0] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_RS232_PESUDO_HASH_TAG];
            PEV.sDescription[1] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_RS232_PESUDO_HASH_TAG];
            Initialise();
        }

        protected override void GetData()
        {
            PEV.sData[0] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_ENABLED];
            PEV.sData[1] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_DISABLED];
        }

        public override void FormatLabelsHandler()
        {
            int index = 0;

            foreach (ClickLabel label in PEV.LabelItems)
            {
                label.Text = PEV.sData[index];
                index++;
            }
        }

        public override void ModifyHandler()
        {
            int index = PEV.iSelectedParameter;
            Program.MyInstrument.SetIEEE488PseudoHashTag(index);
            BackHandler(string.Empty);
        }

        public override void BackHandler(string s)
        {
            // Returns to the summary page with row 0 selected.
            Program.mMainView.ShowParametersPage(new IEEE488Parameters(0));
        }

    }
    /// <summary>
    /// DPI141 mode pick list shared by two callers. It keeps the page it was opened from, which
    /// decides both which channel the mode is written to and where Back goes.
    /// </summary>
    class DPI140ModeParameters : BaseParameters
    {
        /// <summary>
        /// Only the runtime type of this page is used. It must not be null, because ModifyHandler
        /// and BackHandler call GetType on it.
        /// </summary>
        private BaseParameters bpReturnParameters;

        public DPI140ModeParameters(int selected_parameter, BaseParameters ReturnParameters)
            : base(selected_parameter)
        {
            
            bpReturnParameters = ReturnParameters;
            
            PEV.iNumberOfParameters = 2;
            PEV.lTitle.Text = (string) View.DView.CurrentLanguageTable[DLanguage.ID_DPI141];
            PEV.sDescription[0] = (string) View.DView.CurrentLanguageTable[DLanguage.ID_MODE];
            PEV.sDescription[1] = (string) View.DView.CurrentLanguageTable[DLanguage.ID_MODE];
            Initialise();
        }

        protected override void GetData()
        {
            PEV.sData[0] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_COMPUTER];
            PEV.sData[1] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_PRINTER];
        }

        public override void FormatLabelsHandler()
        {
            int index = 0;

            foreach (ClickLabel label in PEV.LabelItems)
            {
                label.Text = PEV.sData[index];
                index++;
            }
        }

        public override void ModifyHandler()
        {
            int index;

            index = PEV.iSelectedParameter;

            // An RS232ProtocolParameters caller writes channel 0 and any other caller writes
            // channel 1. The row index (0 computer, 1 printer) is cast to eDPI141MODE.
            if (bpReturnParameters.GetType() == typeof(RS232ProtocolParameters))
            {
                Program.MyInstrument.SetDPI141Mode
                    (0, (eDPI141MODE)index);
            }
            else
            {
                Program.MyInstrument.SetDPI141Mode
                    (1, (eDPI141MODE)index);
            }

            // The parsers are restarted after every choice, even when the mode is unchanged.
            Program.apParsers.stopParsers();
            Program.apParsers.startParsers();

            BackHandler(string.Empty);

        }

        public override void BackHandler(string s)
        {
            // The same type test picks the return page, either the RS232 protocol page or the USB
            // protocol page, both with row 2 selected.
            if (bpReturnParameters.GetType() == typeof(RS232ProtocolParameters))
            {
                Program.mMainView.ShowParametersPage(new RS232ProtocolParameters(2));
            }
            else
            {
                Program.mMainView.ShowParametersPage(new USBProtocolParameters(2));
            }
        }
    }
}
