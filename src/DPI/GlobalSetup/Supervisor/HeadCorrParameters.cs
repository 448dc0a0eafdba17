/*
 * Shows and edits the head-correction settings of one pressure range, the one named by the static
 * m_CurrRange. The range-selection page sets m_CurrRange before building this page, and the
 * sub-pages read it. The constructor fixes the display units by area of use. GetData then lays out
 * the rows in order and records each row's position in an index field, so rows can be left out.
 * FormatLabelsHandler and ModifyHandler compare label and selection positions against those fields
 * to pick units, entry limits or the sub-page to open.
 */
using System;
using System.Windows.Forms;
using DPI.Classes;
using DPI.View;
using DPI.Controls;
using DPI.Utilities;

namespace DPI.GlobalSetup.Supervisor
{
    /// <summary>
    /// This function allow the user to change the head correction
    /// </summary>
    internal class HeadCorrParameters: BaseParameters
    {
        /// <summary>
        /// Static, so it outlives any one page instance and is shared. The constructor indexes
        /// mRange with it, so it must be set before the page is built. The state, port and
        /// reference sub-pages write their choice to this range.
        /// </summary>
        public static E_RANGE m_CurrRange;
        /// <summary>
        /// The range-selection page sets this to the chosen row, which is the range's list position
        /// plus one because row 0 there is the global on/off row. Back then reselects that row.
        /// </summary>
        public static int ReturnIndex;

        #region Variables
        /// <summary>
        /// Unit suffixes appended by FormatLabelsHandler and passed to the number-entry dialog; all
        /// are fixed in the constructor.
        /// </summary>
        private string sUnits = String.Empty;
        private string sHeightUnits = String.Empty;
        private string sGravityUnits = String.Empty;
        private string sTemperatureUnits = String.Empty;
        private string sHumidityUnits = String.Empty;
        private string sDensityUnits = String.Empty;

        /// <summary>
        /// Row positions on the page. Each starts at -1, which no label position equals, until
        /// GetData assigns it.
        /// </summary>
        private int iHeadTemp = -1;
        private int iHeadHumidity = -1;
        private int iRef = -1;
        private int iRefPressure = -1;
        private int iTestLiquid = -1;
        private int iCondition = -1;
        private int iHeadHeight = -1;
        private int iLocalGravity = -1;
        private int iRefPortMedium = -1;
        private int iTestPortMedium = -1;

        /// <summary>
        /// Read once in the constructor. It decides both the displayed units and whether entered
        /// values are converted back before storing.
        /// </summary>
        private Instrument.E_AREA_OF_USE eAreaOfUse;
        #endregion

        #region Con/Destructor
        public HeadCorrParameters( int selected_parameter )
            : base( selected_parameter )
        {
            // Appends the sensor description of the current range to the title, so m_CurrRange
            // must already be valid here.
            PEV.lTitle.Text = DView.CurrentLanguageTable["ID_HEAD_CORRECTION"] + " " + 
                Program.mMainView.mRange[(int)m_CurrRange].GetSensorDescription();
            
            eAreaOfUse = Program.MyInstrument.GetAreaOfUse();
            // North America shows inches, ft/s² and °F. Everywhere else shows metres, m/s² and °C.
            // GetData and ModifyHandler convert between these and the stored values.
            if( eAreaOfUse == Instrument.E_AREA_OF_USE.AREA_NORTH_AMERICA )
            {
                sHeightUnits = (string)DView.CurrentLanguageTable["ID_INCHES"];
                sGravityUnits = (string)DView.CurrentLanguageTable["ID_FT_S2"];
                sTemperatureUnits = (string)DView.CurrentLanguageTable["ID_DEG_F"];
            }
            else
            {
                sHeightUnits = (string)DView.CurrentLanguageTable["ID_M"];
                sGravityUnits = (string)DView.CurrentLanguageTable["ID_M_S2"];
                sTemperatureUnits = (string)DView.CurrentLanguageTable["ID_DEG_C"];
            }
            // Uses the instrument's current pressure units. Only the reference-pressure row uses
            // them.
            sUnits = Program.MyInstrument.mPressureUnits.GetUnitsString();
            sHumidityUnits = "%";
            sDensityUnits = (string)DView.CurrentLanguageTable["ID_UNITS_KGM3"];

            // eAreaOfUse and the unit strings are all set before Initialise, and both GetData and
            // FormatLabelsHandler read them.
            Initialise();
        }
        #endregion

