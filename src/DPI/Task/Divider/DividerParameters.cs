/*
 * Builds a three-row editor for the current range's divider settings: high setpoint, low setpoint
 * and number of points. The constructor sets the row count, title and row descriptions, then calls
 * Initialise. GetData reads each value from the instrument into PEV.sData as text, and
 * FormatLabelsHandler turns descriptions and data into label text. ModifyHandler opens a
 * number-entry dialog for the selected row, writes an accepted value back to the instrument, then
 * re-reads the data, rebuilds the labels and re-highlights them.
 */
namespace DPI.Task.Divider
{
    class DividerParameters : DPI.Classes.BaseParameters
    {
        public DividerParameters(int selected_parameter)
            : base( selected_parameter )
        {
            PEV.iNumberOfParameters = 3;
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT( "ID_DIVIDER" );
            PEV.sDescription[0] = Program.mMainView.mGeneral.TEXT( "ID_HIGH_SETPOINT" );
            PEV.sDescription[1] = Program.mMainView.mGeneral.TEXT( "ID_LOW_SETPOINT" );
            PEV.sDescription[2] = Program.mMainView.mGeneral.TEXT("ID_NUMBER_OF_POINTS");

            Initialise();
        }

        protected override void GetData()
        {
            double mFloat = 0.000;

            uint mUInt = 0;

            // Both setpoints are read for the range active at call time and formatted with the
            // instrument's FormatSpec, while the division count is shown as a plain whole number.
            mFloat = Program.MyInstrument.GetDividerHighTarget( Program.MyInstrument.GetRange() );
            PEV.sData[0] = mFloat.ToString( Program.MyInstrument.FormatSpec() );

            mFloat = Program.MyInstrument.GetDividerLowTarget( Program.MyInstrument.GetRange() );
            PEV.sData[1] = mFloat.ToString( Program.MyInstrument.FormatSpec() );

            mUInt = Program.MyInstrument.GetDividerNumberOfDivisions(Program.MyInstrument.GetRange());
            PEV.sData[2] = mUInt.ToString("0");
        }

        public override void FormatLabelsHandler()
        {
            string mUnits = Program.MyInstrument.mPressureUnits.GetUnitsString();

            // idx walks PEV.LabelItems in step with sDescription and sData, so label order must
            // match the row indices set in the constructor.
            int idx = 0;
            foreach( DPI.Controls.ClickLabel cpLbl in PEV.LabelItems )
            {
                // Row 2 is a count rather than a pressure, so it gets no units suffix: "... = 10"
                // instead of "... = 2.000 " followed by the units string.
                if (idx == 2)
                {
                    cpLbl.Text = PEV.sDescription[idx] + " = " + PEV.sData[idx];
                    idx++;
                    continue;
                }

                cpLbl.Text = PEV.sDescription[ idx ] + " = " + PEV.sData[ idx ] + " " + mUnits;
                idx++;
            }
        }

        public override void ModifyHandler()
        {
            int mOption = PEV.iSelectedParameter;

            // Row 2 takes an unsigned 32-bit entry with an empty units string and fixed numeric
            // arguments, unlike the setpoint rows.
            if (mOption == 2)
            {
                                System.Windows.Forms.DialogResult mRes = Program.mMainView.mNumberEntry.Show(
                      DPI.Utilities.NumberEntry.E_EntryMode.UINT32,
                      PEV.sDescription[mOption],
                      PEV.bcModify.DkL1Text,
                      string.Empty,
                      25,
                      2,
                      2,
                      0,
                      Instrument.E_PIN.NULL);

                if (mRes == System.Windows.Forms.DialogResult.OK)
                {
                    if (mOption == 2)
                    {
                        uint divisions = Program.mMainView.mNumberEntry.GetResultUInt32();
                        Program.MyInstrument.SetDividerNumberOfDivisions(Program.MyInstrument.GetRange(), divisions);
                    }
                }
            }
            else if (mOption == 0 || mOption == 1)
            {
                // Both limits start at zero and are filled by SetSetpointLimits through ref before
                // being passed to the dialog as its high and low bounds.
                double highLimit = 0.0;
                double lowLimit = 0.0;

                Program.MyInstrument.mController.SetSetpointLimits(ref highLimit, ref lowLimit);

                int iRes = 0;
                // iRes is filled by GetResolution and passed to the dialog along with the limits.
                Program.MyInstrument.GetResolution(ref iRes, true);

                System.Windows.Forms.DialogResult mRes = Program.mMainView.mNumberEntry.Show(
                    DPI.Utilities.NumberEntry.E_EntryMode.DOUBLE,
                    PEV.sDescription[mOption],
                    PEV.bcModify.DkL1Text,
                    Program.MyInstrument.mPressureUnits.GetUnitsString(),
                    highLimit,
                    lowLimit,
                    8,
                    iRes,
                    Instrument.E_PIN.NULL);

                // Any result other than OK leaves the instrument unchanged, and the row index
                // chooses whether the high or the low target is written.
                if (mRes == System.Windows.Forms.DialogResult.OK)
                {
                    if (mOption == 0)
                    {
                        double setpoint = Program.mMainView.mNumberEntry.GetResultDouble();
                        Program.MyInstrument.SetDividerHighTarget(Program.MyInstrument.GetRange(), setpoint);
                    }
                    if (mOption == 1)
                    {
                        double setpoint = Program.mMainView.mNumberEntry.GetResultDouble();
                        Program.MyInstrument.SetDividerLowTarget(Program.MyInstrument.GetRange(), setpoint);
                    }
                }
            }

            // The refresh runs for every row and dialog result, so labels always show the value
            // re-read from the instrument rather than the typed input.
            GetData();
            FormatLabelsHandler();
            
            PEV.HighLightLabels();
        }
    }
}
