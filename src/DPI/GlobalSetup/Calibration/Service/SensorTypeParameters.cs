/*
 * Builds the sensor-type page for one range and applies the user's choice. The constructor sizes
 * the page from the range's sensor format: RPT ranges get one entry and other formats get three.
 * GetData fills in the barometer caption and the current full scale in mbar absolute, and on TERPS
 * it adds the other value of the 1300/2000 pair. ModifyHandler saves a type according to the
 * cached format, except for RPT, where it opens BarometerTypeParameters instead. BackHandler
 * returns to SensorParameters at this range's position in its RangeList.
 */
using System;
using DPI.Classes;
using DPI.Controls;
using DPI.View;

namespace DPI.GlobalSetup.Calibration.Service
{
    class SensorTypeParameters : BaseParameters
    {
        int iRange;
        int iSelected;
        /// <summary>
        /// The format is read once, at construction. ModifyHandler branches on this cached value,
        /// while GetData reads the format from the range again.
        /// </summary>
        eSensorFormatTypes eFormat;

        public SensorTypeParameters(int selected_parameter, int Range)
            : base(selected_parameter)
        {
            iRange = Range;
            // Position of this range in SensorParameters.RangeList, kept so BackHandler can
            // reselect it. IndexOf gives -1 if the range is not in the list.
            iSelected = SensorParameters.RangeList.IndexOf(Program.mMainView.mRange[Range]);

            eFormat = Program.mMainView.mRange[iRange].GetSensorFormatType();
            if (eFormat == eSensorFormatTypes.SENSOR_FORMAT_RPT)
            {
                this.PEV.iNumberOfParameters = 1;
                // RPT pages show only the barometer entry, so the selection is forced onto it.
                this.SelectedParameter = 0;
            }
            else
            {
                // Three entries: barometer, the current full scale, and the TERPS alternative,
                // which stays empty for other formats.
                this.PEV.iNumberOfParameters = 3;
            }

            this.PEV.lTitle.Text = (string)DView.CurrentLanguageTable["ID_SENSOR_TYPE"];
            this.PEV.sDescription[0] = (string)DView.CurrentLanguageTable["ID_TYPE"];
            this.PEV.sDescription[1] = (string)DView.CurrentLanguageTable["ID_TYPE"];

            Initialise();
        }

        #region IParameters Members
        protected override void GetData()
        {
            this.PEV.sData[0] = (string)DView.CurrentLanguageTable["ID_BAROMETER"];

            // For example, a 1300 full scale gives "1300 <mbar caption> <absolute type string>",
            // with the number formatted by the instrument's format spec 0.
            this.PEV.sData[1] = Program.mMainView.mRange[iRange].GetPosFS().ToString(Program.MyInstrument.FormatSpec(0))
                + " " + (string)DView.CurrentLanguageTable["ID_UNITS_MBAR"] + " " + Range.GetSensorTypeString(E_SENSOR_TYPE.ABSOLUTE);

            double val = Program.mMainView.mRange[iRange].GetPosFS();
            // On TERPS sensors the third option offers the other of the 1300/2000 mbar pair. For
            // example, a 1300 full scale offers "2000 mbar". For other full scales or formats,
            // sData[2] is left empty.
            if (val == 1300 && Program.mMainView.mRange[iRange].GetSensorFormatType() == eSensorFormatTypes.SENSOR_FORMAT_TERPS)
            {
                val = 2000;
                this.PEV.sData[2] = val.ToString(Program.MyInstrument.FormatSpec(0)) + " " +
                                    (string)DView.CurrentLanguageTable["ID_UNITS_MBAR"] + " " +
                                    Range.GetSensorTypeString(E_SENSOR_TYPE.ABSOLUTE);
            }
            else if (val == 2000 && Program.mMainView.mRange[iRange].GetSensorFormatType() == eSensorFormatTypes.SENSOR_FORMAT_TERPS)
            {
                val = 1300;
                this.PEV.sData[2] = val.ToString(Program.MyInstrument.FormatSpec(0)) + " " +
                                    (string)DView.CurrentLanguageTable["ID_UNITS_MBAR"] + " " +
                                    Range.GetSensorTypeString(E_SENSOR_TYPE.ABSOLUTE);
            }
        }

        public override void FormatLabelsHandler()
        {
            int index = 0;
            foreach (ClickLabel lb in PEV.LabelItems)
            {
                lb.Text = PEV.sData[index];
                index++;
            }
        }

        /// <summary>
        /// Handler if Modify button is pressed
        /// </summary>
        public override void ModifyHandler()
        {
            int p = PEV.iSelectedParameter;
            // The text of the chosen entry, not its index, drives the TERPS branch below.
            string strSelectedOption = PEV.sData[PEV.iSelectedParameter];

            if (eFormat == eSensorFormatTypes.SENSOR_FORMAT_TERPS)
            {
                // The TERPS choice is decoded from the first four characters of the option text.
                // This relies on the number being formatted without separators and on the
                // barometer caption starting with "Baro". Text shorter than four characters
                // saves nothing.
                string type = (strSelectedOption.Length >= 4) ? strSelectedOption.Substring(0, 4) : string.Empty;

                if (type.CompareTo("1300") == 0)
                {
                    Program.mMainView.mRange[iRange].SaveType_New(E_SENSOR_TYPE.BAROMETER1300, false);
                }
                else if (type.CompareTo("2000") == 0)
                {
                    Program.mMainView.mRange[iRange].SaveType_New(E_SENSOR_TYPE.ABSOLUTE, false);
                }
                else if (type.CompareTo("Baro") == 0)
                {
                    Program.mMainView.mRange[iRange].SaveType_New(E_SENSOR_TYPE.BAROMETER, false);
                }
            }
            else if (eFormat == eSensorFormatTypes.SENSOR_FORMAT_RPT)
            {
                int bp = 0;
                // For RPT the barometer page opens with a preselected entry. It selects entry 1
                // when the range is already a barometer with an index above 0, or when the range
                // is not a barometer but at least one barometer exists. Otherwise it selects entry
                // 0.
                if (Program.mMainView.mRange[iRange].GetSensorType() == E_SENSOR_TYPE.BAROMETER)
                    bp = (Program.mMainView.mRange[iRange].GetBarometerIndex() > 0) ? 1 : 0;
                else
                    bp = (Range.GetNoOfBarometers() > 0) ? 1 : 0; 

                Program.mMainView.ShowParametersPage(new BarometerTypeParameters(bp, iRange));
                // Returning here skips BackHandler, so the barometer page stays on screen instead
                // of being replaced by SensorParameters.
                return;
            }
            else
            {
                // Other formats save only when the selection differs from the one the page opened
                // with. Entry 0 saves BAROMETER and any other entry saves ABSOLUTE.
                if (p != this.SelectedParameter)
                {
                    Program.mMainView.mRange[iRange].SaveType_New((p == 0) ? E_SENSOR_TYPE.BAROMETER : E_SENSOR_TYPE.ABSOLUTE, false);
                }
            }

            // Update labels
            BackHandler(string.Empty);
        }

        /// <summary>
        /// Handler if back button is pressed
        /// </summary>
        public override void BackHandler(string s)
        {
            Program.mMainView.ShowParametersPage(new SensorParameters(iSelected));
        }


        #endregion
    }
}
