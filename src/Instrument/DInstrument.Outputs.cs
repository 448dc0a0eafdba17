/*
 * Holds the instrument's output settings (barograph graph, pressure alarms, analogue outputs and
 * contact conditions) as cached fields, each paired with a loaded flag. A getter reads the
 * settings file once, using a fallback default when the key is absent, then sets the flag and
 * returns the cached value from then on. A setter compares the new value with the cache and, only
 * when it differs, updates the cache and the flag, refreshes the graph or analogue output where
 * needed, and pushes an XML_Write_Args onto DPI.Program.mXML_Write. The Save callback passed in
 * that object later receives the same key object and value and writes them with
 * mSettingsFile.SaveSetting. Pressure values are kept in base units and converted on the way in
 * and out.
 */
using System;
using System.Windows.Forms;
using DPI;
using DPI.Classes;
using DPI.View;
using Maths.Units;

namespace Instrument
{
	public partial class DInstrument
	{
		/// <summary>
		/// Reads the unit from the settings file on the first call only, with 0 cast to the enum as
		/// the fallback, and returns the cached iBarometerHeightUnit after that.
		/// </summary>
		public DAltitudeUnits.eAltitudeUnits GetBarometerHeightUnit()
		{
			DAltitudeUnits.eAltitudeUnits eValue = DAltitudeUnits.eAltitudeUnits.UNITS_FEET;
			// Once the flag is set, later calls skip the file and return the cache, so a file
			// change after the first read is not seen here.
			if (bBarometerHeightUnit == false)
			{
				eValue = (DAltitudeUnits.eAltitudeUnits)mSettingsFile.GetSetting("BAROMETER HEIGHT UNIT", 0);
				iBarometerHeightUnit = eValue;
				bBarometerHeightUnit = true;
			}
			eValue = iBarometerHeightUnit;
			return eValue;
		}
		
		#region GRAPH
			
		/// <summary>
		/// Does nothing when the period is unchanged, so repeated calls with the same value cause
		/// no graph refresh and no write.
		/// </summary>
		public void SetBarographPeriod(int iValue)
		{
			if (iBarographPeriod != iValue)
			{
				iBarographPeriod = iValue;
				
				// The cached period is updated before this call, so the task view reads the new
				// value when it rebuilds its graph parameters.
				DPI.Program.mMainView.mTaskView.SetGraphParameters();
				
				// The save is queued rather than done here; SaveBarographPeriod receives null as
				// its first object and iValue as its second.
				XML_Write_Args xml_write_args = new XML_Write_Args(SaveBarographPeriod, null, iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref xml_write_args);
				
				// Marks the cache as loaded so that a later GetBarographPeriod does not read the
				// file and overwrite the new value before the queued write has run.
				bBarographPeriod = true;
			}
		}
		
		/// <summary>
		/// Queued save callback: the first object is unused, and the boxed int from
		/// SetBarographPeriod is converted back to int.
		/// </summary>
		private void SaveBarographPeriod(Object sensor, Object object2)
		{
			int iValue = Convert.ToInt32(object2);
			mSettingsFile.SaveSetting("SELECTED BAROGRAPH PERIOD", iValue);
		}

		/// <summary>
		/// Fallback when the key is missing is 0; after the first call the file is no longer read.
		/// </summary>
		public int GetBarographPeriod()
		{
			int iValue = 0;
			if (bBarographPeriod == false)
			{
				iValue = (int)mSettingsFile.GetSetting("SELECTED BAROGRAPH PERIOD", 0);
				iBarographPeriod = iValue;
				bBarographPeriod = true;
			}
			iValue = iBarographPeriod;
			return iValue;
		}
		
		/// <summary>
		/// Compares the whole SYSTEMTIME with Equals, so a change in any field triggers a graph
		/// refresh and a save.
		/// </summary>
		public void SetBarographInterval(SYSTEMTIME time)
		{
			// A set before any get compares against whatever barograph_interval already holds, not
			// against the file value.
			if (barograph_interval.Equals(time) == false)
			{
				barograph_interval = time;
				
				DPI.Program.mMainView.mTaskView.SetGraphParameters();
				
				// The interval is stored in the file as a single unsigned number from
				// ConvertTimeToUL; GetBarographInterval turns it back with ConvertULToTime.
				uint iValue = (uint)ConvertTimeToUL(time);
				XML_Write_Args xml_write_args = new XML_Write_Args(SaveBarographInterval, null, iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref xml_write_args);
				b_barograph_interval = true;
			}
		}
		
		private void SaveBarographInterval(Object sensor, Object object2)
		{
			uint uValue = Convert.ToUInt32(object2);
			mSettingsFile.SaveSetting("BAROGRAPH INTERVAL", uValue);
		}
		
		/// <summary>
		/// Returns the cached interval; on the first call it is built from the stored number, with
		/// 300 as the number used when the key is absent.
		/// </summary>
		public SYSTEMTIME GetBarographInterval()
		{
			SYSTEMTIME time;
			
			if (b_barograph_interval == false)
			{
				// The default is passed as UInt32 so the returned setting can be cast back to
				// UInt32.
				UInt32 iValue = (UInt32)mSettingsFile.GetSetting("BAROGRAPH INTERVAL", (UInt32)300);
				time = ConvertULToTime(iValue);
				barograph_interval = time;
				b_barograph_interval = true;
			}
			
			time = barograph_interval;
			
			return time;
		}
		
