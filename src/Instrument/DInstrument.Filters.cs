/*
 * Keeps instrument settings in fields that are backed by a settings file. The settings are the
 * task lock flags, the displayed digit count, the percentage mode and span limits, the on/off
 * state, time constant and band of the pressure, airspeed, altitude and Mach filters, and the
 * function area mode. Each getter reads the file only while its b_ flag is false, passing a fixed
 * or range-derived default, then caches the value and sets the flag. Each setter acts only when
 * the new value differs from the cached field: it stores the value, pushes an XML_Write_Args
 * wrapping the matching private Save method to Program.mXML_Write, and sets the flag so the cached
 * value wins over the file. Per-sensor settings index parallel value and flag arrays by the
 * View.E_RANGE value and append GetFileDataString(sensor) to the key, so each sensor has its own
 * file entry.
 */
using System;
using System.Windows.Forms;
using DPI;
using View = DPI.View;

namespace Instrument
{
	public partial class DInstrument
    {
        /// <summary>
        /// Compares against the cached field, not the file. If the value already equals
        /// lock_tasks_basic, nothing is stored, queued or flagged, even when the file was never
        /// read. In that case a later GetLockTasksBasic still loads whatever the file holds.
        /// </summary>
        public void SetLockTasksBasic(int iValue)
        {
            if (lock_tasks_basic != iValue)
            {
                lock_tasks_basic = iValue;
                // SaveLockTasksBasic is not called here. It is wrapped with a null sensor, because
                // this setting has one value rather than one per sensor, and with the new value,
                // then pushed to Program.mXML_Write.
                XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveLockTasksBasic), null, iValue);
                DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);
                // Setting the flag stops GetLockTasksBasic from replacing the value just set with
                // the file contents on its next call.
                b_lock_tasks_basic = true;
            }
        }
        /// <summary>
        /// The value comes back boxed as object from the queued args, and the sensor argument is
        /// ignored. The key must match the one read in GetLockTasksBasic, or a saved value would
        /// never be loaded.
        /// </summary>
        private void SaveLockTasksBasic(object sensor, object object2)
        {
            int iValue = System.Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("LOCK TASK BASIC", iValue);
        }
        /// <summary>
        /// Loads lazily. Only the first call while b_lock_tasks_basic is false reads "LOCK TASK
        /// BASIC", with 0 passed as the default. Later calls return the cached field and never
        /// reach the file.
        /// </summary>
        public int GetLockTasksBasic()
        {
            int result;

            if (b_lock_tasks_basic == false)
            {
                result = (int)mSettingsFile.GetSetting("LOCK TASK BASIC", 0);
                lock_tasks_basic = result;
                b_lock_tasks_basic = true;
            }
            // Both paths end here, so the value returned is always the cached field, whether it
            // was just loaded or set earlier.
            result = lock_tasks_basic;
            return result;
        }
        /// <summary>
        /// Same compare, store, queue and flag sequence as SetLockTasksBasic, applied to
        /// lock_tasks_leak_test.
        /// </summary>
        public void SetLockTasksLeakTest(int iValue)
        {
            if (lock_tasks_leak_test != iValue)
            {
                lock_tasks_leak_test = iValue;
                XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveLockTasksLeakTest), null, iValue);
                DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);
                b_lock_tasks_leak_test = true;
            }
        }
        /// <summary>
        /// Writes under "LOCK TASK LEAK TEST", the same key GetLockTasksLeakTest reads.
        /// </summary>
        private void SaveLockTasksLeakTest(object sensor, object object2)
        {
            int iValue = System.Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("LOCK TASK LEAK TEST", iValue);
        }
        /// <summary>
        /// Reads the file once with default 0, then serves lock_tasks_leak_test from the cache.
        /// </summary>
        public int GetLockTasksLeakTest()
        {
            int result;

            if (b_lock_tasks_leak_test == false)
            {
                result = (int)mSettingsFile.GetSetting("LOCK TASK LEAK TEST", 0);
                lock_tasks_leak_test = result;
                b_lock_tasks_leak_test = true;
            }
            result = lock_tasks_leak_test;
            return result;
        }
        /// <summary>
        /// Same sequence for lock_tasks_switch_test. An equal value changes nothing and leaves the
        /// flag as it was.
        /// </summary>
        public void SetLockTasksSwitchTest(int iValue)
        {
            if (lock_tasks_switch_test != iValue)
            {
                lock_tasks_switch_test = iValue;
                XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveLockTasksSwitchTest), null, iValue);
                DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);
                b_lock_tasks_switch_test = true;
            }
        }
        /// <summary>
        /// Key "LOCK TASK SWITCH TEST" must stay identical to the getter's key.
        /// </summary>
        private void SaveLockTasksSwitchTest(object sensor, object object2)
        {
            int iValue = System.Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("LOCK TASK SWITCH TEST", iValue);
        }
        /// <summary>
        /// First call loads with default 0 and sets b_lock_tasks_switch_test. Later calls return
        /// the field.
        /// </summary>
        public int GetLockTasksSwitchTest()
        {
            int result;

            if (b_lock_tasks_switch_test == false)
            {
                result = (int)mSettingsFile.GetSetting("LOCK TASK SWITCH TEST", 0);
                lock_tasks_switch_test = result;
                b_lock_tasks_switch_test = true;
            }
            result = lock_tasks_switch_test;
            return result;
        }
        /// <summary>
        /// Same sequence for lock_tasks_air_field.
        /// </summary>
        public void SetLockTasksAirField(int iValue)
        {
            if (lock_tasks_air_field != iValue)
            {
                lock_tasks_air_field = iValue;
                XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveLockTasksAirField), null, iValue);
                DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);
                b_lock_tasks_air_field = true;
            }
        }
        /// <summary>
        /// The key is spelled "LOCK TASK AIRFIELD" as one word, and GetLockTasksAirField uses the
        /// same spelling. Changing only one of them would orphan the stored value.
        /// </summary>
        private void SaveLockTasksAirField(object sensor, object object2)
        {
            int iValue = System.Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("LOCK TASK AIRFIELD", iValue);
        }
        /// <summary>
        /// Lazy load with default 0, then the cached lock_tasks_air_field is returned.
        /// </summary>
        public int GetLockTasksAirField()
        {
            int result;

            if (b_lock_tasks_air_field == false)
            {
                result = (int)mSettingsFile.GetSetting("LOCK TASK AIRFIELD", 0);
                lock_tasks_air_field = result;
                b_lock_tasks_air_field = true;
            }
            result = lock_tasks_air_field;
            return result;
        }
        /// <summary>
        /// Same sequence for lock_tasks_aeronautical.
        /// </summary>
        public void SetLockTasksAeronautical(int iValue)
        {
            if (lock_tasks_aeronautical != iValue)
            {
                lock_tasks_aeronautical = iValue;
                XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveLockTasksAeronautical), null, iValue);
                DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);
                b_lock_tasks_aeronautical = true;
            }
        }
        /// <summary>
        /// Saved under "LOCK TASK AERONAUTICAL", the key GetLockTasksAeronautical reads.
        /// </summary>
        private void SaveLockTasksAeronautical(object sensor, object object2)
        {
            int iValue = System.Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("LOCK TASK AERONAUTICAL", iValue);
        }
        /// <summary>
        /// First call reads the file with default 0. Afterwards only the field is used.
        /// </summary>
        public int GetLockTasksAeronautical()
        {
            int result;

            if (b_lock_tasks_aeronautical == false)
            {
                result = (int)mSettingsFile.GetSetting("LOCK TASK AERONAUTICAL", 0);
                lock_tasks_aeronautical = result;
                b_lock_tasks_aeronautical = true;
            }
            result = lock_tasks_aeronautical;
            return result;
        }
        /// <summary>
        /// Same sequence for lock_tasks_air_speed_leak_test.
        /// </summary>
        public void SetLockTasksAirSpeedLeakTest(int iValue)
        {
            if (lock_tasks_air_speed_leak_test != iValue)
            {
                lock_tasks_air_speed_leak_test = iValue;
                XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveLockTasksAirSpeedLeakTest), null, iValue);
                DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);
                b_lock_tasks_air_speed_leak_test = true;
            }
        }
        /// <summary>
        /// Key "LOCK TASK AIRSPEED LEAK TEST" writes "AIRSPEED" as one word, matching the getter.
        /// </summary>
        private void SaveLockTasksAirSpeedLeakTest(object sensor, object object2)
        {
            int iValue = System.Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("LOCK TASK AIRSPEED LEAK TEST", iValue);
        }
        /// <summary>
        /// Lazy load with default 0, then the cached value is returned.
        /// </summary>
        public int GetLockTasksAirSpeedLeakTest()
        {
            int result;

            if (b_lock_tasks_air_speed_leak_test == false)
            {
                result = (int)mSettingsFile.GetSetting("LOCK TASK AIRSPEED LEAK TEST", 0);
                lock_tasks_air_speed_leak_test = result;
                b_lock_tasks_air_speed_leak_test = true;
            }
            result = lock_tasks_air_speed_leak_test;
            return result;
        }
        /// <summary>
        /// Same sequence for lock_tasks_altitude_leak_test, the last of the seven task lock
        /// settings in this group.
        /// </summary>
        public void SetLockTasksAltitudeLeakTest(int iValue)
        {
            if (lock_tasks_altitude_leak_test != iValue)
            {
                lock_tasks_altitude_leak_test = iValue;
                XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveLockTasksAltitudeLeakTest), null, iValue);
                DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);
                b_lock_tasks_altitude_leak_test = true;
            }
        }
        /// <summary>
        /// Saved under "LOCK TASK ALTITUDE LEAK TEST", matching GetLockTasksAltitudeLeakTest.
        /// </summary>
        private void SaveLockTasksAltitudeLeakTest(object sensor, object object2)
        {
            int iValue = System.Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("LOCK TASK ALTITUDE LEAK TEST", iValue);
        }
        /// <summary>
        /// First call reads with default 0 and sets the flag. Later calls return the field.
        /// </summary>
        public int GetLockTasksAltitudeLeakTest()
        {
            int result;

            if (b_lock_tasks_altitude_leak_test == false)
            {
                result = (int)mSettingsFile.GetSetting("LOCK TASK ALTITUDE LEAK TEST", 0);
                lock_tasks_altitude_leak_test = result;
                b_lock_tasks_altitude_leak_test = true;
            }
            result = lock_tasks_altitude_leak_test;
            return result;
        }
        /// <summary>
        /// Values above 7 are clamped before the comparison. SetNumberOfDigits(9) stores 7 when 6
        /// is cached, and does nothing when 7 is already cached. Values of 7 or less, including
        /// zero or negative numbers, pass through unchanged.
        /// </summary>
        public void SetNumberOfDigits(int iValue)
        {
            if (iValue > 7) iValue = 7;

            if (number_of_digits != iValue)
            {
                number_of_digits = iValue;
                // Refreshes the units label tag right after the field changes. This dereferences
                // Program.mMainView.mTaskView without a null check, so the task view must already
                // exist when this setter runs.
                Program.mMainView.mTaskView.SetUnitsLabelTag();
                // The value queued for saving is the clamped one, so the file never receives a
                // number above 7 from this setter.
                XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveNumberOfDigits), null, iValue);
                DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);
                b_number_of_digits = true;
            }
        }
        /// <summary>
        /// Writes the count under "NUMBER OF DIGITS", the key GetNumberOfDigits reads.
        /// </summary>
        private void SaveNumberOfDigits(object sensor, object object2)
        {
            int iValue = System.Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("NUMBER OF DIGITS", iValue);
        }
        /// <summary>
        /// Unlike the lock settings, the default passed on first load is 6, not 0.
        /// </summary>
        public int GetNumberOfDigits()
        {
            int result;

            if (b_number_of_digits == false)
            {
                result = (int)mSettingsFile.GetSetting("NUMBER OF DIGITS", 6);
                number_of_digits = result;
                b_number_of_digits = true;
            }
            result = number_of_digits;
            return result;
        }
        /// <summary>
        /// Per-sensor setting: percentage_condition and b_percentage_condition are both indexed by
        /// (int)sensor. A change for one sensor leaves the other entries alone.
        /// </summary>
        public void SetPercentageCondition(View.E_RANGE sensor, int iValue)
        {
            if (percentage_condition[(int)sensor] != iValue)
            {
                percentage_condition[(int)sensor] = iValue;
                // Unlike SetPercentageTopSpan, the task view calls are skipped when mTaskView is
                // null. This setter can therefore run before the view exists, and the value is
                // still stored and queued.
                if (Program.mMainView.mTaskView != null)
                {
                    // Icons, the peak and the units label tag are refreshed only after the new
                    // value is in the array, so these calls run after the change.
                    Program.mMainView.mTaskView.ProcessIconUpdate();
                    Program.mMainView.mTaskView.ResetPeak();
                    Program.mMainView.mTaskView.SetUnitsLabelTag();
                }
                // The sensor is boxed into the args so that SavePercentageCondition can rebuild
                // the per-sensor key.
                XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SavePercentageCondition), sensor, iValue);
                DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);
                b_percentage_condition[(int)sensor] = true;
            }
        }
        /// <summary>
        /// Casts the boxed sensor back to View.E_RANGE and appends GetFileDataString to "PERCENTAGE
        /// OFF/FS/SPAN", producing the same key that GetPercentageCondition reads.
        /// </summary>
        private void SavePercentageCondition(object sensor, object object2)
        {
            string str = GetFileDataString((View.E_RANGE)sensor);
            int iValue = System.Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("PERCENTAGE OFF/FS/SPAN" + str, iValue);
        }
        /// <summary>
        /// Loads this sensor's entry once, with default 0, and caches it in that sensor's slot.
        /// Other sensors are loaded separately on their own first call.
        /// </summary>
        public int GetPercentageCondition(View.E_RANGE sensor)
        {
            int result = 0;

            if (b_percentage_condition[(int)sensor] == false)
            {
                string str = GetFileDataString(sensor);
                result = (int)mSettingsFile.GetSetting("PERCENTAGE OFF/FS/SPAN" + str, 0);
                percentage_condition[(int)sensor] = result;
                b_percentage_condition[(int)sensor] = true;
            }
            result = percentage_condition[(int)sensor];
            return result;
        }
        /// <summary>
        /// Converts the incoming value with ConvertToBaseUnits before comparing and storing, so the
        /// array and the file hold base units while callers pass display units. The comparison is
        /// exact double equality on the converted value.
        /// </summary>
        public void SetPercentageTopSpan(View.E_RANGE sensor, double dValue)
        {
            double d = ConvertToBaseUnits(dValue, false);
            if (percentage_top_span[(int)sensor] != d)
            {
                percentage_top_span[(int)sensor] = d;
                // ResetPeak is called on mTaskView without a null check, so the task view must
                // exist before this setter is used.
                Program.mMainView.mTaskView.ResetPeak();
                // The converted value d is what gets queued, so the file holds base units.
                XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SavePercentageTopSpan), sensor, d);
                DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);
                b_percentage_top_span[(int)sensor] = true;
            }
        }
        /// <summary>
        /// The value arrives as object and is turned back into a double before being saved under
        /// the per-sensor "PERCENTAGE TOP SPAN" key.
        /// </summary>
        private void SavePercentageTopSpan(object sensor, object object2)
        {
            string str = GetFileDataString((View.E_RANGE)sensor);
            double dValue = System.Convert.ToDouble(object2);
            mSettingsFile.SaveSetting("PERCENTAGE TOP SPAN" + str, dValue);
        }
        /// <summary>
        /// Returns the value in display units by passing base_units as false.
        /// </summary>
        public double GetPercentageTopSpan(View.E_RANGE sensor)
        {
            return GetPercentageTopSpan(sensor, false);
        }
        /// <summary>
        /// On first load the default passed to GetSetting is the positive full scale, GetPosFS, of
        /// this sensor's range in Program.mMainView.mRange. That range is consulted only on this
        /// first load, never after the flag is set.
        /// </summary>
        public double GetPercentageTopSpan(View.E_RANGE sensor, bool base_units)
        {
            double result = 0;
            string str;
            double dFS;

            if (b_percentage_top_span[(int)sensor] == false)
            {
                str = GetFileDataString(sensor);
                dFS = DPI.Program.mMainView.mRange[(int)sensor].GetPosFS();
                result = (double)mSettingsFile.GetSetting("PERCENTAGE TOP SPAN" + str, dFS);
                percentage_top_span[(int)sensor] = result;
                b_percentage_top_span[(int)sensor] = true;
            }
            result = percentage_top_span[(int)sensor];

            double retval;

            // With base_units false, the stored base-unit value goes through ConvertFromBaseUnits,
            // the counterpart of the ConvertToBaseUnits call in SetPercentageTopSpan. With
            // base_units true, the stored value is returned as is.
            if (base_units == false)
                retval = ConvertFromBaseUnits(result, false);
            else
                retval = result;

            return retval;
        }
        /// <summary>
        /// Mirrors SetPercentageTopSpan for the bottom limit: converts to base units, compares
        /// exactly, resets the peak on a change, and requires mTaskView to exist.
        /// </summary>
        public void SetPercentageBottomSpan(View.E_RANGE sensor, double dValue)
        {
            double d = ConvertToBaseUnits(dValue, false);
            if (percentage_bottom_span[(int)sensor] != d)
            {
                percentage_bottom_span[(int)sensor] = d;
                Program.mMainView.mTaskView.ResetPeak();
                XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SavePercentageBottomSpan), sensor, d);
                DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);
                b_percentage_bottom_span[(int)sensor] = true;
            }
        }
        /// <summary>
        /// Saves the base-unit double under "PERCENTAGE BOTTOM SPAN" plus the sensor's suffix.
        /// </summary>
        private void SavePercentageBottomSpan(object sensor, object object2)
        {
            string str = GetFileDataString((View.E_RANGE)sensor);
            double dValue = System.Convert.ToDouble(object2);
            mSettingsFile.SaveSetting("PERCENTAGE BOTTOM SPAN" + str, dValue);
        }
        /// <summary>
        /// Display-unit overload. It forwards base_units as false.
        /// </summary>
        public double GetPercentageBottomSpan(View.E_RANGE sensor)
        {
            return GetPercentageBottomSpan(sensor, false);
        }
        /// <summary>
        /// Same lazy load as GetPercentageTopSpan, but the default is the range's negative full
        /// scale, GetNegFS.
        /// </summary>
        public double GetPercentageBottomSpan(View.E_RANGE sensor, bool base_units)
        {
            double result = 0;
            string str;
            double dFS;

            if (b_percentage_bottom_span[(int)sensor] == false)
            {
                str = GetFileDataString(sensor);
                dFS = DPI.Program.mMainView.mRange[(int)sensor].GetNegFS();
                result = (double)mSettingsFile.GetSetting("PERCENTAGE BOTTOM SPAN" + str, dFS);
                percentage_bottom_span[(int)sensor] = result;
                b_percentage_bottom_span[(int)sensor] = true;
            }
            result = percentage_bottom_span[(int)sensor];

            double retval;

            // Converts back from base units unless the caller asked for the raw stored value.
            if (base_units == false)
                retval = ConvertFromBaseUnits(result, false);
            else
                retval = result;

            return retval;
        }
        /// <summary>
        /// Per-sensor on/off value for the pressure filter. The field is updated before IconUpdate
        /// is called, so any read of this setting during the icon refresh already sees the new
        /// value.
        /// </summary>
        public void SetPressureFilterDisableEnable(View.E_RANGE sensor, int iValue)
        {
            if (pressure_filter_disable_enable[(int)sensor] != iValue)
            {
                pressure_filter_disable_enable[(int)sensor] = iValue;
                IconUpdate();
                XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SavePressureFilterDisableEnable), sensor, iValue);
                DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);
                b_pressure_filter_disable_enable[(int)sensor] = true;
            }
        }
        /// <summary>
        /// Saved as an int under "PRESSURE FILTER DISABLE/ENABLE" plus the sensor's suffix.
        /// </summary>
        private void SavePressureFilterDisableEnable(object sensor, object object2)
        {
            string str = GetFileDataString((View.E_RANGE)sensor);
            int iValue = System.Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("PRESSURE FILTER DISABLE/ENABLE" + str, iValue);
        }
        /// <summary>
        /// Loads once per sensor, with 0 as the default, then returns the cached slot.
        /// </summary>
        public int GetPressureFilterDisableEnable(View.E_RANGE sensor)
        {
            int result = 0;

            if (b_pressure_filter_disable_enable[(int)sensor] == false)
            {
                string str = GetFileDataString(sensor);

                result = (int)mSettingsFile.GetSetting("PRESSURE FILTER DISABLE/ENABLE" + str, 0);
                pressure_filter_disable_enable[(int)sensor] = result;
                b_pressure_filter_disable_enable[(int)sensor] = true;
            }

            result = pressure_filter_disable_enable[(int)sensor];

            return result;
        }
        /// <summary>
        /// The time constant is stored as given, with no unit conversion and no icon or view
        /// refresh.
        /// </summary>
        public void SetPressureFilterTimeConstant(View.E_RANGE sensor, double dValue)
        {
            if (pressure_filter_time_constant[(int)sensor] != dValue)
            {
                pressure_filter_time_constant[(int)sensor] = dValue;
                XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SavePressureFilterTimeConstant), sensor, dValue);
                DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);
                b_pressure_filter_time_constant[(int)sensor] = true;
            }
        }
        /// <summary>
        /// Saves the double under the per-sensor "PRESSURE FILTER TIME CONSTANT" key.
        /// </summary>
        private void SavePressureFilterTimeConstant(object sensor, object object2)
        {
            string str = GetFileDataString((View.E_RANGE)sensor);
            double dValue = System.Convert.ToDouble(object2);
            mSettingsFile.SaveSetting("PRESSURE FILTER TIME CONSTANT" + str, dValue);
        }
        /// <summary>
        /// The default passed on first load is 2.
        /// </summary>
        public double GetPressureFilterTimeConstant(View.E_RANGE sensor)
        {
            double result = 0;

            if (b_pressure_filter_time_constant[(int)sensor] == false)
            {
                string str = GetFileDataString(sensor);

                result = (double)mSettingsFile.GetSetting("PRESSURE FILTER TIME CONSTANT" + str, (double)2);
                pressure_filter_time_constant[(int)sensor] = result;
                b_pressure_filter_time_constant[(int)sensor] = true;
            }

            result = pressure_filter_time_constant[(int)sensor];

            return result;
        }
        /// <summary>
        /// d is a plain copy of dValue. Unlike the span setters, the band is not converted to base
        /// units, so the file holds exactly what the caller passed.
        /// </summary>
        public void SetPressureFilterBand(View.E_RANGE sensor, double dValue)
        {
            double d = dValue;

            if (pressure_filter_band[(int)sensor] != d)
            {
                pressure_filter_band[(int)sensor] = d;
                XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SavePressureFilterBand), sensor, d);
                DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);
                b_pressure_filter_band[(int)sensor] = true;
            }
        }
        /// <summary>
        /// Saved under the per-sensor "PRESSURE FILTER BAND" key.
        /// </summary>
        private void SavePressureFilterBand(object sensor, object object2)
        {
            string str = GetFileDataString((View.E_RANGE)sensor);
            double dValue = System.Convert.ToDouble(object2);
            mSettingsFile.SaveSetting("PRESSURE FILTER BAND" + str, dValue);
        }
        /// <summary>
        /// The default on first load is 0.020. retval is the cached value unchanged, so no unit
        /// conversion happens on the way out either.
        /// </summary>
        public double GetPressureFilterBand(View.E_RANGE sensor)
        {
            double result = 0;
            string str;

            if (b_pressure_filter_band[(int)sensor] == false)
            {
                str = GetFileDataString(sensor);
                result = (double)mSettingsFile.GetSetting("PRESSURE FILTER BAND" + str, (double)0.020);
                pressure_filter_band[(int)sensor] = result;
                b_pressure_filter_band[(int)sensor] = true;
            }

            result = pressure_filter_band[(int)sensor];

            double retval = result;

            return retval;
        }
        /// <summary>
        /// Airspeed filter on/off follows the same pattern as the pressure filter: compare, store,
        /// IconUpdate, queue, flag. It uses its own arrays and keys.
        /// </summary>
        public void SetAirspeedFilterDisableEnable(View.E_RANGE sensor, int iValue)
        {
            if (Airspeed_filter_disable_enable[(int)sensor] != iValue)
            {
                Airspeed_filter_disable_enable[(int)sensor] = iValue;
                IconUpdate();
                XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveAirspeedFilterDisableEnable), sensor, iValue);
                DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);
                b_Airspeed_filter_disable_enable[(int)sensor] = true;
            }
        }
        /// <summary>
        /// Key prefix "AIRSPEED FILTER DISABLE/ENABLE" must match GetAirspeedFilterDisableEnable.
        /// </summary>
        private void SaveAirspeedFilterDisableEnable(object sensor, object object2)
        {
            string str = GetFileDataString((View.E_RANGE)sensor);
            int iValue = System.Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("AIRSPEED FILTER DISABLE/ENABLE" + str, iValue);
        }
        /// <summary>
        /// Lazy per-sensor load with default 0.
        /// </summary>
        public int GetAirspeedFilterDisableEnable(View.E_RANGE sensor)
        {
            int result = 0;

            if (b_Airspeed_filter_disable_enable[(int)sensor] == false)
            {
                string str = GetFileDataString(sensor);

                result = (int)mSettingsFile.GetSetting("AIRSPEED FILTER DISABLE/ENABLE" + str, 0);
                Airspeed_filter_disable_enable[(int)sensor] = result;
                b_Airspeed_filter_disable_enable[(int)sensor] = true;
            }

            result = Airspeed_filter_disable_enable[(int)sensor];

            return result;
        }
        /// <summary>
        /// Stored as given. An equal value is ignored, and the flag is left as it was.
        /// </summary>
        public void SetAirspeedFilterTimeConstant(View.E_RANGE sensor, double dValue)
        {
            if (Airspeed_filter_time_constant[(int)sensor] != dValue)
            {
                Airspeed_filter_time_constant[(int)sensor] = dValue;
                XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveAirspeedFilterTimeConstant), sensor, dValue);
                DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);
                b_Airspeed_filter_time_constant[(int)sensor] = true;
            }
        }
        /// <summary>
        /// Saved under the per-sensor "AIRSPEED FILTER TIME CONSTANT" key.
        /// </summary>
        private void SaveAirspeedFilterTimeConstant(object sensor, object object2)
        {
            string str = GetFileDataString((View.E_RANGE)sensor);
            double dValue = System.Convert.ToDouble(object2);
            mSettingsFile.SaveSetting("AIRSPEED FILTER TIME CONSTANT" + str, dValue);
        }
        /// <summary>
        /// Default 2 on first load, then the cached slot is returned.
        /// </summary>
        public double GetAirspeedFilterTimeConstant(View.E_RANGE sensor)
        {
            double result = 0;

            if (b_Airspeed_filter_time_constant[(int)sensor] == false)
            {
                string str = GetFileDataString(sensor);
                result = (double)mSettingsFile.GetSetting("AIRSPEED FILTER TIME CONSTANT" + str, (double)2);
                Airspeed_filter_time_constant[(int)sensor] = result;
                b_Airspeed_filter_time_constant[(int)sensor] = true;
            }
            result = Airspeed_filter_time_constant[(int)sensor];
            return result;
        }
        /// <summary>
        /// No conversion is applied, same as SetPressureFilterBand.
        /// </summary>
        public void SetAirspeedFilterBand(View.E_RANGE sensor, double dValue)
        {
            double d = dValue;

            if (Airspeed_filter_band[(int)sensor] != d)
            {
                Airspeed_filter_band[(int)sensor] = d;
                XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveAirspeedFilterBand), sensor, d);
                DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);
                b_Airspeed_filter_band[(int)sensor] = true;
            }
        }
        /// <summary>
        /// Saved under the per-sensor "AIRSPEED FILTER BAND" key.
        /// </summary>
        private void SaveAirspeedFilterBand(object sensor, object object2)
        {
            string str = GetFileDataString((View.E_RANGE)sensor);
            double dValue = System.Convert.ToDouble(object2);
            mSettingsFile.SaveSetting("AIRSPEED FILTER BAND" + str, dValue);
        }
        /// <summary>
        /// Default 0.020 on first load, returned without conversion.
        /// </summary>
        public double GetAirspeedFilterBand(View.E_RANGE sensor)
        {
            double result = 0;
            string str;

            if (b_Airspeed_filter_band[(int)sensor] == false)
            {
                str = GetFileDataString(sensor);
                result = (double)mSettingsFile.GetSetting("AIRSPEED FILTER BAND" + str, (double)0.020);
                Airspeed_filter_band[(int)sensor] = result;
                b_Airspeed_filter_band[(int)sensor] = true;
            }

            result = Airspeed_filter_band[(int)sensor];

            double retval = result;

            return retval;
        }
        /// <summary>
        /// Altitude filter on/off. IconUpdate runs after the array is updated and before the save
        /// is queued.
        /// </summary>
        public void SetAltitudeFilterDisableEnable(View.E_RANGE sensor, int iValue)
        {
            if (Altitude_filter_disable_enable[(int)sensor] != iValue)
            {
                Altitude_filter_disable_enable[(int)sensor] = iValue;
                IconUpdate();
                XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveAltitudeFilterDisableEnable), sensor, iValue);
                DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);
                b_Altitude_filter_disable_enable[(int)sensor] = true;
            }
        }
        /// <summary>
        /// Saved as an int under the per-sensor "ALTITUDE FILTER DISABLE/ENABLE" key.
        /// </summary>
        private void SaveAltitudeFilterDisableEnable(object sensor, object object2)
        {
            string str = GetFileDataString((View.E_RANGE)sensor);
            int iValue = System.Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("ALTITUDE FILTER DISABLE/ENABLE" + str, iValue);
        }
        /// <summary>
        /// First call per sensor reads the file with default 0. Later calls use the cache.
        /// </summary>
        public int GetAltitudeFilterDisableEnable(View.E_RANGE sensor)
        {
            int result = 0;

            if (b_Altitude_filter_disable_enable[(int)sensor] == false)
            {
                string str = GetFileDataString(sensor);

                result = (int)mSettingsFile.GetSetting("ALTITUDE FILTER DISABLE/ENABLE" + str, 0);
                Altitude_filter_disable_enable[(int)sensor] = result;
                b_Altitude_filter_disable_enable[(int)sensor] = true;
            }

            result = Altitude_filter_disable_enable[(int)sensor];

            return result;
        }
        /// <summary>
        /// Stored as given, with no view refresh.
        /// </summary>
        public void SetAltitudeFilterTimeConstant(View.E_RANGE sensor, double dValue)
        {
            if (Altitude_filter_time_constant[(int)sensor] != dValue)
            {
                Altitude_filter_time_constant[(int)sensor] = dValue;
                XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveAltitudeFilterTimeConstant), sensor, dValue);
                DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);
                b_Altitude_filter_time_constant[(int)sensor] = true;
            }
        }
        /// <summary>
        /// Saved under the per-sensor "ALTITUDE FILTER TIME CONSTANT" key.
        /// </summary>
        private void SaveAltitudeFilterTimeConstant(object sensor, object object2)
        {
            string str = GetFileDataString((View.E_RANGE)sensor);
            double dValue = System.Convert.ToDouble(object2);
            mSettingsFile.SaveSetting("ALTITUDE FILTER TIME CONSTANT" + str, dValue);
        }
        /// <summary>
        /// Default 2 on first load.
        /// </summary>
        public double GetAltitudeFilterTimeConstant(View.E_RANGE sensor)
        {
            double result = 0;

            if (b_Altitude_filter_time_constant[(int)sensor] == false)
            {
                string str = GetFileDataString(sensor);
                result = (double)mSettingsFile.GetSetting("ALTITUDE FILTER TIME CONSTANT" + str, (double)2);
                Altitude_filter_time_constant[(int)sensor] = result;
                b_Altitude_filter_time_constant[(int)sensor] = true;
            }
            result = Altitude_filter_time_constant[(int)sensor];
            return result;
        }
        /// <summary>
        /// The band is stored unconverted.
        /// </summary>
        public void SetAltitudeFilterBand(View.E_RANGE sensor, double dValue)
        {
            double d = dValue;

            if (Altitude_filter_band[(int)sensor] != d)
            {
                Altitude_filter_band[(int)sensor] = d;
                XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveAltitudeFilterBand), sensor, d);
                DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);
                b_Altitude_filter_band[(int)sensor] = true;
            }
        }
        /// <summary>
        /// Saved under the per-sensor "ALTITUDE FILTER BAND" key.
        /// </summary>
        private void SaveAltitudeFilterBand(object sensor, object object2)
        {
            string str = GetFileDataString((View.E_RANGE)sensor);
            double dValue = System.Convert.ToDouble(object2);
            mSettingsFile.SaveSetting("ALTITUDE FILTER BAND" + str, dValue);
        }
        /// <summary>
        /// Default 0.020 on first load, returned as stored.
        /// </summary>
        public double GetAltitudeFilterBand(View.E_RANGE sensor)
        {
            double result = 0;
            string str;

            if (b_Altitude_filter_band[(int)sensor] == false)
            {
                str = GetFileDataString(sensor);
                result = (double)mSettingsFile.GetSetting("ALTITUDE FILTER BAND" + str, (double)0.020);
                Altitude_filter_band[(int)sensor] = result;
                b_Altitude_filter_band[(int)sensor] = true;
            }

            result = Altitude_filter_band[(int)sensor];

            double retval = result;

            return retval;
        }
        /// <summary>
        /// Mach filter on/off. This is the fourth filter using the compare, store, IconUpdate,
        /// queue and flag order.
        /// </summary>
        public void SetMachFilterDisableEnable(View.E_RANGE sensor, int iValue)
        {
            if (Mach_filter_disable_enable[(int)sensor] != iValue)
            {
                Mach_filter_disable_enable[(int)sensor] = iValue;
                IconUpdate();
                XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveMachFilterDisableEnable), sensor, iValue);
                DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);
                b_Mach_filter_disable_enable[(int)sensor] = true;
            }
        }
        /// <summary>
        /// Saved as an int under the per-sensor "MACH FILTER DISABLE/ENABLE" key.
        /// </summary>
        private void SaveMachFilterDisableEnable(object sensor, object object2)
        {
            string str = GetFileDataString((View.E_RANGE)sensor);
            int iValue = System.Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("MACH FILTER DISABLE/ENABLE" + str, iValue);
        }
        /// <summary>
        /// Lazy per-sensor load with default 0.
        /// </summary>
        public int GetMachFilterDisableEnable(View.E_RANGE sensor)
        {
            int result = 0;

            if (b_Mach_filter_disable_enable[(int)sensor] == false)
            {
                string str = GetFileDataString(sensor);
                result = (int)mSettingsFile.GetSetting("MACH FILTER DISABLE/ENABLE" + str, 0);
                Mach_filter_disable_enable[(int)sensor] = result;
                b_Mach_filter_disable_enable[(int)sensor] = true;
            }

            result = Mach_filter_disable_enable[(int)sensor];

            return result;
        }
        /// <summary>
        /// Stored as given. Only a differing value is queued for saving.
        /// </summary>
        public void SetMachFilterTimeConstant(View.E_RANGE sensor, double dValue)
        {
            if (Mach_filter_time_constant[(int)sensor] != dValue)
            {
                Mach_filter_time_constant[(int)sensor] = dValue;
                XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveMachFilterTimeConstant), sensor, dValue);
                DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);
                b_Mach_filter_time_constant[(int)sensor] = true;
            }
        }
        /// <summary>
        /// Saved under the per-sensor "MACH FILTER TIME CONSTANT" key.
        /// </summary>
        private void SaveMachFilterTimeConstant(object sensor, object object2)
        {
            string str = GetFileDataString((View.E_RANGE)sensor);
            double dValue = System.Convert.ToDouble(object2);
            mSettingsFile.SaveSetting("MACH FILTER TIME CONSTANT" + str, dValue);
        }
        /// <summary>
        /// Default 2 on first load.
        /// </summary>
        public double GetMachFilterTimeConstant(View.E_RANGE sensor)
        {
            double result = 0;

            if (b_Mach_filter_time_constant[(int)sensor] == false)
            {
                string str = GetFileDataString(sensor);
                result = (double)mSettingsFile.GetSetting("MACH FILTER TIME CONSTANT" + str, (double)2);
                Mach_filter_time_constant[(int)sensor] = result;
                b_Mach_filter_time_constant[(int)sensor] = true;
            }
            result = Mach_filter_time_constant[(int)sensor];
            return result;
        }
        /// <summary>
        /// The band is stored unconverted, like the other three filter bands.
        /// </summary>
        public void SetMachFilterBand(View.E_RANGE sensor, double dValue)
        {
            double d = dValue;
            if (Mach_filter_band[(int)sensor] != d)
            {
                Mach_filter_band[(int)sensor] = d;
                XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveMachFilterBand), sensor, d);
                DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);
                b_Mach_filter_band[(int)sensor] = true;
            }
        }
        /// <summary>
        /// Saved under the per-sensor "MACH FILTER BAND" key.
        /// </summary>
        private void SaveMachFilterBand(object sensor, object object2)
        {
            string str = GetFileDataString((View.E_RANGE)sensor);
            double dValue = System.Convert.ToDouble(object2);
            mSettingsFile.SaveSetting("MACH FILTER BAND" + str, dValue);
        }
        /// <summary>
        /// Default 0.020 on first load, returned without conversion.
        /// </summary>
        public double GetMachFilterBand(View.E_RANGE sensor)
        {
            double result = 0;
            string str;

            if (b_Mach_filter_band[(int)sensor] == false)
            {
                str = GetFileDataString(sensor);
                result = (double)mSettingsFile.GetSetting("MACH FILTER BAND" + str, (double)0.020);
                Mach_filter_band[(int)sensor] = result;
                b_Mach_filter_band[(int)sensor] = true;
            }

            result = Mach_filter_band[(int)sensor];

            double retval = result;

            return retval;
        }
        /// <summary>
        /// Single, not per-sensor, setting holding an E_FUNCTION_AREA value. A change also restarts
        /// the display and comparison work shown below.
        /// </summary>
        public void SetFunctionAreaCondition(E_FUNCTION_AREA eValue)
        {
            if (FunctionAreaCondition != eValue)
            {
                FunctionAreaCondition = eValue;
                // When the view exists, the six calls run in this order: labels cleared, the new
                // status displayed, the units label tag set, the comparison restarted through
                // MyInstrument.mProcess, icons refreshed, and function-area updates started.
                // StartCompare is inside this block, so it does not run when mTaskView is null,
                // though the value is still saved.
                if (DPI.Program.mMainView.mTaskView != null)
                {
                    DPI.Program.mMainView.mTaskView.ClearFunctionAreaLabels();
                    DPI.Program.mMainView.mTaskView.DisplayStatus(eValue);
                    DPI.Program.mMainView.mTaskView.SetUnitsLabelTag();
                    DPI.Program.MyInstrument.mProcess.StartCompare();
                    DPI.Program.mMainView.mTaskView.ProcessIconUpdate();
                    DPI.Program.mMainView.mTaskView.StartFunctionAreaUpdates();
                }
                // The enum is boxed with a null sensor because this setting has one value.
                XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveFunctionAreaCondition), null, eValue);
                DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);
                bFunctionAreaCondition = true;
            }
        }
        /// <summary>
        /// Convert.ToInt32 turns the boxed E_FUNCTION_AREA into its underlying integer. The file
        /// therefore holds a number under the key "PEAK CONDITION", not the enum name.
        /// </summary>
        private void SaveFunctionAreaCondition(object sensor, object object2)
        {
            int iValue = System.Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("PEAK CONDITION", iValue);
        }
        /// <summary>
        /// MAX_MIN is only a placeholder. It is always replaced by the cached field before
        /// returning.
        /// </summary>
        public E_FUNCTION_AREA GetFunctionAreaCondition()
        {
            E_FUNCTION_AREA result = E_FUNCTION_AREA.MAX_MIN;

            if (bFunctionAreaCondition == false)
            {
                // The default passed is 0, which becomes whichever member has value 0. A stored
                // integer is cast without a range check, so a number matching no member still
                // becomes an E_FUNCTION_AREA value.
                result = (E_FUNCTION_AREA)mSettingsFile.GetSetting("PEAK CONDITION", 0);
                FunctionAreaCondition = result;
                bFunctionAreaCondition = true;
            }
            result = FunctionAreaCondition;
            return result;
        }
    }
}
