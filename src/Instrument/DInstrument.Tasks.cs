/*
 * Keeps instrument settings in memory and persists them through mSettingsFile. Each setting has a
 * cached field and a b-prefixed flag. Its getter reads the file once, with a default, while the
 * flag is false, and afterwards returns the cache. Its setter acts only when the value differs
 * from the cache: it updates the cache, sometimes refreshes the view or CAN devices, then passes
 * an XML_Write_Args holding a private Save method and boxed arguments to DPI.Program.mXML_Write,
 * and sets the flag. Only the Save methods call SaveSetting. Per-range settings append
 * GetFileDataString(sensor) to the key, so each range is stored under its own key.
 */
using System;

using DPI.View;

namespace Instrument
{
	public partial class DInstrument
	{

		/// <summary>
		/// Save callback in the (Object, Object) shape used by XML_Write_Args. The range arrives
		/// boxed and is cast back to E_RANGE to build the key suffix, and the value is converted to
		/// int before being written under "MACH TARE OFF/ON" plus that suffix.
		/// </summary>
		private void SaveMachTareOffOn(Object sensor, Object object2)
		{
			string FileDataString;
			FileDataString = GetFileDataString((E_RANGE)sensor);

			int u32Value;
			u32Value = Convert.ToInt32(object2);

			mSettingsFile.SaveSetting("MACH TARE OFF/ON" + FileDataString, u32Value);
		}

		/// <summary>
		/// Lazy read. On the first call for a range it loads the stored value, 0 if absent, into
		/// MachTare_off_on and sets that range's flag. Later calls, including those after a setter
		/// has set the flag, return the cache without touching the file.
		/// </summary>
		public int GetMachTareOffOn(E_RANGE sensor)
		{
			int u32Value;
			u32Value = 0;

			// (int)sensor indexes both the flag and value arrays, so a range outside their length
			// throws IndexOutOfRangeException.
			if (!b_MachTare_off_on[(int)sensor])
			{

				string FileDataString;
				FileDataString = GetFileDataString(sensor);

				u32Value = (int)mSettingsFile.GetSetting(
					"MACH TARE OFF/ON" + FileDataString,
					0);
				MachTare_off_on[(int)sensor] = u32Value;
				b_MachTare_off_on[(int)sensor] = true;
			}
			u32Value = MachTare_off_on[(int)sensor];
			return (u32Value);
		}


		/// <summary>
		/// This is an exact double comparison. Only a different value updates the cache and queues
		/// a save, so setting the same value again does nothing.
		/// </summary>
		public void SetMachTareValue(E_RANGE sensor, double dValue)
		{
			double dValue2 = dValue;

			if (MachTare_value[(int)sensor] != dValue2)
			{
				MachTare_value[(int)sensor] = dValue2;

				// The Save method travels in XML_Write_Args together with the boxed range and
				// value. SaveMachTareValue is what finally calls SaveSetting.
				XML_Write_Args asArgs = new XML_Write_Args(
					SaveMachTareValue,
					(Object)sensor, (Object)dValue2);

				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref asArgs);

				// Setting the flag after the push stops GetMachTareValue from later replacing the
				// new value with the one still in the file. If the value already matched the
				// field, the flag stays as it was, so a first get still reads the file.
				b_MachTare_value[(int)sensor] = true;
			}
		}

		private void SaveMachTareValue(Object sensor, Object object2)
		{
			string FileDataString;
			FileDataString = GetFileDataString((E_RANGE)sensor);

			double u32Value;
			u32Value = Convert.ToDouble(object2);

			mSettingsFile.SaveSetting("MACH TARE VALUE" + FileDataString, u32Value);
		}

		/// <summary>
		/// Shorthand for the two-argument overload with base_units false.
		/// </summary>
		public double GetMachTareValue(E_RANGE sensor)
		{
			return GetMachTareValue(sensor, false);
		}

        /// <summary>
        /// Same lazy-load pattern as GetMachTareOffOn, with a default of 0.0 under "MACH TARE
        /// VALUE" plus the range suffix.
        /// </summary>
        public double GetMachTareValue(E_RANGE sensor, bool base_units)
        {
            double dValue;
            dValue = 0.0;

            if (!b_MachTare_value[(int)sensor])
            {

                string FileDataString;
                FileDataString = GetFileDataString(sensor);

                dValue = (double)mSettingsFile.GetSetting(
                    "MACH TARE VALUE" + FileDataString,
                    0.0);
                MachTare_value[(int)sensor] = dValue;
                b_MachTare_value[(int)sensor] = true;
            }
            dValue = MachTare_value[(int)sensor];
            return (dValue);
        }