		/// <summary>
		/// The scale is cached and compared as an int, and the same int is what ends up in the file
		/// under BAROGRAPH SCALE.
		/// </summary>
		public void SetGraphScale(E_GRAPH_SCALE value)
		{
			int iValue = (int)value;
			if (graph_scale != iValue)
			{
				graph_scale = iValue;
				
				DPI.Program.mMainView.mTaskView.SetGraphParameters();
				
				XML_Write_Args xml_write_args = new XML_Write_Args(SaveGraphScale, null, iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref xml_write_args);
				
				b_graph_scale = true;
			}
		}
		
		private void SaveGraphScale(Object sensor, Object object2)
		{
			int iValue = Convert.ToInt32(object2);
			mSettingsFile.SaveSetting("BAROGRAPH SCALE", iValue);
		}
		
		/// <summary>
		/// Reads BAROGRAPH SCALE once with fallback 0 and casts the cached int back to
		/// E_GRAPH_SCALE.
		/// </summary>
		public E_GRAPH_SCALE GetGraphScale()
		{
			int iValue = 0;
			if (b_graph_scale == false)
			{
				iValue = (int)mSettingsFile.GetSetting("BAROGRAPH SCALE", 0);
				graph_scale = iValue;
				b_graph_scale = true;
			}
			iValue = graph_scale;
			return (E_GRAPH_SCALE)iValue;
		}
		
		/// <summary>
		/// Keeps one high user scale per sensor, indexed by the E_RANGE value, so sensor must be a
		/// valid index into high_graph_user_scale and b_high_graph_user_scale.
		/// </summary>
		public void SetGraphHighUserScale(E_RANGE sensor, double dValue)
		{
			// The value is converted to base units before comparing, so the cache and the file
			// both hold base units whatever display unit was used.
			double base_value = ConvertToBaseUnits(dValue, true);
			if (high_graph_user_scale[(int)sensor] != base_value)
			{
				high_graph_user_scale[(int)sensor] = base_value;
				XML_Write_Args xml_write_args = new XML_Write_Args(SaveGraphHighUserScale, sensor, base_value);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref xml_write_args);
				// The sensor is passed as the key object so SaveGraphHighUserScale can build a
				// per-sensor key with GetFileDataString.
				b_high_graph_user_scale[(int)sensor] = true;
			}
		}
		
		/// <summary>
		/// The key is BAROGRAPH USER HIGH plus the sensor's file string, the same key
		/// GetGraphHighUserScale reads.
		/// </summary>
		private void SaveGraphHighUserScale(Object sensor, Object object2)
		{
			string range_string = GetFileDataString((E_RANGE)sensor);
			double dValue = Convert.ToDouble(object2);
			mSettingsFile.SaveSetting("BAROGRAPH USER HIGH" + range_string, dValue);
		}
		
		public double GetGraphHighUserScale(E_RANGE sensor)
		{
			return GetGraphHighUserScale(sensor, false);
		}
		
		/// <summary>
		/// base_units true returns the stored base-unit value, false converts it with the same flag
		/// (true) that the setter used to convert in, so a set followed by a get gives back the
		/// display value.
		/// </summary>
		public double GetGraphHighUserScale(E_RANGE sensor, bool base_units)
		{
			double dValue = 0;
			
			double dConvertValue;
			
			if (b_high_graph_user_scale[(int)sensor] == false)
			{
				string range_string = GetFileDataString(sensor);
				
				// The default high scale is 1 percent of the sensor's positive full scale, for
				// example a full scale of 2000 gives 20.
				double dPosFS = DPI.Program.mMainView.mRange[(int)sensor].GetPosFS();
				dValue = (double)mSettingsFile.GetSetting("BAROGRAPH USER HIGH" + range_string, dPosFS * 0.01);
				high_graph_user_scale[(int)sensor] = dValue;
				b_high_graph_user_scale[(int)sensor] = true;
			}
			
			dValue = high_graph_user_scale[(int)sensor];
			
			// The conversion is done on every call from the cached base value, so a change of
			// display units shows up without reloading the file.
			if (base_units == false)
			{
				dConvertValue = ConvertFromBaseUnits(dValue, true);
			}
			else
			{
				dConvertValue = dValue;
			}
			
			return dConvertValue;
		}
		
