/*
 * Drives the airfield screen. Each pressure update is converted into the configured QFE, QFF, QNH
 * or barometer value for the main display, the status area and the function (peak) area, together
 * with min, max and a time-windowed running average. GetAirfieldReading maps a mode to its
 * conversion, and GetAirfieldRangeText builds the mode-and-unit titles shown above each area. The
 * static SetAirFieldDisplay opens a list page for one display area and fills the shared
 * AirModeList in label order; the three selection handlers later read that list by the chosen
 * index to store the mode. SetUnitsLabelTag and ProcessIconUpdate re-invoke themselves on the
 * control's thread when called from another thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DPI.View;
using DPI.Process.Calculations;
using DPI.Controls.Buttons;
using DPI.Controls;
using System.Collections.Generic;
using Instrument;

namespace DPI.Task.AirField
{
    public class AirfieldTaskView : Base2TaskView
    {
        #region Definitions
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Shared by SetAirFieldDisplay and the three selection handlers: index i must name the
        /// mode whose label sits at position i on the open list page. The list is rebuilt on every
        /// SetAirFieldDisplay call.
        /// </summary>
        static List<E_AIRFIELD_MODE> AirModeList = new List<E_AIRFIELD_MODE>();
        /// <summary>
        /// Set on every reading update from the airfield unit; it decides whether the base min and
        /// max are swapped before conversion.
        /// </summary>
        private bool bAero;
        #endregion


        #region Constructor and Destructor
        public AirfieldTaskView()
        {
            InitializeComponent();

            // First thing after initialise component
            ButtonsInitialise();
            GetAirfieldRange();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Dpi;
        }

        #region Public Methods
        public override void DoPressureReadingUpdate(E_DISPLAY_AREA eArea, E_RANGE Type, double dBaseReading, double dMax, double dMin)
        {
            // Only a switch in from another task clears the logged data series; moving between
            // airfield and barograph keeps it.
            if ( (Program.mMainView.eLastTask != E_INSTRUMENT_TASK.AIRFIELD) &&
                (Program.mMainView.eLastTask != E_INSTRUMENT_TASK.BAROGRAPH) )
            {
                Program.mDataseries.ClearDataPoints();
            }

            Program.mMainView.eLastTask = E_INSTRUMENT_TASK.AIRFIELD;

            double dRunningTotal = 0.0;
            double dReading = 0.0;
            int iNumRunningAverageCount = 0;

            Program.MyInstrument.GetPressureRate();

            PressureReadingStruct pr;

            // m is the averaging time constant truncated to a whole number. span is the matching
            // window, compared below against millisecond tick differences.
            int m = (int)Program.MyInstrument.GetAverageTimeConstant();
            int span = (m * ONE_SECOND);

            // dReading is the value that feeds the running-average samples and every mode
            // conversion below, while dBaseReading still decides the colour.
            dReading = Program.MyInstrument.mProcess.CalculateAirfield(dBaseReading);

            Program.apParsers.SignalReadingAvailable();

            // Set the measure colour
            bcMeasure.MyForeColor = Program.MyInstrument.mProcess.GetColor(dBaseReading, Program.MyInstrument.GetRange());
            DkOverRange = bcMeasure.MyForeColor == DInstrument.COLOR_OVER_RANGE ? true : false;

            // Update the measurement area
            string sValue = dReading.ToString(Program.MyInstrument.FormatSpec(eArea));
            bcMeasure.MyText = DisplayCheck(sValue);
            sMainReading = bcMeasure.MyText;

            // collect pressure readings for running average
            pr.dPressureReading = dReading;
            // Environment.TickCount counts milliseconds and wraps. The int subtraction below still
            // gives the elapsed time across a wrap as long as the gap is under about 24.8 days.
            pr.TimeStamp = Environment.TickCount;
            sPressureReadings.Add(pr);
            int t = pr.TimeStamp;

            // calculate running average
            if (sPressureReadings.Count >  (m * (2 * ONE_SECOND / 1000)))
            {
                // Averaging starts once there are more than m*(2*ONE_SECOND/1000) samples; the
                // bracket is evaluated with integer division. The loop sums from newest to oldest
                // until it reaches a sample at least span old. For example, samples 14, 12 and 10,
                // where only 10 is old enough, average to 12. If no sample is that old,
                // dRunningAverage keeps its previous value.
                for (int i = sPressureReadings.Count; i > 0; i--)
                {
                    pr = sPressureReadings[i - 1];
                    dRunningTotal += pr.dPressureReading;
                    iNumRunningAverageCount++;

                    int tdiff = t - pr.TimeStamp;

                    // calculate average for avg active time
                    if (tdiff >= span)
                    {
                        dRunningAverage = dRunningTotal / iNumRunningAverageCount;
                        iNumRunningAverageCount = 0;
                        break;
                    }
                }
            }
            else
            {
                // Until enough samples exist, the average is simply the current reading.
                dRunningAverage = dReading;
            }

            // Once the count passes m*ONE_SECOND/500, one oldest sample is dropped per update, so
            // the list shrinks gradually if m is lowered.
            if (sPressureReadings.Count > (m * ONE_SECOND / 500))
            {
                sPressureReadings.RemoveAt(0);
            }

            // Check for peak reset
            if ((PeakReset) && (Program.mMainView.IsFunctionInitialised(eArea)))
            {
                // A pending peak reset, honoured only after the area's function is initialised,
                // also restarts the average window and clears the device peak for range Type.
                sPressureReadings.Clear();
                DMainView.DLL.DPIResetPeak((int)Type);
                PeakReset = false;
            }
            dProcessedReading = dBaseReading;

            // Current airfield mode. 
            double dModeVal = GetAirfieldReading(dReading, Program.MyInstrument.GetMainAirfieldMode());

            // Replaces the main text set earlier with the mode-converted value, using the altitude
            // format in aeronautical units.
            if (Program.MyInstrument.GetAirfieldUnit() == DPI.Process.Calculations.Barometer.eAirfieldUnit.AERONAUTICAL)
            {
                bcMeasure.MyText = dModeVal.ToString(Program.MyInstrument.FormatSpec(E_AERONAUTICAL_MODE.ALT));
                bAero = true;
            }
            else
            {
                bcMeasure.MyText = dModeVal.ToString(Program.MyInstrument.FormatSpec());
                bAero = false;
            }
            sMainReading = bcMeasure.MyText;

            // In aeronautical units the base min and max are swapped before conversion, so the
            // shown max comes from the lowest pressure. This keeps max above min when the
            // converted value falls as pressure rises.
            dMaxVal = GetAirfieldReading(bAero ? dMin : dMax, Program.MyInstrument.GetMainAirfieldMode());
            dMinVal = GetAirfieldReading(bAero ? dMax : dMin, Program.MyInstrument.GetMainAirfieldMode());

            double dRunningAverageVal = GetAirfieldReading(dRunningAverage, Program.MyInstrument.GetMainAirfieldMode());
            // DkPeak holds min, max and running average, in that order.
            DkPeak[0] = dMinVal;
            DkPeak[1] = dMaxVal;
            DkPeak[2] = dRunningAverageVal;

            Color cTempColor = Program.MyInstrument.mProcess.GetColor(dBaseReading, Program.MyInstrument.GetRange());
            bcMeasure.MyForeColor = cTempColor;
            bcStatusArea.DkL2Color = cTempColor;
            bcPeak.DkL2Color = cTempColor;

            double dTrendLower;
            string unit;
            double dTrendUpper, dAlt;
            // TREND shows the trend, or dashes until a trend is available, and DISABLED blanks the
            // line. Any other status mode converts the reading through GetAirfieldReading.
            switch (Program.MyInstrument.GetStatusAirfieldMode())
            {
                case E_AIRFIELD_MODE.TREND:
                    if (Program.mTrend.TrendAvail())
                    {
                        dTrendLower = Program.mTrend.GetTrend();
                        unit = Program.MyInstrument.GetAirfieldUnit() == DPI.Process.Calculations.Barometer.eAirfieldUnit.AERONAUTICAL ?
                            Program.MyInstrument.FormatSpec(E_AERONAUTICAL_MODE.ALT) : Program.MyInstrument.FormatSpec();
                        bcStatusArea.DkL2Text = dTrendLower.ToString(unit);
                    }
                    else
                        bcStatusArea.DkL2Text = "------";
                    break;
                case E_AIRFIELD_MODE.DISABLED :
                    bcStatusArea.DkL2Text = string.Empty;
                    break;
                default:
                    if (Program.MyInstrument.GetAirfieldUnit() == DPI.Process.Calculations.Barometer.eAirfieldUnit.AERONAUTICAL)
                        bcStatusArea.DkL2Text = GetAirfieldReading(dReading, Program.MyInstrument.GetStatusAirfieldMode()).ToString(Program.MyInstrument.FormatSpec(E_AERONAUTICAL_MODE.ALT));
                    else
                        bcStatusArea.DkL2Text = GetAirfieldReading(dReading, Program.MyInstrument.GetStatusAirfieldMode()).ToString(Program.MyInstrument.FormatSpec());
                    break;
            }

            switch (Program.MyInstrument.GetPeakAirfieldMode())
            {
                case E_AIRFIELD_MODE.MIN_MAX :

                    bcPeak.DkL3Visible = true;
                    if (Program.MyInstrument.GetAirfieldUnit() == DPI.Process.Calculations.Barometer.eAirfieldUnit.AERONAUTICAL)
                    {
                        bcPeak.DkL5Text = dMaxVal.ToString(Program.MyInstrument.FormatSpec(E_AERONAUTICAL_MODE.ALT));
                        bcPeak.DkL4Text = dMinVal.ToString(Program.MyInstrument.FormatSpec(E_AERONAUTICAL_MODE.ALT));
                        bcPeak.DkL6Text = dRunningAverageVal.ToString(Program.MyInstrument.FormatSpec(E_AERONAUTICAL_MODE.ALT));
                    }
                    else
                    {
                        bcPeak.DkL5Text = dMaxVal.ToString(Program.MyInstrument.FormatSpec());
                        bcPeak.DkL4Text = dMinVal.ToString(Program.MyInstrument.FormatSpec());
                        bcPeak.DkL6Text = dRunningAverageVal.ToString(Program.MyInstrument.FormatSpec());
                    }
                    break;

                case E_AIRFIELD_MODE.TREND :
                    if (Program.mTrend.TrendAvail())
                    {
                        dTrendUpper = Program.mTrend.GetTrend();
                        unit = Program.MyInstrument.GetAirfieldUnit() == DPI.Process.Calculations.Barometer.eAirfieldUnit.AERONAUTICAL ?
                            Program.MyInstrument.FormatSpec(E_AERONAUTICAL_MODE.ALT) : Program.MyInstrument.FormatSpec();
                        bcPeak.DkL2Text = dTrendUpper.ToString(unit);
                    }
                    else
                        bcPeak.DkL2Text = "------";
                    break;
                case E_AIRFIELD_MODE.DISABLED:
                    bcPeak.DkL2Text = string.Empty;
                    break;
                default:
                    if (Program.MyInstrument.GetAirfieldUnit() == DPI.Process.Calculations.Barometer.eAirfieldUnit.AERONAUTICAL)
                        bcPeak.DkL2Text = GetAirfieldReading(dReading, Program.MyInstrument.GetPeakAirfieldMode()).ToString(Program.MyInstrument.FormatSpec(E_AERONAUTICAL_MODE.ALT));
                    else
                        bcPeak.DkL2Text = GetAirfieldReading(dReading, Program.MyInstrument.GetPeakAirfieldMode()).ToString(Program.MyInstrument.FormatSpec());
                    break;
            }
            // The logging check receives the main-display value, not the base reading.
            Program.mMainView.mDataLogging.Checks(dModeVal);
            Program.mMainView.mTaskView.ProcessIconUpdate();
            
        }

        /// <summary>
        /// Turns a base reading into the displayed value for one mode. The three Q modes go through
        /// the process calculation, BAROMETER is only unit-converted, and TREND, MIN_MAX or
        /// DISABLED return 0.0, so callers handle those modes before using the result.
        /// </summary>
        public static double GetAirfieldReading(double rdg, E_AIRFIELD_MODE dispMode)
        {
            switch (dispMode)
            {
                case E_AIRFIELD_MODE.QFE:
                    return Program.MyInstrument.mProcess.CalculateAirfieldQData(rdg, DPI.Process.Calculations.Barometer.eBarometricMode.QFE);

                case E_AIRFIELD_MODE.QFF:
                    return Program.MyInstrument.mProcess.CalculateAirfieldQData(rdg, DPI.Process.Calculations.Barometer.eBarometricMode.QFF);

                case E_AIRFIELD_MODE.QNH:
                    return Program.MyInstrument.mProcess.CalculateAirfieldQData(rdg, DPI.Process.Calculations.Barometer.eBarometricMode.QNH);

                case E_AIRFIELD_MODE.BAROMETER:
                    // Convert the bare reading from base units before sending
                    return Program.MyInstrument.ConvertFromBaseUnits(rdg, false);

                default :
                    return 0.0;
            }
        }
        /// <summary>
        /// The Q modes pass through CalculateAirfieldBaseQData, BAROMETER returns the reading
        /// unchanged and any other mode gives 0.0.
        /// </summary>
        public static double GetAirfieldBaseReading(double rdg, E_AIRFIELD_MODE dispMode)
        {
            switch (dispMode)
            {
                case E_AIRFIELD_MODE.QFE:
                    return Program.MyInstrument.mProcess.CalculateAirfieldBaseQData(rdg, DPI.Process.Calculations.Barometer.eBarometricMode.QFE);

                case E_AIRFIELD_MODE.QFF:
                    return Program.MyInstrument.mProcess.CalculateAirfieldBaseQData(rdg, DPI.Process.Calculations.Barometer.eBarometricMode.QFF);

                case E_AIRFIELD_MODE.QNH:
                    return Program.MyInstrument.mProcess.CalculateAirfieldBaseQData(rdg, DPI.Process.Calculations.Barometer.eBarometricMode.QNH);

                case E_AIRFIELD_MODE.BAROMETER:
                    // nothing to convert here as we use in bare values
                    // when processing the data
                    return rdg;

                default:
                    return 0.0;
            }
        }

        #region Button_Click

        #region bcPeak_Click
        protected override void bcPeak_Click(object sender, EventArgs e)
        {
            if (CheckMenuAllowed())
            {
                bcBase button;
                // sender must be a bcBase or the cast throws; its window ID selects the menu
                // context.
                button = (bcBase)sender;
                Program.mMainView.mMenu.SetContext(button.DKWindowID);

                E_AIRFIELD_MODE peakDisp = Program.MyInstrument.GetPeakAirfieldMode();

                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.FUNCTION_RANGE, true);

                // Max/min reset is offered only while the function area shows MIN_MAX.
                if (peakDisp == E_AIRFIELD_MODE.MIN_MAX)
                {
                    Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.MAX_MIN_RESET, true);
                }
                else
                {
                    Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.MAX_MIN_RESET, false);
                }

                Program.mMainView.mMenu.SetUpMenu(Program.mMainView.mMenu.mFUNCTION_AREA_SETUP, 0);
                Program.mMainView.mMenu.Show();
            }
        }
        #endregion

        protected override void DisplayMeasureSetupMenu(object sender, EventArgs e)
        {
            base.DisplayMeasureSetupMenu(sender, e);
        }

        #endregion



        #region Tag Controls
        public override void SetUnitsLabelTag()
        {
            // When called from another thread, the method re-invokes itself on the UI thread and
            // waits; the else branch does the actual work.
            if (this.InvokeRequired)
            {
                SetUnitsLabelTagHandler SetUnitsLabelTagCallBack = new SetUnitsLabelTagHandler(SetUnitsLabelTag);
                this.Invoke(SetUnitsLabelTagCallBack);
            }
            else
            {
                //  Main display setup menu label
                string sMeasureMenuLabel = (string)DPI.View.DView.CurrentLanguageTable["ID_MEASURE"];

                bcMeasure.MyForeColor = DInstrument.COLOR_MEASURE;

                // The second line of the measure button names the main mode and its unit.
                bcMeasure.MyText2 = GetAirfieldRangeText(Program.MyInstrument.GetMainAirfieldMode());

                // Status area title/ tag
                DoStatusAreaTitle();

                // Function area
                SetFunctionAreaTitle(E_FUNCTION_AREA.THIRD_RANGE);

                // do this last
                DoStatusAreaUpdate();
            }
        }
        #endregion
        #region Title Controls
        private string GetAirfieldRangeText(E_AIRFIELD_MODE eMainDisplayMode)
        {
            // Aeronautical units take the airfield unit string, otherwise the main pressure unit
            // is used. For example, QNH gives the QNH label, a space and that unit. MIN_MAX has no
            // case and returns an empty string.
            string sRet = string.Empty;
            string sUnit = string.Empty;
            if (Program.MyInstrument.GetAirfieldUnit() == DPI.Process.Calculations.Barometer.eAirfieldUnit.AERONAUTICAL)
                sUnit = Program.MyInstrument.mAirfieldUnits.GetUnitsString();
            else
                sUnit = Program.MyInstrument.mPressureUnits.GetUnitsString(Program.MyInstrument.GetMainPressureUnit());

            switch (eMainDisplayMode)
            {
                
                case E_AIRFIELD_MODE.DISABLED:
                    sRet = Program.mMainView.mGeneral.TEXT("ID_NO_RANGE");
                    break;
                case E_AIRFIELD_MODE.QFE:
                    sRet = Program.mMainView.mGeneral.TEXT("ID_MODE_QFE") + " " + sUnit;
                    break;
                case E_AIRFIELD_MODE.QFF:
                    sRet = Program.mMainView.mGeneral.TEXT("ID_MODE_QFF") + " " + sUnit;
                    break;
                case E_AIRFIELD_MODE.QNH:
                    sRet = Program.mMainView.mGeneral.TEXT("ID_MODE_QNH") + " " + sUnit;
                    break;
                case E_AIRFIELD_MODE.TREND:
                    sRet = GetTrendIntervalTitle() + " " +
                        Program.mMainView.mGeneral.TEXT("ID_TREND") + " " + sUnit;
                    break;
                case E_AIRFIELD_MODE.BAROMETER:
                    sRet = Program.mMainView.mGeneral.TEXT("ID_BAROMETER") + " " + sUnit;
                    break;
            }
            return sRet;
        }
        private string GetTrendIntervalTitle()
        {
            string sRet = string.Empty;
            int i = 0;

            // Periods 0 to 2 index the barograph period tag table. Any other period shows the
            // barograph interval as hh:mm:ss, so 1 h 5 min 0 s reads 01:05:00.
            if ((i = Program.MyInstrument.GetBarographPeriod()) < 3)
                sRet = (string)DPI.View.DView.CurrentLanguageTable[Task.Barometer.BarographPeriodParameters.BarographPeriodTags[i]];
            else
            {
                SYSTEMTIME trendInt = Program.MyInstrument.GetBarographInterval();
                sRet = string.Format("{0:d2}:{1:d2}:{2:d2}", trendInt.wHour, trendInt.wMinute, trendInt.wSecond);
            }
            return sRet;
        }
        #endregion

        #region ProcessIconUpdate
        public override void ProcessIconUpdate()
        {
            if (this.InvokeRequired)
            {
                ProcessIconUpdateHandler ProcessIconUpdateCallback = new ProcessIconUpdateHandler(ProcessIconUpdate);
                this.Invoke(ProcessIconUpdateCallback);
            }
            else
            {
                int iHold = 0;

                // State 0 turns the filter icon off and 1 shows it; any other value leaves the
                // icon as it was.
                iHold = Program.MyInstrument.GetPressureFilterDisableEnable(Program.MyInstrument.GetRange());
                if(iHold==0)
                   processIconControl1.DkPressureFilter = ProcessIconControl.E_ICON_STATE.OFF;
                else 
                    if(iHold==1)
                        processIconControl1.DkPressureFilter = ProcessIconControl.E_ICON_STATE.PRESSURE_FILTER;
            }
        }
        #endregion

        public override void DoClose()
        {
            // Need to disable barometer mode menu item before closing down setup menus
            Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.BAROMETER_MODE, false);
            // These menu items are set before the base close runs.
            Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.MEASURE_RANGE, true);
            Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.MEASURE_AREA, false);

            base.DoClose();
        }
        #region DisplayStatus
        public override void DisplayStatus(E_FUNCTION_AREA Display)
        {
            // The layout follows the function-area mode: MIN_MAX gets the max/min layout, and
            // every other mode gets the third-range layout titled by GetAirfieldRangeText.
            E_AIRFIELD_MODE eType = Program.MyInstrument.GetPeakAirfieldMode();
            switch (eType)
            {
                case E_AIRFIELD_MODE.MIN_MAX:
                    base.DisplayStatus(E_FUNCTION_AREA.MAX_MIN);
                    break;

                case E_AIRFIELD_MODE.TREND:
                case E_AIRFIELD_MODE.QFE:
                case E_AIRFIELD_MODE.QFF:
                case E_AIRFIELD_MODE.QNH:
                case E_AIRFIELD_MODE.DISABLED:
                default:
                    base.DisplayStatus(E_FUNCTION_AREA.THIRD_RANGE);
                    bcPeak.DkL1Text = GetAirfieldRangeText(eType);
                    break;
            }
        }
        #endregion  

        #region Status area formatting
        public override void DoStatusAreaFormat()
        {
            bcStatusArea.DkL1Text = string.Empty;
            bcStatusArea.DkL2Text = string.Empty;
            bcStatusArea.DkL3Text = string.Empty;
            bcStatusArea.DkL4Text = string.Empty;
            bcStatusArea.DkL5Text = string.Empty;
            bcStatusArea.DkL6Text = string.Empty;
            bcStatusArea.lTopRight.Text = string.Empty;
            bcSmallStatusArea.Visible = false;  
            bcStatusArea.Visible = true;
            bcVentOrZero.Visible = false;
            Point  location1 ;
            location1 = new Point();
              
            //hide the item of status area
            bcStatusArea.DkIconVisible = false;  
            bcStatusArea.DkL1Visible = false;  

            bcStatusArea.DkL2Size = new Size(390, 35);  
            bcStatusArea.DkL2Location = new Point(5,35); 
            bcStatusArea.DkL2Font=bcBase.Font14Regular;
            bcStatusArea.DkL2TextAlign = ContentAlignment.TopCenter;  
            bcStatusArea.DkL2Visible = true;  
            bcStatusArea.DkL2AlwaysShowColour=true;

            bcStatusArea.DkL1Size = new Size(390,30); 
            location1.X = 100;
            location1.Y =  4;
            bcStatusArea.DkL1TextAlign = ContentAlignment.TopCenter;  
            bcStatusArea.DkL1Font=bcBase.Font14Regular;
            bcStatusArea.DkL1Location = new Point(5,4); 
            bcStatusArea.DkL1Visible = true;  
            bcStatusArea.DkL1Text = GetAirfieldRangeText(Program.MyInstrument.GetStatusAirfieldMode());

            bcStatusArea.lTopRight.Visible = false;
            bcStatusArea.lTopLeft.Visible = false;


        }
        #endregion

        #region Status area title

        public override void DoStatusAreaTitle()
        {
            bcStatusArea.DkL1Text = GetAirfieldRangeText(Program.MyInstrument.GetStatusAirfieldMode());
        }
        #endregion

        public override void SetFunctionAreaTitle(E_FUNCTION_AREA Display)
        {
            // Uses the same mode test as DisplayStatus; under MIN_MAX the function-area title is
            // left as it is.
            E_AIRFIELD_MODE eType = Program.MyInstrument.GetPeakAirfieldMode();
            switch (eType)
            {
                case E_AIRFIELD_MODE.MIN_MAX:
                    // leave
                    break;
                case E_AIRFIELD_MODE.TREND:
                case E_AIRFIELD_MODE.QFE:
                case E_AIRFIELD_MODE.QFF:
                case E_AIRFIELD_MODE.QNH:
                case E_AIRFIELD_MODE.DISABLED:
                default:
                    bcPeak.DkL1Text = GetAirfieldRangeText(eType);
                    break;
            }
        }
        #endregion

        public static void SetAirFieldDisplay(E_DISPLAY_AREA eArea)
        {
            int iSel;
            List<string> att = new List<string>();
            // AirModeList and att are built in parallel, so index i pairs label i with mode i.
            // Every area starts with QFE, QFF and QNH.
            AirModeList.Clear();
            AirModeList.Add(E_AIRFIELD_MODE.QFE);
            AirModeList.Add(E_AIRFIELD_MODE.QFF);
            AirModeList.Add(E_AIRFIELD_MODE.QNH);
            att.Add("ID_MODE_QFE");
            att.Add("ID_MODE_QFF");
            att.Add("ID_MODE_QNH");

            switch (eArea)
            {
                case E_DISPLAY_AREA.MAIN:
                    // Initial selection
                    E_AIRFIELD_MODE dispMode = Program.MyInstrument.GetMainAirfieldMode();
                    // IndexOf returns -1 when the current main mode is not in the list.
                    iSel = AirModeList.IndexOf(dispMode);

                    // Each page receives its area's selection handler, which later looks up
                    // AirModeList by the chosen index.
                    Program.mMainView.ShowParametersPage(new ParameterFromList(iSel, "ID_MEASURE_AREA", att.ToArray(), false, true,
                       new ParameterFromList.ListItemSelDel(AirFieldMainDispHandler)));
                    break;
                case E_DISPLAY_AREA.STATUS:
                    // Initial selection
                    Instrument.E_AIRFIELD_MODE statusMode = Program.MyInstrument.GetStatusAirfieldMode();

                    // Additional selection for Status area
                    att.Add("ID_TREND");
                    att.Add("ID_DISABLED");
                    // The status area adds TREND and DISABLED, in the same order as the two labels
                    // added above.
                    AirModeList.Add(Instrument.E_AIRFIELD_MODE.TREND);
                    AirModeList.Add(Instrument.E_AIRFIELD_MODE.DISABLED);
                    // Initial selection
                    iSel = AirModeList.IndexOf(Program.MyInstrument.GetStatusAirfieldMode());

                    Program.mMainView.ShowParametersPage(new ParameterFromList(iSel, "ID_STATUS_AREA", att.ToArray(), false, true,
                       new ParameterFromList.ListItemSelDel(AirFieldStatusDispHandler)));
                    break;

                case E_DISPLAY_AREA.FUNCTION:

                    // Initial selection
                    Instrument.E_AIRFIELD_MODE functionMode = Program.MyInstrument.GetPeakAirfieldMode();
                    // Additional selection for function area
                    att.Add("ID_TREND");
                    att.Add("ID_MAX_MIN");
                    att.Add("ID_DISABLED");

                    // Only the function area offers MIN_MAX, placed between TREND and DISABLED to
                    // match the label order.
                    AirModeList.Add(Instrument.E_AIRFIELD_MODE.TREND);
                    AirModeList.Add(Instrument.E_AIRFIELD_MODE.MIN_MAX);
                    AirModeList.Add(Instrument.E_AIRFIELD_MODE.DISABLED);

                    // Initial selection
                    iSel = AirModeList.IndexOf(Program.MyInstrument.GetPeakAirfieldMode());

                    Program.mMainView.ShowParametersPage(new ParameterFromList(iSel, "ID_FUNCTION_AREA", att.ToArray(), false, true,
                       new ParameterFromList.ListItemSelDel(AirFieldPeakDispHandler)));
                    break;

                default:
                    // Any other display area opens no page and leaves AirModeList holding only the
                    // three Q modes.
                    return;
            }
        }

        private static void AirFieldMainDispHandler(bool bOk, int selVal)
        {
            if (bOk)
            {
                // Cancel changes nothing; on OK the chosen mode is stored and all menus are
                // hidden.
                Program.MyInstrument.SetMainAirfieldMode(AirModeList[selVal]);
                Program.mMainView.mMenu.HideAll();
            }
        }

        private static void AirFieldStatusDispHandler(bool bOk, int selVal)
        {
            if (bOk)
            {
                Program.MyInstrument.SetStatusAirfieldMode(AirModeList[selVal]);
                Program.mMainView.mMenu.HideAll();
            }
        }

        private static void AirFieldPeakDispHandler(bool bOk, int selVal)
        {
            if (bOk)
            {
                Program.MyInstrument.SetPeakAirfieldMode(AirModeList[selVal]);
                Program.mMainView.mMenu.HideAll();
            }
        }

    }
}