        #region UpdatingManuMethods
        /// <summary>
        /// Retrieve the data functions for this page
        /// </summary>
        protected override void GetData()
        {
            double dValue = 0;
            int iPortMedium = 0;
            int iIndex = 0;
            int iState;		// Is the Reference enabled or disabled.

            // Read once up front. It decides below whether the Reference row shows Manual and adds
            // a reference-pressure row.
            iState = Program.MyInstrument.GetHeadCorrReferenceDisableEnable( m_CurrRange );

            // Head Height
            iHeadHeight = iIndex++;
            // Rows take positions in the order they are filled. With a liquid test port and a
            // manual reference the layout is head 0, gravity 1, ref port 2, test port 3, density
            // 4, temperature 5, humidity 6, reference 7 and reference pressure 8.
            PEV.sDescription[iHeadHeight] = (string)DView.CurrentLanguageTable["ID_HEAD"];
            dValue = Program.MyInstrument.GetHeadCorrHead( m_CurrRange );
            // Height is converted to inches with format 1, or left as read with format 3. These
            // match the 1 and 3 decimal places offered by the entry dialog in ModifyHandler.
            if( eAreaOfUse == Instrument.E_AREA_OF_USE.AREA_NORTH_AMERICA )
            {
                dValue = Program.MyInstrument.mToInches( dValue );
                PEV.sData[iHeadHeight] = dValue.ToString( Program.MyInstrument.FormatSpec(1) );
            }
            else
            {
                PEV.sData[iHeadHeight] = dValue.ToString( Program.MyInstrument.FormatSpec(3) );
            }

            // Local Gravity
            iLocalGravity = iIndex++;
            PEV.sDescription[iLocalGravity] = (string)DView.CurrentLanguageTable["ID_LOCAL_GRAVITY"];
            // Gravity is global, not per range. It is converted with mToFeet for North America and
            // shown with format 5, matching the entry's 5 decimal places.
            dValue = Program.MyInstrument.GetHeadCorrLocalGravity();
            if( eAreaOfUse == Instrument.E_AREA_OF_USE.AREA_NORTH_AMERICA )
            {
                dValue = Program.MyInstrument.mToFeet( dValue );
            }
            PEV.sData[iLocalGravity] = dValue.ToString( Program.MyInstrument.FormatSpec(5) );

            // Reference Port Medium
            iRefPortMedium = iIndex++;
            PEV.sDescription[iRefPortMedium] = (string)DView.CurrentLanguageTable["ID_REF_PORT_MEDIUM"];
            // Codes are 0 air, 1 nitrogen and 2 liquid. Any other code sets no text, so the slot
            // keeps whatever it held before.
            iPortMedium = Program.MyInstrument.GetHeadCorrRefPort( m_CurrRange );
            if( iPortMedium == 0 )
            {
                PEV.sData[iRefPortMedium] = (string)DView.CurrentLanguageTable["ID_AIR"];
            }
            else if( iPortMedium == 1 )
            {
                PEV.sData[iRefPortMedium] = (string)DView.CurrentLanguageTable["ID_NITROGEN"];
            }
            else if( iPortMedium == 2 )
            {
                PEV.sData[iRefPortMedium] = (string)DView.CurrentLanguageTable["ID_LIQUID"];
            }

            // Test Port Medium
            iTestPortMedium = iIndex++;
            PEV.sDescription[iTestPortMedium] = (string)DView.CurrentLanguageTable["ID_TEST_PORT_MEDIUM"];
            // iPortMedium now holds the test-port code, and the density check below reuses it.
            iPortMedium = Program.MyInstrument.GetHeadCorrTestPort( m_CurrRange );
            if( iPortMedium == 0 )
            {
                PEV.sData[iTestPortMedium] = (string)DView.CurrentLanguageTable["ID_AIR"];
            }
            else if( iPortMedium == 1 )
            {
                PEV.sData[iTestPortMedium] = (string)DView.CurrentLanguageTable["ID_NITROGEN"];
            }
            else if( iPortMedium == 2 )
            {
                PEV.sData[iTestPortMedium] = (string)DView.CurrentLanguageTable["ID_LIQUID"];
            }

            // The density row exists only for a liquid test port. It pushes every later row down
            // by one.
            if( iPortMedium == 2 )
            {
                // Test Liquid Density
                iTestLiquid = iIndex++;
                PEV.sDescription[iTestLiquid] = (string)DView.CurrentLanguageTable["ID_LIQUID_DENSITY"];
                dValue = Program.MyInstrument.GetHeadCorrTestLiquidDensity( m_CurrRange );
                PEV.sData[iTestLiquid] = dValue.ToString( Program.MyInstrument.FormatSpec(1) );
            }

            // Head Temperature
            iHeadTemp = iIndex++;
            PEV.sDescription[iHeadTemp] = (string)DView.CurrentLanguageTable["ID_TEMPERATURE"];
            dValue = Program.MyInstrument.GetHeadCorrTemperature( m_CurrRange );
            if( eAreaOfUse == Instrument.E_AREA_OF_USE.AREA_NORTH_AMERICA )
            {
                // Temperature is converted with CToF only for display in North America.
                dValue = Program.MyInstrument.CToF(dValue);
            }
            PEV.sData[iHeadTemp] = dValue.ToString( Program.MyInstrument.FormatSpec(1) );

            // Head Humidity
            iHeadHumidity = iIndex++;
            PEV.sDescription[iHeadHumidity] = (string)DView.CurrentLanguageTable["ID_HUMIDITY"];
            dValue = Program.MyInstrument.GetHeadCorrHumidity( m_CurrRange );
            PEV.sData[iHeadHumidity] = dValue.ToString( Program.MyInstrument.FormatSpec(1) );

            // Reference
            iRef = iIndex++;
            PEV.sDescription[iRef] = (string)DView.CurrentLanguageTable["ID_REFERENCE"];
            // Manual is shown when the reference is disabled (0) or no barometer is present. Only
            // then is a reference-pressure row added. A state of 1 with a barometer shows
            // Barometer and adds no row. Any other state with a barometer sets no text here.
            if( iState == 0 || Range.GetBarometerAvailability() == E_AVAILABILITY.NOT_PRESENT )
            {
                PEV.sData[iRef] = (string)DView.CurrentLanguageTable["ID_MANUAL"];

                // Reference Pressure
                iRefPressure = iIndex++;
                PEV.sDescription[iRefPressure] = (string)DView.CurrentLanguageTable["ID_REFERENCE_PRESSURE"];
                dValue = Program.MyInstrument.GetHeadCorrBarometric( m_CurrRange );
                PEV.sData[iRefPressure] = dValue.ToString( Program.MyInstrument.FormatSpec(2) );
            }
            else if( iState == 1 )
            {
                PEV.sData[iRef] = (string)DView.CurrentLanguageTable["ID_BAROMETER"];
            }
            // The row count is however many rows were laid out. With an air test port and a
            // barometer reference, the rows are head 0, gravity 1, ref port 2, test port 3,
            // temperature 4, humidity 5 and reference 6, giving a count of 7.
            PEV.iNumberOfParameters = iIndex;
        }
        #endregion

