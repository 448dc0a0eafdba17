/*
 * Lists and edits the serial numbers of the instrument and of its attached analogue output and VFC
 * modules as a calibration parameter page. The constructor builds the row descriptions. Row 0 is
 * the instrument, and each present module takes the next row, with its row number stored in a
 * field. GetData fills the display values with the same presence tests and in the same order, so
 * value a always belongs to description a. ModifyHandler opens a number entry for the selected row
 * and stores an accepted value. It then refreshes the page through GetData and
 * FormatLabelsHandler.
 */
using System;
using DPI.Classes;

namespace DPI.GlobalSetup.Calibration.Configuration
{
    class SetSerialNumberParameters : BaseParameters
    {
        /// <summary>
        /// Row numbers given to each module in the parameter list. They are set in the constructor
        /// and matched against the selected row in ModifyHandler.
        /// </summary>
        int analogue_op0;
        int analogue_op1;
        int vfc0;
        int vfc1;

        /// <summary>
        /// iNumberOfParameters starts at 1 for the instrument row and then serves as the next free
        /// row. For example, if analogue output 0 is absent but output 1 is present, output 1 takes
        /// row 1 and VFC 0 (if present) takes row 2.
        /// </summary>
        public SetSerialNumberParameters(int selected_parameter) : base(selected_parameter)
        {
            // Set number of parameters to display
            PEV.iNumberOfParameters = 1;

            // Setup menu title
            PEV.lTitle.Text = (string)DPI.View.DView.CurrentLanguageTable["ID_SERIAL_NUMBER"];

            // Setup descriptions
            PEV.sDescription[0] = (string)DPI.View.DView.CurrentLanguageTable["ID_INSTRUMENT"];

            // Unit 0 of each module type is tested with Available, while unit 1 is tested against
            // null. GetData repeats exactly these tests so that its rows stay aligned with these
            // descriptions.
            if (Program.GetAnalogueOP(0).Available)
            {
                analogue_op0 = PEV.iNumberOfParameters;
                PEV.sDescription[PEV.iNumberOfParameters] = Program.GetAnalogueOP(0).GetDescription();
                PEV.iNumberOfParameters++;
            }

            if (Program.GetAnalogueOP(1) != null)
            {
                analogue_op1 = PEV.iNumberOfParameters;
                PEV.sDescription[PEV.iNumberOfParameters] = Program.GetAnalogueOP(1).GetDescription();
                PEV.iNumberOfParameters++;
            }

            if (Program.GetVFC(0).Available)
            {
                vfc0 = PEV.iNumberOfParameters;
                PEV.sDescription[PEV.iNumberOfParameters] = Program.GetVFC(0).GetDescription();
                PEV.iNumberOfParameters++;
            }

            if (Program.GetVFC(1) != null)
            {
                vfc1 = PEV.iNumberOfParameters;
                PEV.sDescription[PEV.iNumberOfParameters] = Program.GetVFC(1).GetDescription();
                PEV.iNumberOfParameters++;
            }

            
            // Initialize view
            Initialise();
            
        }

        /// <summary>
        /// Rebuilds sData in row order from the current serial numbers, advancing counter only for
        /// rows the constructor created.
        /// </summary>
        protected override void GetData()
        {
            UInt32 _serialNumber = 0;
            UInt32 counter = 0;

            _serialNumber = Program.MyInstrument.GetUISerialNumber();
            // The "00000000" format pads to eight digits, so 1234 is shown as "00001234".
            PEV.sData[counter] = _serialNumber.ToString("00000000");
            counter++;

            // Same presence test as the constructor. If the tests differed, later values would
            // shift onto the wrong descriptions.
            if (Program.GetAnalogueOP(0).Available)
            {
                _serialNumber = Program.GetAnalogueOP(0).SerialNumber;
                PEV.sData[counter] = _serialNumber.ToString("00000000");
                counter++;
            }

            if (Program.GetAnalogueOP(1) != null)
            {
                _serialNumber = Program.GetAnalogueOP(1).SerialNumber;
                PEV.sData[counter] = _serialNumber.ToString("00000000");
                counter++;
            }

            if (Program.GetVFC(0).Available)
            {
                _serialNumber = Program.GetVFC(0).SerialNumber;
                PEV.sData[counter] = _serialNumber.ToString("00000000");
                counter++;
            }
                                              
            if (Program.GetVFC(1) != null)
            {
                _serialNumber = Program.GetVFC(1).SerialNumber;
                PEV.sData[counter] = _serialNumber.ToString("00000000");
                counter++;
            }
        }

        /// <summary>
        /// Pairs label a with row a, producing text such as "name = 00001234". It relies on
        /// LabelItems being ordered to match the parameter rows.
        /// </summary>
        public override void FormatLabelsHandler()
        {
            int a = 0;
            foreach (DPI.Controls.ClickLabel entry in PEV.LabelItems)
            {
                // Write current parameter name & value to label box
                entry.Text = PEV.sDescription[a] + " = " + PEV.sData[a];
                a++;
            }
        }