		/// <summary>
		/// Calls SetGraphTask before checking whether the task changed, so the graph task is
		/// updated on every call except with BAROGRAPH, even when task is already iTask. A changed
		/// task is cached, the main view is redisplayed with E_INITIALISE.PER_TASK, and the int
		/// value is queued for saving.
		/// </summary>
		public void SetTask(E_INSTRUMENT_TASK value)
		{

			int iTask;
			iTask = (int)value;

            if (value != E_INSTRUMENT_TASK.BAROGRAPH)  //Don't override the graph task when selecting the barograph
                SetGraphTask(value);

			if (task != iTask)
			{

				task = iTask;

				// This runs before b_task is set; the flag is only set after the save has been
				// queued.
				DPI.Program.mMainView.DisplayNewTaskView(E_INITIALISE.PER_TASK);

				XML_Write_Args asArgs = new XML_Write_Args(
					SaveTask,
					null, (Object)iTask);

				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref asArgs);

				b_task = true;
			}
		}

		/// <summary>
		/// The first argument is null for this setting and is ignored. The task is written as its
		/// int value under "SELECTED TASK".
		/// </summary>
		private void SaveTask(Object sensor, Object object2)
		{
			int u32Value;
			u32Value = Convert.ToInt32(object2);

			mSettingsFile.SaveSetting("SELECTED TASK", u32Value);
		}

		/// <summary>
		/// Defaults to 0 when nothing is stored. Casting int to an enum does no range check, so any
		/// stored integer comes back as an E_INSTRUMENT_TASK value.
		/// </summary>
		public E_INSTRUMENT_TASK GetTask()
		{
			int u32Value;
			u32Value = 0;

			if (!b_task)
			{

				u32Value = (int)mSettingsFile.GetSetting(
					"SELECTED TASK",
					0);
				task = u32Value;
				b_task = true;
			}
			u32Value = task;
			return (E_INSTRUMENT_TASK)(u32Value);
		}


		/// <summary>
		/// GraphTask is kept apart from task. SetTask skips this call for BAROGRAPH, so the two can
		/// differ. This setter follows the same change check, cache, queue and flag steps, but with
		/// no view refresh.
		/// </summary>
		public void SetGraphTask(E_INSTRUMENT_TASK value)
		{

			int iInstrumentTask;
			iInstrumentTask = (int)value;

			if (GraphTask != iInstrumentTask)
			{

				GraphTask = iInstrumentTask;

				XML_Write_Args asArgs = new XML_Write_Args(
					SaveGraphTask,
					null, (Object)iInstrumentTask);

				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref asArgs);

				b_GraphTask = true;
			}
		}

		/// <summary>
		/// Ignores the first argument and stores the int under "GRAPH TASK".
		/// </summary>
		private void SaveGraphTask(Object sensor, Object object2)
		{
			int u32Value;
			u32Value = Convert.ToInt32(object2);

			mSettingsFile.SaveSetting("GRAPH TASK", u32Value);
		}

		/// <summary>
		/// Lazy read under "GRAPH TASK" with default 0, cast to E_INSTRUMENT_TASK as in GetTask.
		/// </summary>
		public E_INSTRUMENT_TASK GetGraphTask()
		{
			int u32Value;
			u32Value = 0;

			if (!b_GraphTask)
			{

				u32Value = (int)mSettingsFile.GetSetting(
					"GRAPH TASK",
					0);
                GraphTask = u32Value;

				b_GraphTask = true;
			}
			u32Value = GraphTask;

			return (E_INSTRUMENT_TASK)(u32Value);
		}



		//LKT MEASURE DWELL


		public void SetLKTMeasureDwell(DPI.View.E_RANGE sensor, SYSTEMTIME time)
		{

			// SYSTEMTIME values are compared with Equals, so a difference in any field counts as a
			// change. The cache keeps the SYSTEMTIME, while the queued save carries the uint from
			// ConvertTimeToUL, which is the form that reaches the file.
			if (!lkt_measure_dwell[(int)sensor].Equals(time))
			{
				lkt_measure_dwell[(int)sensor] = time;

				uint value;
				// The file holds this integer form; GetLKTMeasureDwell rebuilds a SYSTEMTIME from
				// it with ConvertULToTime.
				value = (uint)ConvertTimeToUL(time);

				XML_Write_Args asArgs = new XML_Write_Args(
					SaveLKTMeasureDwell,
					(Object)sensor, (Object)value);

				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref asArgs);

				b_lkt_measure_dwell[(int)sensor] = true;
			}
		}

		/// <summary>
		/// Object2 is already the converted uint. It is written under "LKT MEASURE DWELL" plus the
		/// range suffix.
		/// </summary>
		private void SaveLKTMeasureDwell(Object sensor, Object object2)
		{
			string FileDataString;
			FileDataString = GetFileDataString((E_RANGE)sensor);

			uint u32Value;
			u32Value = Convert.ToUInt32(object2);

			mSettingsFile.SaveSetting("LKT MEASURE DWELL" + FileDataString, u32Value);
		}

		/// <summary>
		/// The first read for a range takes the stored uint, 300u if absent, and turns it into a
		/// SYSTEMTIME with ConvertULToTime. Later reads return the cached SYSTEMTIME, so conversion
		/// happens only when crossing to or from the file.
		/// </summary>
		public SYSTEMTIME GetLKTMeasureDwell(DPI.View.E_RANGE sensor)
        {
            SYSTEMTIME time;
			if (!b_lkt_measure_dwell[(int)sensor])
			{
				string FileDataString;
				FileDataString = GetFileDataString(sensor);

				uint u32Value = (uint)mSettingsFile.GetSetting(
					"LKT MEASURE DWELL" + FileDataString,
					300u);

				time = ConvertULToTime(u32Value);

				lkt_measure_dwell[(int)sensor] = time;
				b_lkt_measure_dwell[(int)sensor] = true;
			}
			time = lkt_measure_dwell[(int)sensor];
			return (time);
		}


		//AIRSPEED MEASURE DWELL


		public void SetLKTAirspeedMeasureDwell(DPI.View.E_RANGE sensor, SYSTEMTIME time)
		{

			// Same steps as SetLKTMeasureDwell, but with its own array, flags and "LKT AIRSPEED
			// MEASURE DWELL" key, so the airspeed dwell is stored independently per range.
			if (!lkt_airspeed_measure_dwell[(int)sensor].Equals(time))
			{

				lkt_airspeed_measure_dwell[(int)sensor] = time;

				uint value;
				value = (uint)ConvertTimeToUL(time);

				XML_Write_Args asArgs = new XML_Write_Args(
					SaveLKTAirspeedMeasureDwell,
					(Object)sensor, (Object)value);

				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref asArgs);

				b_lkt_airspeed_measure_dwell[(int)sensor] = true;
			}
		}

		/// <summary>
		/// Writes the integer form produced by ConvertTimeToUL in the setter.
		/// </summary>
		private void SaveLKTAirspeedMeasureDwell(Object sensor, Object object2)
		{
			string FileDataString;
			FileDataString = GetFileDataString((E_RANGE)sensor);

			uint u32Value;
			u32Value = Convert.ToUInt32(object2);

			mSettingsFile.SaveSetting(
				"LKT AIRSPEED MEASURE DWELL" + FileDataString, u32Value);
		}

		/// <summary>
		/// Lazy per-range read with the same 300u default and ConvertULToTime conversion as
		/// GetLKTMeasureDwell.
		/// </summary>
		public SYSTEMTIME GetLKTAirspeedMeasureDwell(DPI.View.E_RANGE sensor)
        {
            SYSTEMTIME time;
			if (!b_lkt_airspeed_measure_dwell[(int)sensor])
			{

				string FileDataString;
				FileDataString = GetFileDataString(sensor);

				uint u32Value = (uint)mSettingsFile.GetSetting(
					"LKT AIRSPEED MEASURE DWELL" + FileDataString,
					300u);

				time = ConvertULToTime(u32Value);

				lkt_airspeed_measure_dwell[(int)sensor] = time;
				b_lkt_airspeed_measure_dwell[(int)sensor] = true;
			}
			time = lkt_airspeed_measure_dwell[(int)sensor];
			return (time);
		}


		// ALTITUDE MEASURE DWELL


		public void SetLKTAltitudeMeasureDwell(DPI.View.E_RANGE sensor, SYSTEMTIME time)
		{

			// Altitude counterpart of the two dwell setters above, with separate arrays, flags and
			// key "LKT ALTITUDE MEASURE DWELL".
			if (!lkt_altitude_measure_dwell[(int)sensor].Equals(time))
			{

				lkt_altitude_measure_dwell[(int)sensor] = time;

				uint value;
				value = (uint)ConvertTimeToUL(time);

				XML_Write_Args asArgs = new XML_Write_Args(
					SaveLKTAltitudeMeasureDwell,
					(Object)sensor, (Object)value);

				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref asArgs);

				b_lkt_altitude_measure_dwell[(int)sensor] = true;
			}
		}

		/// <summary>
		/// Writes the integer form produced by ConvertTimeToUL in the setter.
		/// </summary>
		private void SaveLKTAltitudeMeasureDwell(Object sensor, Object object2)
		{
			string FileDataString;
			FileDataString = GetFileDataString((E_RANGE)sensor);

			uint u32Value;
			u32Value = Convert.ToUInt32(object2);

			mSettingsFile.SaveSetting(
				"LKT ALTITUDE MEASURE DWELL" + FileDataString, u32Value);
		}

		/// <summary>
		/// Lazy per-range read with the same 300u default and ConvertULToTime conversion.
		/// </summary>
		public SYSTEMTIME GetLKTAltitudeMeasureDwell(DPI.View.E_RANGE sensor)
        {
            SYSTEMTIME time;
			if (!b_lkt_altitude_measure_dwell[(int)sensor])
			{

				string FileDataString;
				FileDataString = GetFileDataString(sensor);

				uint u32Value = (uint)mSettingsFile.GetSetting(
					"LKT ALTITUDE MEASURE DWELL" + FileDataString,
					300u);

				time = ConvertULToTime(u32Value);

				lkt_altitude_measure_dwell[(int)sensor] = time;
				b_lkt_altitude_measure_dwell[(int)sensor] = true;
			}
			time = lkt_altitude_measure_dwell[(int)sensor];
			return (time);
		}



		//LEAK RATE UNITS

		public void SetLeakRateUnits(E_RANGE sensor, int iValue)
		{

			// Per-range int with the usual change check. The caller's integer is stored as is,
			// with no validation against any list of units.
			if (leak_rate_units[(int)sensor] != iValue)
			{

				leak_rate_units[(int)sensor] = iValue;

				XML_Write_Args asArgs = new XML_Write_Args(
					SaveLeakRateUnits,
					(Object)sensor, (Object)iValue);

				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref asArgs);

				b_leak_rate_units[(int)sensor] = true;
			}
		}

		/// <summary>
		/// Stored under "LKT LEAK RATE UNITS" plus the range suffix.
		/// </summary>
		private void SaveLeakRateUnits(Object sensor, Object object2)
		{
			string FileDataString;
			FileDataString = GetFileDataString((E_RANGE)sensor);

			int u32Value;
			u32Value = Convert.ToInt32(object2);

			mSettingsFile.SaveSetting(
				"LKT LEAK RATE UNITS" + FileDataString, u32Value);
		}

		/// <summary>
		/// Lazy per-range read with default 0.
		/// </summary>
		public int GetLeakRateUnits(E_RANGE sensor)
		{
			int u32Value;
			u32Value = 0;

			if (!b_leak_rate_units[(int)sensor])
			{

				string FileDataString;
				FileDataString = GetFileDataString(sensor);

				u32Value = (int)mSettingsFile.GetSetting(
					"LKT LEAK RATE UNITS" + FileDataString,
					0);

				leak_rate_units[(int)sensor] = u32Value;

				b_leak_rate_units[(int)sensor] = true;
			}
			u32Value = leak_rate_units[(int)sensor];
			return ((int)(u32Value));
		}

		/// <summary>
		/// String != compares contents, so the same text passed again is ignored. A null name is
		/// cached as null, but Convert.ToString turns a null object into an empty string when
		/// saved.
		/// </summary>
		public void SetUserDefUnitName1(string iValue)
		{

			if (user_def_unit_name1 != iValue)
			{

				user_def_unit_name1 = iValue;

				XML_Write_Args asArgs = new XML_Write_Args(
					SaveUserDefUnitName1,
					null, iValue);

				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref asArgs);

				b_user_def_unit_name1 = true;
			}
		}

		private void SaveUserDefUnitName1(Object sensor, Object object2)
		{
			string sValue;
			sValue = Convert.ToString(object2);

			mSettingsFile.SaveSetting("USER UNITS NAME 1", sValue);
		}

		/// <summary>
		/// The default "UserUnit1" is used only when the file has no entry; the same pattern
		/// applies to names 2 to 4 below.
		/// </summary>
		public string GetUserDefUnitName1()
		{
			string iValue = string.Empty;

			if (!b_user_def_unit_name1)
			{

				iValue = (string)mSettingsFile.GetSetting(
					"USER UNITS NAME 1",
					"UserUnit1");
				user_def_unit_name1 = iValue;

				b_user_def_unit_name1 = true;
			}
			iValue = user_def_unit_name1;
			return (iValue);
		}


		/// <summary>
		/// Exact double comparison, as in SetMachTareValue. Conversion values 1 to 4 each have
		/// their own field, flag and key.
		/// </summary>
		public void SetUserDefUnitConv1(double iValue)
		{

			if (user_def_unit_conv1 != iValue)
			{

				user_def_unit_conv1 = iValue;

				XML_Write_Args asArgs = new XML_Write_Args(
					SaveUserDefUnitConv1,
					null, (Object)iValue);

				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref asArgs);

				b_user_def_unit_conv1 = true;
			}
		}

		private void SaveUserDefUnitConv1(Object sensor, Object object2)
		{
			double u32Value;
			u32Value = Convert.ToDouble(object2);

			mSettingsFile.SaveSetting("USER UNITS CONV 1", u32Value);
		}

		/// <summary>
		/// Defaults to 1.0 when nothing is stored, as do conversions 2 to 4.
		/// </summary>
		public double GetUserDefUnitConv1()
		{
			double iValue;

			if (!b_user_def_unit_conv1)
			{

				iValue = (double)mSettingsFile.GetSetting(
					"USER UNITS CONV 1",
					1.0);
				user_def_unit_conv1 = iValue;

				b_user_def_unit_conv1 = true;
			}
			iValue = user_def_unit_conv1;
			return (iValue);
		}

		/// <summary>
		/// Same pattern as SetUserDefUnitName1, stored under "USER UNITS NAME 2".
		/// </summary>
		public void SetUserDefUnitName2(string iValue)
		{

			if (user_def_unit_name2 != iValue)
			{

				user_def_unit_name2 = iValue;

				XML_Write_Args asArgs = new XML_Write_Args(
					SaveUserDefUnitName2,
					null, iValue);

				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref asArgs);

				b_user_def_unit_name2 = true;
			}
		}

		private void SaveUserDefUnitName2(Object sensor, Object object2)
		{
			string sValue;
			sValue = Convert.ToString(object2);

			mSettingsFile.SaveSetting("USER UNITS NAME 2", sValue);
		}

		/// <summary>
		/// Defaults to "UserUnit2".
		/// </summary>
		public string GetUserDefUnitName2()
		{
			string iValue = string.Empty;

			if (!b_user_def_unit_name2)
			{

				iValue = (string)mSettingsFile.GetSetting(
					"USER UNITS NAME 2",
					"UserUnit2");
				user_def_unit_name2 = iValue;

				b_user_def_unit_name2 = true;
			}
			iValue = user_def_unit_name2;
			return (iValue);
		}

		/// <summary>
		/// Same pattern as SetUserDefUnitConv1, stored under "USER UNITS CONV 2".
		/// </summary>
		public void SetUserDefUnitConv2(double iValue)
		{

			if (user_def_unit_conv2 != iValue)
			{

				user_def_unit_conv2 = iValue;

				XML_Write_Args asArgs = new XML_Write_Args(
					SaveUserDefUnitConv2,
					null, (Object)iValue);

				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref asArgs);

				b_user_def_unit_conv2 = true;
			}
		}

		private void SaveUserDefUnitConv2(Object sensor, Object object2)
		{
			double u32Value;
			u32Value = Convert.ToDouble(object2);

			mSettingsFile.SaveSetting("USER UNITS CONV 2", u32Value);
		}

		public double GetUserDefUnitConv2()
		{
			double iValue;

			if (!b_user_def_unit_conv2)
			{

				iValue = (double)mSettingsFile.GetSetting(
					"USER UNITS CONV 2",
					1.0);
				user_def_unit_conv2 = iValue;

				b_user_def_unit_conv2 = true;
			}
			iValue = user_def_unit_conv2;
			return (iValue);
		}

		/// <summary>
		/// Same pattern as SetUserDefUnitName1, stored under "USER UNITS NAME 3".
		/// </summary>
		public void SetUserDefUnitName3(string iValue)
		{

			if (user_def_unit_name3 != iValue)
			{

				user_def_unit_name3 = iValue;

				XML_Write_Args asArgs = new XML_Write_Args(
					SaveUserDefUnitName3,
					null, iValue);

				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref asArgs);

				b_user_def_unit_name3 = true;
			}
		}

		private void SaveUserDefUnitName3(Object sensor, Object object2)
		{
			string sValue;
			sValue = Convert.ToString(object2);

			mSettingsFile.SaveSetting("USER UNITS NAME 3", sValue);
		}

		/// <summary>
		/// Defaults to "UserUnit3".
		/// </summary>
		public string GetUserDefUnitName3()
		{
			string iValue = string.Empty;

			if (!b_user_def_unit_name3)
			{

				iValue = (string)mSettingsFile.GetSetting(
					"USER UNITS NAME 3",
					"UserUnit3");
				user_def_unit_name3 = iValue;

				b_user_def_unit_name3 = true;
			}
			iValue = user_def_unit_name3;
			return (iValue);
		}

		/// <summary>
		/// Same pattern as SetUserDefUnitConv1, stored under "USER UNITS CONV 3".
		/// </summary>
		public void SetUserDefUnitConv3(double iValue)
		{

			if (user_def_unit_conv3 != iValue)
			{

				user_def_unit_conv3 = iValue;

				XML_Write_Args asArgs = new XML_Write_Args(
					SaveUserDefUnitConv3,
					null, (Object)iValue);

				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref asArgs);

				b_user_def_unit_conv3 = true;
			}
		}

		private void SaveUserDefUnitConv3(Object sensor, Object object2)
		{
			double u32Value;
			u32Value = Convert.ToDouble(object2);

			mSettingsFile.SaveSetting("USER UNITS CONV 3", u32Value);
		}

		public double GetUserDefUnitConv3()
		{
			double iValue;

			if (!b_user_def_unit_conv3)
			{

				iValue = (double)mSettingsFile.GetSetting(
					"USER UNITS CONV 3",
					1.0);
				user_def_unit_conv3 = iValue;

				b_user_def_unit_conv3 = true;
			}
			iValue = user_def_unit_conv3;
			return (iValue);
		}

		/// <summary>
		/// Same pattern as SetUserDefUnitName1, stored under "USER UNITS NAME 4".
		/// </summary>
		public void SetUserDefUnitName4(string iValue)
		{

			if (user_def_unit_name4 != iValue)
			{

				user_def_unit_name4 = iValue;

				XML_Write_Args asArgs = new XML_Write_Args(
					SaveUserDefUnitName4,
					null, iValue);

				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref asArgs);

				b_user_def_unit_name4 = true;
			}
		}

		private void SaveUserDefUnitName4(Object sensor, Object object2)
		{
			string sValue;
			sValue = Convert.ToString(object2);

			mSettingsFile.SaveSetting("USER UNITS NAME 4", sValue);
		}

		/// <summary>
		/// Defaults to "UserUnit4".
		/// </summary>
		public string GetUserDefUnitName4()
		{
			string iValue = string.Empty;

			if (!b_user_def_unit_name4)
			{

				iValue = (string)mSettingsFile.GetSetting(
					"USER UNITS NAME 4",
					"UserUnit4");
				user_def_unit_name4 = iValue;

				b_user_def_unit_name4 = true;
			}
			iValue = user_def_unit_name4;
			return (iValue);
		}

		/// <summary>
		/// Same pattern as SetUserDefUnitConv1, stored under "USER UNITS CONV 4".
		/// </summary>
		public void SetUserDefUnitConv4(double iValue)
		{

			if (user_def_unit_conv4 != iValue)
			{

				user_def_unit_conv4 = iValue;

				XML_Write_Args asArgs = new XML_Write_Args(
					SaveUserDefUnitConv4,
					null, (Object)iValue);

				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref asArgs);

				b_user_def_unit_conv4 = true;
			}
		}

		private void SaveUserDefUnitConv4(Object sensor, Object object2)
		{
			double u32Value;
			u32Value = Convert.ToDouble(object2);

			mSettingsFile.SaveSetting("USER UNITS CONV 4", u32Value);
		}

		public double GetUserDefUnitConv4()
		{
			double iValue;

			if (!b_user_def_unit_conv4)
			{

				iValue = (double)mSettingsFile.GetSetting(
					"USER UNITS CONV 4",
					1.0);
				user_def_unit_conv4 = iValue;

				b_user_def_unit_conv4 = true;
			}
			iValue = user_def_unit_conv4;
			return (iValue);
		}



		/// <summary>
		/// The PIN is first turned into an int with ToInt32 and XORed with PRIME_NUMBER. The cache,
		/// the comparison and the file therefore all hold the masked value as a decimal string,
		/// never the entered digits.
		/// </summary>
		public void SetUserCalPIN(string iValue)
		{
			int value = ToInt32(iValue);
			value ^= PRIME_NUMBER;
			iValue = value.ToString();

			// XOR with a fixed number maps each int to exactly one other int, so equal PINs always
			// give equal masked strings, and comparing them is enough.
			if (user_cal_pin != iValue)
			{

				user_cal_pin = iValue;

				XML_Write_Args asArgs = new XML_Write_Args(
					SaveUserCalPIN,
					null, iValue);

				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref asArgs);

				b_user_cal_pin = true;
			}
		}

		/// <summary>
		/// Writes the already-masked string; no masking is done here.
		/// </summary>
		private void SaveUserCalPIN(Object sensor, Object object2)
		{
			string sValue;
			sValue = Convert.ToString(object2);

			mSettingsFile.SaveSetting("USER CALIBRATION PIN", sValue);
		}

		/// <summary>
		/// When no PIN is stored, the default is DEFAULT_CALIBRATION_PIN masked the same way.
		/// Stored and default values are therefore unmasked by the same code below.
		/// </summary>
		public string GetUserCalPIN()
		{
			string iValue = string.Empty;

			if (!b_user_cal_pin)
			{

				int encryptedPin = ToInt32(DPI.Program.mMainView.mNumberEntry.DEFAULT_CALIBRATION_PIN) ^ PRIME_NUMBER;
				string sEncryptedPin = encryptedPin.ToString();

				iValue = (string)mSettingsFile.GetSetting(
					"USER CALIBRATION PIN",
					sEncryptedPin);
				user_cal_pin = iValue;

				b_user_cal_pin = true;
			}

			iValue = user_cal_pin;

			// XORing again removes the mask, since (p ^ k) ^ k equals p. The d4 format pads to
			// four digits: a PIN of 42 comes back as "0042". This restores the leading zeros that
			// are lost once the PIN is held as an int.
			int outPin = ToInt32(iValue);
			outPin ^= PRIME_NUMBER;
			iValue = string.Format("{0:d4}", outPin);
			return (iValue);
		}



		/// <summary>
		/// Same masking as SetUserCalPIN, with a separate cache, flag and key "USER SUPERVISOR
		/// PIN".
		/// </summary>
		public void SetUserSupPIN(string iValue)
		{
			int value = ToInt32(iValue);
			value ^= PRIME_NUMBER;
			iValue = value.ToString();

			if (user_sup_pin != iValue)
			{

				user_sup_pin = iValue;

				XML_Write_Args asArgs = new XML_Write_Args(
					SaveUserSupPIN,
					null, iValue);

				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref asArgs);

				b_user_sup_pin = true;
			}
		}

		private void SaveUserSupPIN(Object sensor, Object object2)
		{
			string sValue;
			sValue = Convert.ToString(object2);

			mSettingsFile.SaveSetting("USER SUPERVISOR PIN", sValue);
		}

		/// <summary>
		/// Default is DEFAULT_SUPERVISOR_PIN masked with PRIME_NUMBER. The result is unmasked and
		/// zero-padded exactly as in GetUserCalPIN.
		/// </summary>
		public string GetUserSupPIN()
		{
			string iValue = string.Empty;

			if (!b_user_sup_pin)
			{

				int encryptedPin = ToInt32(DPI.Program.mMainView.mNumberEntry.DEFAULT_SUPERVISOR_PIN) ^ PRIME_NUMBER;
				string sEncryptedPin = encryptedPin.ToString();

				iValue = (string)mSettingsFile.GetSetting(
					"USER SUPERVISOR PIN",
					sEncryptedPin);
				user_sup_pin = iValue;

				b_user_sup_pin = true;
			}

			iValue = user_sup_pin;

			int outPin = ToInt32(iValue);
			outPin ^= PRIME_NUMBER;
			iValue = string.Format("{0:d4}", outPin);
			return (iValue);
		}






		/// <summary>
		/// Returns the enum field directly. The stored int, or (int)E_AIRFIELD_MODE.QNH when
		/// absent, is cast back to E_AIRFIELD_MODE without a range check.
		/// </summary>
		public E_AIRFIELD_MODE GetMainAirfieldMode()
		{
			if (!bMainAirfieldMode)
			{
                int tmp = (int)mSettingsFile.GetSetting(
                    "MAIN AIRFIELD MODE",
                    (int)E_AIRFIELD_MODE.QNH);
                eMainAirfieldMode = (E_AIRFIELD_MODE)tmp;
                bMainAirfieldMode = true;
				
			}
			return (eMainAirfieldMode);
		}

		/// <summary>
		/// The default is the raw integer 2 cast to E_AIRFIELD_MODE. The main, status and peak
		/// airfield modes each have their own field, flag and key.
		/// </summary>
		public E_AIRFIELD_MODE GetStatusAirfieldMode()
		{
			if (!bStatusAirfieldMode)
			{
                int tmp = (int)mSettingsFile.GetSetting(
					"STATUS AIRFIELD MODE",
					2);
                eStatusAirfieldMode = (E_AIRFIELD_MODE)tmp;
				bStatusAirfieldMode = true;

			}
			return (eStatusAirfieldMode);
		}

		/// <summary>
		/// The default is the raw integer 5, cast the same way.
		/// </summary>
		public E_AIRFIELD_MODE GetPeakAirfieldMode()
		{
			if (!bPeakAirfieldMode)
			{
                int tmp = (int)mSettingsFile.GetSetting(
					"PEAK AIRFIELD MODE",
					5);
                ePeakAirfieldMode = (E_AIRFIELD_MODE)tmp;
				bPeakAirfieldMode = true;

			}
			return (ePeakAirfieldMode);
		}

		/// <summary>
		/// On change, updates the cache, refreshes the task view's units label tag, then queues the
		/// int value for saving under "MAIN AIRFIELD MODE".
		/// </summary>
		public void SetMainAirfieldMode(E_AIRFIELD_MODE value)
		{
			int iValue;
			iValue = (int)value;

			if (eMainAirfieldMode != value)
			{

				eMainAirfieldMode = value;

                DPI.Program.mMainView.mTaskView.SetUnitsLabelTag();

				XML_Write_Args asArgs = new XML_Write_Args(
					SaveMainAirfieldMode,
					null, (Object)iValue);

				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref asArgs);

				bMainAirfieldMode = true;
			}
		}

		private void SaveMainAirfieldMode(Object sensor, Object object2)
		{
			int u32Value;
			u32Value = Convert.ToInt32(object2);

			mSettingsFile.SaveSetting("MAIN AIRFIELD MODE", u32Value);
		}






		/// <summary>
		/// Compared with the main setter, this also calls DoStatusAreaFormat on the task view
		/// before the units label tag is refreshed.
		/// </summary>
		public void SetStatusAirfieldMode(E_AIRFIELD_MODE value)
		{
			int iValue;
			iValue = (int)value;

			if (eStatusAirfieldMode != value)
			{

				eStatusAirfieldMode = value;

                DPI.Program.mMainView.mTaskView.DoStatusAreaFormat();

                DPI.Program.mMainView.mTaskView.SetUnitsLabelTag();

				XML_Write_Args asArgs = new XML_Write_Args(
					SaveStatusAirfieldMode,
					null, (Object)iValue);

				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref asArgs);

				bStatusAirfieldMode = true;
			}
		}

		private void SaveStatusAirfieldMode(Object sensor, Object object2)
		{
			int u32Value;
			u32Value = Convert.ToInt32(object2);

			mSettingsFile.SaveSetting("STATUS AIRFIELD MODE", u32Value);
		}








		/// <summary>
		/// Redisplays only the THIRD_RANGE function area through DisplayStatus. Unlike the main and
		/// status setters, it does not call SetUnitsLabelTag.
		/// </summary>
		public void SetPeakAirfieldMode(E_AIRFIELD_MODE value)
		{
			int iValue;
			iValue = (int)value;

			if (ePeakAirfieldMode != value)
			{

				ePeakAirfieldMode = value;

                DPI.Program.mMainView.mTaskView.DisplayStatus(E_FUNCTION_AREA.THIRD_RANGE);

				XML_Write_Args asArgs = new XML_Write_Args(
					SavePeakAirfieldMode,
					null, (Object)iValue);

				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref asArgs);

				bPeakAirfieldMode = true;
			}
		}

		private void SavePeakAirfieldMode(Object sensor, Object object2)
		{
			int u32Value;
			u32Value = Convert.ToInt32(object2);

			mSettingsFile.SaveSetting("PEAK AIRFIELD MODE", u32Value);
		}







		/// <summary>
		/// The PT test makes choosing PT always count as a change. Even when PT is already set,
		/// SetUnitsLabelTag and TaskInitialise run again and another save is queued. Any other
		/// value is ignored when it is unchanged.
		/// </summary>
		public void SetMainAeronauticalMode(E_AERONAUTICAL_MODE value)
		{
			int iValue;
			iValue = (int)value;

			if (eMainAeronauticalMode != value || value == E_AERONAUTICAL_MODE.PT)
			{

				eMainAeronauticalMode = value;

                DPI.Program.mMainView.mTaskView.SetUnitsLabelTag();
                DPI.Program.mMainView.mTaskView.TaskInitialise();

				XML_Write_Args asArgs = new XML_Write_Args(
					SaveMainAeronauticalMode,
					null, (Object)iValue);

				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref asArgs);

				bMainAeronauticalMode = true;
            }
		}

		private void SaveMainAeronauticalMode(Object sensor, Object object2)
		{
			int u32Value;
			u32Value = Convert.ToInt32(object2);

			mSettingsFile.SaveSetting("MAIN AERONAUTICAL MODE", u32Value);
		}


		/// <summary>
		/// Lazy read with default 0, cast to E_AERONAUTICAL_MODE without a range check.
		/// </summary>
		public E_AERONAUTICAL_MODE GetMainAeronauticalMode()
		{
			if (!bMainAeronauticalMode)
			{

                int tmp = (int)mSettingsFile.GetSetting(
					"MAIN AERONAUTICAL MODE",
					0);
                eMainAeronauticalMode = (E_AERONAUTICAL_MODE)tmp;

				bMainAeronauticalMode = true;

			}
			return (eMainAeronauticalMode);

		}


		//Status Aeronautical Mode


		public void SetStatusAeronauticalMode(E_AERONAUTICAL_MODE value)
		{
			// Same PT rule as SetMainAeronauticalMode, but only the units label tag is refreshed;
			// TaskInitialise is not called.
			int iValue;
			iValue = (int)value;

			if (eStatusAeronauticalMode != value || value == E_AERONAUTICAL_MODE.PT)
			{

				eStatusAeronauticalMode = value;

                DPI.Program.mMainView.mTaskView.SetUnitsLabelTag();

				XML_Write_Args asArgs = new XML_Write_Args(
					SaveStatusAeronauticalMode,
					null, (Object)iValue);

				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref asArgs);

				bStatusAeronauticalMode = true;
			}
		}

		private void SaveStatusAeronauticalMode(Object sensor, Object object2)
		{
			int u32Value;
			u32Value = Convert.ToInt32(object2);

			mSettingsFile.SaveSetting("STATUS AERONAUTICAL MODE", u32Value);
		}

		/// <summary>
		/// The default is the raw integer 9 cast to E_AERONAUTICAL_MODE.
		/// </summary>
		public E_AERONAUTICAL_MODE GetStatusAeronauticalMode()
		{
			if (!bStatusAeronauticalMode)
			{

				int tmp = (int)mSettingsFile.GetSetting(
					"STATUS AERONAUTICAL MODE",
					9);
				eStatusAeronauticalMode = (E_AERONAUTICAL_MODE)tmp;
				bStatusAeronauticalMode = true;

			}
			return (eStatusAeronauticalMode);
		}


		//Peak Aeronautical Mode


		public void SetFunctionAeronauticalMode(E_AERONAUTICAL_MODE value)
		{
			// Works on ePeakAeronauticalMode and bPeakAeronauticalMode and saves under "PEAK
			// AERONAUTICAL MODE", so it holds the peak aeronautical setting. The PT rule applies,
			// and after the label tag the THIRD_RANGE area is redisplayed.
			int iValue;
			iValue = (int)value;

			if (ePeakAeronauticalMode != value || value == E_AERONAUTICAL_MODE.PT)
			{

				ePeakAeronauticalMode = value;

				DPI.Program.mMainView.mTaskView.SetUnitsLabelTag();

				DPI.Program.mMainView.mTaskView.DisplayStatus(E_FUNCTION_AREA.THIRD_RANGE);

				XML_Write_Args asArgs = new XML_Write_Args(
					SaveFunctionAeronauticalMode,
					null, (Object)iValue);

				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref asArgs);

				bPeakAeronauticalMode = true;
			}
		}

		/// <summary>
		/// Writes under the peak key, matching GetFunctionAeronauticalMode.
		/// </summary>
		private void SaveFunctionAeronauticalMode(Object sensor, Object object2)
		{
			int u32Value;
			u32Value = Convert.ToInt32(object2);

			mSettingsFile.SaveSetting("PEAK AERONAUTICAL MODE", u32Value);
		}

		/// <summary>
		/// Reads the peak key with default 9 into the same field the setter writes.
		/// </summary>
		public E_AERONAUTICAL_MODE GetFunctionAeronauticalMode()
		{
			if (!bPeakAeronauticalMode)
			{

				int tmp = (int)mSettingsFile.GetSetting(
					"PEAK AERONAUTICAL MODE",
					9);

					
				ePeakAeronauticalMode = (E_AERONAUTICAL_MODE)tmp;
				bPeakAeronauticalMode = true;

			}
			return (ePeakAeronauticalMode);
		}




		/// <summary>
		/// A changed alias calls IconUpdate before the save is queued under "RANGE ALIAS" plus the
		/// range suffix.
		/// </summary>
		public void SetRangeAlias(E_RANGE eRange, string sValue)
		{

			if (RangeAlias[(int)eRange] != sValue)
			{

				RangeAlias[(int)eRange] = sValue;

				IconUpdate();

				XML_Write_Args asArgs = new XML_Write_Args(
					SaveRangeAlias,
					(Object)eRange, sValue);

				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref asArgs);

				b_RangeAlias[(int)eRange] = true;
			}
		}

		private void SaveRangeAlias(Object sensor, Object object2)
		{
			string FileDataString;
			FileDataString = GetFileDataString((E_RANGE)sensor);

			string sValue;
			sValue = Convert.ToString(object2);

			mSettingsFile.SaveSetting("RANGE ALIAS" + FileDataString, sValue);
		}

		/// <summary>
		/// With no stored alias, the default is the "ID_MEASURE" entry of CurrentLanguageTable at
		/// the time of the first read. While the flag stays set, later calls return that cached
		/// text whatever the language table holds.
		/// </summary>
		public string GetRangeAlias(E_RANGE eRange)
		{
			string iValue = string.Empty;

			if (!b_RangeAlias[(int)eRange])
			{

				string FileDataString;
				FileDataString = GetFileDataString(eRange);

				iValue = (string)mSettingsFile.GetSetting(
					"RANGE ALIAS" + FileDataString,
					(string)DPI.View.DView.CurrentLanguageTable["ID_MEASURE"]);
				RangeAlias[(int)eRange] = iValue;

				b_RangeAlias[(int)eRange] = true;
			}
			iValue = RangeAlias[(int)eRange];
			return (iValue);
		}

		//SWT START DE-BOUNCE TIME



		public void SetSWTStartDebounceTime(uint iValue)
		{

			// A new time is sent to the hardware as well as saved. Each of VFC 0 and 1 and
			// analogue outputs 0 and 1 that is non-null receives a CAN WRITE through
			// SwitchTestDelayTime at its CANAddress. The save is queued afterwards.
			if (swt_start_debounce_time != iValue)
			{

				swt_start_debounce_time = iValue;
				if (DPI.Program.GetVFC(0) != null)
				{
					// In the default unchecked context, (byte) keeps only the low eight bits: 300
					// would be sent as 44, while the cache and file keep 300.
					DPI.Program.mCAN.SwitchTestDelayTime(DPI.Program.GetVFC(0).CANAddress, CANReadWrite.WRITE, (byte)iValue);
				}
				if (DPI.Program.GetVFC(1) != null)
				{
					DPI.Program.mCAN.SwitchTestDelayTime(DPI.Program.GetVFC(1).CANAddress, CANReadWrite.WRITE, (byte)iValue);
				}

				if (DPI.Program.GetAnalogueOP(0) != null)
				{
					DPI.Program.mCAN.SwitchTestDelayTime(DPI.Program.GetAnalogueOP(0).CANAddress, CANReadWrite.WRITE, (byte)iValue);
				}
				if (DPI.Program.GetAnalogueOP(1) != null)
				{
					DPI.Program.mCAN.SwitchTestDelayTime(DPI.Program.GetAnalogueOP(1).CANAddress, CANReadWrite.WRITE, (byte)iValue);
				}

				XML_Write_Args asArgs = new XML_Write_Args(
					SaveSWTStartDebounceTime,
					null, (Object)iValue);

				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref asArgs);

				b_swt_start_debounce_time = true;
			}
		}

		/// <summary>
		/// The uint is stored through Convert.ToInt32, which throws OverflowException for values
		/// above int.MaxValue.
		/// </summary>
		private void SaveSWTStartDebounceTime(Object sensor, Object object2)
		{
			int u32Value;
			u32Value = Convert.ToInt32(object2);

			mSettingsFile.SaveSetting("SWT START DE-BOUNCE TIME", u32Value);
		}

		/// <summary>
		/// Lazy read with default 50u, cached in swt_start_debounce_time.
		/// </summary>
		public uint GetSWTStartDebounceTime()
		{
			uint u32Value;
			u32Value = 0;

			if (!b_swt_start_debounce_time)
			{

				u32Value = (uint)mSettingsFile.GetSetting(
					"SWT START DE-BOUNCE TIME",
					50u);
				swt_start_debounce_time = u32Value;

				b_swt_start_debounce_time = true;
			}
			u32Value =	swt_start_debounce_time;
			return (u32Value);
		}


		/************/
		/*SWT INPUT */
		/************/


		public void SetSWTInput(SWT_INPUT_STRUCT swt_input_struct)
		{

			// Only device_type and device_index decide whether the input changed, so a struct
			// differing in any other field is ignored. When either of the two differs, the whole
			// struct replaces swt_input.
			if (swt_input.device_type != swt_input_struct.device_type ||
				swt_input.device_index != swt_input_struct.device_index
				)
			{

				swt_input = swt_input_struct;

                DPI.Program.mMainView.mTaskView.SetUnitsLabelTag();

                // Unlike the other setters, the struct travels as the first argument and the
                // second is null.
                XML_Write_Args asArgs = new XML_Write_Args(
                    SaveSWTInput,
                    swt_input_struct, null);

                DPI.Program.mXML_Write.Queue_XML_Write_Push(ref asArgs);

				b_swt_input = true;
			}
		}

		private void SaveSWTInput(Object object1, Object object2)
		{
			SWT_INPUT_STRUCT swt_input = (SWT_INPUT_STRUCT)object1;

			E_INSTRUMENT_TYPE type = swt_input.device_type;
			int index = swt_input.device_index;

			// Encodes the input as text, with the type as its int value: type 3 with index 1
			// becomes "T3 I1".
			string text = "T"+((int)type).ToString()+" "+"I"+(index).ToString();

			mSettingsFile.SaveSetting("SWT INPUT", text);
		}
	}
}