        #region ButtonHandlerMethods

        /// <summary>
        /// Format the labels to be paintellipse onto the LCD screen
        /// </summary>
        public override void FormatLabelsHandler()
        {
            // Labels show a scrolled window of rows, so label k shows row iStartingParameter + k.
            int iIndex = PEV.iStartingParameter;
            foreach( ClickLabel label in PEV.LabelItems )
            {
                // The first matching field decides the unit suffix, so the order of these tests
                // matters when two fields hold the same position.
                if( iIndex == iHeadHeight )
                {
                    label.Text = PEV.sDescription[iIndex] + " = " + PEV.sData[iIndex] + " " + sHeightUnits;
                }
                else if( iIndex == iLocalGravity )
                {
                    label.Text = PEV.sDescription[iIndex] + " = " + PEV.sData[iIndex] + " " + sGravityUnits;
                }
                else if( iIndex == iTestLiquid )
                {
                    label.Text = PEV.sDescription[iIndex] + " = " + PEV.sData[iIndex] + " " + sDensityUnits;
                }
                else if( iIndex == iHeadTemp )
                {
                    label.Text = PEV.sDescription[iIndex] + " = " + PEV.sData[iIndex] + " " + sTemperatureUnits;
                }
                else if( iIndex == iHeadHumidity )
                {
                    label.Text = PEV.sDescription[iIndex] + " = " + PEV.sData[iIndex] + " " + sHumidityUnits;
                }
                else if( iIndex == iRefPressure )
                {
                    label.Text = PEV.sDescription[iIndex] + " = " + PEV.sData[iIndex] + " " + sUnits;
                }
                else
                {
                    // The port and reference rows carry no unit, only "description = value".
                    label.Text = PEV.sDescription[iIndex] + " = " + PEV.sData[iIndex];
                }

                iIndex++;
            }
        }

