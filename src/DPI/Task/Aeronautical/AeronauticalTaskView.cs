/*
 * Drives the aeronautical task screen. It picks altitude and airspeed ranges from the instrument's
 * range list, turns each raw pressure update into static pressure (Ps), differential pressure
 * (Qc), total pressure (Pt) and their rates, and shows a reading in each of the main, status and
 * peak areas for the mode chosen there. Readings and rates are held in static fields, so the MAIN
 * update that stores Ps must come before the STATUS update that uses it to derive Qc and Pt. Each
 * area gets its text and colour from GetAeronauticalReading and its title from
 * GetAeronauticalRangeText, and CheckRangeConnected decides whether the area is filled at all.
 * SetAeronauticalDisplay builds the static list of modes on offer, which the selection handlers
 * later index, and UI writes made from other threads are sent back through Invoke.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using DPI.Controls.Buttons;
using DPI.View;
using System.Diagnostics;
using Instrument;

namespace DPI.Task.Aeronautical
{
    /// <summary>
    /// Aeronautical Task
    /// </summary>
    public partial class AeronauticalTaskView : Base2TaskView
    {
        // to make code more readable replace 1300 with RANGE_ALTITUDE
        private const int RANGE_ALTITUDE = 1300;

        // to make code more readable replace 1000 with RANGE_AIRSPEED_CIVIL
        private const int RANGE_AIRSPEED_CIVIL = 1000;

        // to make code more readable replace 2000 with RANGE_AIRSPEED_MILITARY
        private const int RANGE_AIRSPEED_MILITARY = 2000;

		/// <summary>
		/// Contains the processed Ps reading
		/// </summary>
		private static double dPsProcessedReading = 0.0;

		/// <summary>
		/// Contains the processed Pt reading
		/// </summary>
		private static double dPtProcessedReading = 0.0;

        /// <summary>
        /// Contains the processed Qc reading
        /// </summary>
        public static double dQcProcessedReading = 0.0;

		/// <summary>
		/// Contains the raw Ps reading
		/// </summary>
		private static double dPsRawReading = 0.0;

		/// <summary>
		/// Contains the raw Qc reading
		/// </summary>
		private static double dQcRawReading = 0.0;

        /// <summary>
        /// Contains the actual Qc reading
        /// </summary>
        public double ActualdQcRawReading = 0.0;

        /// <summary>
        /// Default ranges flag
        /// </summary>
        private static bool bDefaultRanges;

		/// <summary>
		/// Contains the Rate of Climb
		/// </summary>
		private static double dROC = 0.0;

		/// <summary>
		/// Contains the RT CAS
		/// </summary>
		private static double dRtCAS = 0.0;

		/// <summary>
		/// Contains the RT Mach
		/// </summary>
		private static double dRtMach = 0.0;

		/// <summary>
		/// Full Scale of Main altitude range
		/// </summary>
		private static E_RANGE eAltitudeRange = E_RANGE.RANGE_NULL;

		/// <summary>
		/// Full Scale of Main airspeed range
		/// </summary>
		private static E_RANGE eAirspeedRange = E_RANGE.RANGE_NULL;

		/// <summary>
		/// List of the Aeronautical Modes available, from E_AERONAUTICAL_MODE
		/// </summary>
		private static List<E_AERONAUTICAL_MODE> AeronauticalModeList = new List<E_AERONAUTICAL_MODE>();

		/// <summary>
		/// List of Aero modes available based on altitude and airspeed sensors connected
		/// </summary>
		private static List<E_AERONAUTICAL_MODE> AeroAvailableList = new List<E_AERONAUTICAL_MODE>();

        private List<E_AERONAUTICAL_MODE> eAeroModes = new List<E_AERONAUTICAL_MODE>();

        /// <summary>
        /// Is Qc Zero Flag Enable
        /// </summary>
        public bool QCZeroFlagEnable = false;

        /// <summary>
        /// Qc Zero Offset Value
        /// </summary>
        public double QCZeroOffsetValue;       

		/// <summary>
		/// Language keys shown on the parameter page that SetAeronauticalDisplay builds; apart from
		/// a trailing "ID_OFF" entry, item i names the mode at AeroAvailableList[i].
		/// </summary>
		private static List<string>			strList					      = new List<string>();

        /// <summary>
        /// store the Qc Zero Offset Value
        /// </summary>
        /// <param name="QCZeroOffsetValueIn"></param>
        public void SetQCZeroOffsetValue(double QCZeroOffsetValueIn)
        {
            // The offset is subtracted from Qc in DoPressureReadingUpdate only while
            // QCZeroFlagEnable is true, so storing it alone changes no reading.
            this.QCZeroOffsetValue = QCZeroOffsetValueIn;
        }

        /// <summary>
        /// clears the Qc Zero Offset Value 
        /// </summary>
        public void ClearQCZeroOffsetValue()
        {
            this.QCZeroOffsetValue = 0;
        }

        /// <summary>
        /// gets the Qc Zero Offset Value 
        /// </summary>
        public double GetQCZeroOffsetValue()
        {
            return this.QCZeroOffsetValue;
        }

        /// <summary>
        /// store the Qc Zero Flag Enable
        /// </summary>
        public void SetQCZeroFlagEnable()
        {
            // While set, each STATUS pressure update subtracts QCZeroOffsetValue from the Qc
            // reading and the PT title gains a "(z)" marker.
            this.QCZeroFlagEnable = true;
        }

        /// <summary>
        /// clears the Qc Zero Flag Enable 
        /// </summary>
        public void ClearQCZeroFlagEnable()
        {
            this.QCZeroFlagEnable = false;
        }

        /// <summary>
        /// gets the Qc Zero Flag Enable 
        /// </summary>
        public bool GetQCZeroFlagEnable()
        {
            return this.QCZeroFlagEnable;
        }

        /// <summary>
        /// gets the Dq Process Reading Value 
        /// </summary>
        public double GetdQcProcessedReadingValue()
        {
            // Returns ActualdQcRawReading, the Qc captured before any zero offset is subtracted,
            // rather than dQcProcessedReading.
            return this.ActualdQcRawReading;
        }

        public override void ResetTaskVariables()
        {
            // Clears the zero flag and then the offset, so the next STATUS update uses the
            // unadjusted Qc and the PT title loses its "(z)".
            this.ClearQCZeroFlagEnable();
            this.ClearQCZeroOffsetValue();
        }


        #region Initialisation methods

        public AeronauticalTaskView()
		{
			InitializeComponent();
			ButtonsInitialise();
			// Publishes this instance through AeronauticalTask once the form and its buttons are
			// set up.
			AeronauticalTask = this;
		}

        private void AeronauticalTaskView_Load(object sender, EventArgs e)
        {
            // Ranges are chosen first so the getters below read the new assignment; the DLL then
            // receives the pseudo-range-aware ranges and their range types as integers.
            InitialiseAeronauticalRanges();
            View.DMainView.DLL.DPISetAeroRanges((int)GetAltitudeRange(), (int)GetAltitudeRangeType(), (int)GetAirspeedRange(), (int)GetAirspeedRangeType());
            // With neither an altitude nor an airspeed range assigned, the user is warned through
            // a single OK message box.
            if (Program.MyInstrument.GetAltitudeRange() == E_RANGE.RANGE_NULL
                && Program.MyInstrument.GetAirspeedRange() == E_RANGE.RANGE_NULL)
            {
                Utils.MessageBoxExLib.MessageBoxArgs args = new Utils.MessageBoxExLib.MessageBoxArgs("ID_WARNING", "ID_NEED_TO_ASSIGN_AERONAUTICAL_RANGES", Utils.MessageBoxExLib.MessageBoxExButtons.OK, Utils.MessageBoxExLib.MessageBoxExIcon.Warning, 0, Utils.MessageBoxExLib.TimeoutResult.Timeout, null, false);
                Program.mMessageBoxControl.OnEventMessageBox(args);
            }
        }

        #endregion
        #region Current task methods

        /// <summary>
        /// Resets Aeronautical Altitude and Airspeed Ranges
        /// </summary>
        public static void InitialiseAeronauticalRanges()
        {
			// eAltitudeRange is static and is not reset here. An altitude search that finds
			// nothing leaves the value from an earlier call in place. eAirspeedRange is cleared
			// before its search.
			bool bFullScaleFound = false;
            // The military setting makes the airspeed search look for a 2000 full scale; otherwise
            // it looks for 1000.
            bool bAeroMilitary = Program.MyInstrument.AeronauticalMilitaryTaskEnabled;

            // Nothing happens until SetDefaultRanges has set the flag; until then the existing
            // altitude and airspeed assignments are left untouched.
            if (GetDefaultRanges() == true)
            {
				// Altitude search in three stages, first match wins at each: a range whose
				// positive full scale is exactly RANGE_ALTITUDE, then the first BAROMETER range,
				// then the first ABSOLUTE, BAROMETER2600 or BAROMETER1300 range.
				foreach (Range range in Program.mMainView.eListRanges)
				{ 
					// first look for the completely standard 1300ft range
					if (range.GetPosFS() == RANGE_ALTITUDE)
					{
						eAltitudeRange = range.GetRangeIndex();
						bFullScaleFound = true;
						break;
					}
				}
				if (bFullScaleFound == false)
					foreach(Range range in Program.mMainView.eListRanges)
				    { 
					    // if not look for the first barometer range
                        if (range.GetSensorType() == E_SENSOR_TYPE.BAROMETER)
						{
							eAltitudeRange = range.GetRangeIndex();
							bFullScaleFound = true;
							break;
						}
					}
				if (bFullScaleFound == false)
					foreach(Range range in Program.mMainView.eListRanges)
					{ 
						// if not look for the first range with an Absolute, 
						// a 2.6psi barometer, or a 1.3psi barometer sensor
						if (range.GetSensorType() == E_SENSOR_TYPE.ABSOLUTE
							|| range.GetSensorType() == E_SENSOR_TYPE.BAROMETER2600
							|| range.GetSensorType() == E_SENSOR_TYPE.BAROMETER1300)
						{
							eAltitudeRange = range.GetRangeIndex();
							bFullScaleFound = true;
							break;
						}
					}
				// Only a found altitude range is stored on the instrument and makes ALT the main
				// mode; the main display range is switched only while the aeronautical task is the
				// active task.
				if (bFullScaleFound == true)
				{
					Program.MyInstrument.SetAltitudeRange(eAltitudeRange);
                    Program.MyInstrument.SetMainAeronauticalMode(E_AERONAUTICAL_MODE.ALT);
					if (Program.MyInstrument.GetTask() == E_INSTRUMENT_TASK.AERONAUTICAL)
					{
                        Program.mMainView.DPIChangeRange(E_DISPLAY_AREA.MAIN, eAltitudeRange);
					}
				}
				bFullScaleFound = false;
				// The airspeed result starts cleared, so a search that finds nothing stores
				// RANGE_NULL on the instrument below.
				eAirspeedRange = E_RANGE.RANGE_NULL;
				foreach(Range range in Program.mMainView.eListRanges)
				{ 
					// Exact match on the target full scale; the civil target is the literal 1000,
					// the same value as RANGE_AIRSPEED_CIVIL.
					if (range.GetPosFS() == (bAeroMilitary ? RANGE_AIRSPEED_MILITARY : 1000))
					{
						eAirspeedRange = range.GetRangeIndex();
						bFullScaleFound = true;
						break;
					}
				}
				// The fallback walks the list in order, keeping the last GAUGE range whose full
				// scale is above the target and stopping at the first range at or below it.
				// Example, civil target 1000 with full scales 3000 gauge, 1500 gauge, 700: 3000 is
				// taken, then replaced by 1500, and 700 ends the loop with 1500 chosen.
				if (bFullScaleFound == false)
					foreach(Range range in Program.mMainView.eListRanges)
				    { 
					    if (range.GetPosFS() > (bAeroMilitary ? RANGE_AIRSPEED_MILITARY : 1000))
					    {
                            // Non-gauge ranges above the target are passed over without ending the
                            // search.
                            if (range.GetSensorType() == E_SENSOR_TYPE.GAUGE)
						    {
							    eAirspeedRange = range.GetRangeIndex();
						    } 
					    }
					    else
					    {
						    // The first range at or below the target ends the fallback, so ranges
						    // after it are never considered.
						    bFullScaleFound = true;
						    break;
					    }
				    }

                // ensure that the Airspeed Range is automatically assigned whenever a new Sensor Type module is inserted.
                Program.MyInstrument.SetAirspeedRange(eAirspeedRange);
                                
                // Airspeed becomes the primary reading only when eAltitudeRange is still
                // RANGE_NULL: CAS is made the main mode if an airspeed range exists, and during
                // the aeronautical task the STATUS area is switched to eAirspeedRange even when
                // that is RANGE_NULL.
                if (eAltitudeRange == E_RANGE.RANGE_NULL)
				{
					if (eAirspeedRange != E_RANGE.RANGE_NULL)
					{
						Program.MyInstrument.SetMainAeronauticalMode(E_AERONAUTICAL_MODE.CAS);
					}
					if (Program.MyInstrument.GetTask() == E_INSTRUMENT_TASK.AERONAUTICAL)
					{
						Program.mMainView.DPIChangeRange(E_DISPLAY_AREA.STATUS, eAirspeedRange);
					}
				}
            }
        }

		/// <summary>
		/// Set Default Ranges
		/// </summary>
        public static void SetDefaultRanges()
        {
            // Enables the automatic range search in InitialiseAeronauticalRanges.
            bDefaultRanges = true;
        }

		/// <summary>
		/// Get Default Ranges
		/// </summary>
        public static bool GetDefaultRanges()
        {
            return bDefaultRanges;
        }

		/// <summary>
		/// Is airspeed sensor connected ?
		/// </summary>
		public static bool AirspeedSensorConnected()
		{
			// The assigned airspeed range is cast to an index into mRange, so the answer is that
			// entry's sensor-connected state.
			return Program.mMainView.mRange[(int)Program.MyInstrument.GetAirspeedRange()].GetSensorConnected();
		}

		/// <summary>
		/// Is altitude sensor connected ?
		/// </summary>
		public static bool AltitudeSensorConnected()
		{
			// Same lookup as AirspeedSensorConnected, using the assigned altitude range as the
			// index.
			return Program.mMainView.mRange[(int)Program.MyInstrument.GetAltitudeRange()].GetSensorConnected();
        }

        /// <summary>
        /// Obtain the altitude range fullscale in use. Caters for the Pseudo ranges
        /// </summary>
        /// <returns>Altitude range</returns>
        public static E_RANGE GetAltitudeRange()
        {
            // A pseudo range on the assigned entry wins; RANGE_NULL there means the assigned range
            // itself is returned.
            E_RANGE range = Program.mMainView.mRange[(int)Program.MyInstrument.GetAltitudeRange()].GetPseudoRange();
            if (range != E_RANGE.RANGE_NULL)
            {
                return range;
            }

            return Program.MyInstrument.GetAltitudeRange();
        }

        /// <summary>
        /// Obtain the sensor range displayed. Caters for the Pseudo Ranges
        /// </summary>
        /// <returns>Sensor range</returns>
        public E_RANGE_TYPE GetAltitudeRangeType()
        {
            // Unlike GetAltitudeRange, no pseudo range is consulted; the type comes straight from
            // the assigned mRange entry.
            E_RANGE_TYPE type = Program.mMainView.mRange[(int)Program.MyInstrument.GetAltitudeRange()].GetRangeType();
            
            return type;
        }

        /// <summary>
        /// Obtain the airspeed range fullscale in use. Caters for the Pseudo ranges
        /// </summary>
        /// <returns>Airspeed range</returns>
        public static E_RANGE GetAirspeedRange()
        {
            // A pseudo range on the assigned airspeed entry wins; otherwise the assigned airspeed
            // range is returned.
            E_RANGE range = Program.mMainView.mRange[(int)Program.MyInstrument.GetAirspeedRange()].GetPseudoRange();
            if (range != E_RANGE.RANGE_NULL)
            {
                return range;
            }

            return Program.MyInstrument.GetAirspeedRange();
        }

        /// <summary>
        /// Obtain the sensor range displayed. Caters for the Pseudo Ranges
        /// </summary>
        /// <returns>Sensor range</returns>
        public E_RANGE_TYPE GetAirspeedRangeType()
        {
            E_RANGE_TYPE type = Program.mMainView.mRange[(int)Program.MyInstrument.GetAirspeedRange()].GetRangeType();

            return type;
        }


        #endregion

        #region Overridden Base2TaskView methods
        protected System.Collections.Generic.List<PressureReadingStruct>	sPressureStatusReadings					   = new System.Collections.Generic.List<PressureReadingStruct>();
		protected System.Collections.Generic.List<PressureReadingStruct>	sPressureMachReadings					   = new System.Collections.Generic.List<PressureReadingStruct>();

        public override void TaskInitialise()
		{
			int nCount = 0;
			GetRange();
			// The altitude branch takes priority; the airspeed values are read only when no
			// altitude range is assigned.
			if (Program.MyInstrument.GetAltitudeRange() != E_RANGE.RANGE_NULL)
			{
				double tempData0 = Program.MyInstrument.DkAltitudeRange;
				double tempData1 = Program.MyInstrument.DkNegAltitudeRange;
				nCount++;
			}
			else if (Program.MyInstrument.GetAirspeedRange() != E_RANGE.RANGE_NULL)
			{
				double tempData0 = Program.MyInstrument.DkAirspeedRange;
				double tempData1 = Program.MyInstrument.DkNegAirspeedRange;
				nCount++;
			}
			base.TaskInitialise();
			string	strTempParam				= string.Empty;
		}

		/// <summary>
		/// Initialise the display
		/// </summary>
		/// <param name="eMode">Aeronautical mode to be displayed</param>
		private string InitialiseDisplay(E_AERONAUTICAL_MODE eMode)
		{
			// Returns the localised disconnected text when a sensor that the mode needs is
			// unplugged, and an empty string otherwise; DISABLED and any mode not listed also give
			// an empty string.
			string	displayText									   = string.Empty;

			switch(eMode)
			{
				// Altitude-based modes need only the altitude sensor.
				case E_AERONAUTICAL_MODE.ALT:
				case E_AERONAUTICAL_MODE.ROC:
				case E_AERONAUTICAL_MODE.PS:
					if (!AltitudeSensorConnected())
					{
						displayText = Program.mMainView.mGeneral.TEXT("ID_DISCONNECTED");
					}
					break;

				// Airspeed-based modes need only the airspeed sensor.
				case E_AERONAUTICAL_MODE.CAS:
				case E_AERONAUTICAL_MODE.RTCAS:
                case E_AERONAUTICAL_MODE.QC:
					if (!AirspeedSensorConnected())
					{
						displayText = Program.mMainView.mGeneral.TEXT("ID_DISCONNECTED");
					}
					break;

				// Modes built from both Ps and Qc need both sensors, and either one missing gives
				// the disconnected text.
				case E_AERONAUTICAL_MODE.MACH:
				case E_AERONAUTICAL_MODE.RTMACH:
				case E_AERONAUTICAL_MODE.PT:
					if (!AirspeedSensorConnected() || !AltitudeSensorConnected())
					{
						displayText = Program.mMainView.mGeneral.TEXT("ID_DISCONNECTED");
					}
					break;
			}
			return(displayText);
		}

		/// <summary>
		/// Set main button text
		/// ("Main", "Status" and "Peak" areas can have an Altitude or Airspeed reading assigned)
		/// </summary>
		/// <param name="range">The range</param>
		/// <param name="sTitle">Title</param>
		/// <param name="sText">Text to be displayed</param>
		public override void SetMainButtonText(E_RANGE eRange, string sTitle, string sText)
		{
			// When called from another thread, the call is re-run on the UI thread through Invoke
			// with the same arguments, and this pass does nothing more.
			if (this.InvokeRequired)
			{
                SetMainButtonTextHandler d = new SetMainButtonTextHandler(SetMainButtonText);
				this.Invoke(d, new object[] {eRange, sTitle, sText});
			}
			else
			{
				// Each area is retitled only if its current mode reads from eRange; its reading
				// text is blanked until the next pressure update fills it again.
				if (CheckRange(Program.MyInstrument.GetMainAeronauticalMode(), eRange))
				{
					bcMeasure.MyText = string.Empty;
					bcMeasure.MyText2 = Program.mMainView.mGeneral.TEXT(sTitle);
				}
				if (CheckRange(Program.MyInstrument.GetStatusAeronauticalMode(), eRange))
				{
					bcStatusArea.DkL2Text = string.Empty;
					bcStatusArea.DkL1Text = Program.mMainView.mGeneral.TEXT(sTitle);
				}
				if (CheckRange(Program.MyInstrument.GetFunctionAeronauticalMode(), eRange))
				{
					bcPeak.DkL2Text = string.Empty;
					bcPeak.DkL1Text = Program.mMainView.mGeneral.TEXT(sTitle);
				}
			}
		}

		/// <summary>
		/// Check Aero Range
		/// ("Main", "Status" and "Peak" areas can have an Altitude or Airspeed reading assigned)
		/// </summary>
		/// <param name="eMode">Aeronautical mode to be scrolled</param>
		/// <param name="range">The range</param>
		/// <returns>false and new mode</returns>
		private bool CheckRange(E_AERONAUTICAL_MODE eMode, E_RANGE range)
		{
			// True only when range is the range the mode reads from; MACH, RTMACH and PT match
			// either range, and DISABLED or any other mode gives false.
			bool bRange = false;

			switch(eMode)
			{
				case	E_AERONAUTICAL_MODE.ALT:
				case	E_AERONAUTICAL_MODE.ROC:
				case	E_AERONAUTICAL_MODE.PS:
					if (Program.MyInstrument.GetAltitudeRange() == range)
					{
						bRange = true;
					}
					break;

				case	E_AERONAUTICAL_MODE.CAS:
				case	E_AERONAUTICAL_MODE.RTCAS:
                case    E_AERONAUTICAL_MODE.QC:
					if (Program.MyInstrument.GetAirspeedRange() == range)
					{
						bRange = true;
					}
					break;

				case	E_AERONAUTICAL_MODE.MACH:
				case	E_AERONAUTICAL_MODE.RTMACH:
				case	E_AERONAUTICAL_MODE.PT:
					if ((Program.MyInstrument.GetAirspeedRange() == range) || 
                        (Program.MyInstrument.GetAltitudeRange() == range))
					{
						bRange = true;
					}
					break;
			}
			return(bRange);
		}

		/// <summary>
		/// Check Aero Range Connected
		/// ("Main", "Status" and "Peak" areas can have an Altitude or Airspeed reading assigned)
		/// </summary>
		/// <param name="eMode">Aeronautical mode to be scrolled</param>
		/// <returns>true</returns>
		private static bool CheckRangeConnected(E_AERONAUTICAL_MODE eMode)
		{
			// DISABLED counts as connected so an Off area is still titled and updated with empty
			// text; modes not listed give false. Each check indexes mRange with the assigned
			// range.
			bool bRangeConnected = false;

			switch(eMode)
			{
				case	E_AERONAUTICAL_MODE.ALT:
				case	E_AERONAUTICAL_MODE.ROC:
				case	E_AERONAUTICAL_MODE.PS:
					if(Program.mMainView.mRange[(int)Program.MyInstrument.GetAltitudeRange()].GetSensorConnected())
					{
						bRangeConnected = true;
					}
					break;

				case	E_AERONAUTICAL_MODE.CAS:
				case	E_AERONAUTICAL_MODE.RTCAS:
                case    E_AERONAUTICAL_MODE.QC:
                    if (Program.mMainView.mRange[(int)Program.MyInstrument.GetAirspeedRange()].GetSensorConnected())
					{
						bRangeConnected = true;
					}
					break;

				case	E_AERONAUTICAL_MODE.MACH:
				case	E_AERONAUTICAL_MODE.RTMACH:
				case	E_AERONAUTICAL_MODE.PT:
                    if (Program.mMainView.mRange[(int)Program.MyInstrument.GetAirspeedRange()].GetSensorConnected()
						&& Program.mMainView.mRange[(int)Program.MyInstrument.GetAltitudeRange()].GetSensorConnected())
					{
						bRangeConnected = true;
					}
					break;

				case	E_AERONAUTICAL_MODE.DISABLED:
					bRangeConnected = true;
					break;
			}
			return(bRangeConnected);
		}

		/// <summary>
		/// Status area format
		/// </summary>
		public override void DoStatusAreaFormat()
		{
			// Clears every text line and swaps the small status area and the vent or zero button
			// out for the full status area.
			bcStatusArea.DkL2Text = string.Empty;
			bcStatusArea.DkL3Text = string.Empty;
			bcStatusArea.DkL4Text = string.Empty;
			bcStatusArea.DkL5Text = string.Empty;
			bcStatusArea.DkL6Text = string.Empty;
			bcStatusArea.lTopRight.Text = string.Empty;
			bcSmallStatusArea.Visible = false;
			bcStatusArea.Visible = true;
			bcVentOrZero.Visible = false;

			Point pPos = new Point();
			bcStatusArea.DkIconVisible = false;
			bcStatusArea.DkL1Visible = false;
			// Layout: title line L1 at (5,4), 390 by 30, and reading line L2 below it at (5,35),
			// 390 by 35, both centred in 14-point regular font; the icon and corner labels are
			// hidden.
			bcStatusArea.DkL2Size = new Size(390, 35);
			bcStatusArea.DkL2Location = new Point(5, 35);
			bcStatusArea.DkL2Font = DPI.Controls.Buttons.bcBase.Font14Regular;
			bcStatusArea.DkL2TextAlign = ContentAlignment.TopCenter;
			bcStatusArea.DkL2Visible = true;
			bcStatusArea.DkL2AlwaysShowColour = true;
			bcStatusArea.DkL1Size = new Size(390, 30);
			pPos.X = 100;
			pPos.Y = 4;
			bcStatusArea.DkL1TextAlign = ContentAlignment.TopCenter;
			bcStatusArea.DkL1Font = DPI.Controls.Buttons.bcBase.Font14Regular;
			bcStatusArea.DkL1Location = new Point(5, 4);
			bcStatusArea.DkL1Visible = true;
			bcStatusArea.lTopRight.Visible = false;
            bcStatusArea.lTopLeft.Visible = false;
		}

		/// <summary>
		/// Pressure Reading Update
		/// </summary>
        /// <param name="eArea">eArea</param>
        /// <param name="Type">Range to display</param>
        /// <param name="d">Value to display</param>
        /// <param name="dMax">Maximum value recorded</param>
        /// <param name="dMin">Minimum value recorded</param>
		public override void DoPressureReadingUpdate(E_DISPLAY_AREA eArea, E_RANGE Type, double d, double dMax, double dMin)
		{
			string displayText = string.Empty;
			string statusText = string.Empty;
			string peakText = string.Empty;
			string sensorType = string.Empty;

			System.Drawing.Color cColor = Color.Black;

			// Data points are cleared only when arriving from a task other than aeronautical or
			// barograph; eLastTask is then set so later updates in this task keep the series.
			if ((Program.mMainView.eLastTask != E_INSTRUMENT_TASK.AERONAUTICAL)
                && (Program.mMainView.eLastTask != E_INSTRUMENT_TASK.BAROGRAPH))
            {
                Program.mDataseries.ClearDataPoints();
            }
			Program.mMainView.eLastTask = E_INSTRUMENT_TASK.AERONAUTICAL;
           
			// iMinute is ONE_MINUTE when the pressure rate setting is 1, else 1000; the rate
			// multiplier iMinute/1000 is integer division, so with 1000 it is exactly 1.
			int iMinute = (Program.MyInstrument.GetPressureRate() == 1) ? ONE_MINUTE : 1000;

			switch(eArea)
			{
				// MAIN carries the static pressure. Its raw value is kept in dPsRawReading for the
				// STATUS case, so a MAIN update must precede the STATUS update it pairs with.
				case E_DISPLAY_AREA.MAIN:
					dPsRawReading = d;
					// The processed Ps stays in base units for the calculations below, and a
					// display-unit copy is published on the instrument.
					dPsProcessedReading = Program.MyInstrument.mProcess.CalculatePs(dPsRawReading);
					Program.MyInstrument.DkProcessedPsReading = Program.MyInstrument.ConvertFromBaseUnits(dPsProcessedReading, E_AERONAUTICAL_MODE.PS);
					double	dPressureBottom				= 0.0;
					double	dPressureTop				= 0.0;
					double	dFullScale					= 0.0;
					// Rate of climb from DLL pressure info set 0 is bottom minus top, divided by
					// the full scale over MAX_MILITARY_CAS_LIMIT. For example, if the full scale
					// equals MAX_MILITARY_CAS_LIMIT the divisor is 1, and a bottom of 1013 with a
					// top of 1003 gives 10 before the rate multiplier and altitude unit
					// conversion.
					DMainView.DLL.DPIGetPressureInfo((int)Type, ref dPressureBottom, ref dPressureTop, ref dFullScale, 0);
					double dPressureROC = dPressureBottom-dPressureTop;
					dFullScale /= MAX_MILITARY_CAS_LIMIT;
					dROC = dPressureROC / dFullScale;
					dROC *= iMinute/1000;
					dROC = Program.MyInstrument.ConvertAltitudeFromBaseUnits(dROC);
                    // Parsers are signalled only after Ps and ROC have both been updated.
                    Program.apParsers.SignalReadingAvailable();
					break;

				case E_DISPLAY_AREA.STATUS:
					// For absolute and barometer airspeed sensors d is treated as including Ps, so
					// Qc is d minus the last raw Ps: d of 1100 with Ps of 1000 gives 100. For
					// other sensor types d is taken as Qc directly.
					if (Program.mMainView.mRange[(int)Program.MyInstrument.GetAirspeedRange()].GetSensorType()==E_SENSOR_TYPE.ABSOLUTE
						|| Program.mMainView.mRange[(int)Program.MyInstrument.GetAirspeedRange()].GetSensorType() == E_SENSOR_TYPE.BAROMETER1300
						|| Program.mMainView.mRange[(int)Program.MyInstrument.GetAirspeedRange()].GetSensorType() == E_SENSOR_TYPE.BAROMETER2600)
					{
						dQcRawReading = d - dPsRawReading;
					}
					else
					{
						dQcRawReading = d;
					}

					// Save actual Qc Raw Reading, so that when displaying on Qc menu scroll - get the
					// the actual value (important during change of Qc task due to ZERO Flag)
					ActualdQcRawReading = dQcRawReading;

					// if Qc Zero Flag is enabled then adjust the reading
					if (GetQCZeroFlagEnable())
                    {
                        // With the zero flag on, the stored offset is subtracted: 100 with an
                        // offset of 2 gives 98.
                        dQcRawReading = dQcRawReading - GetQCZeroOffsetValue();
                    }
					else
                    {
                        dQcRawReading = dQcRawReading;
                    }
						
                    dQcProcessedReading = Program.MyInstrument.mProcess.CalculateQc(dQcRawReading);
					// Pt is rebuilt from processed Ps plus processed Qc, and both Pt and Qc are
					// published in display units.
					dPtProcessedReading = dPsProcessedReading + dQcProcessedReading;
					Program.MyInstrument.DkProcessedPtReading = Program.MyInstrument.ConvertFromBaseUnits(dPtProcessedReading, E_AERONAUTICAL_MODE.PT);
					Program.MyInstrument.DkProcessedQcReading = Program.MyInstrument.ConvertFromBaseUnits(dQcProcessedReading, E_AERONAUTICAL_MODE.QC);
					double test123 = Program.MyInstrument.DkProcessedAirspeedReading;
					// These locals were declared in the MAIN case; a switch block shares one
					// scope, so they are assigned again here before the DLL call.
					dPressureBottom = 0.0;
					dPressureTop = 0.0;
					dFullScale = 0.0;
					// Set 0 of the pressure info gives the rate used for RTCAS, which is converted
					// to airspeed units; set 1 gives RTMACH, which gets the same rate multiplier
					// but no unit conversion.
					DMainView.DLL.DPIGetPressureInfo((int)Type, ref dPressureBottom, ref dPressureTop, ref dFullScale, 0);
					dPressureROC = dPressureBottom-dPressureTop;
					dFullScale /= MAX_MILITARY_CAS_LIMIT;
					dRtCAS = dPressureROC / dFullScale;
					dRtCAS *= iMinute/1000;
					dRtCAS = Program.MyInstrument.ConvertAirspeedFromBaseUnits(dRtCAS);

					DMainView.DLL.DPIGetPressureInfo((int)Type, ref dPressureBottom, ref dPressureTop, ref dFullScale, 1);
					dPressureROC = dPressureBottom-dPressureTop;
					dFullScale /= MAX_MILITARY_CAS_LIMIT;
					dRtMach = dPressureROC / dFullScale;
					dRtMach *= iMinute/1000;
					break;
			}

			// actVal, actVal2 and actVal3 receive each area's numeric reading; only actVal, from
			// the main area, is passed to data logging.
			double actVal = 0;
			double actVal2 = 0;
			double actVal3 = 0;

			// Each area is filled only when its mode's sensors are connected. cColor is passed by
			// ref, so an area whose mode is not connected keeps its previous text and takes the
			// colour left by the area before it.
			if (CheckRangeConnected(Program.MyInstrument.GetMainAeronauticalMode()))
			{
				bcMeasure.MyText = GetAeronauticalReading(Program.MyInstrument.GetMainAeronauticalMode(), Type, ref cColor, ref actVal);
			}
			bcMeasure.MyForeColor = cColor;
			if (CheckRangeConnected(Program.MyInstrument.GetStatusAeronauticalMode()))
			{
				bcStatusArea.DkL2Text = GetAeronauticalReading(Program.MyInstrument.GetStatusAeronauticalMode(), Type, ref cColor, ref actVal2);
			}
			bcStatusArea.DkL2Color = cColor;
			if (CheckRangeConnected(Program.MyInstrument.GetFunctionAeronauticalMode()))
			{
				bcPeak.DkL2Text = GetAeronauticalReading(Program.MyInstrument.GetFunctionAeronauticalMode(), Type, ref cColor, ref actVal3);
			}
			bcPeak.DkL2Color = cColor;
			// start recording required data
			Program.mMainView.mDataLogging.Checks(actVal);

			//Check the state of the process icon
			Program.mMainView.mTaskView.ProcessIconUpdate();
		}

        /// <summary>
        /// Get Aeronautical Reading
        /// </summary>
        /// <param name="eMode">Aeronautical mode to be scrolled</param>
        /// <param name="Type">Type to display</param>
        /// <param name="cColor">Colour of text to display</param>
        /// <param name="actVal">Value of the reading</param>
		private string GetAeronauticalReading(E_AERONAUTICAL_MODE eMode, E_RANGE Type, ref System.Drawing.Color cColor, ref double actVal)
		{
			string	value					   = string.Empty;
			string	displayText				   = string.Empty;
			double	dAltitude				   = 0.0;
			double	dAirspeed				   = 0.0;
			// Colour and value are reset first, so DISABLED and any mode not listed return an
			// empty string, black and 0.
			cColor = Color.Black;
			actVal = 0;
			double tmp;

			switch(eMode)
			{
				// Pressure modes convert from base units and format with the mode's format spec; a
				// Type of 0 shows the no-range string instead of the value.
				case E_AERONAUTICAL_MODE.PS:
					tmp = dPsProcessedReading;
					tmp = Program.MyInstrument.ConvertFromBaseUnits(tmp, eMode);
					value = tmp.ToString(Program.MyInstrument.FormatSpec(eMode));
					displayText = ((int)Type != 0) ? DisplayCheck(value) : GetNoRangeString();
					actVal = tmp;
					break;
	
				case E_AERONAUTICAL_MODE.PT:
					tmp = dPtProcessedReading;
					tmp = Program.MyInstrument.ConvertFromBaseUnits(tmp, eMode);
					// PT is converted to display units before CalculatePt, and the result
					// overwrites the DkProcessedPtReading set during the STATUS update.
					tmp = Program.MyInstrument.mProcess.CalculatePt(tmp);
					Program.MyInstrument.DkProcessedPtReading = tmp;
					value = tmp.ToString(Program.MyInstrument.FormatSpec(eMode));
					displayText = ((int)Type != 0) ? DisplayCheck(value) : GetNoRangeString();
					actVal = tmp;
					break;

				case E_AERONAUTICAL_MODE.QC:
					tmp = dQcProcessedReading;
					tmp = Program.MyInstrument.ConvertFromBaseUnits(tmp, eMode);
					Program.MyInstrument.DkProcessedQcReading = tmp;
					value = tmp.ToString(Program.MyInstrument.FormatSpec(eMode));
					displayText = ((int)Type != 0) ? DisplayCheck(value) : GetNoRangeString();
					actVal = tmp;
					break;

				case E_AERONAUTICAL_MODE.ALT:
					// The colour is judged on the altitude from PsToAlt against the positive and
					// negative altitude range limits, while the displayed value comes from
					// CalculateAltitude.
					double altRoc = Program.MyInstrument.mProcess.mAltitude.PsToAlt(dPsProcessedReading);
					cColor = Program.MyInstrument.mProcess.GetColor(altRoc, Program.MyInstrument.DkAltitudeRange, Program.MyInstrument.DkNegAltitudeRange);
					dAltitude = Program.MyInstrument.mProcess.CalculateAltitude(dPsProcessedReading);
					Program.MyInstrument.DkProcessedAltitudeReading = dAltitude;
					value = dAltitude.ToString(Program.MyInstrument.FormatSpec(eMode));
					displayText = ((int)Type != 0) ? DisplayCheck(value) : GetNoRangeString();
					actVal = dAltitude;
					break;

				case E_AERONAUTICAL_MODE.CAS:
					// The colour is judged on the CAS from QcToCAS against the airspeed limits,
					// while the displayed value comes from CalculateAirspeed.
					double QcToCas = Program.MyInstrument.mProcess.mAirspeed.QcToCAS(dQcProcessedReading);
					cColor = Program.MyInstrument.mProcess.GetColor(QcToCas, Program.MyInstrument.DkAirspeedRange, Program.MyInstrument.DkNegAirspeedRange);
					dAirspeed = Program.MyInstrument.mProcess.CalculateAirspeed(dQcProcessedReading);
					Program.MyInstrument.DkProcessedAirspeedReading = dAirspeed;
					value = dAirspeed.ToString(Program.MyInstrument.FormatSpec(eMode));
					displayText = ((int)Type != 0) ? DisplayCheck(value) : GetNoRangeString();
					actVal = dAirspeed;
					break;

				case E_AERONAUTICAL_MODE.MACH:
					// Mach needs both processed Qc and processed Ps; its colour is judged against
					// the Mach range limits.
					double QcToMach = Program.MyInstrument.mProcess.mAirspeed.QcToMach(dQcProcessedReading, dPsProcessedReading);
					cColor = Program.MyInstrument.mProcess.GetColor(QcToMach, Program.MyInstrument.DKMachRange, Program.MyInstrument.DKNegMachRange);
					double dMach = Program.MyInstrument.mProcess.CalculateMach(dQcProcessedReading, dPsProcessedReading);
					Program.MyInstrument.DkProcessedMachReading = dMach;
					value = dMach.ToString(Program.MyInstrument.FormatSpec(eMode));
					displayText = ((int)Type != 0) ? DisplayCheck(value) : GetNoRangeString();
					actVal = dMach;
					break;

				// Rate modes show their value through DisplayCheck even when Type is 0, and
				// publish it on the instrument.
				case E_AERONAUTICAL_MODE.ROC:
					value = dROC.ToString(Program.MyInstrument.FormatSpec(eMode));
					displayText = DisplayCheck(value);
					Program.MyInstrument.DkRocReading = dROC;
					actVal = dROC;
					break;

				case E_AERONAUTICAL_MODE.RTCAS:
					value = dRtCAS.ToString(Program.MyInstrument.FormatSpec(eMode));
					displayText = DisplayCheck(value);
					Program.MyInstrument.DkRtCasReading = dRtCAS;
					actVal = dRtCAS;
					break;

				case E_AERONAUTICAL_MODE.RTMACH:
					value = dRtMach.ToString(Program.MyInstrument.FormatSpec(eMode));
					displayText = DisplayCheck(value);
					Program.MyInstrument.DkRtMachReading = dRtMach;
					actVal = dRtMach;
					break;

				case E_AERONAUTICAL_MODE.DISABLED:
					displayText = string.Empty;
					break;
			}
			return(displayText);
		}

		/// <summary>
		/// Get Aeronautical Range Text. This is used to solve the problem if either the PT, Mach, 
		/// RTMach, Qc, or QCZ selection and range then since the button text arises from the mode and not the range, 
		/// the button text is not updated for the non-pressure modes. 
		/// </summary>
        /// <param name="eDisplayMode">Aeronautical mode to be displayed</param>
		public string GetAeronauticalRangeText(E_AERONAUTICAL_MODE eDisplayMode)
		{
			string strTitle							= string.Empty;
			string value							= string.Empty;
			string displayText						= string.Empty;
			string strUnits							= string.Empty;
			// altitudeUnits starts as the aeronautical pressure units string and is reused for
			// whatever unit text each mode needs.
			string altitudeUnits					= Program.MyInstrument.mPressureUnits.GetAeroUnitsString();

			switch (eDisplayMode)
			{
				case E_AERONAUTICAL_MODE.PS:
                    strTitle = Program.mMainView.mGeneral.TEXT("ID_PS") + " " + altitudeUnits;
					break;
				case E_AERONAUTICAL_MODE.PT:
                    // PT is marked "(z)" while the Qc zero is applied, because the zero offset
                    // reaches Pt through Qc.
                    if (GetQCZeroFlagEnable())
                    {
                        strTitle = Program.mMainView.mGeneral.TEXT("ID_PT") + " " + "(z)" + " " + altitudeUnits;
                    }
                    else
                    {
                        strTitle = Program.mMainView.mGeneral.TEXT("ID_PT") + " " + altitudeUnits;
                    }                    
					break;
                case E_AERONAUTICAL_MODE.QC:
                    strTitle = Program.mMainView.mGeneral.TEXT("ID_QC") + " " + altitudeUnits;
                    break;
				case E_AERONAUTICAL_MODE.ALT:
					altitudeUnits = Program.MyInstrument.mAltitudeUnits.GetUnitsString();
					// The title shows the altitude full scale in display units rounded to a whole
					// number, for example 1300.4 becomes "1300".
					double dAltRange = Program.MyInstrument.DkAltitudeRange;
					dAltRange = Program.MyInstrument.ConvertAltitudeFromBaseUnits(dAltRange);
					dAltRange = System.Math.Round(dAltRange);
					value = dAltRange.ToString();
					displayText =  value + " " + altitudeUnits;
					strTitle = Program.mMainView.mGeneral.TEXT("ID_ALTITUDE") + " " + displayText;
					break;

				case E_AERONAUTICAL_MODE.CAS:
					altitudeUnits = Program.MyInstrument.mAirspeedUnits.GetUnitsString();
					// The airspeed full scale is converted and rounded the same way as the
					// altitude one.
					double dAirSpeedRange = Program.MyInstrument.DkAirspeedRange;
					dAirSpeedRange = Program.MyInstrument.ConvertAirspeedFromBaseUnits(dAirSpeedRange);
					dAirSpeedRange = System.Math.Round(dAirSpeedRange);
					value = dAirSpeedRange.ToString();
					displayText = value + " " + altitudeUnits;
					strTitle = Program.mMainView.mGeneral.TEXT("ID_AIRSPEED") + " " + displayText;
					break;

				case E_AERONAUTICAL_MODE.MACH:
					// The Mach title shows DKMachRange as it is, with no rounding or unit
					// conversion.
					value = Program.MyInstrument.DKMachRange.ToString();
                    strTitle = (string)View.DView.CurrentLanguageTable["ID_UNITS_MACH"] + " " + value;
					break;

				case E_AERONAUTICAL_MODE.ROC:
					altitudeUnits = Program.MyInstrument.mAltitudeUnits.GetUnitsString();
					// Rate titles append the per-second text when the pressure rate is PER_SECOND,
					// and the per-minute text otherwise.
					strUnits = (Program.MyInstrument.GetPressureRate() == (uint)E_PRESSURE_RATE.PER_SECOND) ? (string)View.DView.CurrentLanguageTable["ID_PER_SEC"] : (string)View.DView.CurrentLanguageTable["ID_PER_MIN"];
					strTitle = Program.mMainView.mGeneral.TEXT("ID_ROC") + " " + altitudeUnits + strUnits;
					break;

				case E_AERONAUTICAL_MODE.RTCAS:
					altitudeUnits = Program.MyInstrument.mAirspeedUnits.GetUnitsString();
					strUnits = (Program.MyInstrument.GetPressureRate() == (uint)E_PRESSURE_RATE.PER_SECOND) ? (string)View.DView.CurrentLanguageTable["ID_PER_SEC"] : (string)View.DView.CurrentLanguageTable["ID_PER_MIN"];
					strTitle = Program.mMainView.mGeneral.TEXT("ID_RTCAS") + " " + altitudeUnits + strUnits;
					break;

				case E_AERONAUTICAL_MODE.RTMACH:
					strUnits = (Program.MyInstrument.GetPressureRate() == (uint)E_PRESSURE_RATE.PER_SECOND) ? (string)View.DView.CurrentLanguageTable["ID_PER_SEC"] : (string)View.DView.CurrentLanguageTable["ID_PER_MIN"];
					altitudeUnits = Program.mMainView.mGeneral.TEXT("ID_MACH");
					strTitle = Program.mMainView.mGeneral.TEXT("ID_RTMACH") + " " + altitudeUnits + strUnits;
					break;

				case E_AERONAUTICAL_MODE.DISABLED:
					// An Off area is titled with the no-range text.
					strTitle = Program.mMainView.mGeneral.TEXT("ID_NO_RANGE");
					break;
			}
			return (strTitle);
		}

		/// <summary>
		/// display measure setup menu
		/// </summary>
		protected override void DisplayMeasureSetupMenu(Object sender, EventArgs e)
		{
			// Menus open only when CheckMenuAllowed agrees; the sender's window ID becomes the
			// menu context, so the sender must be a BaseButtonControl.
			if(CheckMenuAllowed() == true)
			{
				Program.mMainView.mMenu.SetContext(((BaseButtonControl)sender).DKWindowID);
				Program.mMainView.mMenu.SetUpMenu(Program.mMainView.mMenu.mMEASURE_SETUP, 0);
				Program.mMainView.mMenu.Show();
			}
		}

		/// <summary>
		/// Display Secondary Display Setup Menu
		/// </summary>
		protected override void DisplaySecondaryDisplaySetupMenu(Object sender, EventArgs e)
		{
            if(CheckMenuAllowed() == true)
            {
                // The cast requires the sender to be a bcBase.
                bcBase button = (bcBase)sender;
                Program.mMainView.mMenu.SetContext(button.DKWindowID);
                Program.mMainView.mMenu.SetUpMenu(Program.mMainView.mMenu.mSTATUS_AREA_SETUP, 0);
                Program.mMainView.mMenu.Show();
            }
		}
		/// <summary>
		/// Set any units string that is displayed by the tag value
		/// </summary>
		public override void SetUnitsLabelTag()
		{
			string	strTemp					= (string)View.DView.CurrentLanguageTable["ID_MEASURE"];
			
			if(this.InvokeRequired)
			{
                SetUnitsLabelTagHandler d = new SetUnitsLabelTagHandler(SetUnitsLabelTag);
				this.Invoke(d, new object[] {});
			}
			else
			{
				// MyForeColor also carries the last reading's colour from DoPressureReadingUpdate,
				// and is reset here before the title is refreshed.
				bcMeasure.MyForeColor = DInstrument.COLOR_MEASURE;
				// The main title changes only when the main mode's sensors are connected;
				// otherwise the old title stays.
				if (CheckRangeConnected(Program.MyInstrument.GetMainAeronauticalMode()))
				{
					bcMeasure.MyText2 = GetAeronauticalRangeText(Program.MyInstrument.GetMainAeronauticalMode());
				}
				// Status
				DoStatusAreaTitle();						
				// Function			   
				SetFunctionAreaTitle(E_FUNCTION_AREA.THIRD_RANGE);
			}
		}

		/// <summary>
		/// Status area title
		/// </summary>
		public override void DoStatusAreaTitle()
		{
			// The status title is refreshed only when the status mode's sensors are connected;
			// otherwise the old title stays.
			if(CheckRangeConnected(Program.MyInstrument.GetStatusAeronauticalMode()))
			{
				bcStatusArea.DkL1Text = GetAeronauticalRangeText(Program.MyInstrument.GetStatusAeronauticalMode());
			}
		}

		/// <summary>
		/// Set Function Area Title
		/// </summary>
		public override void SetFunctionAreaTitle(E_FUNCTION_AREA Display)
		{
			E_AERONAUTICAL_MODE	eMode				= Program.MyInstrument.GetFunctionAeronauticalMode();
			// The title comes from the function-area mode held by the instrument and is refreshed
			// only when that mode's sensors are connected.
			if (CheckRangeConnected(eMode))
			{
				bcPeak.DkL1Text = GetAeronauticalRangeText(eMode);
			}
		}

		/// <summary>
		/// Displays the status
		/// </summary>
		public override void DisplayStatus( E_FUNCTION_AREA Display )
		{
			E_AERONAUTICAL_MODE eFunctionMode			= Program.MyInstrument.GetFunctionAeronauticalMode();
			// The base call always gets THIRD_RANGE, and the peak title is then set with no
			// connection check.
			base.DisplayStatus(E_FUNCTION_AREA.THIRD_RANGE);
			bcPeak.DkL1Text = GetAeronauticalRangeText(eFunctionMode);
		}

		/// <summary>
		/// Function Area Click Event Handler
		/// </summary>
		protected override void bcPeak_Click(Object sender, EventArgs e)
		{
			if(CheckMenuAllowed() == true)
			{
				bcBase button = (bcBase)sender;
				Program.mMainView.mMenu.SetContext(button.DKWindowID);
				Program.mMainView.mMenu.SetUpMenu(Program.mMainView.mMenu.mFUNCTION_AREA_SETUP, 0);
				Program.mMainView.mMenu.Show();
			}
		}

		/// <summary>
		/// Allows user to select which reading shows in which window
		/// </summary>
		/// <param name="eArea">Area to be updated</param>
		public static void SetAeronauticalDisplay(E_DISPLAY_AREA eArea)
		{
			Utils.MessageBoxExLib.MessageBoxArgs args;
			// With no range of either kind there is nothing to offer, so an error box is shown
			// instead of the page.
			if(Program.MyInstrument.GetAltitudeRange() == E_RANGE.RANGE_NULL 
				&& Program.MyInstrument.GetAirspeedRange() == E_RANGE.RANGE_NULL)
			{
                args = new Utils.MessageBoxExLib.MessageBoxArgs("ID_WARNING", "ID_NO_AERO_RANGES", Utils.MessageBoxExLib.MessageBoxExButtons.OK, Utils.MessageBoxExLib.MessageBoxExIcon.Error, 0, Utils.MessageBoxExLib.TimeoutResult.Timeout, null, false);
                Program.mMessageBoxControl.OnEventMessageBox(args);
			}
			else
			{
				// The three static lists are rebuilt on every call; the handlers read
				// AeroAvailableList later, so it must not change while the page is open.
				strList.Clear();
				AeroAvailableList.Clear();
				AeronauticalModeList.Clear();
				// The loop walks the enum in declared order from ALT to DISABLED, so every value
				// in that span lands in AeronauticalModeList, while only connected modes with an
				// assigned range join strList and AeroAvailableList, keeping those two in step.
				for (E_AERONAUTICAL_MODE eMode = E_AERONAUTICAL_MODE.ALT; eMode <= E_AERONAUTICAL_MODE.DISABLED; eMode++)
				{
					if (CheckRangeConnected(eMode))
					{
						switch(eMode)
						{
							case E_AERONAUTICAL_MODE.DISABLED:
								break;

							case E_AERONAUTICAL_MODE.ALT:
							case E_AERONAUTICAL_MODE.ROC:
							case E_AERONAUTICAL_MODE.PS:
								if (Program.MyInstrument.GetAltitudeRange() != E_RANGE.RANGE_NULL)
								{
									// The language key is built from the enum name, for example
									// ALT gives "ID_ALT".
									strList.Add("ID_" + eMode.ToString());
									AeroAvailableList.Add(eMode);
								}
								break;

							case E_AERONAUTICAL_MODE.CAS:
							case E_AERONAUTICAL_MODE.RTCAS:
							case E_AERONAUTICAL_MODE.QC:
								if (Program.MyInstrument.GetAirspeedRange() != E_RANGE.RANGE_NULL)
								{
									strList.Add("ID_" + eMode.ToString());
									AeroAvailableList.Add(eMode);
								}
								break;

							case E_AERONAUTICAL_MODE.MACH:
							case E_AERONAUTICAL_MODE.RTMACH:
							case E_AERONAUTICAL_MODE.PT:
								if (Program.MyInstrument.GetAirspeedRange() != E_RANGE.RANGE_NULL
									&& Program.MyInstrument.GetAltitudeRange() != E_RANGE.RANGE_NULL)
								{
									strList.Add("ID_" + eMode.ToString());
									AeroAvailableList.Add(eMode);
								}
								break;

							default:
								break;
						}
					}
					AeronauticalModeList.Add(eMode);
				}
				// DISABLED is appended last to AeroAvailableList; the status and function pages
				// add a matching "ID_OFF" to strList, while the main page offers no Off entry.
				AeroAvailableList.Add(E_AERONAUTICAL_MODE.DISABLED);
				switch (eArea)
				{
					case E_DISPLAY_AREA.MAIN:
					{
						// The page opens on the current mode's position, or on DISABLED's position
						// when the mode is not on offer.
						int nMain = GetParameterIndex(Program.MyInstrument.GetMainAeronauticalMode());
						Program.mMainView.ShowParametersPage(new ParameterFromList(nMain, 
							"ID_MEASURE_AREA", strList, false, true, 
							new ParameterFromList.ListItemSelDel(AeronauticalMainDispHandler)));
					}
						break;

					case E_DISPLAY_AREA.STATUS:
					{
						int nStatus = GetParameterIndex(Program.MyInstrument.GetStatusAeronauticalMode());
						strList.Add("ID_OFF");
						Program.mMainView.ShowParametersPage(new ParameterFromList(nStatus, 
							"ID_STATUS_AREA", strList, false, true,
							new ParameterFromList.ListItemSelDel(AeronauticalStatusDispHandler)));
					}
						break;

					case E_DISPLAY_AREA.FUNCTION:
					{
						int nFunction = GetParameterIndex(Program.MyInstrument.GetFunctionAeronauticalMode());
						strList.Add("ID_OFF");
						Program.mMainView.ShowParametersPage(new ParameterFromList(nFunction, 
							"ID_FUNCTION_AREA", strList, false, true,
							new ParameterFromList.ListItemSelDel(AeronauticalPeakDispHandler)));
					}
						break;
				}
			}
		}

		/// <summary>
		/// Get Units
		/// </summary>
        /// <param name="eMode">Aeronautical mode to be scrolled</param>
		public static string GetUnits(E_AERONAUTICAL_MODE eMode)
		{
			// Pressure modes use pressure units, ALT uses altitude units and CAS airspeed units;
			// ROC and RTCAS both take altitude units plus the per-second or per-minute text.
			string	pressUnits			= Program.MyInstrument.mPressureUnits.GetUnitsString();
			string	perSecOrMin;
			string	returnUnitStr		= string.Empty;

			switch(eMode)
			{
				case E_AERONAUTICAL_MODE.PS:
				case E_AERONAUTICAL_MODE.PT:
                case E_AERONAUTICAL_MODE.QC:
					returnUnitStr = pressUnits;
					break;			
				
				case E_AERONAUTICAL_MODE.ALT:
					returnUnitStr = Program.MyInstrument.mAltitudeUnits.GetUnitsString();
					break;

				case E_AERONAUTICAL_MODE.CAS:
					returnUnitStr = Program.MyInstrument.mAirspeedUnits.GetUnitsString();
					break;

				case E_AERONAUTICAL_MODE.MACH:
					returnUnitStr = (string)View.DView.CurrentLanguageTable["ID_UNITS_MACH"];
					break;

				case E_AERONAUTICAL_MODE.ROC:
				case E_AERONAUTICAL_MODE.RTCAS:
					pressUnits = Program.MyInstrument.mAltitudeUnits.GetUnitsString();
					perSecOrMin = (Program.MyInstrument.GetPressureRate() == (uint)E_PRESSURE_RATE.PER_SECOND) ? (string)View.DView.CurrentLanguageTable["ID_PER_SEC"] : (string)View.DView.CurrentLanguageTable["ID_PER_MIN"];
					returnUnitStr = pressUnits + perSecOrMin;
					break;

				case E_AERONAUTICAL_MODE.RTMACH:
					perSecOrMin = (Program.MyInstrument.GetPressureRate() == (uint)E_PRESSURE_RATE.PER_SECOND) ? (string)View.DView.CurrentLanguageTable["ID_PER_SEC"] : (string)View.DView.CurrentLanguageTable["ID_PER_MIN"];
					// RTMACH units are the Mach text followed by the per-second or per-minute
					// text.
					pressUnits = Program.mMainView.mGeneral.TEXT("ID_MACH");
					returnUnitStr = pressUnits + perSecOrMin;
					break;

				case E_AERONAUTICAL_MODE.DISABLED:
					returnUnitStr = Program.mMainView.mGeneral.TEXT("ID_NO_RANGE");
					break;
			}
			return(returnUnitStr);
		}

		/// <summary>
		/// Get parameter index
		/// </summary>
        /// <param name="eMode">Aeronautical mode to be scrolled</param>
		private static int GetParameterIndex(E_AERONAUTICAL_MODE eMode)
		{
			// A mode not in the list is swapped for DISABLED, which SetAeronauticalDisplay adds
			// before calling this. Example: with [ALT, ROC, PS, DISABLED] and current mode CAS the
			// index is 3.
			eMode = (AeroAvailableList.IndexOf(eMode) == -1) ? E_AERONAUTICAL_MODE.DISABLED : eMode;
			return (AeroAvailableList.IndexOf(eMode));
		}

		/// <summary>
		/// Handler that receives the "Aeronautical Measure" OK press
		/// </summary>
        /// <param name="bOk">true</param>
        /// <param name="selVal">zero</param>
		private static void AeronauticalMainDispHandler(bool bOk, int selVal)
		{
			// selVal indexes AeroAvailableList as it was built when the page was shown; OK stores
			// that mode for the main area and hides all menus, while a cancel changes nothing.
			if(bOk == true)
			{
				Program.MyInstrument.SetMainAeronauticalMode(AeroAvailableList[selVal]);
				Program.mMainView.mMenu.HideAll();
			}
		}

        /// <summary>
        /// Handler that receives the "Aeronautical Status" OK press
        /// </summary>
        /// <param name="bOk">true</param>
        /// <param name="selVal">zero</param>
        private static void AeronauticalStatusDispHandler(bool bOk, int selVal)
		{
			if(bOk == true)
			{
				// Same indexing as the main handler, storing the mode for the status area.
				Program.MyInstrument.SetStatusAeronauticalMode(AeroAvailableList[selVal]);
				Program.mMainView.mMenu.HideAll();
			}
		}

        /// <summary>
        /// Handler that receives the "Aeronautical Peak" OK press
        /// </summary>
        /// <param name="bOk">true</param>
        /// <param name="selVal">zero</param>
		private static void AeronauticalPeakDispHandler(bool bOk, int selVal)
		{
			if(bOk == true)
			{
				// Same indexing as the main handler, storing the mode for the function area.
				Program.MyInstrument.SetFunctionAeronauticalMode(AeroAvailableList[selVal]);
				Program.mMainView.mMenu.HideAll();
			}
		}

		/// <summary>
		/// Display No Range chosen
		/// </summary>
		public override void DisplayNoRange()
		{
			// Each area keeps its mode only while the ranges it needs are assigned; otherwise
			// ResetAeroMode turns it to DISABLED.
			E_AERONAUTICAL_MODE eMain = Program.MyInstrument.GetMainAeronauticalMode();
			Program.MyInstrument.SetMainAeronauticalMode(ResetAeroMode(eMain));

			E_AERONAUTICAL_MODE eStatus = Program.MyInstrument.GetStatusAeronauticalMode();
			Program.MyInstrument.SetStatusAeronauticalMode(ResetAeroMode(eStatus));

			E_AERONAUTICAL_MODE eFunction = Program.MyInstrument.GetFunctionAeronauticalMode();
			Program.MyInstrument.SetFunctionAeronauticalMode(ResetAeroMode(eFunction));
		}

		/// <summary>
		/// Reset Aero Mode
		/// </summary>
        /// <param name="eMode">Aeronautical mode to be scrolled</param>
		private E_AERONAUTICAL_MODE ResetAeroMode(E_AERONAUTICAL_MODE eMode)
		{
			// DISABLED is the default, so DISABLED and any mode not listed stay DISABLED.
			E_AERONAUTICAL_MODE	eAeroMode	   = E_AERONAUTICAL_MODE.DISABLED;

			switch(eMode)
			{
				case	E_AERONAUTICAL_MODE.ALT:
				case	E_AERONAUTICAL_MODE.ROC:
				case	E_AERONAUTICAL_MODE.PS:
					if (Program.MyInstrument.GetAltitudeRange() != E_RANGE.RANGE_NULL)
					{
						eAeroMode = eMode;
					}
					break;

				case	E_AERONAUTICAL_MODE.CAS:
				case	E_AERONAUTICAL_MODE.RTCAS:
				case	E_AERONAUTICAL_MODE.QC:
					if (Program.MyInstrument.GetAirspeedRange() != E_RANGE.RANGE_NULL)
					{
						eAeroMode = eMode;
					}
					break;

				case	E_AERONAUTICAL_MODE.MACH:
				case	E_AERONAUTICAL_MODE.RTMACH:
				case	E_AERONAUTICAL_MODE.PT:
					if (Program.MyInstrument.GetAltitudeRange() != E_RANGE.RANGE_NULL
						&& Program.MyInstrument.GetAirspeedRange() != E_RANGE.RANGE_NULL)
					{
						eAeroMode = eMode;
					}
					break;
			}
			return(eAeroMode);
		}

		/// <summary>
		/// Update Process Icon
		/// </summary>
		public override void ProcessIconUpdate()
		{
			// Off the UI thread the call is re-run through Invoke, and this pass returns at once.
			if(this.InvokeRequired)
			{
                ProcessIconUpdateHandler d = new ProcessIconUpdateHandler(ProcessIconUpdate);
				this.Invoke(d, new object[] {});
				return;
			}
			else
			{
                int nVent = 0;
                E_AERONAUTICAL_MODE eAeroModeMain = Program.MyInstrument.GetMainAeronauticalMode();
                switch(eAeroModeMain)
                {
                    case E_AERONAUTICAL_MODE.ALT:
                    case E_AERONAUTICAL_MODE.PS:
                        // Main-area icons: for ALT and PS the filter icon follows the altitude
                        // filter state and the datum icon follows the altitude datum state; a
                        // value other than 0 or 1 leaves the icon as it was.
                        nVent = Program.MyInstrument.GetAltitudeFilterDisableEnable(Program.MyInstrument.GetAltitudeRange());
                        if (nVent == 0)
                        {
                            processIconControl1.DkPressureFilter = DPI.Controls.ProcessIconControl.E_ICON_STATE.OFF;
                        }
                        else if (nVent == 1)
                        {
                            processIconControl1.DkPressureFilter = DPI.Controls.ProcessIconControl.E_ICON_STATE.PRESSURE_FILTER;
                        }

                        nVent = Program.MyInstrument.GetAltitudeDatumOffOn();
                        if (nVent == 0)
                        {
                            processIconControl1.DkAltDatum = DPI.Controls.ProcessIconControl.E_ICON_STATE.OFF;
                        }
                        else if (nVent == 1)
                        {
                            processIconControl1.DkAltDatum = DPI.Controls.ProcessIconControl.E_ICON_STATE.ALT_DATUM;
                        }
                        break;

                    case E_AERONAUTICAL_MODE.CAS:
                    case E_AERONAUTICAL_MODE.MACH:
                    case E_AERONAUTICAL_MODE.PT:
                    case E_AERONAUTICAL_MODE.QC:
                        // Airspeed-based modes set the filter icon from the airspeed range and
                        // always clear tare; the datum icon is changed only in the ALT and PS
                        // branch.
                        nVent = Program.MyInstrument.GetAirspeedFilterDisableEnable(Program.MyInstrument.GetAirspeedRange());
                        if (nVent == 0)
                        {
                            processIconControl1.DkPressureFilter = DPI.Controls.ProcessIconControl.E_ICON_STATE.OFF;
                        }
                        else if (nVent == 1)
                        {
                            processIconControl1.DkPressureFilter = DPI.Controls.ProcessIconControl.E_ICON_STATE.PRESSURE_FILTER;
                        }
                        
                        processIconControl1.DkTare = DPI.Controls.ProcessIconControl.E_ICON_STATE.OFF;
                        break;

                    default:
                        // Any other mode, such as ROC or DISABLED, clears tare and filter but
                        // leaves the datum icon alone.
                        processIconControl1.DkTare = DPI.Controls.ProcessIconControl.E_ICON_STATE.OFF;
                        processIconControl1.DkPressureFilter = DPI.Controls.ProcessIconControl.E_ICON_STATE.OFF;
                        break;
                }
				
				//Status button update
                E_AERONAUTICAL_MODE eAeroModeStatus = Program.MyInstrument.GetStatusAeronauticalMode();
                // The status and peak buttons use image slots instead: PB2 holds the filter image
                // and PB3 the datum image, and null removes the image.
                switch(eAeroModeStatus)
				{
                    case E_AERONAUTICAL_MODE.ALT:
                    case E_AERONAUTICAL_MODE.PS:
                        nVent = Program.MyInstrument.GetAltitudeFilterDisableEnable(Program.MyInstrument.GetAltitudeRange());
                        if (nVent == 0)
                        {
                            bcStatusArea.DkPB2Image = null;
                        }
                        else if (nVent == 1)
                        {
                            bcStatusArea.DkPB2Image = DMainView.mLoadImages.GetPressureFilterProcess();
                        }

                        nVent = Program.MyInstrument.GetAltitudeDatumOffOn();
                        if (nVent == 0)
                        {
                            bcStatusArea.DkPB3Image = null;
                        }
                        else if (nVent == 1)
                        {
                            bcStatusArea.DkPB3Image = DMainView.mLoadImages.GetAltDatumProcess();
                        }
                        break;

                    case E_AERONAUTICAL_MODE.CAS:
                    case E_AERONAUTICAL_MODE.MACH:
                    case E_AERONAUTICAL_MODE.PT:
                    case E_AERONAUTICAL_MODE.QC:
                        // For airspeed modes PB3 is always cleared, and only PB2 follows a filter
                        // state.
                        bcStatusArea.DkPB3Image = null;

                        nVent = Program.MyInstrument.GetAirspeedFilterDisableEnable(Program.MyInstrument.GetAirspeedRange());
                        if (nVent == 0)
                        {
                            bcStatusArea.DkPB2Image = null;
                        }
                        else if (nVent == 1)
                        {
                            bcStatusArea.DkPB2Image = DMainView.mLoadImages.GetPressureFilterProcess();
                        }
                        break;

                    default:
                        bcStatusArea.DkPB3Image = null;
                        bcStatusArea.DkPB2Image = null;
                        break;
				}
				
				//Peak button update
				switch(Program.MyInstrument.GetFunctionAeronauticalMode())
				{
                    // Peak button images follow the same rules as the status button, driven by the
                    // function-area mode.
                    case E_AERONAUTICAL_MODE.ALT:
                    case E_AERONAUTICAL_MODE.PS:
                        nVent = Program.MyInstrument.GetAltitudeFilterDisableEnable(Program.MyInstrument.GetAltitudeRange());
                        if (nVent == 0)
                        {
                            bcPeak.DkPB2Image = null;
                        }
                        else if (nVent == 1)
                        {
                            bcPeak.DkPB2Image = DMainView.mLoadImages.GetPressureFilterProcess();
                        }

                        nVent = Program.MyInstrument.GetAltitudeDatumOffOn();
                        if (nVent == 0)
                        {
                            bcPeak.DkPB3Image = null;
                        }
                        else if (nVent == 1)
                        {
                            bcPeak.DkPB3Image = DMainView.mLoadImages.GetAltDatumProcess();
                        }
                        break;

                    case E_AERONAUTICAL_MODE.CAS:
                    case E_AERONAUTICAL_MODE.MACH:
                    case E_AERONAUTICAL_MODE.PT:
                    case E_AERONAUTICAL_MODE.QC:
                        bcPeak.DkPB3Image = null;

                        nVent = Program.MyInstrument.GetAirspeedFilterDisableEnable(Program.MyInstrument.GetAirspeedRange());
                        if (nVent == 0)
                        {
                            bcPeak.DkPB2Image = null;
                        }
                        else if (nVent == 1)
                        {
                            bcPeak.DkPB2Image = DMainView.mLoadImages.GetPressureFilterProcess();
                        }
                        break;
					default:
                        bcPeak.DkPB3Image = null;
                        bcPeak.DkPB2Image = null;
						break;
				}
				
				//Head Correction Icon update
				int altRange;

                altRange = (int)Program.MyInstrument.GetAltitudeRange();
				// The head correction icon follows the global state whatever the modes are: 0 is
				// off, 1 is on, and any other value leaves it unchanged.
				nVent = Program.MyInstrument.GetHeadCorrGlobalState();
				if (nVent == 0)
				{
					processIconControl1.DkHeadCorrection = DPI.Controls.ProcessIconControl.E_ICON_STATE.OFF;
				}
				else if (nVent == 1)
				{
					processIconControl1.DkHeadCorrection = DPI.Controls.ProcessIconControl.E_ICON_STATE.HEAD_CORRECTION;
				}
				return;
			}
		}

		/// <summary>
		/// Get column titles covering the Main reading, Range and Not used for each button plus the remaining readings
		/// </summary>
		protected override string GetColumnTitles()
		{
			// Titles are joined with no separator and rely on their own trailing commas, so the
			// first row becomes "{Main reading,Range,Not used,}".
			List<string> columnTitles = new List<string>();

			//Do the main reading
			columnTitles.Add("{");	//Controls row visibility, this must start at the beginning of the row
			columnTitles.Add("Main reading,");
			columnTitles.Add("Range,");
			columnTitles.Add("Not used,");
			columnTitles.Add("}");	//Controls row visibility, this must end at the end of the row

			//Status
			columnTitles.Add("{");	//Controls row visibility, this must start at the beginning of the row
			columnTitles.Add(",");
			columnTitles.Add("Air Speed,");
			columnTitles.Add(",");
			columnTitles.Add(",");
			columnTitles.Add(",");
			columnTitles.Add(",");
			columnTitles.Add("Range,");
			columnTitles.Add(",");
			columnTitles.Add("}");	//Controls row visibility, this must end at the end of the row

			//Peak
			columnTitles.Add("{");	//Controls row visibility, this must start at the beginning of the row
			columnTitles.Add("Range,");
			columnTitles.Add(",");
			columnTitles.Add(",");
			columnTitles.Add("FS3 Mach,");
			columnTitles.Add("Units,");
			columnTitles.Add(",");	
			columnTitles.Add("}");	//Controls row visibility, this must end at the end of the row

			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < columnTitles.Count; i++)
			{
				sb.Append(columnTitles[i]);
			}
			return (sb.ToString());
		}

		/// <summary>
		/// We close the Aeronautical Task so clear the aero helper ranges
		/// </summary>
		public override void DoClose()
		{
            // Zeros clear the aeronautical ranges given to the DLL at load, before the base close
            // runs.
            View.DMainView.DLL.DPISetAeroRanges(0, 0, 0, 0);
            base.DoClose();
		}
        #endregion
    }
}
