/*
 * Shows the graph scale type and, when it is the user scale, editable high and low limits. Limits
 * come from one of two stores: aeronautical airfield values when the graph task is airfield in
 * aeronautical units, and pressure values looked up by instrument range otherwise. GetData sets
 * the row indexes and the bAero flag that ModifyHandler and FormatLabelsHandler read, so it has to
 * run before them. Editing a limit bounds the entry by the range and by the opposite limit, stores
 * the value and redraws the page.
 */
using System;
using DPI.Classes;
using DPI;
using DPI.Utilities;

namespace DPI.Task.Barometer
{
    class BarographScaleParameters : BaseParameters
    {
        /// <summary>
        /// Row indexes start at -1; GetData assigns the two limit indexes only on the user scale
        /// path.
        /// </summary>
        private int iScaleType = -1;
        private int iUserLow = -1;
        private int iUserHigh = -1;
        /// <summary>
        /// True when the limits shown are aeronautical airfield values; it picks the getters,
        /// setters and units used across this page.
        /// </summary>
        private bool bAero;

        public BarographScaleParameters(int selected_parameter)
            : base(selected_parameter)
        {
            this.PEV.iNumberOfParameters = 4;
            this.PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_GRAPH_SCALE");
            Initialise();
        }

        // get data for Range and Title display
        protected override void GetData()
        {
            int iIndex = 0;

            string units = "";

            // Retrieve the graph scale and update the description, if required
            Instrument.E_GRAPH_SCALE tScaleType = Program.MyInstrument.GetGraphScale();
            // Row 0 is always the scale type, shown by its localized name.
            iScaleType = iIndex++;
            this.PEV.sDescription[iScaleType] = Program.mMainView.mGeneral.TEXT(
                                                                "ID_" + tScaleType.ToString());

            // If we are using a User graph scale, get the high and low values and
            // add them to the data and description.  
            if (tScaleType == Instrument.E_GRAPH_SCALE.USER)
            {
                View.E_RANGE iCur = Program.MyInstrument.GetRange();

               // Both conditions are needed for the aeronautical store; an airfield task in other
               // units falls through to the per-range pressure values.
               if ((Program.MyInstrument.GetGraphTask() == Instrument.E_INSTRUMENT_TASK.AIRFIELD) &&
                    (Program.MyInstrument.GetAirfieldUnit()==DPI.Process.Calculations.Barometer.eAirfieldUnit.AERONAUTICAL))
                {
                    bAero = true;
                    units = Program.MyInstrument.mAirfieldUnits.GetUnitsString();

                    // High gets index 1 before low gets index 2, so high is listed first.
                    iUserHigh = iIndex++;
                    PEV.sDescription[iUserHigh] = Program.mMainView.mGeneral.TEXT("ID_HIGH");
                    // Format "0" drops the decimals with rounding, e.g. 1234.6 shows as "1235".
                    this.PEV.sData[iUserHigh] = Program.MyInstrument.GetGraphHighAeroUserScale().ToString("0");

                    iUserLow = iIndex++;
                    this.PEV.sDescription[iUserLow] = Program.mMainView.mGeneral.TEXT("ID_LOW");
                    this.PEV.sData[iUserLow] = Program.MyInstrument.GetGraphLowAeroUserScale().ToString("0");
                }
                else
                {
                    units = Program.MyInstrument.mPressureUnits.GetUnitsString();

                    iUserHigh = iIndex++;
                    PEV.sDescription[iUserHigh] = Program.mMainView.mGeneral.TEXT("ID_HIGH");

                    // Pressure limits are looked up by the current range iCur.
                    this.PEV.sData[iUserHigh] = Program.MyInstrument.GetGraphHighUserScale(iCur).ToString();

                    iUserLow = iIndex++;
                    this.PEV.sDescription[iUserLow] = Program.mMainView.mGeneral.TEXT("ID_LOW");
                    this.PEV.sData[iUserLow] = Program.MyInstrument.GetGraphLowUserScale(iCur).ToString();
                }
            }

            // Replaces the constructor's 4: 1 row for a non-user scale, 3 for the user scale.
            this.PEV.iNumberOfParameters = iIndex;

        }