        /// <summary>
        /// Called when the user has selected a paramater to modify
        /// </summary>
        public override void ModifyHandler()
        {
            int iParameterSelected = PEV.iSelectedParameter;
            int iState;		// Is the Reference enabled or disabled.

            // Numeric rows are edited in place through the number-entry dialog. Choice rows open a
            // sub-page instead.
            if( iParameterSelected == iHeadHeight ||
                iParameterSelected == iLocalGravity ||
                iParameterSelected == iTestLiquid ||
                iParameterSelected == iHeadTemp ||
                iParameterSelected == iHeadHumidity ||
                iParameterSelected == iRefPressure )
            {
                // Find out what the current data is so we can determine the sizes of the fields using the range parameters.
                double dMax = 0;
                double dMin = 0;
                int iDecimalPlaces = 0;
                int ibaroDP = 0;
                // Fills ibaroDP with the decimal places used only by the reference-pressure entry
                // below.
                Program.MyInstrument.GetResolution( ref ibaroDP, true );

                // Head Height 
                if( iParameterSelected == iHeadHeight )
                {
                    // Limits are in displayed units: ±3000 inches with 1 decimal place, or ±100 m
                    // with 3. Every entry here passes 8 as its seventh argument.
                    if( eAreaOfUse == Instrument.E_AREA_OF_USE.AREA_NORTH_AMERICA )
                    {
                        dMax = 3000;
                        dMin = -3000;
                        iDecimalPlaces = 1;
                    }
                    else
                    {
                        dMax = 100;
                        dMin = -100;
                        iDecimalPlaces = 3;
                    }
                    if( Program.mMainView.mNumberEntry.Show( NumberEntry.E_EntryMode.DOUBLE,
                        PEV.sDescription[iParameterSelected], PEV.bcModify.DkL1Text, sHeightUnits,
                        dMax, dMin, 8, iDecimalPlaces, Instrument.E_PIN.NULL ) == DialogResult.OK )
                    {
                        // Only runs on OK. A cancelled dialog leaves the stored value unchanged.
                        double dValue = Program.mMainView.mNumberEntry.GetResultDouble();
                        if( eAreaOfUse == Instrument.E_AREA_OF_USE.AREA_NORTH_AMERICA )
                        {
                            // Converted back with InchesTom before storing.
                            dValue = Program.MyInstrument.InchesTom( dValue );
                        }

                        Program.MyInstrument.SetHeadCorrHead( m_CurrRange, dValue );
                    }
                }

                // Local Gravity
                if( iParameterSelected == iLocalGravity )
                {
                    // Limits are 0 to 60 ft/s² or 0 to 20 m/s², both with 5 decimal places.
                    if( eAreaOfUse == Instrument.E_AREA_OF_USE.AREA_NORTH_AMERICA )
                    {
                        dMax = 60;
                        dMin = 0;
                    }
                    else
                    {
                        dMax = 20;
                        dMin = 0;
                    }
                    if( Program.mMainView.mNumberEntry.Show( NumberEntry.E_EntryMode.DOUBLE,
                        PEV.sDescription[iParameterSelected], PEV.bcModify.DkL1Text, sGravityUnits,
                        dMax, dMin, 8, 5, Instrument.E_PIN.NULL ) == DialogResult.OK )
                    {
                        double dValue = Program.mMainView.mNumberEntry.GetResultDouble();
                        if( eAreaOfUse == Instrument.E_AREA_OF_USE.AREA_NORTH_AMERICA )
                        {
                            // Converted back with FeetTom before storing.
                            dValue = Program.MyInstrument.FeetTom( dValue );
                        }

                        Program.MyInstrument.SetHeadCorrLocalGravity( dValue );
                    }
                }

                // Test Liquid Density
                if( iParameterSelected == iTestLiquid )
                {
                    // Density uses kg/m³ in every area, so it needs no conversion. The range is 0
                    // to 9999999 with 1 decimal place.
                    if( Program.mMainView.mNumberEntry.Show( NumberEntry.E_EntryMode.DOUBLE,
                        PEV.sDescription[iParameterSelected], PEV.bcModify.DkL1Text, sDensityUnits,
                        9999999, 0, 8, 1, Instrument.E_PIN.NULL ) == DialogResult.OK )
                    {
                        double dValue = Program.mMainView.mNumberEntry.GetResultDouble();
                        Program.MyInstrument.SetHeadCorrTestLiquidDensity(m_CurrRange, dValue);
                    }
                }
                // Head Temperature
                if( iParameterSelected == iHeadTemp )
                {
                    // The upper limits agree, since 212 °F is 100 °C. Each lower limit is 0 in its
                    // own unit.
                    if( eAreaOfUse == Instrument.E_AREA_OF_USE.AREA_NORTH_AMERICA )
                    {
                        dMax = 212;
                        dMin = 0;
                    }
                    else
                    {
                        dMax = 100;
                        dMin = 0;
                    }
                    if( Program.mMainView.mNumberEntry.Show( NumberEntry.E_EntryMode.DOUBLE,
                        PEV.sDescription[iParameterSelected], PEV.bcModify.DkL1Text, sTemperatureUnits,
                        dMax, dMin, 8, 1, Instrument.E_PIN.NULL ) == DialogResult.OK )
                    {
                        double dValue = Program.mMainView.mNumberEntry.GetResultDouble();
                        if( eAreaOfUse == Instrument.E_AREA_OF_USE.AREA_NORTH_AMERICA )
                        {
                            // Converted back to Celsius with FToC, the inverse of the CToF used in
                            // GetData.
                            dValue = Program.MyInstrument.FToC(dValue);
                        }

                        Program.MyInstrument.SetHeadCorrTemperature(m_CurrRange, dValue);
                    }
                }
                // Head Humidity
                if( iParameterSelected == iHeadHumidity )
                {
                    // Humidity is a percentage from 0 to 100 with 1 decimal place, and it is not
                    // converted.
                    if( Program.mMainView.mNumberEntry.Show( NumberEntry.E_EntryMode.DOUBLE,
                        PEV.sDescription[iParameterSelected], PEV.bcModify.DkL1Text, sHumidityUnits,
                        100, 0, 8, 1, Instrument.E_PIN.NULL ) == DialogResult.OK )
                    {
                        double dValue = Program.mMainView.mNumberEntry.GetResultDouble();
                        Program.MyInstrument.SetHeadCorrHumidity( m_CurrRange, dValue );
                    }
                }
                // Reference Pressure.
                if( iParameterSelected == iRefPressure )
                {
                    // The 750 and 1150 limits are given in base units and converted to the current
                    // pressure units for the dialog. Decimal places come from ibaroDP.
                    if( Program.mMainView.mNumberEntry.Show( NumberEntry.E_EntryMode.DOUBLE, 
                        PEV.sDescription[iParameterSelected], PEV.bcModify.DkL1Text, sUnits,
                        Program.MyInstrument.ConvertFromBaseUnits(1150, true), Program.MyInstrument.ConvertFromBaseUnits(750, true), 8,ibaroDP,
                        Instrument.E_PIN.NULL ) == DialogResult.OK )
                    {
                        double dValue = Program.mMainView.mNumberEntry.GetResultDouble();
                        Program.MyInstrument.SetHeadCorrBarometric(m_CurrRange, dValue);
                    }
                }

                // Runs after any numeric row, OK or cancel. Values are reread and reformatted from
                // the instrument, then the labels are rebuilt and the highlight restored.
                GetData();
                FormatLabelsHandler();
                PEV.HighLightLabels();
            }
            else if( iParameterSelected == iCondition ||
                iParameterSelected == iRefPortMedium ||
                iParameterSelected == iTestPortMedium ||
                iParameterSelected == iRef)
            {
                if( iParameterSelected == iCondition )
                {
                    // This indicates if head correction is on or off.
                    iState = Program.MyInstrument.GetHeadCorrState(m_CurrRange);
                    Program.mMainView.ShowParametersPage(new HeadCorrStateParameters(iState));
                }
                if ( iParameterSelected == iRefPortMedium )
                {
                    // Each sub-page gets the stored code as its preselected row. It also gets this
                    // row's position, so its Back returns here with the same row selected.
                    iState = Program.MyInstrument.GetHeadCorrRefPort(m_CurrRange);
                    Program.mMainView.ShowParametersPage(new HeadCorrRefPortParameters(iState, iParameterSelected));
                }
                if ( iParameterSelected == iTestPortMedium )
                {
                    // Test port is plumbed to air, nitrogen or liquid.
                    iState = Program.MyInstrument.GetHeadCorrTestPort(m_CurrRange);
                    Program.mMainView.ShowParametersPage(new HeadCorrTestPortParameters(iState, iParameterSelected));
                }
                if ( iParameterSelected == iRef )
                {
                    // Reference is entered manually or taken from the barometer.
                    iState = Program.MyInstrument.GetHeadCorrReferenceDisableEnable(m_CurrRange);
                    // The reference sub-page returns to the Reference row when it finishes.
                    Program.mMainView.ShowParametersPage(new HeadCorrRefParameters(iState, iRef));
                }
            }
        }

        /// <summary>
        /// Go back to the range selection menu
        /// </summary>
        /// <param name="s"></param>
        public override void BackHandler( string s )
        {
            // Returns to the range list with the row for this range reselected.
            Program.mMainView.ShowParametersPage( new HeadCorrRangeSelParameters(ReturnIndex) );
        }

        #endregion
    }
}
