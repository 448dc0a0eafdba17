/*
 * Exposes processed pressure and aeronautical readings, clock and tick-interval helpers,
 * display-resolution calculations and a set of persisted settings for the instrument. The reading
 * properties pass raw values through DPI.Program.MyInstrument.mProcess (head correction or
 * Calculate) and ConvertFromBaseUnits for the status or function display area. Each setting
 * follows one pattern: Set* acts only when the value changes, updates a cached field, may refresh
 * the view, queues an XML_Write_Args carrying a private Save* callback onto
 * DPI.Program.mXML_Write, and marks a flag. Get* reads mSettingsFile only while that flag is
 * false, then returns the cache. ClearBools drops those flags, so the next Get* call reloads from
 * the settings file.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;

using DPI.Process;

using DPI.MeasureSetup;

using static DPI.Process.Calculations.Barometer;
using Maths.Units;
using DPI.View;

namespace Instrument
{
	public partial class DInstrument 
	{
		#region "DInstrument conversion functions related availble outside class"
		/// <summary>
		/// Recomputed on every read: BaseSecondaryReading is head-corrected against the status-area
		/// range. The call goes through the global DPI.Program.MyInstrument rather than this
		/// instance, so it uses that instance's mProcess and status range.
		/// </summary>
		public Double DkProcessedSecondaryPressureReading
		{
			get
			{
				return DPI.Program.MyInstrument.mProcess.CalculateHeadCorrected(BaseSecondaryReading,
					DPI.Program.MyInstrument.GetStatusRange());
			}
		}
		public Double DkBaseTertiaryReading
		{
			get
			{
				return BaseTertiaryReading;
			}
			set
			{
				BaseTertiaryReading = value;
			}
		}
		/// <summary>
		/// Same head correction as the secondary reading, but against the function-area range
		/// instead of the status range.
		/// </summary>
		public Double  DkProcessedTertiaryPressureReading
		{
			get
			{
				return DPI.Program.MyInstrument.mProcess.CalculateHeadCorrected(BaseTertiaryReading,
					DPI.Program.MyInstrument.GetFunctionRange());
			}
		}
		
        /// <summary>
        /// Converts the head-corrected secondary reading from base units into the status area's
        /// units. The setter ignores any value, so the property is effectively read-only.
        /// </summary>
        public Double DkCurrentUnitsSecondaryPressure
        {
            get
            {
                return DPI.Program.MyInstrument.ConvertFromBaseUnits(DkProcessedSecondaryPressureReading, false, DPI.View.E_DISPLAY_AREA.STATUS);
            }
            set
            {
            }
        }
        /// <summary>
        /// Function-area counterpart of DkCurrentUnitsSecondaryPressure, built from the tertiary
        /// reading. Assignments are likewise discarded.
        /// </summary>
        public Double DkCurrentUnitsTertiaryPressure
        {
            get
            {
                return DPI.Program.MyInstrument.ConvertFromBaseUnits(DkProcessedTertiaryPressureReading, false, DPI.View.E_DISPLAY_AREA.FUNCTION);
            }
            set
            {
            }
        }
		/// <summary>
		/// Not a plain store: the setter saves mProcess.Calculate(value). A value assigned here
		/// therefore reads back in processed form, not as written.
		/// </summary>
		public Double DkProcessedPressureReading
		{
            get	{return dProcessedPressureReading;}
            set{
                dProcessedPressureReading = DPI.Program.MyInstrument.mProcess.Calculate(value);
            }
		}
        
       
        
		/// <summary>
		/// This property and the others down to DkProcessedQcReading only store and return their
		/// backing fields. Callers assign already-computed values; nothing is calculated here.
		/// </summary>
		public Double DkProcessedAltitudeReading
		{
            get{return dAlt;}
            set{dAlt = value;}
		}
		public Double DkProcessedAirspeedReading
		{
            get{return dCas;}
            set{dCas = value;}
		}
        public Double DkProcessedMachReading
        {
            get { return dMach; }
            set { dMach = value; }
        }
        public Double DkRocReading
        {
            get { return dRoc; }
            set { dRoc = value; }
        }
        public Double DkRtCasReading
        {
            get { return dRtCas; }
            set { dRtCas = value; }
        }
        /// <summary>
        /// Real Time Mach number standard aeronautical units value
        /// </summary>
        public Double DkRtMachReading
        {
            get { return dRtMach; }
            set { dRtMach = value; }
        }
        public Double DkProcessedPsReading
		{
            get{return dProcessedPs;}
            set{dProcessedPs = value;}
		}
		public Double DkProcessedPtReading
		{
            get{return dProcessedPt;}
            set{dProcessedPt = value;}
		}
		public Double DkProcessedQcReading
		{
            get{return dProcessedQc;}
            set{dProcessedQc = value;}
		}
		
		/// <summary>
		/// Exposes the zeroing state flags, PerformingZero and ZeroMsgBoxRequired, to code outside
		/// the class without changing them.
		/// </summary>
		public bool DkPerformingZero
		{
			get{return PerformingZero;}
			set{PerformingZero = value;}
		}
		public bool DkZeroMsgBoxRequired
		{
			get{return ZeroMsgBoxRequired;}
			set{ZeroMsgBoxRequired = value;}
		}

		#endregion
		#region "DInstrument member functions"
		/// <summary>
		/// Stored under the "HARDWARE VERSION NUMBER" key. GetHardwareVersionNumber reads the same
		/// key and passes "VERSION UNKNOWN" as the default to GetSetting.
		/// </summary>
		public void SetHardwareVersionNumber(string sValue)
		{
			mSettingsFile.SaveSetting("HARDWARE VERSION NUMBER", sValue);
		}
		public void GetHardwareVersionNumber(out string sValue)
		{
			sValue = (string)mSettingsFile.GetSetting("HARDWARE VERSION NUMBER", "VERSION UNKNOWN");
		}
		/// <summary>
		/// The task view may not exist yet, so the icon refresh is skipped while
		/// mMainView.mTaskView is null.
		/// </summary>
		private void IconUpdate()
		{
			if (DPI.Program.mMainView.mTaskView != null)
			{
				DPI.Program.mMainView.mTaskView.ProcessIconUpdate();
			}
		}
		
		
		/// <summary>
		/// The file holds the end pressure after ReverseCalculate, and GetLKTEndPressure applies
		/// Calculate when reading it back. Both methods must keep this symmetric pairing, or the
		/// loaded value will drift from what was set.
		/// </summary>
		public void SetLKTEndPressure(Double dValue)
		{
			Double tempEndPressure = DPI.Program.MyInstrument.mProcess.ReverseCalculate(dValue);
			mSettingsFile.SaveSetting("LKT END PRESSURE", tempEndPressure);	
		}
		public void GetLKTEndPressure(ref Double dValue)
		{
			// The stored value is cast straight to Double, with (Double)0 as the default. The
			// stored type must stay Double for the cast to succeed.
			Double tempEndPressure = (Double)mSettingsFile.GetSetting("LKT END PRESSURE", (Double)0);
			dValue = DPI.Program.MyInstrument.mProcess.Calculate(tempEndPressure);
		}
		
		/// <summary>
		/// The dwell is saved as a ulong produced by ConvertTimeToUL. GetLKTControlDwell casts the
		/// stored object back to ulong and converts it with ConvertULToTime, so the two conversions
		/// must stay inverses.
		/// </summary>
		public void SetLKTControlDwell(ref SYSTEMTIME tTime)
		{
			ulong MSDwell = ConvertTimeToUL(tTime);
			mSettingsFile.SaveSetting("LKT CONTROL DWELL", MSDwell);
		}
		public void GetLKTControlDwell(ref SYSTEMTIME tTime)
		{
			ulong MSDwell = (ulong)mSettingsFile.GetSetting("LKT CONTROL DWELL", (ulong)0);
			tTime = ConvertULToTime(MSDwell); 
		}
		/// <summary>
		/// Reduces the year to two digits after reading the clock; for example, 2024 becomes 24.
		/// SetNow expects this form and adds 2000 back.
		/// </summary>
		public void GetNow(ref SYSTEMTIME sNow)//returns Time and Date with a two digit year
		{
			GetTimeAndDate(ref sNow);
			sNow.wYear = (ushort)(sNow.wYear % 100);
		}
		/// <summary>
		/// Unlike the ref overload, this one keeps the full four-digit year. The DateTime has
		/// one-second resolution, since no milliseconds are passed.
		/// </summary>
		public DateTime GetNow()
		{
            SYSTEMTIME sNow;
            sNow = new SYSTEMTIME();
			GetTimeAndDate(ref sNow);
            DateTime sDateTime = new DateTime(sNow.wYear, sNow.wMonth, sNow.wDay, sNow.wHour, sNow.wMinute, sNow.wSecond);
            return sDateTime;
		}
		/// <summary>
		/// The date order depends on bUSA. For example, 3 July 2024 at 09:05:07 gives "07/03/24"
		/// when bUSA is true, "03/07/24" when it is false, and "09:05:07" for the time.
		/// </summary>
		public void GetNowString(ref string sDate,ref string sTime, bool bUSA)
		{
			SYSTEMTIME sNow;
			sNow = new SYSTEMTIME();

			GetNow(ref sNow);
			if(bUSA)
			{
				sDate = String.Format("{0:d2}/{1:d2}/{2:d2}",sNow.wMonth,sNow.wDay,sNow.wYear);
			}
			else
			{
				sDate = String.Format("{0:d2}/{1:d2}/{2:d2}",sNow.wDay,sNow.wMonth,sNow.wYear);
			}
			sTime = String.Format("{0:d2}:{1:d2}:{2:d2}",sNow.wHour,sNow.wMinute,sNow.wSecond);
		}
		/// <summary>
		/// Takes a two-digit year and adds 2000 before setting the clock, e.g. 24 becomes 2024.
		/// Because sNow is passed by ref, the caller's struct also ends up holding the full year.
		/// </summary>
		public void SetNow(ref SYSTEMTIME sNow)
		{
			sNow.wYear = (ushort)(sNow.wYear + 2000);
			SetTimeAndDate(ref sNow);
		}

		/// <summary>
		/// Each part is zero-padded to two digits; for example, 9, 5 and 7 give "09:05:07".
		/// </summary>
		public string GetTimeString(byte HH, byte MM, byte SS)
		{
			String returnValue = String.Empty;
			returnValue = HH.ToString("00") + ":" + MM.ToString("00") + ":" + SS.ToString("00");
			return returnValue;
		}
		
		/// <summary>
		/// Expects "HH:MM:SS". A string with fewer than three ':'-separated parts throws
		/// IndexOutOfRangeException, and a non-numeric part throws FormatException. The date fields
		/// of the result stay zero.
		/// </summary>
		public SYSTEMTIME GetTime(string sTime)
		{
			string[] sHour = sTime.Split(':');
			return new SYSTEMTIME
            {
                wHour = Convert.ToUInt16(sHour[0]),
                wMinute = Convert.ToUInt16(sHour[1]),
                wSecond = Convert.ToUInt16(sHour[2])
            };
		}
		
		/// <summary>
		/// The field order follows the area of use, so North America gets MM/DD/YY and every other
		/// area gets DD/MM/YY. For example, day 3, month 7, year 24 gives "07/03/24" or "03/07/24".
		/// </summary>
		public string GetDateString(byte DD, byte MM, byte YY)
		{
			String returnValue = String.Empty;
			E_AREA_OF_USE mArea = DPI.Program.MyInstrument.GetAreaOfUse();
			if(mArea == E_AREA_OF_USE.AREA_NORTH_AMERICA)
			{
				returnValue = MM.ToString("00") + "/" + DD.ToString("00") + "/" + YY.ToString("00");
			}
			else
			{
				returnValue = DD.ToString("00") + "/" + MM.ToString("00") + "/" + YY.ToString("00");
			}
			return returnValue;
		}

		public SYSTEMTIME GetDate(string sDate)
		{
			// Reads the order GetDateString writes: month/day/year for North America, else day/month/year.
			string[] sString = sDate.Split('/');
			// iMonthFirst is 1 for North America, so the day is taken from field 1 and the month
			// from field 0. For example, "07/03/24" parses as month 7, day 3 there, and as day 7,
			// month 3 elsewhere. The year keeps whatever digits the string holds.
			int iMonthFirst = GetAreaOfUse() == E_AREA_OF_USE.AREA_NORTH_AMERICA ? 1 : 0;
			return new SYSTEMTIME
            {
                wDay = Convert.ToUInt16(sString[iMonthFirst]),
                wMonth = Convert.ToUInt16(sString[1 - iMonthFirst]),
                wYear = Convert.ToUInt16(sString[2])
            };
		}
		/// <summary>
		/// Environment.TickCount turns negative after about 24.9 days of uptime. Masking with
		/// Int32.MaxValue clears the sign bit, keeping the start value in 0..Int32.MaxValue.
		/// </summary>
		public int GetStartMSTickCount()
		{
			return Environment.TickCount & Int32.MaxValue;
		}
		private int GetMSInterval(int iStartTime)
		{
            // Masking the difference keeps the elapsed time positive across the wrap. For example,
            // with a start of 2147483000 and a masked now of 500, the raw difference is negative
            // and the mask yields 1148 ms: 647 ms up to the wrap plus 501 ms after it.
            return (GetStartMSTickCount() - iStartTime) & Int32.MaxValue;
		}
		/// <summary>
		/// Remaining time is MSInterval minus the elapsed ms, rounded to whole seconds: a fraction
		/// above 0.5 adds one second. For example, a 10000 ms interval with 6300 ms elapsed leaves
		/// 3700 ms, which is 3 s plus 0.7 and so becomes 4 s. The fraction is also kept in the
		/// field dFractionOfSecond.
		/// </summary>
		private SYSTEMTIME GetMSIntervalLeft(int iStartTime, int MSInterval)
		{
			SYSTEMTIME sInterval;
			sInterval = new SYSTEMTIME();
			int Seconds = (MSInterval - GetMSInterval(iStartTime)) / 1000;
            dFractionOfSecond = (MSInterval - GetMSInterval(iStartTime)) / 1000.0 - Seconds;
			if(dFractionOfSecond > 0.5)
			{
				++Seconds;
			}
			// Splits total seconds into hours, minutes and seconds; for example, 3725 s becomes 1
			// h, 2 min, 5 s.
			sInterval.wHour = (ushort)(Seconds/3600);
			sInterval.wMinute = (ushort)((Seconds - sInterval.wHour * 3600)/60);
			sInterval.wSecond = (ushort)(Seconds - sInterval.wHour * 3600 - sInterval.wMinute * 60);
			return sInterval;
		}
		/// <summary>
		/// Formats the remaining time as "HH:MM:SS", using the same rounding as GetMSIntervalLeft.
		/// </summary>
		public void GetMSIntervalLeftString(int iStartTime, int MSInterval, ref string sTime)
		{
			SYSTEMTIME sInterval;
			sInterval = new SYSTEMTIME();
			sInterval = GetMSIntervalLeft(iStartTime, MSInterval);
			sTime = String.Format("{0:d2}:{1:d2}:{2:d2}",sInterval.wHour,sInterval.wMinute,sInterval.wSecond);
		}
		/// <summary>
		/// True once the wrap-safe elapsed time reaches MSInterval. An interval of 0 or less counts
		/// as elapsed at once.
		/// </summary>
		public bool HasMSIntervalElapsed(int iStartTime, int MSInterval)
		{
			if(GetMSInterval(iStartTime) >= MSInterval)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		
		/// <summary>
		/// Returns the number of decimal places to show. It takes the integer digits of 1.1 times
		/// full scale, the position of '.' in a fixed 7-decimal format, and subtracts them from
		/// NumOfDigits. For example, a full scale of 2000 gives "2200.0000000", where '.' sits at
		/// index 4, so 6 digits leave 2 places. If the integer part uses all the digits, the result
		/// is 0.
		/// </summary>
		public int CalcResolution(int NumOfDigits, bool bPC)
		{
			Double Accuarcy;
			int Points;
			int iPercentageVal = DPI.Program.MyInstrument.GetPercentageCondition(DPI.Program.MyInstrument.GetRange());
			if(bPC)
			{
				// In actual or reversed percentage display, the sizing value is fixed at 110,
				// which has three integer digits, whatever the range.
				if(iPercentageVal == (int)E_PERCENTAGE_CONDITION.ACTUAL_PERCENTAGE 
				   || iPercentageVal == (int)E_PERCENTAGE_CONDITION.REVERSED_PERCENTAGE)
				{
					Accuarcy = 110;
				}
				else
				{
					// Outside percentage display, this uses the positive full scale of the
					// currently selected range from mMainView.mRange, converted out of base units.
					Accuarcy = (1.1 * (ConvertFromBaseUnits(DPI.Program.mMainView.mRange[(int)DPI.Program.MyInstrument.
					                                        GetRange()].GetPosFS(), false)));
				}
			}
			else
			{
				Accuarcy = 1.1 * (ConvertFromBaseUnits(DPI.Program.mMainView.mRange[(int)DPI.Program.MyInstrument.
				                                       GetRange()].GetPosFS(), false));
			}
			String sAccuracy = Accuarcy.ToString("0.0000000");
			int Position = sAccuracy.IndexOf('.');
			if(NumOfDigits > Position)
			{
				Points = NumOfDigits - Position;
			}
			else
			{
				Points = 0;
			}
			return Points;
		}

		public void GetResolution(ref int iValue, bool bPC)
		{
			int NumOfDigits = DPI.Program.MyInstrument.GetNumberOfDigits();
			iValue = CalcResolution(NumOfDigits, bPC);
		}

		
		
		/// <summary>
		/// Aeronautical overload. A null range yields 0 places. The sizing value is 1.1 times the
		/// range's true positive full scale, converted for eMode.
		/// </summary>
		public int CalcResolution(DPI.View.Range rng, int NumOfDigits, E_AERONAUTICAL_MODE eMode)
		{
			if(rng == null)
			{
				return 0;
			}
			Double Accuracy = 1.1 * (ConvertFromBaseUnits(rng.GetTruePosFS(), eMode));
			int Points;
			String sAccuracy = Accuracy.ToString("0.0000000");
			int Position = sAccuracy.IndexOf('.');
			if(NumOfDigits > Position)
			{
				Points = NumOfDigits - Position;
			}
			else
			{
				Points = 0;
			}
			// In PT mode, ranges at or above R_7000_5000_MBAR in enum order whose true full scale
			// is below 1000 lose one decimal place after the general digit count.
			if(eMode ==  E_AERONAUTICAL_MODE.PT && rng.GetRangeIndex() >= E_RANGE.R_7000_5000_MBAR 
			   && rng.GetTruePosFS() < 1000)
			{
				Points -= 1;
			}
			
			return Points;
		}
		
		/// <summary>
		/// Display-area overload. A null range yields 0 places. The percentage condition is read
		/// only for the MAIN area; for status and function areas the 110 branch is taken only if 0
		/// matches one of the two percentage values.
		/// </summary>
		public int CalcResolution(DPI.View.Range rng, int NumOfDigits, DPI.View.E_DISPLAY_AREA eArea)
		{
			if(rng == null)
			{
				return 0;
			}
			Double Accuarcy;
			int Points;
			int iPercentageVal = 0;
			if(eArea == DPI.View.E_DISPLAY_AREA.MAIN)
			{
				iPercentageVal = DPI.Program.MyInstrument.GetPercentageCondition(DPI.Program.MyInstrument.GetRange());
			}
			if(iPercentageVal == (int)E_PERCENTAGE_CONDITION.ACTUAL_PERCENTAGE 
			   || iPercentageVal == (int)E_PERCENTAGE_CONDITION.REVERSED_PERCENTAGE)
			{
				Accuarcy = 110;
			}
			else
			{
				// The conversion uses the units of the given display area, so the same range can
				// get different decimal places in each area.
				Accuarcy = 1.1 * (ConvertFromBaseUnits(rng.GetTruePosFS(), false, eArea));
			}
			String sAccuracy = Accuarcy.ToString("0.0000000");
			int Position = sAccuracy.IndexOf('.');
			if(NumOfDigits > Position)
			{
				Points = NumOfDigits - Position;
			}
			else
			{
				Points = 0;
			}

			return Points;
		}
		
		
		/// <summary>
		/// Reads the configured total digit count and hands it, with the range and area, to
		/// CalcResolution. The result is returned through iValue.
		/// </summary>
		public void GetResolution(DPI.View.Range rng, ref int iValue, DPI.View.E_DISPLAY_AREA eArea)
		{
			int NumOfDigits = DPI.Program.MyInstrument.GetNumberOfDigits();
			iValue = CalcResolution(rng, NumOfDigits, eArea);
		}
		
		/// <summary>
		/// Returns true for THIRD_RANGE and its four P1/P2 pair and sum variants. Every other
		/// function area returns false.
		/// </summary>
		public bool IsThirdRangeSelected(E_FUNCTION_AREA function_area)
		{
			bool range_is_selected = false;
			
			switch(function_area)
			{
				case E_FUNCTION_AREA.THIRD_RANGE:
				case E_FUNCTION_AREA.THIRD_RANGE_P1_P3:
				case E_FUNCTION_AREA.THIRD_RANGE_P2_P3:
				case E_FUNCTION_AREA.THIRD_RANGE_P1_P3_SUM:
				case E_FUNCTION_AREA.THIRD_RANGE_P2_P3_SUM:
					range_is_selected = true;
					break;
				default:
					range_is_selected = false;
					break;
			}
			
			return range_is_selected;
		}
		public double HeadCorrection
		{
			get{return head_correction;}
			set{head_correction = value;}	
		}
        #region "Array Item Setting BOOLs"
        #region "Clear Bools"
        /// <summary>
        /// Clears every "already loaded" flag so the next Get* call re-reads its value from the
        /// settings file instead of the cache. Per-range arrays are cleared over indices 0 to 10,
        /// the analogue-output span and rate arrays over a 2 x 11 x 6 grid, and the contact and vfc
        /// arrays over indices 0 to 2. Each array must be at least that large, or this throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void ClearBools()
        {

            b_area_of_use = false;
            b_instrument_accuracy = false;
            b_number_of_soft_options_fitted = false;
            b_ui_serial_number = false;
            bAltitudeUnit = false;
            bAirspeedUnit = false;
            b_QfeTemperature = false;
            b_QffTemperature = false;
            b_QFFHeight = false;
            b_QNHHeight = false;
            bBarometricMode = false;
            bBarometerTempUnit = false;
            bBarometerHeightUnit = false;
            bAirfieldUnit = false;
            bAirfieldAeroUnit = false;
            bBarographPeriod = false;
            b_task = false;
            for (int tIndex = 0; tIndex < 11; ++tIndex)
            {
                b_high_alarm_pressure[tIndex] = false;
                b_high_alarm_condition[tIndex] = false;
                b_low_alarm_pressure[tIndex] = false;
                b_low_alarm_condition[tIndex] = false;
                b_high_graph_user_scale[tIndex] = false;
                b_low_graph_user_scale[tIndex] = false;
                b_Scpi_range[tIndex] = false;
            }
            b_AO_pressure_range[0] = false;
            b_AO_pressure_range[1] = false;
            for (int ioIndex = 0; ioIndex <= 10; ++ioIndex)
            {
                b_AO_range[0, ioIndex] = false;
                b_AO_range[1, ioIndex] = false;
                for (int loIndex = 0; loIndex <= 5; ++loIndex)
                {
                    b_AO_top_span[0, ioIndex, loIndex] = false;
                    b_AO_top_span[1, ioIndex, loIndex] = false;
                    b_AO_bottom_span[0, ioIndex, loIndex] = false;
                    b_AO_bottom_span[1, ioIndex, loIndex] = false;
                    b_AO_update_rate[0, ioIndex, loIndex] = false;
                    b_AO_update_rate[1, ioIndex, loIndex] = false;
                }
            }
            b_audio_volume = false;
            b_backlight_brightness = false;
            b_backlight_interval = false;
            b_backlight_condition = false;
            b_calibration_period = false;
            b_due_reminder = false;
            b_due_reminder_enable = false;
            b_ieee488_protocol = false;
            b_ieee488_address = false;
            b_ieee488_terminator = false;
            b_ieee488_checksum = false;
            b_rs232_protocol = false;
            b_rs232_baud_rate = false;
            b_rs232_parity = false;
            b_rs232_data_bits = false;
            b_rs232_stop_bits = false;
            b_rs232_flow_control = false;
            b_rs232_terminator = false;
            b_rs232_checksum = false;
            b_usb_protocol = false;
            b_usb_mode = false;
            b_usb_terminator = false;
            b_usb_checksum = false;
            b_Dpi141_Mode[0] = false;
            b_Dpi141_Mode[1] = false;
            b_ethernet_protocol = false;
            b_canbus_protocol = false;
            b_debug_off_on = false;
            for (int foIndex = 0; foIndex <= 10; ++foIndex)
            {
                b_head_corr_state[foIndex] = false;
                b_head_corr_head[foIndex] = false;
                b_head_corr_ref_port[foIndex] = false;
                b_head_corr_test_port[foIndex] = false;
                b_head_corr_temperature[foIndex] = false;
                b_head_corr_humidity[foIndex] = false;
                b_head_corr_barometric[foIndex] = false;
                b_head_corr_test_liquid_density[foIndex] = false;
                b_head_corr_reference_disable_enable[foIndex] = false;

            }
            b_corr_local_gravity = false;
            b_instrument_alias_name = false;
            b_language = false;
            b_lock_tasks_basic = false;
            b_lock_tasks_leak_test = false;
            b_lock_tasks_air_field = false;
            b_lock_tasks_aeronautical = false;
            b_lock_tasks_air_speed_leak_test = false;
            b_lock_tasks_altitude_leak_test = false;
            b_number_of_digits = false;
            for (int goIndex = 0; goIndex <= 10; ++goIndex)
            {
                b_percentage_condition[goIndex] = false;
                b_percentage_top_span[goIndex] = false;
                b_percentage_bottom_span[goIndex] = false;
                b_pressure_filter_disable_enable[goIndex] = false;
                b_pressure_filter_time_constant[goIndex] = false;
                b_pressure_filter_band[goIndex] = false;
                b_Airspeed_filter_disable_enable[goIndex] = false;
                b_Airspeed_filter_time_constant[goIndex] = false;
                b_Airspeed_filter_band[goIndex] = false;
                b_Altitude_filter_disable_enable[goIndex] = false;
                b_Altitude_filter_time_constant[goIndex] = false;
                b_Altitude_filter_band[goIndex] = false;
                b_Mach_filter_disable_enable[goIndex] = false;
                b_Mach_filter_time_constant[goIndex] = false;
                b_Mach_filter_band[goIndex] = false;

            }
            bFunctionAreaCondition = false;
            b_Avg_TimeConstant = false;
            b_range_compare_condition = false;
            bMainPressureUnit = false;
            b_range = false;
            b_StatusRange = false;
            b_AltitudeRange = false;
            b_AirspeedRange = false;
            b_MachRange = false;
            b_software_version_number = false;
            b_software_dk_number = false;
            b_status_area_condition = false;
            b_AltitudeDatum_off_on = false;
            b_AltitudeDatum_value = false;
            for (int hoIndex = 0; hoIndex <= 10; ++hoIndex)
            {
                b_tare_off_on[hoIndex] = false;
                b_tare_value[hoIndex] = false;
                b_AirspeedTare_off_on[hoIndex] = false;
                b_AirspeedTare_value[hoIndex] = false;
                b_MachTare_off_on[hoIndex] = false;
                b_MachTare_value[hoIndex] = false;

            }
            b_task = false;
            for (int ioInd = 0; ioInd < 11; ++ioInd)
            {
                b_lkt_measure_dwell[ioInd] = false;
                b_lkt_airspeed_measure_dwell[ioInd] = false;
                b_lkt_altitude_measure_dwell[ioInd] = false;
                b_leak_rate_units[ioInd] = false;

            }
            b_user_def_unit_name1 = false;
            b_user_def_unit_conv1 = false;
            b_user_def_unit_name2 = false;
            b_user_def_unit_conv2 = false;
            b_user_def_unit_name3 = false;
            b_user_def_unit_conv3 = false;
            b_user_def_unit_name4 = false;
            b_user_def_unit_conv4 = false;
            b_user_cal_pin = false;
            b_user_sup_pin = false;
            for (int ioInd2 = 0; ioInd2 < 3; ++ioInd2)
            {
                b_contact_condition[0, ioInd2] = false;
                b_contact_condition[1, ioInd2] = false;
                b_vfc_analogue_op_range[ioInd2] = false;
                b_vfc_future_time[0, ioInd2] = false;
                b_vfc_future_time[1, ioInd2] = false;
                b_vfc_future_date[0, ioInd2] = false;
                b_vfc_future_date[1, ioInd2] = false;
                b_vfc_range[0, ioInd2] = false;
                b_vfc_range[1, ioInd2] = false;
                b_vfc_task[0, ioInd2] = false;
                b_vfc_task[1, ioInd2] = false;
                b_vfc_percentage_condition[0, ioInd2] = false;
                b_vfc_percentage_condition[1, ioInd2] = false;

            }
            b_barograph_interval = false;
            b_BarographRange = false;
            b_display_state_condition = false;
            b_ethernet_access_control = false;
            b_ethernet_control_ip = false;
            b_ethernet_terminator = false;
            b_ethernet_web_password = false;
            b_graph_scale = false;
            b_GraphTask = false;
            b_head_corr_global_state = false;
            b_lock_tasks_switch_test = false;
            b_mac_address = false;
            b_PeakRange = false;
            b_Pressure_Rate = false;
            b_show_lan_status = false;
            b_swt_input = false;
            b_swt_start_debounce_time = false;
            bAeroPressureUnit = false;
            bFunctionPressureUnit = false;
            bIdosAvail1Read = false;
            bIdosAvail2Read = false;
            bIdosAvail3Read = false;
            bMainAeronauticalMode = false;
            bMainAirfieldMode = false;
            bPeakAeronauticalMode = false;
            bPeakAirfieldMode = false;
            bSpiAvail1Read = false;
            bSpiAvail2Read = false;
            bSpiAvail3Read = false;
            bStatusAeronauticalMode = false;
            bStatusAirfieldMode = false;
            bStatusPressureUnit = false;
            bSwitchTestTaskEnabled = false;
            for (int ioInd3 = 0; ioInd3 <= 10; ioInd3++)
            {
                b_RangeAlias[ioInd3] = false;
            }
        }
        #endregion
        #region "Show Bools"
        private void ShowBools()
        {
            Type tObjType = this.GetType();
            System.Reflection.FieldInfo[] tBoolInfo = tObjType.GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            for(int iCount = 0;iCount < tBoolInfo.Length; ++iCount)
            {
                Type tBoolVarType = tBoolInfo[iCount].FieldType;
                if (tBoolVarType == typeof(bool))
                {
                    object objBoolVar = tBoolInfo[iCount];
                }
                else
                {
                    continue;
                }

            }
            for (int iCount = 0; iCount < tBoolInfo.Length; ++iCount)
            {
                if (tBoolInfo[iCount].FieldType == typeof(bool[]))
                {
                    object objBoolArrayVar = tBoolInfo[iCount];
                }
                else if (tBoolInfo[iCount].FieldType == typeof(bool[,]))
                {
                    continue;
                }
                else if (tBoolInfo[iCount].FieldType == typeof(bool[,,]))
                {
                    continue;
                }
                else
                {
                    continue;
                }
            }
        }
        #endregion
        #endregion
        #endregion
        /// <summary>
        /// Acts only on a real change. The cache is updated first, so the view refresh from
        /// SetUnitsLabelTag and later GetAltitudeUnit calls already see the new unit. The file
        /// itself is written only when the queued entry runs SaveAltitudeUnit.
        /// </summary>
        public void SetAltitudeUnit(int iValue)
		{
			if(iAltitudeUnit != iValue)
			{
				iAltitudeUnit = iValue;
				DPI.Program.mMainView.mTaskView.SetUnitsLabelTag();
				// The callback receives null as its first argument and the value as its second;
				// SaveAltitudeUnit reads only the second.
				XML_Write_Args tArg1 = new XML_Write_Args(
					SaveAltitudeUnit,
					null,
					iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref tArg1);
				// Setting the flag keeps GetAltitudeUnit from reloading the old value from the
				// file before the queued write has happened.
				bAltitudeUnit = true;
			}
		}
		/// <summary>
		/// Converts the boxed value back with Convert.ToInt32. The other Save* callbacks use the
		/// same conversion for their enum values.
		/// </summary>
		private void SaveAltitudeUnit(object sensor, object object2)
		{
			int iValue = Convert.ToInt32(object2);
			mSettingsFile.SaveSetting("SELECTED ALTITUDE UNIT", iValue);
		}
		/// <summary>
		/// Loads from the file only on the first call after start or after ClearBools. In the Japan
		/// area, a stored unit index of 6 or more is replaced by 0; for example, 7 loads as 0. That
		/// replacement is not written back, and Set* does not apply it.
		/// </summary>
		public int GetAltitudeUnit()
		{
			int returnValue = 0;
			if(!bAltitudeUnit)
			{
				returnValue = (int)mSettingsFile.GetSetting("SELECTED ALTITUDE UNIT",0);
				if(GetAreaOfUse() == E_AREA_OF_USE.AREA_JAPAN && returnValue >= 6)
				{
					returnValue = 0;
				}
				iAltitudeUnit = returnValue;
				bAltitudeUnit = true;
			}
			returnValue = iAltitudeUnit;
			return returnValue;
		}
		/// <summary>
		/// Same change-only, cache-then-queue pattern as SetAltitudeUnit, using the "SELECTED
		/// AIRSPEED UNIT" key.
		/// </summary>
		public void SetAirspeedUnit(int iValue)
		{
			if(iAirspeedUnit != iValue)
			{
				iAirspeedUnit = iValue;
				DPI.Program.mMainView.mTaskView.SetUnitsLabelTag();
				XML_Write_Args tArg1 = new XML_Write_Args(
					SaveAirspeedUnit,
					null,
					iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref tArg1);
				bAirspeedUnit = true;
			}
		}
		private void SaveAirspeedUnit(object sensor, object object2)
		{
			int iValue = Convert.ToInt32(object2);
			mSettingsFile.SaveSetting("SELECTED AIRSPEED UNIT", iValue);
		}
		/// <summary>
		/// Applies the same Japan-area rule as GetAltitudeUnit: a stored airspeed unit of 6 or more
		/// loads as 0.
		/// </summary>
		public int GetAirspeedUnit()
		{
			int returnValue = 0;
			if(!bAirspeedUnit)
			{
				returnValue = (int)mSettingsFile.GetSetting("SELECTED AIRSPEED UNIT",0);
				if(GetAreaOfUse() == E_AREA_OF_USE.AREA_JAPAN && returnValue >= 6)
				{
					returnValue = 0;
				}
				iAirspeedUnit = returnValue;
				bAirspeedUnit = true;
			}
			returnValue = iAirspeedUnit;
			return returnValue;
		}
		
		/// <summary>
		/// Compares doubles exactly, so any difference at all, however small, queues a new write
		/// under "QFE TEMP".
		/// </summary>
		public void SetQfeTemperature(Double iValue)
		{
			if(QfeTemperature != iValue)
			{
				QfeTemperature = iValue;
				XML_Write_Args tArg1 = new XML_Write_Args(
					SaveQfeTemperature,
					null,
					iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref tArg1);
				b_QfeTemperature = true;
			}
		}
		private void SaveQfeTemperature(object sensor, object object2)
		{
			Double iValue = Convert.ToDouble(object2);
			mSettingsFile.SaveSetting("QFE TEMP", iValue);
		}
		/// <summary>
		/// The loaded object is cast directly to Double with a default of 0.0. If no value was ever
		/// stored, the temperature reads as 0.
		/// </summary>
		public Double GetQfeTemperature()
		{
			Double returnValue;
			if(!b_QfeTemperature)
			{
				returnValue = (Double)mSettingsFile.GetSetting("QFE TEMP", (Double)0);
				QfeTemperature = returnValue;
				b_QfeTemperature = true;
			}
			returnValue = QfeTemperature;
			return returnValue;
		}
		
		/// <summary>
		/// Same pattern as SetQfeTemperature, stored under "QFF TEMP".
		/// </summary>
		public void SetQffTemperature(Double iValue)
		{
			if(QffTemperature != iValue)
			{
				QffTemperature = iValue;
                XML_Write_Args tArg1 = new XML_Write_Args(
					SaveQffTemperature,
					null,
					iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref tArg1);
				b_QffTemperature = true;
			}
		}
		private void SaveQffTemperature(object sensor, object object2)
		{
			Double iValue = Convert.ToDouble(object2);
			mSettingsFile.SaveSetting("QFF TEMP", iValue);
		}
		public Double GetQffTemperature()
		{
			Double returnValue;
			if(!b_QffTemperature)
			{
				returnValue = (Double)mSettingsFile.GetSetting("QFF TEMP", (Double)0);
				QffTemperature = returnValue;
				b_QffTemperature = true;
			}
			returnValue = QffTemperature;
			return returnValue;
		}
		
		/// <summary>
		/// Same pattern, stored under "QFF HEIGHT". The height unit is not changed here.
		/// </summary>
		public void SetQFFHeight(Double iValue)
		{
			if(QFFHeight != iValue)
			{
				QFFHeight = iValue;
                XML_Write_Args tArg1 = new XML_Write_Args(
					SaveQFFHeight,
					null,
					iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref tArg1);
				b_QFFHeight = true;
			}
		}
		private void SaveQFFHeight(object sensor, object object2)
		{
			Double iValue = Convert.ToDouble(object2);
			mSettingsFile.SaveSetting("QFF HEIGHT", iValue);
		}
		public Double GetQFFHeight()
		{
			Double returnValue;
			if(!b_QFFHeight)
			{
				returnValue = (Double)mSettingsFile.GetSetting("QFF HEIGHT", (Double)0);
				QFFHeight = returnValue;
				b_QFFHeight = true;
			}
			returnValue = QFFHeight;
			return returnValue;
		}
		
		/// <summary>
		/// Same pattern, stored under "QNH HEIGHT".
		/// </summary>
		public void SetQNHHeight(Double iValue)
		{
			if(QNHHeight != iValue)
			{
				QNHHeight = iValue;
				XML_Write_Args tArg1 = new XML_Write_Args(
					SaveQNHHeight,
					null,
					iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref tArg1);
				b_QNHHeight = true;
			}
		}
		private void SaveQNHHeight(object sensor, object object2)
		{
			Double iValue = Convert.ToDouble(object2);
			mSettingsFile.SaveSetting("QNH HEIGHT", iValue);
		}
		public Double GetQNHHeight()
		{
			Double returnValue;
			if(!b_QNHHeight)
			{
				returnValue = (Double)mSettingsFile.GetSetting("QNH HEIGHT", (Double)0);
				QNHHeight = returnValue;
				b_QNHHeight = true;
			}
			returnValue = QNHHeight;
			return returnValue;
		}
		
		/// <summary>
		/// Changing the barometric mode also resets the task view's peak value before the new mode
		/// is queued for saving.
		/// </summary>
		public void SetBarometricMode(eBarometricMode iValue)
		{
			if(iBarometricMode != iValue)
			{
				iBarometricMode = iValue;
				DPI.Program.mMainView.mTaskView.ResetPeak();
				XML_Write_Args tArg1 = new XML_Write_Args(
					SaveBarometricMode,
					null,
					iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref tArg1);
				bBarometricMode = true;
			}
		}
		private void SaveBarometricMode(object sensor, object object2)
		{
			int iValue = Convert.ToInt32(object2);
			mSettingsFile.SaveSetting("BAROMETER MODE", iValue);
		}
		/// <summary>
		/// The QFE initial value only fills the variable. On first load it is replaced by the
		/// stored integer cast to eBarometricMode, with 0 as the default.
		/// </summary>
		public eBarometricMode GetBarometricMode()
		{
			eBarometricMode returnValue = eBarometricMode.QFE;
			if(!bBarometricMode)
			{
				returnValue = (eBarometricMode)mSettingsFile.GetSetting("BAROMETER MODE", 0);
				iBarometricMode = returnValue;
				bBarometricMode = true;
			}
			returnValue = iBarometricMode;
			return returnValue;	
		}
		
		/// <summary>
		/// Besides refreshing the unit labels, a change clears all points from
		/// DPI.Program.mDataseries, so the series does not keep points recorded under the previous
		/// airfield unit.
		/// </summary>
		public void SetAirfieldUnit(eAirfieldUnit eValue)
		{
			if(eAirfieldUnit != eValue)
			{
				eAirfieldUnit = eValue;
				DPI.Program.mMainView.mTaskView.SetUnitsLabelTag();
				DPI.Program.mDataseries.ClearDataPoints();
				XML_Write_Args tArg1 = new XML_Write_Args(
					SaveAirfieldUnit,
					null,
					eValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref tArg1);
				bAirfieldUnit = true;
			}
		}
		private void SaveAirfieldUnit(object sensor, object object2)
		{
			int iValue = Convert.ToInt32(object2);
			mSettingsFile.SaveSetting("AIRFIELD UNIT", iValue);
		}
		/// <summary>
		/// Before first load, the result comes from the stored integer, defaulting to 0, cast to
		/// eAirfieldUnit. AERONAUTICAL is only the variable's initial value.
		/// </summary>
		public eAirfieldUnit GetAirfieldUnit()
		{
			eAirfieldUnit returnValue = eAirfieldUnit.AERONAUTICAL;
			if(!bAirfieldUnit)
			{
				returnValue = (eAirfieldUnit)mSettingsFile.GetSetting("AIRFIELD UNIT", 0);
				eAirfieldUnit = returnValue;
				bAirfieldUnit = true;
			}
			
			returnValue = eAirfieldUnit;
			return returnValue;
		}
		
		/// <summary>
		/// Same change-only pattern, with a unit-label refresh, stored under "AIRFIELD AERO UNIT".
		/// </summary>
		public void SetAirfieldAeroUnit(int iValue)
		{
			if(iAirfieldAeroUnit != iValue)
			{
				iAirfieldAeroUnit = iValue;
				DPI.Program.mMainView.mTaskView.SetUnitsLabelTag();
				XML_Write_Args tArg1 = new XML_Write_Args(
					SaveAirfieldAeroUnit,
					null,
					iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref tArg1);
				bAirfieldAeroUnit = true;
			}
		}
		private void SaveAirfieldAeroUnit(object sensor, object object2)
		{
			int iValue = Convert.ToInt32(object2);
			mSettingsFile.SaveSetting("AIRFIELD AERO UNIT", iValue);
		}
		public int GetAirfieldAeroUnit()
		{
			int returnValue = 0;
			if(!bAirfieldAeroUnit)
			{
				returnValue = (int)mSettingsFile.GetSetting("AIRFIELD AERO UNIT", 0);
				iAirfieldAeroUnit = returnValue;
				bAirfieldAeroUnit = true;
			}
			returnValue = iAirfieldAeroUnit;
			return returnValue;
		}
		
		/// <summary>
		/// No view refresh happens here; the change only updates the cache and queues a write under
		/// "BAROMETER TEMP UNIT".
		/// </summary>
		public void SetBarometerTempUnit(BarometerTempUnitsParameters.eBarometetTemp iValue)
		{
			if(iBarometerTempUnit != iValue)
			{
				iBarometerTempUnit = iValue;
				XML_Write_Args tArg1 = new XML_Write_Args(
					SaveBarometerTempUnit,
					null,
					iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref tArg1);
				bBarometerTempUnit = true;
			}
		}
		private void SaveBarometerTempUnit(object sensor, object object2)
		{
			int iValue = Convert.ToInt32(object2);
			mSettingsFile.SaveSetting("BAROMETER TEMP UNIT", iValue);
		}
		/// <summary>
		/// Loads the stored integer (default 0) as eBarometetTemp on first call. Celcius is only
		/// the initial value before that load.
		/// </summary>
		public BarometerTempUnitsParameters.eBarometetTemp GetBarometerTempUnit()
		{
			BarometerTempUnitsParameters.eBarometetTemp iReturnValue = BarometerTempUnitsParameters.eBarometetTemp.Celcius;
			if(!bBarometerTempUnit)
			{
				iReturnValue = (BarometerTempUnitsParameters.eBarometetTemp)mSettingsFile.GetSetting("BAROMETER TEMP UNIT", 0);
				iBarometerTempUnit = iReturnValue;
				bBarometerTempUnit = true;
			}
			iReturnValue = iBarometerTempUnit;
			return iReturnValue;
		}
		
		/// <summary>
		/// Same pattern for the barometer height unit, held as a DAltitudeUnits.eAltitudeUnits
		/// value.
		/// </summary>
		public void SetBarometerHeightUnit(DAltitudeUnits.eAltitudeUnits iValue)
		{
			if(iBarometerHeightUnit != iValue)
			{
				iBarometerHeightUnit = iValue;
				XML_Write_Args tArg1 = new XML_Write_Args(
					SaveBarometerHeightUnit,
					null,
					iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref tArg1);
				bBarometerHeightUnit = true;
			}
		}
		/// <summary>
		/// Saves the enum as an integer under "BAROMETER HEIGHT UNIT".
		/// </summary>
		private void SaveBarometerHeightUnit(object sensor, object object2)
		{
			int iValue = Convert.ToInt32(object2);
			mSettingsFile.SaveSetting("BAROMETER HEIGHT UNIT", iValue);
		}
	}
}
