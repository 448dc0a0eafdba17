/*
 * Edits one analogue output event: its bottom and top span for a given sensor and range, and its
 * update rate. The range number picks the electrical end-point labels, for example 4mA and 20mA
 * for range 4. GetData reads the current values and derives the entry limits and the number of
 * decimals from a ±1E7 base-unit span. ModifyHandler edits one value through the number entry and
 * refreshes the page. Back returns to the analogue output page for the same range and event.
 */
using Instrument;
using DPI.Utilities;
using DPI.Controls;
using DPI.View;
using DPI.Classes;

namespace DPI.MeasureSetup
{
    /// <summary>
    /// Analogue parameters 
    /// </summary>
    internal class AnalogueOPSetupParameters : BaseParameters
    {
        /// <summary>
        /// Index of the analogue output event to be modified
        /// </summary>
        int ao_index;

        /// <summary>
        /// Range number of the sensor
        /// </summary>
        int mRange;

        /// <summary>
        /// Sensor number
        /// </summary>
        E_RANGE mSensor;

        /// <summary>
        /// Max event span
        /// </summary>
        double m_dMaxValue;

        /// <summary>
        /// Min event span
        /// </summary>
        double m_dMinValue;

        /// <summary>
        /// Ranges 1 to 5 set the end-point labels; any other range leaves rows 0 and 1 without new
        /// descriptions.
        /// </summary>
        public AnalogueOPSetupParameters(int selected_parameter, int index, int iRange, E_RANGE iSensor, string sTitle) :
            base(selected_parameter)
        {
            ao_index = index;
            mRange = iRange;
            mSensor = iSensor;
            PEV.iNumberOfParameters = 3;
            PEV.lTitle.Text = sTitle;
            if (mRange == 1)
            {
                PEV.sDescription[0] = "0V";
                PEV.sDescription[1] = "10V";
            }
            else if (mRange == 2)
            {
                PEV.sDescription[0] = "0V";
                PEV.sDescription[1] = "5V";
            }
            else if (mRange == 3)
            {
                PEV.sDescription[0] = "-5V";
                PEV.sDescription[1] = "+5V";
            }
            else if (mRange == 4)
            {
                PEV.sDescription[0] = "4mA";
                PEV.sDescription[1] = "20mA";
            }
            else if (mRange == 5)
            {
                PEV.sDescription[0] = "0mA";
                PEV.sDescription[1] = "20mA";
            }
            PEV.sDescription[2] = (string)DView.CurrentLanguageTable["ID_UPDATE_RATE"];
            Initialise();
        }


        /// <summary>
        /// Get data
        /// </summary>
        protected override void GetData()
        {
            double Value = 0;
            uint lValue = 0;

            // ±1E7 base units, converted to the current display units, become the span entry
            // limits. These must be set before GetResolution, which reads m_dMaxValue.
            m_dMaxValue = Program.MyInstrument.ConvertFromBaseUnits(1E7, false);
            m_dMinValue = Program.MyInstrument.ConvertFromBaseUnits(-1E7, false);

            Value = Program.MyInstrument.GetAOBottomSpan(ao_index, mSensor, mRange);
            // Both spans are formatted with the number of decimals computed by GetResolution.
            PEV.sData[0] = Value.ToString(Program.MyInstrument.FormatSpec(GetResolution()));
            Value = Program.MyInstrument.GetAOTopSpan(ao_index, mSensor, mRange);
            PEV.sData[1] = Value.ToString(Program.MyInstrument.FormatSpec(GetResolution()));

            lValue = Program.MyInstrument.GetAOUpdateRate(ao_index, mSensor, mRange);
            // The update rate is shown as a whole number with no decimals.
            PEV.sData[2] = lValue.ToString(Program.MyInstrument.FormatSpec(0));
        }