		public void SetGraphLowUserScale(E_RANGE sensor, double dValue)
		{
			double base_value = ConvertToBaseUnits(dValue, true);
			if (low_graph_user_scale[(int)sensor] != base_value)
			{
				low_graph_user_scale[(int)sensor] = base_value;
				XML_Write_Args xml_write_args = new XML_Write_Args(SaveGraphLowUserScale, sensor, base_value);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref xml_write_args);
				b_low_graph_user_scale[(int)sensor] = true;
			}
		}
		
		private void SaveGraphLowUserScale(Object sensor, Object object2)
		{
			string range_string = GetFileDataString((E_RANGE)sensor);
			double dValue = Convert.ToDouble(object2);
			mSettingsFile.SaveSetting("BAROGRAPH USER LOW" + range_string, dValue);
		}
		
		public double GetGraphLowUserScale(E_RANGE sensor)
		{
			return GetGraphLowUserScale(sensor, false);
		}
		
		public double GetGraphLowUserScale(E_RANGE sensor, bool base_units)
		{
			double dValue = 0;
			
			double dConvertValue;
			
			if (b_low_graph_user_scale[(int)sensor] == false)
			{
				string range_string = GetFileDataString(sensor);
				
				double dPosFS = DPI.Program.mMainView.mRange[(int)sensor].GetPosFS();
				// The default low scale mirrors the high one: minus 1 percent of positive full
				// scale, for example -20 for a full scale of 2000.
				dValue = (double)mSettingsFile.GetSetting("BAROGRAPH USER LOW" + range_string, -dPosFS * 0.01);
				low_graph_user_scale[(int)sensor] = dValue;
				b_low_graph_user_scale[(int)sensor] = true;
			}
			
			dValue = low_graph_user_scale[(int)sensor];
			
			if (base_units == false)
			{
				dConvertValue = ConvertFromBaseUnits(dValue, true);
			}
			else
			{
				dConvertValue = dValue;
			}
			
			return dConvertValue;
		}
		
		/// <summary>
		/// The aerodrome scale is a single value, not per sensor, and uses the airfield conversion
		/// rather than ConvertToBaseUnits.
		/// </summary>
		public void SetGraphHighAeroUserScale(double dValue)
		{
			double base_value = ConvertAirfieldToBaseUnits(dValue, true);
			if (high_Aero_graph_user_scale != base_value)
			{
				high_Aero_graph_user_scale = base_value;
				XML_Write_Args xml_write_args = new XML_Write_Args(SaveGraphHighAeroUserScale, null, base_value);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref xml_write_args);
				b_high_Aero_graph_user_scale = true;
			}
		}
		
		private void SaveGraphHighAeroUserScale(Object sensor, Object object2)
		{
			double dValue = Convert.ToDouble(object2);
			mSettingsFile.SaveSetting("BAROGRAPH USER HIGH AERO", dValue);
		}
		
		public double GetGraphHighAeroUserScale()
		{
			return GetGraphHighAeroUserScale(false);
		}
		
		/// <summary>
		/// The fallback is 1 percent of DkAltitudeRange in the instrument's base altitude units;
		/// base_units false converts it with ConvertAirfieldFromBaseUnits.
		/// </summary>
		public double GetGraphHighAeroUserScale(bool base_units)
		{
			double dValue = 0;
			
			double dConvertValue;
			
			if (b_high_Aero_graph_user_scale == false)
			{
				// The range is read through DPI.Program.MyInstrument rather than from this
				// instance's own fields.
				double range = DPI.Program.MyInstrument.DkAltitudeRange;
				dValue = (double)mSettingsFile.GetSetting("BAROGRAPH USER HIGH AERO", range * 0.01);
				high_Aero_graph_user_scale = dValue;
				b_high_Aero_graph_user_scale = true;
			}
			
			dValue = high_Aero_graph_user_scale;
			
			if (base_units == false)
			{
				dConvertValue = ConvertAirfieldFromBaseUnits(dValue, true);
			}
			else
			{
				dConvertValue = dValue;
			}
			
			return dConvertValue;
		}
		
		public void SetGraphLowAeroUserScale(double dValue)
		{
			double base_value = ConvertAirfieldToBaseUnits(dValue, true);
			if (low_Aero_graph_user_scale != base_value)
			{
				low_Aero_graph_user_scale = base_value;
				XML_Write_Args xml_write_args = new XML_Write_Args(SaveGraphLowAeroUserScale, null, base_value);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref xml_write_args);
				b_low_Aero_graph_user_scale = true;
			}
		}
		
		private void SaveGraphLowAeroUserScale(Object sensor, Object object2)
		{
			double dValue = Convert.ToDouble(object2);
			mSettingsFile.SaveSetting("BAROGRAPH USER LOW AERO", dValue);
		}
		
		public double GetGraphLowAeroUserScale()
		{
			return GetGraphLowAeroUserScale(false);
		}
		
		public double GetGraphLowAeroUserScale(bool base_units)
		{
			double dValue = 0;
			
			double dConvertValue;
			
			if (b_low_Aero_graph_user_scale == false)
			{
				// The low fallback uses DkNegAltitudeRange times 0.01 with no sign change, so its
				// sign is whatever that range holds.
				double range = DPI.Program.MyInstrument.DkNegAltitudeRange;
				dValue = (double)mSettingsFile.GetSetting("BAROGRAPH USER LOW AERO", range * 0.01);
				low_Aero_graph_user_scale = dValue;
				b_low_Aero_graph_user_scale = true;
			}
			
			dValue = low_Aero_graph_user_scale;
			
			if (base_units == false)
			{
				dConvertValue = ConvertAirfieldFromBaseUnits(dValue, true);
			}
			else
			{
				dConvertValue = dValue;
			}
			
			return dConvertValue;
		}
		
		#endregion GRAPH
		
		#region BAROMETER
		
		/// <summary>
		/// Alarm pressures use false as the conversion flag, unlike the graph and span values, and
		/// the getters use the same flag so values round trip.
		/// </summary>
		public void SetHighAlarmPressure(E_RANGE sensor, double dValue)
		{
			// Converting first means that a value equal to the cache after conversion is neither
			// written nor flagged.
			double base_value = ConvertToBaseUnits(dValue, false);
			if (high_alarm_pressure[(int)sensor] != base_value)
			{
				high_alarm_pressure[(int)sensor] = base_value;
				XML_Write_Args xml_write_args = new XML_Write_Args(SaveHighAlarmPressure, sensor, base_value);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref xml_write_args);
				b_high_alarm_pressure[(int)sensor] = true;
			}
		}
		
		private void SaveHighAlarmPressure(Object sensor, Object object2)
		{
			string range_string = GetFileDataString((E_RANGE)sensor);
			double Value = Convert.ToDouble(object2);
			mSettingsFile.SaveSetting("ALARM HIGH PRESSURE" + range_string, Value);
		}
		
		/// <summary>
		/// The default high alarm is 10 percent of positive full scale, for example 200 for a full
		/// scale of 2000, stored in base units and converted on return.
		/// </summary>
		public double GetHighAlarmPressure(E_RANGE sensor)
		{
			double dValue = 0;
			if (b_high_alarm_pressure[(int)sensor] == false)
			{
				string range_string = GetFileDataString(sensor);
				
				double high = DPI.Program.mMainView.mRange[(int)sensor].GetPosFS();
				// The default is used only when the key is absent; a stored value is taken as is.
				dValue = (double)mSettingsFile.GetSetting("ALARM HIGH PRESSURE" + range_string, high * 0.1);
				high_alarm_pressure[(int)sensor] = dValue;
				b_high_alarm_pressure[(int)sensor] = true;
			}
			dValue = high_alarm_pressure[(int)sensor];
			
			// The result is converted from base units on every call, so the caller gets display
			// units.
			double output = ConvertFromBaseUnits(dValue, false);
			
			return output;
		}
		
		/// <summary>
		/// Condition is an int flag per sensor; it is stored under the same key as the pressure
		/// with DISABLE/ENABLE added.
		/// </summary>
		public void SetHighAlarmCondition(E_RANGE sensor, int iValue)
		{
			if (high_alarm_condition[(int)sensor] != iValue)
			{
				high_alarm_condition[(int)sensor] = iValue;
				XML_Write_Args xml_write_args = new XML_Write_Args(SaveHighAlarmCondition, sensor, iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref xml_write_args);
				b_high_alarm_condition[(int)sensor] = true;
			}
		}
		
		private void SaveHighAlarmCondition(Object sensor, Object object2)
		{
			string range_string = GetFileDataString((E_RANGE)sensor);
			int Value = Convert.ToInt32(object2);
			mSettingsFile.SaveSetting("ALARM HIGH PRESSURE DISABLE/ENABLE" + range_string, Value);
		}
		
		/// <summary>
		/// Fallback is 0 when the key is missing.
		/// </summary>
		public int GetHighAlarmCondition(E_RANGE sensor)
		{
			int iValue = 0;
			if (b_high_alarm_condition[(int)sensor] == false)
			{
				string range_string = GetFileDataString(sensor);
				
				iValue = (int)mSettingsFile.GetSetting("ALARM HIGH PRESSURE DISABLE/ENABLE" + range_string, 0);
				high_alarm_condition[(int)sensor] = iValue;
				b_high_alarm_condition[(int)sensor] = true;
			}
			iValue = high_alarm_condition[(int)sensor];
			return iValue;
		}
		
		/// <summary>
		/// Low alarm values are stored per sensor in base units, in the same way as the high alarm.
		/// </summary>
		public void SetLowAlarmPressure(E_RANGE sensor, double dValue)
		{
			double base_value = ConvertToBaseUnits(dValue, false);
			if (low_alarm_pressure[(int)sensor] != base_value)
			{
				low_alarm_pressure[(int)sensor] = base_value;
				XML_Write_Args xml_write_args = new XML_Write_Args(SaveLowAlarmPressure, sensor, base_value);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref xml_write_args);
				b_low_alarm_pressure[(int)sensor] = true;
			}
		}
		
		private void SaveLowAlarmPressure(Object sensor, Object object2)
		{
			string range_string = GetFileDataString((E_RANGE)sensor);
			double Value = Convert.ToDouble(object2);
			mSettingsFile.SaveSetting("ALARM LOW PRESSURE" + range_string, Value);
		}
		
		public double GetLowAlarmPressure(E_RANGE sensor)
		{
			return GetLowAlarmPressure(sensor, false);
		}
		
		/// <summary>
		/// The base_units argument is taken but the return path converts with ConvertFromBaseUnits
		/// regardless of it.
		/// </summary>
		public double GetLowAlarmPressure(E_RANGE sensor, bool base_units)
		{
			double dValue = 0;
			if (b_low_alarm_pressure[(int)sensor] == false)
			{
				string range_string = GetFileDataString(sensor);
				
				double high = DPI.Program.mMainView.mRange[(int)sensor].GetPosFS();
				// The default low alarm is minus 10 percent of positive full scale, for example
				// -200 for a full scale of 2000.
				dValue = (double)mSettingsFile.GetSetting("ALARM LOW PRESSURE" + range_string, -high * 0.1);
				low_alarm_pressure[(int)sensor] = dValue;
				b_low_alarm_pressure[(int)sensor] = true;
			}
			dValue = low_alarm_pressure[(int)sensor];
			
			double output = ConvertFromBaseUnits(dValue, false);
			
			return output;
		}
		
		/// <summary>
		/// Stored under ALARM LOW PRESSURE DISABLE/ENABLE plus the sensor string; fallback on read
		/// is 0.
		/// </summary>
		public void SetLowAlarmCondition(E_RANGE sensor, int iValue)
		{
			if (low_alarm_condition[(int)sensor] != iValue)
			{
				low_alarm_condition[(int)sensor] = iValue;
				XML_Write_Args xml_write_args = new XML_Write_Args(SaveLowAlarmCondition, sensor, iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref xml_write_args);
				b_low_alarm_condition[(int)sensor] = true;
			}
		}
		
		private void SaveLowAlarmCondition(Object sensor, Object object2)
		{
			string range_string = GetFileDataString((E_RANGE)sensor);
			int Value = Convert.ToInt32(object2);
			mSettingsFile.SaveSetting("ALARM LOW PRESSURE DISABLE/ENABLE" + range_string, Value);
		}
		
		public int GetLowAlarmCondition(E_RANGE sensor)
		{
			int iValue = 0;
			if (b_low_alarm_condition[(int)sensor] == false)
			{
				string range_string = GetFileDataString(sensor);
				
				iValue = (int)mSettingsFile.GetSetting("ALARM LOW PRESSURE DISABLE/ENABLE" + range_string, 0);
				low_alarm_condition[(int)sensor] = iValue;
				b_low_alarm_condition[(int)sensor] = true;
			}
			iValue = low_alarm_condition[(int)sensor];
			return iValue;
		}
		
		#endregion BAROMETER
		
		#region ANALOGUE_OUTPUT
		
		/// <summary>
		/// Indexed by analogue output number; ao_index must be valid for AO_input_p1_p2_range and
		/// its flag array.
		/// </summary>
		public void SetAOInputP1P2Range(int ao_index, AO_INPUT_P1_P2_RANGE value)
		{
			int iValue = (int)value;
			if (AO_input_p1_p2_range[ao_index] != iValue)
			{
				AO_input_p1_p2_range[ao_index] = iValue;
				b_AO_input_p1_p2_range[ao_index] = true;
				
				XML_Write_Args xml_write_args = new XML_Write_Args(SaveAOInputP1P2Range, ao_index, iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref xml_write_args);
			}
		}
		
		/// <summary>
		/// The key is the prefix with the index appended and no separator, for example AO INPUT
		/// P1_P2 RANGE1 for output 1.
		/// </summary>
		private void SaveAOInputP1P2Range(Object ao_index, Object object2)
		{
			int Value = Convert.ToInt32(object2);
			string index = ao_index.ToString();
			mSettingsFile.SaveSetting("AO INPUT P1_P2 RANGE" + index, Value);
		}
		
		public AO_INPUT_P1_P2_RANGE GetAOInputP1P2Range(int ao_index)
		{
			int iValue = 0;
			if (b_AO_input_p1_p2_range[ao_index] == false)
			{
				string index = ao_index.ToString();
				
				iValue = (int)mSettingsFile.GetSetting("AO INPUT P1_P2 RANGE" + index, 0);
				AO_input_p1_p2_range[ao_index] = iValue;
				b_AO_input_p1_p2_range[ao_index] = true;
			}
			iValue = AO_input_p1_p2_range[ao_index];
			return (AO_INPUT_P1_P2_RANGE)iValue;
		}
		
		/// <summary>
		/// Maps the display area chosen for an output to the pressure range that output follows:
		/// top follows GetRange, middle follows GetStatusRange and bottom depends on the function
		/// area.
		/// </summary>
		private void SetAOInputRangeFromDisplayTab(int ao_index_in, AO_INPUT_E_RANGE value_in)
		{
			AO_INPUT_E_RANGE ao_input_e_range = value_in;
			
			switch (ao_input_e_range)
			{
				case AO_INPUT_E_RANGE.AO_TOP_RANGE:
					
					SetAOPressureRange(ao_index_in, DPI.Program.MyInstrument.GetRange());
					break;
					
				case AO_INPUT_E_RANGE.AO_MIDDLE_RANGE:
					
					SetAOPressureRange(ao_index_in, DPI.Program.MyInstrument.GetStatusRange());
					break;
					
				// For the bottom area, a differential function shown in the status area takes
				// precedence over the third-range check below.
				case AO_INPUT_E_RANGE.AO_BOTTOM_RANGE:
					
					if (DPI.Program.MyInstrument.GetStatusAreaCondition() == (Convert.ToInt32(DPI.View.AREA_CONDITION.ON)))
					{
						// Only P1_P2 and P2_P1 enter this branch; the inner tests pick which
						// direction is recorded for the output.
						if (DPI.Program.MyInstrument.GetFunctionAreaCondition() == E_FUNCTION_AREA.P1_P2
						 || DPI.Program.MyInstrument.GetFunctionAreaCondition() == E_FUNCTION_AREA.P2_P1)
						{
							if (DPI.Program.MyInstrument.GetFunctionAreaCondition() == E_FUNCTION_AREA.P1_P2)
							{
								SetAOInputP1P2Range(ao_index_in, AO_INPUT_P1_P2_RANGE.AO_P1_P2_RANGE);
							}
							else if (DPI.Program.MyInstrument.GetFunctionAreaCondition() == E_FUNCTION_AREA.P2_P1)
							{
								SetAOInputP1P2Range(ao_index_in, AO_INPUT_P1_P2_RANGE.AO_P2_P1_RANGE);
							}
							
							// In the differential case the output follows the main range, and the
							// break skips the third-range branch.
							SetAOPressureRange(ao_index_in, DPI.Program.MyInstrument.GetRange());
							break;
						}
					}
					
					// Otherwise, and only when a third range is selected for the current function,
					// the differential direction is cleared and the output follows the function
					// range; if neither case holds, nothing is changed.
					if (DPI.Program.MyInstrument.IsThirdRangeSelected(DPI.Program.MyInstrument.GetFunctionAreaCondition()))
					{
						SetAOInputP1P2Range(ao_index_in, AO_INPUT_P1_P2_RANGE.AO_P1_P2_NULL_RANGE);
						SetAOPressureRange(ao_index_in, DPI.Program.MyInstrument.GetFunctionRange());
					}
					break;
			}
		}
		
		/// <summary>
		/// Choosing the display area for an output also recalculates which pressure range it
		/// follows and reinitialises the output.
		/// </summary>
		public void SetAOInputPressureRange(int ao_index, AO_INPUT_E_RANGE value)
		{
			int iValue = (int)value;
			if (AO_input_pressure_range[ao_index] != iValue)
			{
				// The cache is updated first; SetAOInputRangeFromDisplayTab and anything it calls
				// may read it back.
				AO_input_pressure_range[ao_index] = iValue;
				b_AO_input_pressure_range[ao_index] = true;
				
				// This may call SetAOPressureRange, which can already reinitialise the output, so
				// Initialise can run twice in one change.
				SetAOInputRangeFromDisplayTab(ao_index, value);
				
				// The output object can be null here, in which case only the cache and file are
				// updated.
				if (DPI.Program.GetAnalogueOP(ao_index) != null)
				{
					DPI.Program.GetAnalogueOP(ao_index).Initialise();
				}
				
				XML_Write_Args xml_write_args = new XML_Write_Args(SaveAOInputPressureRange, ao_index, iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref xml_write_args);
			}
		}
		
		private void SaveAOInputPressureRange(Object ao_index, Object object2)
		{
			int Value = Convert.ToInt32(object2);
			string index = ao_index.ToString();
			mSettingsFile.SaveSetting("AO INPUT PRESSURE RANGE" + index, Value);
		}
		
		public AO_INPUT_E_RANGE GetAOInputPressureRange(int ao_index)
		{
			int iValue = 0;
			if (b_AO_input_pressure_range[ao_index] == false)
			{
				string index = ao_index.ToString();
				
				iValue = (int)mSettingsFile.GetSetting("AO INPUT PRESSURE RANGE" + index, 0);
				AO_input_pressure_range[ao_index] = iValue;
				b_AO_input_pressure_range[ao_index] = true;
			}
			iValue = AO_input_pressure_range[ao_index];
			return (AO_INPUT_E_RANGE)iValue;
		}
		
		/// <summary>
		/// Changing the followed range reinitialises the output, when there is one, so it picks up
		/// the new range before the value is saved.
		/// </summary>
		public void SetAOPressureRange(int ao_index, E_RANGE value)
		{
			int iValue = (int)value;
			if (AO_pressure_range[ao_index] != iValue)
			{
				AO_pressure_range[ao_index] = iValue;
				b_AO_pressure_range[ao_index] = true;
				
				if (DPI.Program.GetAnalogueOP(ao_index) != null)
				{
					DPI.Program.GetAnalogueOP(ao_index).Initialise();
				}
				
				XML_Write_Args xml_write_args = new XML_Write_Args(SaveAOPressureRange, ao_index, iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref xml_write_args);
			}
		}
		
		private void SaveAOPressureRange(Object ao_index, Object object2)
		{
			int Value = Convert.ToInt32(object2);
			string index = ao_index.ToString();
			mSettingsFile.SaveSetting("AO PRESSURE RANGE" + index, Value);
		}
		
		public E_RANGE GetAOPressureRange(int ao_index)
		{
			int iValue = 0;
			if (b_AO_pressure_range[ao_index] == false)
			{
				string index = ao_index.ToString();
				
				iValue = (int)mSettingsFile.GetSetting("AO PRESSURE RANGE" + index, 0);
				AO_pressure_range[ao_index] = iValue;
				b_AO_pressure_range[ao_index] = true;
			}
			iValue = AO_pressure_range[ao_index];
			return (E_RANGE)iValue;
		}
		
		/// <summary>
		/// Per output and per sensor; unlike the range setters above, this calls Initialise without
		/// a null check, so GetAnalogueOP(ao_index) is expected to return an object.
		/// </summary>
		public void SetAORange(int ao_index, E_RANGE sensor, int iValue)
		{
			if (AO_range[ao_index,(int)sensor] != iValue)
			{
				AO_range[ao_index,(int)sensor] = iValue;
				b_AO_range[ao_index,(int)sensor] = true;
				
				DPI.Program.GetAnalogueOP(ao_index).Initialise();
				
				AO_STRUCT ao_struct;
				ao_struct.ao_index = ao_index;
				// ao_range is not part of the AO RANGE key, so it is set to 0 only to fill the
				// struct.
				ao_struct.ao_range = (int)0;
				ao_struct.sensor = sensor;
				XML_Write_Args xml_write_args = new XML_Write_Args(SaveAORange, ao_struct, iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref xml_write_args);
			}
		}
		
		private void SaveAORange(Object object1, Object object2)
		{
			AO_STRUCT ao_struct = (AO_STRUCT)object1;
			int ao_index = ao_struct.ao_index;
			E_RANGE sensor = ao_struct.sensor;
			
			// The key is index then sensor string with no space, for example AO RANGE1 followed by
			// GetFileDataString(sensor).
			string ss = ao_index.ToString() + GetFileDataString(sensor);
			int iValue = Convert.ToInt32(object2);
			mSettingsFile.SaveSetting("AO RANGE" + ss, iValue);
		}
		
		public int GetAORange(int ao_index, E_RANGE range)
		{
			int iValue;
			if (b_AO_range[ao_index, (int)range] == false)
			{
				string ss = ao_index.ToString() + GetFileDataString(range);
				iValue = (int)mSettingsFile.GetSetting("AO RANGE" + ss, 0);
				AO_range[ao_index, (int)range] = iValue;
				b_AO_range[ao_index, (int)range] = true;
			}
			iValue = AO_range[ao_index, (int)range];
			return iValue;
		}
		
		/// <summary>
		/// Spans are indexed by output, sensor and sub-range, are stored in base units using the
		/// same conversion flag as the graph scales, and are returned converted.
		/// </summary>
		public void SetAOTopSpan(int ao_index, E_RANGE sensor, int ao_range, double dValue)
		{
			double base_value = ConvertToBaseUnits(dValue, true);
			if (AO_top_span[ao_index, (int)sensor, ao_range] != base_value)
			{
				AO_top_span [ao_index, (int)sensor, ao_range] = base_value;
				b_AO_top_span[ao_index, (int)sensor, ao_range] = true;
				
				// Reinitialising after the cache update lets the output use the new span.
				DPI.Program.GetAnalogueOP(ao_index).Initialise();
				
				AO_STRUCT ao_struct;
				ao_struct.ao_index = ao_index;
				ao_struct.ao_range = ao_range;
				ao_struct.sensor = sensor;
				XML_Write_Args xml_write_args = new XML_Write_Args(SaveAOTopSpan, ao_struct, base_value);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref xml_write_args);
			}
		}
		
		private void SaveAOTopSpan(Object object1, Object object2)
		{
			AO_STRUCT ao_struct = (AO_STRUCT)object1;
			int ao_index = ao_struct.ao_index;
			int ao_range = ao_struct.ao_range;
			E_RANGE sensor = ao_struct.sensor;
			
			double dValue = Convert.ToDouble(object2);
			// The key puts a space between index and sub-range, for example AO TOP SPAN1 0 plus
			// the sensor string for output 1, sub-range 0.
			string range_string = ao_index.ToString() + " " + ao_range.ToString() + GetFileDataString(sensor);
			mSettingsFile.SaveSetting("AO TOP SPAN" + range_string, dValue);
		}
		
		public double GetAOTopSpan(int ao_index, E_RANGE sensor, int ao_range)
		{
			double dValue = 0;
			if (b_AO_top_span[ao_index, (int)sensor, ao_range] == false)
			{
				string range_string = ao_index.ToString() + " " + ao_range.ToString() + GetFileDataString(sensor);
				// A missing span reads as 0 in base units.
				dValue = (double)mSettingsFile.GetSetting("AO TOP SPAN" + range_string, 0d);
				AO_top_span[ao_index, (int)sensor, ao_range] = dValue;
				b_AO_top_span[ao_index, (int)sensor, ao_range] = true;
			}
			dValue = AO_top_span[ao_index, (int)sensor, ao_range];
			double dConvertValue = ConvertFromBaseUnits(dValue, true);
			return dConvertValue;
		}
		
		public void SetAOBottomSpan(int ao_index, E_RANGE sensor, int ao_range, double dValue)
		{
			double base_value = ConvertToBaseUnits(dValue, true);
			if (AO_bottom_span[ao_index, (int)sensor, ao_range] != base_value)
			{
				AO_bottom_span[ao_index, (int)sensor, ao_range] = base_value;
				b_AO_bottom_span[ao_index, (int)sensor, ao_range] = true;
				
				DPI.Program.GetAnalogueOP(ao_index).Initialise();
				
				AO_STRUCT ao_struct;
				ao_struct.ao_index = ao_index;
				ao_struct.ao_range = ao_range;
				ao_struct.sensor = sensor;
				XML_Write_Args xml_write_args = new XML_Write_Args(SaveAOBottomSpan, ao_struct, base_value);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref xml_write_args);
			}
		}
		
		private void SaveAOBottomSpan(Object object1, Object object2)
		{
			AO_STRUCT ao_struct = (AO_STRUCT)object1;
			int ao_index = ao_struct.ao_index;
			int ao_range = ao_struct.ao_range;
			E_RANGE sensor = ao_struct.sensor;
			
			double dValue = Convert.ToDouble(object2);
			string range_string = ao_index.ToString() + " " + ao_range.ToString() + GetFileDataString(sensor);
			mSettingsFile.SaveSetting("AO BOTTOM SPAN" + range_string, dValue);
		}
		
		public double GetAOBottomSpan(int ao_index, E_RANGE sensor, int ao_range)
		{
			double dValue = 0;
			if (b_AO_bottom_span[ao_index, (int)sensor, ao_range] == false)
			{
				string range_string = ao_index.ToString() + " " + ao_range.ToString() + GetFileDataString(sensor);
				// A missing bottom span also reads as 0, so with both missing the top and bottom
				// spans are equal.
				dValue = (double)mSettingsFile.GetSetting("AO BOTTOM SPAN" + range_string, 0d);
				AO_bottom_span[ao_index, (int)sensor, ao_range] = dValue;
				b_AO_bottom_span[ao_index, (int)sensor, ao_range] = true;
			}
			dValue = AO_bottom_span[ao_index, (int)sensor, ao_range];
			double dConvertValue = ConvertFromBaseUnits(dValue, true);
			return dConvertValue;
		}
		
		/// <summary>
		/// The update rate is a plain uint with no unit conversion, compared directly with the
		/// cache.
		/// </summary>
		public void SetAOUpdateRate(int ao_index, E_RANGE sensor, int ao_range, uint dValue)
		{
			if (AO_update_rate[ao_index, (int)sensor, ao_range] != dValue)
			{
				AO_update_rate[ao_index, (int)sensor, ao_range] = dValue;
				b_AO_update_rate[ao_index, (int)sensor, ao_range] = true;
				
				DPI.Program.GetAnalogueOP(ao_index).Initialise();
				
				AO_STRUCT ao_struct;
				ao_struct.ao_index = ao_index;
				ao_struct.ao_range = ao_range;
				ao_struct.sensor = sensor;
				XML_Write_Args xml_write_args = new XML_Write_Args(SaveAOUpdateRate, ao_struct, dValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref xml_write_args);
			}
		}
		
		/// <summary>
		/// The uint is converted to a double before saving; GetAOUpdateRate casts the value read
		/// back to uint.
		/// </summary>
		private void SaveAOUpdateRate(Object object1, Object object2)
		{
			AO_STRUCT ao_struct = (AO_STRUCT)object1;
			int ao_index = ao_struct.ao_index;
			int ao_range = ao_struct.ao_range;
			E_RANGE sensor = ao_struct.sensor;
			
			double dValue = Convert.ToDouble(object2);
			string range_string = ao_index.ToString() + " " + ao_range.ToString() + GetFileDataString(sensor);
			mSettingsFile.SaveSetting("AO UPDATE RATE" + range_string, dValue);
		}
		
		public uint GetAOUpdateRate(int ao_index, E_RANGE sensor, int ao_range)
		{
			uint dValue = 0;
			if (b_AO_update_rate[ao_index, (int)sensor, ao_range] == false)
			{
				string range_string = ao_index.ToString() + " " + ao_range.ToString() + GetFileDataString(sensor);				
				// The fallback rate is 10 when the key is missing.
				dValue = (uint)mSettingsFile.GetSetting("AO UPDATE RATE" + range_string, 10u);
				AO_update_rate[ao_index, (int)sensor, ao_range] = dValue;
				b_AO_update_rate[ao_index, (int)sensor, ao_range] = true;
			}
			dValue = AO_update_rate[ao_index, (int)sensor, ao_range];
			return dValue;
		}
		
		#endregion ANALOGUE_OUTPUT
		
		#region VFC

		/// <summary>
		/// Conditions are kept per VFC index and contact number; both must be valid indices into
		/// contact_condition and b_contact_condition.
		/// </summary>
		public void SetContactCondition(int vfc_index, int vfc_contact, VFC.eCONTACT_CONDITION eValue)
		{
			if (contact_condition[vfc_index, vfc_contact] != eValue) {
                contact_condition[vfc_index, vfc_contact] = eValue;
				
				// Only the index and contact go into the key struct; the enum value travels as the
				// second object and is saved as an int.
				VFC_STRUCT vfc_struct;
				vfc_struct.vfc_index = vfc_index;
				vfc_struct.vfc_contact = vfc_contact;
				XML_Write_Args xml_write_args = new XML_Write_Args(SaveContactCondition, vfc_struct, eValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref xml_write_args);
				
				b_contact_condition[vfc_index, vfc_contact] = true;
			}
		}

		private void SaveContactCondition(Object object1, Object object2)
		{
			VFC_STRUCT vfc_struct = (VFC_STRUCT)object1;
			
			int vfc_index = vfc_struct.vfc_index;
			int vfc_contact = vfc_struct.vfc_contact;
			
			// The key puts the contact number first and the index second, for example CONTACT
			// CONDITIONC2 D1 for contact 2 on index 1.
			string contact = "C" + vfc_contact.ToString() + " D" + vfc_index.ToString();			
			int iValue = Convert.ToInt32(object2);
			mSettingsFile.SaveSetting("CONTACT CONDITION" + contact, iValue);
		}
		
		public VFC.eCONTACT_CONDITION GetContactCondition(int vfc_index, int vfc_contact)
		{
			// NOT_SET is both the starting value and, cast to int, the fallback when the key is
			// absent.
			VFC.eCONTACT_CONDITION eValue = VFC.eCONTACT_CONDITION.NOT_SET;
			if (b_contact_condition[vfc_index, vfc_contact] == false) {
				string contact = "C" + vfc_contact.ToString() + " D" + vfc_index.ToString();				
				eValue = (VFC.eCONTACT_CONDITION)mSettingsFile.GetSetting("CONTACT CONDITION" + contact, (int)eValue);
				contact_condition[vfc_index, vfc_contact] = eValue;
				b_contact_condition[vfc_index, vfc_contact] = true;
			}
			eValue = contact_condition[vfc_index, vfc_contact];
			return eValue;
		}
		
		#endregion VFC
	}
}