        public override void ModifyHandler()
        {
            double dRangeMaxUnits;
            double dRangeMinUnits;
            DPI.View.E_RANGE iRange = DPI.View.E_RANGE.RANGE_NULL;

            int iSelected = this.PEV.iSelectedParameter;
            string units="";

            // Determine which parameter is being selected
            if (iSelected == iScaleType)
            {
                // The select page opens with the current scale's numeric value as its selected
                // row.
                Program.mMainView.ShowParametersPage(new BarographSelectScaleParameters((int)Program.MyInstrument.GetGraphScale()));
            } 
            else if ((iSelected == iUserLow)|| (iSelected == iUserHigh))
            {
                 // Both branches below replace these bounds before the entry is shown.
                 dRangeMaxUnits = 1000000;
                dRangeMinUnits = -1000000;

                if (bAero == true)
                {
                    // Aeronautical bounds come from the instrument's positive and negative
                    // altitude range, converted from base units into airfield display units.
                    dRangeMaxUnits = Program.MyInstrument.ConvertAirfieldFromBaseUnits(
                                          Program.MyInstrument.DkAltitudeRange, false);
                    dRangeMinUnits = Program.MyInstrument.ConvertAirfieldFromBaseUnits(
                                          Program.MyInstrument.DkNegAltitudeRange, false);

                    // The low limit may not go above the current high and the high may not go
                    // below the current low, so one bound shrinks to the opposite limit.
                    if (iSelected == iUserLow)
                    {
                        dRangeMaxUnits = Program.MyInstrument.GetGraphHighAeroUserScale();
                    }

                    if (iSelected == iUserHigh)
                    {
                        dRangeMinUnits = Program.MyInstrument.GetGraphLowAeroUserScale();
                    }

                    units = Program.MyInstrument.mAirfieldUnits.GetUnitsString();
                }
                else
                {
                    // iRange is set only on this path; the aeronautical path leaves it RANGE_NULL,
                    // and only the pressure setters below take it.
                    iRange = Program.MyInstrument.GetRange();
                    // Pressure bounds are the current range's positive and negative full scale,
                    // converted into display units.
                    dRangeMaxUnits = Program.MyInstrument.ConvertFromBaseUnits(Program.mMainView.mRange[(int)iRange].GetPosFS(), false);
                    dRangeMinUnits = Program.MyInstrument.ConvertFromBaseUnits(Program.mMainView.mRange[(int)iRange].GetNegFS(), false);

                    if (iSelected == iUserLow)
                    {
                        dRangeMaxUnits = Program.MyInstrument.GetGraphHighUserScale(iRange);
                    }

                    if (iSelected == iUserHigh)
                    {
                        dRangeMinUnits = Program.MyInstrument.GetGraphLowUserScale(iRange);
                    }

                    units = Program.MyInstrument.mPressureUnits.GetUnitsString();
                }


                // The entry is limited to the bounds worked out above and labelled with the
                // matching units.
                if (Program.mMainView.mNumberEntry.Show(NumberEntry.E_EntryMode.DOUBLE,
                    PEV.sDescription[iSelected],
                    PEV.bcModify.DkL1Text,
                    units,
                    dRangeMaxUnits, dRangeMinUnits,
                    8, (bAero == true) ? 0 : 2,
                    Instrument.E_PIN.NULL) == System.Windows.Forms.DialogResult.OK)
                {
                    // Retrieve the value in the displayed units
                    double dVal = Program.mMainView.mNumberEntry.GetResultDouble();

                    if (iSelected == iUserLow)
                    {
                        // A low equal to the high (within 1e-7) is refused with a warning: with a
                        // high of 1050, entering 1050 gives a difference of 0 and nothing is
                        // stored, while 1000 is stored.
                        if (Math.Abs(dRangeMaxUnits - dVal) > 1e-07)
                        {
                            if (bAero == true)
                            {
                                Program.MyInstrument.SetGraphLowAeroUserScale(dVal);
                            }
                            else
                            {
                                Program.MyInstrument.SetGraphLowUserScale(iRange, dVal);
                            }
                        }
                        else
                        {
                            DisplayErrorMessage();
                        }
                    }

                    if (iSelected == iUserHigh)
                    {
                        // Same check for a new high against the current low.
                        if (Math.Abs(dVal - dRangeMinUnits) > 1e-07)
                        {
                            if (bAero == true)
                            {
                                Program.MyInstrument.SetGraphHighAeroUserScale(dVal);
                            }
                            else
                            {
                                Program.MyInstrument.SetGraphHighUserScale(iRange, dVal);
                            }
                        }
                        else
                        {
                            DisplayErrorMessage();
                        }
                    }

                    // The redraw happens only after OK; a cancelled entry leaves the page as it
                    // was.
                    GetData();
					FormatLabelsHandler();
                    PEV.HighLightLabels();
                }
            }
        }

        // message display required
        private void DisplayErrorMessage()
        {
            // Builds a warning with one OK button from language tag ids and hands it to the shared
            // message box control rather than showing it here.
            Utils.MessageBoxExLib.MessageBoxArgs mbArgs =
                     new Utils.MessageBoxExLib.MessageBoxArgs("ID_OUT_OF_RANGE",
                    "ID_CANNOT_HAVE__LIMIT_",
                    Utils.MessageBoxExLib.MessageBoxExButtons.OK,
                    Utils.MessageBoxExLib.MessageBoxExIcon.Warning,
                    0, Utils.MessageBoxExLib.TimeoutResult.Timeout, null, true);

            // Notify via global
            Program.mMessageBoxControl.OnEventMessageBox(mbArgs);

        }
		public override void FormatLabelsHandler()
		{
			int i = 0;
			// One unit string serves all limit rows, chosen by the same bAero flag that chose the
			// values.
			string u = (bAero==true) ? Program.MyInstrument.mAirfieldUnits.GetUnitsString() : Program.MyInstrument.mPressureUnits.GetUnitsString();

			foreach (Controls.ClickLabel rtb in this.PEV.LabelItems)
			{
				// Row 0, the scale type, shows just its name; each limit row reads as "description
				// = value units".
				if (i == 0)
				{
					rtb.Text = PEV.sDescription[i];
				}
				else
				{
					rtb.Text = PEV.sDescription[i]+" = "+PEV.sData[i]+" "+u;
				}
				i++;
			}
		}

        public override void BackHandler(string s)
        {
            // Back returns to the setup page with row 1, the scale, selected.
            Program.mMainView.ShowParametersPage(new BarographParameters(1));
        }

   }
}