        /// <summary>
        /// Returns 7 minus the number of integer digits in m_dMaxValue. A maximum of 1000 formats
        /// as "1000.0000000", the '.' is at index 4, so 3 decimals are used. A maximum of 10000000
        /// puts the '.' at index 8, so 0 decimals are used.
        /// </summary>
        private int GetResolution()
        {
            int iResolution = 0;
            int mSettingResolution = 7;
            string mStr = m_dMaxValue.ToString("0.0000000");
            int dpInd = mStr.IndexOf('.');
            if (mSettingResolution > dpInd)
            {
                iResolution = mSettingResolution - dpInd;
            }
            else
            {
                iResolution = 0;
            }
            return iResolution;
        }

        /// <summary>
        /// Formats the labels
        /// </summary>
        public override void FormatLabelsHandler()
        {
            string strUnits = Program.MyInstrument.mPressureUnits.GetUnitsString();
            string strUpdateRate = (string)DView.CurrentLanguageTable["ID_READINGS_PER_SEC"];

            int iIndex = 0;
            foreach (ClickLabel l in PEV.LabelItems)
            {
                // The two span rows carry pressure units and the rate row carries readings per
                // second.
                if ((iIndex == 0) || (iIndex == 1))
                {
                    l.Text = (PEV.sDescription[iIndex] + " = " + PEV.sData[iIndex] + " " + strUnits);
                }
                else
                {
                    l.Text = (PEV.sDescription[iIndex] + " = " + PEV.sData[iIndex] + " " + strUpdateRate);
                }
                iIndex++;
            }
        }


        /// <summary>
        /// Modify Button clicked
        /// </summary>
        public override void ModifyHandler()
        {
            int index = PEV.iSelectedParameter;

            if ((index == 0) || (index == 1))
            {
                string strUnits = Program.MyInstrument.mPressureUnits.GetUnitsString();

                // Limited to the converted ±1E7 span, 8 digits and GetResolution decimals, using
                // the limits from the last GetData.
                if (Program.mMainView.mNumberEntry.Show(NumberEntry.E_EntryMode.DOUBLE, PEV.sDescription[index],
                PEV.bcModify.DkL1Text, strUnits, m_dMaxValue, m_dMinValue, 8, GetResolution(), Instrument.E_PIN.NULL
                ) == System.Windows.Forms.DialogResult.OK)
                {
                    if (index == 0)
                    {
                        double dTemp = Program.mMainView.mNumberEntry.GetResultDouble();
                        Program.MyInstrument.SetAOBottomSpan(ao_index, mSensor, mRange, dTemp);
                    }

                    if (index == 1)
                    {
                        double dTemp = Program.mMainView.mNumberEntry.GetResultDouble();
                        Program.MyInstrument.SetAOTopSpan(ao_index, mSensor, mRange, dTemp);
                    }
                }
            }
            else if (index == 2)
            {
                // The update rate is between 1 and 40 readings per second
                if (Program.mMainView.mNumberEntry.Show(NumberEntry.E_EntryMode.UINT32, PEV.sDescription[index],
                                                    PEV.bcModify.DkL1Text, string.Empty, 40, 1, 2, 0, Instrument.E_PIN.NULL
                                                    ) == System.Windows.Forms.DialogResult.OK)
                {
                    uint lRate = Program.mMainView.mNumberEntry.GetResultUInt32();
                    Program.MyInstrument.SetAOUpdateRate(ao_index, mSensor, mRange, lRate);
                }
            }
            // Refreshes even after a cancelled entry, so the labels always match the instrument.
            GetData();
            FormatLabelsHandler();
            PEV.HighLightLabels();
        }


        /// <summary>
        /// Back Button clicked
        /// </summary>
        /// <param name="s">Title string</param>
        public override void BackHandler(string s)
        {
            // Passes the range and event index back so the previous page reopens on the same
            // output.
            Program.mMainView.ShowParametersPage(new AnalogueOutputParameters(mRange, ao_index));
        }

    }
}