        /// <summary>
        /// Edits the serial number of the selected row, then redraws the page.
        /// </summary>
        public override void ModifyHandler()
        {
            int _index = PEV.iSelectedParameter;
            UInt32 _serialNumber = 0;
            
            // Row 0 is always the instrument. Other rows are matched through the stored row
            // fields, tested in the same order they were assigned.
            if (_index == 0)
            {
                _serialNumber = Program.MyInstrument.GetUISerialNumber();
                
                // The 99999999 limit and the 8 passed here agree with the eight-digit format used
                // in GetData.
                if (Program.mMainView.mNumberEntry.Show(DPI.Utilities.NumberEntry.E_EntryMode.SERIAL_NUMBER,
                    PEV.sDescription[_index], PEV.bcModify.DkL1Text, string.Empty, 99999999, 0, 8, 0, Instrument.E_PIN.NULL) == System.Windows.Forms.DialogResult.OK)
                {
                    // Only an OK result reads and stores the entry. Any other result leaves the
                    // serial number as it was.
                    _serialNumber = Program.mMainView.mNumberEntry.GetResultUInt32();

                    // The instrument's own number is stored through SetUISerialNumber, with no CAN
                    // writes.
                    Program.MyInstrument.SetUISerialNumber(_serialNumber);
                }
            }

            else if (_index == analogue_op0)
            {
                _serialNumber = Program.GetAnalogueOP(0).SerialNumber;

                if (Program.mMainView.mNumberEntry.Show(DPI.Utilities.NumberEntry.E_EntryMode.SERIAL_NUMBER,
                    PEV.sDescription[_index], PEV.bcModify.DkL1Text, string.Empty, 99999999, 0, 8, 0, Instrument.E_PIN.NULL) == System.Windows.Forms.DialogResult.OK)
                {
                    _serialNumber = Program.mMainView.mNumberEntry.GetResultUInt32();

                    // Configure Instrument with password protection
                    Program.GetAnalogueOP(0).SerialNumber = _serialNumber;
                    // For a module, the local SerialNumber property is set first. Then a
                    // password-protection write and a serial-number write are sent, in that order,
                    // to the module's CAN address.
                    Program.mCAN.PasswordProtection(Program.GetAnalogueOP(0).CANAddress, CANReadWrite.WRITE, 151264u);
                    Program.mCAN.SerialNumber(Program.GetAnalogueOP(0).CANAddress, CANReadWrite.WRITE, _serialNumber);
                }
            }

            else if (_index == analogue_op1)
            {
                _serialNumber = Program.GetAnalogueOP(1).SerialNumber;
                
                if (Program.mMainView.mNumberEntry.Show(DPI.Utilities.NumberEntry.E_EntryMode.SERIAL_NUMBER,
                    PEV.sDescription[_index], PEV.bcModify.DkL1Text, string.Empty, 99999999, 0, 8, 0, Instrument.E_PIN.NULL) == System.Windows.Forms.DialogResult.OK)
                {
                    _serialNumber = Program.mMainView.mNumberEntry.GetResultUInt32();

                    // Configure Instrument with password protection
                    Program.GetAnalogueOP(1).SerialNumber = _serialNumber;
                    // Same sequence as for analogue output 0, aimed at output 1's CAN address.
                    Program.mCAN.PasswordProtection(Program.GetAnalogueOP(1).CANAddress, CANReadWrite.WRITE, 151264u);
                    Program.mCAN.SerialNumber(Program.GetAnalogueOP(1).CANAddress, CANReadWrite.WRITE, _serialNumber);
                }
            }

            else if (_index == vfc0)
            {
                _serialNumber = Program.GetVFC(0).SerialNumber;
                
                if (Program.mMainView.mNumberEntry.Show(DPI.Utilities.NumberEntry.E_EntryMode.SERIAL_NUMBER,
                    PEV.sDescription[_index], PEV.bcModify.DkL1Text, string.Empty, 99999999, 0, 8, 0, Instrument.E_PIN.NULL) == System.Windows.Forms.DialogResult.OK)
                {
                    _serialNumber = Program.mMainView.mNumberEntry.GetResultUInt32();

                    // Configure Instrument with password protection
                    Program.GetVFC(0).SerialNumber = _serialNumber;
                    // Same sequence as for the analogue outputs, aimed at VFC 0's CAN address.
                    Program.mCAN.PasswordProtection(Program.GetVFC(0).CANAddress, CANReadWrite.WRITE, 151264u);
                    Program.mCAN.SerialNumber(Program.GetVFC(0).CANAddress, CANReadWrite.WRITE, _serialNumber);
                }
            }

            else if (_index == vfc1)
            {
                _serialNumber = Program.GetVFC(1).SerialNumber;
                
                if (Program.mMainView.mNumberEntry.Show(DPI.Utilities.NumberEntry.E_EntryMode.SERIAL_NUMBER,
                    PEV.sDescription[_index], PEV.bcModify.DkL1Text, string.Empty, 99999999, 0, 8, 0, Instrument.E_PIN.NULL) == System.Windows.Forms.DialogResult.OK)
                {
                    _serialNumber = Program.mMainView.mNumberEntry.GetResultUInt32();

                    // Configure Instrument with password protection
                    Program.GetVFC(1).SerialNumber = _serialNumber;
                    // Same sequence, aimed at VFC 1's CAN address.
                    Program.mCAN.PasswordProtection(Program.GetVFC(1).CANAddress, CANReadWrite.WRITE, 151264u);
                    Program.mCAN.SerialNumber(Program.GetVFC(1).CANAddress, CANReadWrite.WRITE, _serialNumber);
                }
            }


            // Runs whether or not the entry was accepted. GetData reads the local properties
            // updated above, FormatLabelsHandler rewrites the labels from them, and
            // HighLightLabels is called last.
            GetData();
            FormatLabelsHandler();
            PEV.HighLightLabels();
        }

    }
}
