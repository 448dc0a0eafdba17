/*
 * Keeps the instrument's stored settings and live state. Settings live in two FileData stores: one
 * holds the user settings and the other the unit's own data. Most values are held in memory beside
 * a bool that records whether that copy has been loaded. SetAreaOfUse shows the write pattern: it
 * updates the memory copy at once and queues the file write on the shared XML write queue.
 * Per-range settings skip the memory copy and go to the settings file on every call. Their keys
 * carry a range suffix, and pressures are converted between base and current units. The clock is
 * kept as an offset from host time, and the text helpers read any unparsable input as zero.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;

using DPI.Classes;
using DPI.View;
using Maths.Units;
using static DPI.Process.Calculations.Barometer;

namespace Instrument
{
    /// <summary>
    /// The state of the instrument: the two settings files, the cached copy of each setting with
    /// its loaded flag (cleared by ClearBools), the live readings and the modules it owns.
    /// </summary>
    public partial class DInstrument
    {
        #region Nested types

        /// <summary>
        /// The first member is 0, and the other two take 1 and 2 from their order.
        /// </summary>
        public enum E_PERCENTAGE_TYPE
        {
            PERCENTAGE_OFF = 0,
            PERCENTAGE_FS,
            PERCENTAGE_SPAN
        }

        /// <summary>
        /// Status area condition values with a meaning of their own for the range rules.
        /// </summary>
        public enum E_STATUS_RANGE
        {
            /// <summary>
            /// The value is taken from E_STATUS_AREA.SECOND_RANGE, so both compare equal once cast
            /// to int, and changing that member also moves COMPARE.
            /// </summary>
            COMPARE = (int)E_STATUS_AREA.SECOND_RANGE
        }

        /// <summary>
        /// Filled by GetVolumeEstimate and saved by SetVolumeEstimate as two separate keys.
        /// estimated_fixed holds a DPI.Constants.VolEstEnabled value as an int, and volume reads as
        /// 1.0 when nothing has been saved.
        /// </summary>
        public struct VOLUME_ESTIMATE_STRUCT
        {
            public int estimated_fixed;
            public double volume;
        }

        #endregion

        #region Files

        // Settings file: every user setting. Config file: what belongs to this unit (area of use,
        // accuracy, options, serial number, MAC address, clock).
        const string FileNameInstrumentSettings = "Instrument Settings";
        const string FileNameInstrumentConfig = "Instrument Config";
        const string Settings = "Settings";

        /// <summary>
        /// mSettingsFile takes every per-range key below and the volume, RS232 and test program
        /// entries. mConfigFile takes the area of use and the clock offset.
        /// </summary>
        FileData mSettingsFile;
        FileData mConfigFile;

        /// <summary>
        /// True until the first SettingsFileInitialise, which keeps the power-up copy of the
        /// settings.
        /// </summary>
        bool FirstPU;

        /// <summary>
        /// Scrambles the PINs in the settings file; applying it twice gives the PIN back.
        /// </summary>
        const int PRIME_NUMBER = 7919;

        #endregion

        #region Modules and options

        public Controller mController = new Controller();
        public SCM mSCM = new SCM();

        // Set from the soft options and the barometer check at start-up.
        public bool LeakTestTaskEnabled;
        public bool SwitchTestTaskEnabled;
        public bool AeronauticalTaskEnabled;
        public bool AeronauticalMilitaryTaskEnabled;
        public bool AirfieldTaskEnabled;
        public bool EthernetEnabled;
        bool bSwitchTestTaskEnabled;

        #endregion

        #region Live readings

        double BasePressureReading;
        double BaseSecondaryReading;
        double BaseTertiaryReading;
        double dBarometerReading;
        double dProcessedPressureReading;
        double dProcessedPs;
        double dProcessedPt;
        double dProcessedQc;
        double dAlt;
        double dCas;
        double dMach;
        double dRoc;
        double dRtCas;
        double dRtMach;
        double dFractionOfSecond;
        double head_correction;
        bool PerformingZero;
        bool ZeroMsgBoxRequired;

        // Aeronautical display limits, in aeronautical units; the task view sets them from the
        // sensors fitted (civil limits until then).
        double dAltitudeRange = 55000.0;
        double dAirspeedRange = 650.0;
        double dMachRange = 4.0;
        /// <summary>
        /// The negative limits are signed values, so -1.0 is the lowest Mach shown, not a
        /// magnitude.
        /// </summary>
        double dNegMachRange = -1.0;

        /// <summary>
        /// These properties pass values straight through with no range check. A new value takes
        /// effect at the next read and is not written to any file.
        /// </summary>
        public double DkBarometerReading
        {
            get { return dBarometerReading; }
            set { dBarometerReading = value; }
        }

        public double DkAltitudeRange
        {
            get { return dAltitudeRange; }
            set { dAltitudeRange = value; }
        }

        public double DkNegAltitudeRange
        {
            get { return dNegAltitudeRange; }
            set { dNegAltitudeRange = value; }
        }

        public double DkAirspeedRange
        {
            get { return dAirspeedRange; }
            set { dAirspeedRange = value; }
        }

        public double DkNegAirspeedRange
        {
            get { return dNegAirspeedRange; }
            set { dNegAirspeedRange = value; }
        }

        public double DKMachRange
        {
            get { return dMachRange; }
            set { dMachRange = value; }
        }

        public double DKNegMachRange
        {
            get { return dNegMachRange; }
            set { dNegMachRange = value; }
        }

        /// <summary>
        /// The altitude datum in base units.
        /// </summary>
        public double DkAltitudeDatumValue
        {
            // Read-only; each get calls GetAltitudeDatumValue again, and the property keeps no
            // copy of its own.
            get { return GetAltitudeDatumValue(true); }
        }

        /// <summary>
        /// Loaded by GetKeyClickOffOn; 1 means key clicks are on.
        /// </summary>
        int key_click_off_on = 1;
        /// <summary>
        /// Setting this property changes only the field; nothing is saved to the settings file.
        /// </summary>
        public int DkKeyClickOffOn
        {
            get { return key_click_off_on; }
            set { key_click_off_on = value; }
        }

        public int DkCANBusProtocol
        {
            // Computed on every read by casting GetCANBusProtocol's enum result to int.
            get { return (int)GetCANBusProtocol(); }
        }

        #endregion

        #region Cached settings

        // Config file
        bool b_area_of_use;
        /// <summary>
        /// Each value is paired with a b_ or b flag. False means the memory copy is not loaded, so
        /// the getter reads the file. A setter writes when the value differs or the flag is still
        /// false, as SetAreaOfUse does.
        /// </summary>
        int area_of_use;
        bool b_instrument_accuracy;
        int instrument_accuracy;
        bool b_number_of_soft_options_fitted;
        uint number_of_soft_options_fitted;
        bool b_ui_serial_number;
        uint ui_serial_number;
        bool b_mac_address;
        string mac_address;

        // Units
        bool bMainPressureUnit;
        int iMainPressureUnit;
        bool bStatusPressureUnit;
        int iStatusPressureUnit;
        bool bFunctionPressureUnit;
        int iFunctionPressureUnit;
        bool bAeroPressureUnit;
        int iAeroPressureUnit;
        bool bAltitudeUnit;
        int iAltitudeUnit;
        bool bAirspeedUnit;
        int iAirspeedUnit;
        bool b_user_def_unit_name1;
        string user_def_unit_name1;
        bool b_user_def_unit_conv1;
        double user_def_unit_conv1;
        bool b_user_def_unit_name2;
        string user_def_unit_name2;
        bool b_user_def_unit_conv2;
        double user_def_unit_conv2;
        bool b_user_def_unit_name3;
        string user_def_unit_name3;
        bool b_user_def_unit_conv3;
        double user_def_unit_conv3;
        bool b_user_def_unit_name4;
        string user_def_unit_name4;
        bool b_user_def_unit_conv4;
        double user_def_unit_conv4;

        // Barometer and airfield
        bool bBarometricMode;
        eBarometricMode iBarometricMode;
        bool bBarometerTempUnit;
        DPI.MeasureSetup.BarometerTempUnitsParameters.eBarometetTemp iBarometerTempUnit;
        bool bBarometerHeightUnit;
        DAltitudeUnits.eAltitudeUnits iBarometerHeightUnit;
        bool bAirfieldUnit;
        bool bAirfieldAeroUnit;
        int iAirfieldAeroUnit;
        bool b_QfeTemperature;
        double QfeTemperature;
        bool b_QffTemperature;
        double QffTemperature;
        bool b_QFFHeight;
        double QFFHeight;
        bool b_QNHHeight;
        double QNHHeight;
        bool bMainAirfieldMode;
        E_AIRFIELD_MODE eMainAirfieldMode;
        bool bStatusAirfieldMode;
        E_AIRFIELD_MODE eStatusAirfieldMode;
        bool bPeakAirfieldMode;
        E_AIRFIELD_MODE ePeakAirfieldMode;
        bool bMainAeronauticalMode;
        E_AERONAUTICAL_MODE eMainAeronauticalMode;
        bool bStatusAeronauticalMode;
        E_AERONAUTICAL_MODE eStatusAeronauticalMode;
        bool bPeakAeronauticalMode;
        E_AERONAUTICAL_MODE ePeakAeronauticalMode;

        // Barograph and graph
        bool bBarographPeriod;
        int iBarographPeriod;
        bool b_barograph_interval;
        bool b_BarographRange;
        int BarographRange;
        bool b_graph_scale;
        int graph_scale;
        bool b_GraphTask;
        bool b_high_Aero_graph_user_scale;
        double high_Aero_graph_user_scale;
        bool b_low_Aero_graph_user_scale;
        double low_Aero_graph_user_scale;

        // Task and ranges
        bool b_task;
        int task;
        bool b_range;
        int set_range;
        bool b_StatusRange;
        int StatusRange;
        bool b_PeakRange;
        int PeakRange;
        bool b_AltitudeRange;
        int AltitudeRange;
        bool b_AirspeedRange;
        int AirspeedRange;
        bool b_MachRange;
        int MachRange;
        bool b_range_compare_condition;
        int range_compare_condition;
        bool b_range_compare_limit;
        double range_compare_limit;
        /// <summary>
        /// In these pairs the flag has the Read suffix and the cached value is itself a bool.
        /// </summary>
        bool bIdosAvail1Read;
        bool bIdosAvail1;
        bool bIdosAvail2Read;
        bool bIdosAvail2;
        bool bIdosAvail3Read;
        bool bIdosAvail3;
        bool bSpiAvail1Read;
        bool bSpiAvail1;
        bool bSpiAvail2Read;
        bool bSpiAvail2;
        bool bSpiAvail3Read;
        bool bSpiAvail3;

        // Display and process
        bool b_number_of_digits;
        int number_of_digits;
        bool bFunctionAreaCondition;
        E_FUNCTION_AREA FunctionAreaCondition;
        bool b_status_area_condition;
        uint status_area_condition;
        bool b_display_state_condition;
        bool b_Avg_TimeConstant;
        uint Avg_TimeConstant;
        bool b_Pressure_Rate;
        uint Pressure_Rate;
        bool b_AltitudeDatum_off_on;
        bool b_AltitudeDatum_value;
        double AltitudeDatum_value;
        bool b_head_corr_global_state;
        int head_corr_global_state;
        bool b_corr_local_gravity;
        double corr_local_gravity;

        // Audio, backlight, calibration reminder
        bool b_audio_volume;
        uint audio_volume;
        bool b_backlight_brightness;
        uint backlight_brightness;
        bool b_backlight_interval;
        bool b_backlight_condition;
        uint backlight_condition;
        bool b_calibration_period;
        uint calibration_period;
        bool b_due_reminder;
        uint due_reminder;
        bool b_due_reminder_enable;
        int due_reminder_enable;

        // Communications
        bool b_ieee488_protocol;
        int ieee488_protocol;
        bool b_ieee488_address;
        uint ieee488_address;
        bool b_ieee488_terminator;
        int ieee488_terminator;
        bool b_ieee488_checksum;
        int ieee488_checksum;
        bool b_ieee488_pseudohashtag;
        int ieee488_pseudohashtag;
        bool b_rs232_protocol;
        int rs232_protocol;
        bool b_rs232_baud_rate;
        int rs232_baud_rate;
        bool b_rs232_parity;
        int rs232_parity;
        bool b_rs232_data_bits;
        int rs232_data_bits;
        bool b_rs232_stop_bits;
        int rs232_stop_bits;
        bool b_rs232_flow_control;
        int rs232_flow_control;
        bool b_rs232_terminator;
        int rs232_terminator;
        bool b_rs232_checksum;
        int rs232_checksum;
        bool b_rs232_pseudohashtag;
        int rs232_pseudohashtag;
        bool b_usb_protocol;
        int usb_protocol;
        bool b_usb_mode;
        int usb_mode;
        bool b_usb_terminator;
        int usb_terminator;
        bool b_usb_checksum;
        int usb_checksum;
        bool b_usb_pseudohashtag;
        int usb_pseudohashtag;
        bool b_ethernet_protocol;
        int ethernet_protocol;
        bool b_ethernet_terminator;
        int ethernet_terminator;
        bool b_ethernet_access_control;
        int ethernet_access_control;
        bool b_ethernet_control_ip;
        string ethernet_control_ip;
        bool b_ethernet_web_password;
        string ethernet_web_password;
        bool b_show_lan_status;
        int show_lan_status;
        bool b_ethernet_pseudohashtag;
        int ethernet_pseudohashtag;
        bool b_canbus_protocol;
        int canbus_protocol;

        // Supervisor
        bool b_debug_off_on;
        int debug_off_on;
        bool b_instrument_alias_name;
        string instrument_alias_name;
        bool b_language;
        int language;
        bool b_lock_tasks_basic;
        int lock_tasks_basic;
        bool b_lock_tasks_leak_test;
        int lock_tasks_leak_test;
        bool b_lock_tasks_switch_test;
        int lock_tasks_switch_test;
        bool b_lock_tasks_air_field;
        int lock_tasks_air_field;
        bool b_lock_tasks_aeronautical;
        int lock_tasks_aeronautical;
        bool b_lock_tasks_air_speed_leak_test;
        int lock_tasks_air_speed_leak_test;
        bool b_lock_tasks_altitude_leak_test;
        int lock_tasks_altitude_leak_test;
        bool b_user_cal_pin;
        string user_cal_pin;
        bool b_user_sup_pin;
        string user_sup_pin;
        bool b_software_version_number;
        string software_version_number;
        bool b_software_dk_number;
        string software_dk_number;

        // Switch test
        bool b_swt_input;
        bool b_swt_start_debounce_time;
        uint swt_start_debounce_time;

        #endregion

        #region Global settings

        /// <summary>
        /// Run at power-up once the sensors have had time to connect, and again at each task or
        /// aeronautical range change. At power-up the settings the hardware keeps are applied;
        /// every time, the process filters restart so no history of the previous task or range
        /// carries over.
        /// </summary>
        public void GlobalSettingsInitialise(E_INITIALISE eInitialise)
        {
            if (eInitialise == E_INITIALISE.POWER_UP)
            {
                // Both calls run only at power-up. GetAudioVolume's result goes straight into
                // SetVolume, so the stored level reaches the hardware without a separate load
                // step.
                GetKeyClickOffOn();
                SetVolume(GetAudioVolume());
            }
            // The pressure, altitude and airspeed filters are reset for every eInitialise value,
            // not only at power-up.
            mProcess.mFilter.ResetFilter();
            mProcess.mAltitudeFilter.ResetFilter();
            mProcess.mAirspeedFilter.ResetFilter();
        }

        /// <summary>
        /// After the settings file is reloaded the serial port is set up again and the parsers
        /// restart, so each port takes up the settings and protocol now stored for it.
        /// </summary>
        public void CommsSettingReInitialise()
        {
            // The serial object may be absent, in which case only the parsers restart.
            if (DPI.Program.mSerial != null)
            {
                DPI.Program.mSerial.Initialise();
            }
            // Every parser is stopped before any is started again, so each restarts with the
            // protocol now stored for its port.
            DPI.Program.apParsers.stopParsers();
            DPI.Program.apParsers.startParsers();
        }

        public void SetAreaOfUse(E_AREA_OF_USE value)
        {
            int local_value = (int)value;
            // The !b_area_of_use test makes the first set after the flags are cleared always
            // write. It writes even when the old field already matches, such as the default 0
            // against an enum value of 0.
            if (area_of_use != local_value || !b_area_of_use)
            {
                area_of_use = local_value;
                // The value is boxed into the args with a null first argument, and SaveAreaOfUse
                // is the callback. The memory copy changes at once, but the file is written later,
                // when the queue runs the callback.
                XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveAreaOfUse), null, local_value);
                DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);
                // The flag is set only after queuing, so later reads use this value rather than
                // reloading a file that may not be written yet.
                b_area_of_use = true;
            }
        }

        private void SaveAreaOfUse(object sensor, object object2)
        {
            // object2 is the boxed int queued by SetAreaOfUse. Convert.ToInt32 turns it back into
            // an int before it is stored in the config file.
            mConfigFile.SaveSetting("SELECTED AREA OF USE", Convert.ToInt32(object2));
        }

        /// <summary>
        /// Day first everywhere except North America.
        /// </summary>
        public string GetDateFormat()
        {
            // Both are .NET custom format strings with a two-digit year. Every area other than
            // North America takes the second pattern.
            if (GetAreaOfUse() == E_AREA_OF_USE.AREA_NORTH_AMERICA)
            {
                return "MM/dd/yy";
            }
            return "dd/MM/yy";
        }

        public int GetPressureUnit()
        {
            // Returns the main display unit; the status, function and aero units are kept apart
            // from it.
            return GetMainPressureUnit();
        }

        #endregion

        #region Clock

        // The host clock is never set. The instrument clock is the host clock plus this offset,
        // kept in the config file so that it survives a restart.
        bool b_clock_offset;
        TimeSpan clock_offset;

        TimeSpan GetClockOffset()
        {
            // Loaded once on first use. A missing entry gives 0 ticks, so the instrument shows the
            // host time unchanged.
            if (!b_clock_offset)
            {
                // The offset is stored as ticks, each one a tenth of a microsecond. An instrument
                // set 90 minutes ahead of the host stores 90 × 60 × 10,000,000 = 54,000,000,000.
                clock_offset = new TimeSpan((long)mConfigFile.GetSetting(FileData.sDateAndTime, 0L));
                b_clock_offset = true;
            }
            return clock_offset;
        }

        public void GetTimeAndDate(ref SYSTEMTIME tTime)
        {
            // The offset is added to the host's local time on every call, so the instrument clock
            // keeps running with the host clock.
            DateTime dtNow = DateTime.Now + GetClockOffset();
            tTime.wYear = (ushort)dtNow.Year;
            tTime.wMonth = (ushort)dtNow.Month;
            // DayOfWeek numbers Sunday as 0, which matches SYSTEMTIME, so the cast needs no
            // mapping.
            tTime.wDayOfWeek = (ushort)dtNow.DayOfWeek;
            tTime.wDay = (ushort)dtNow.Day;
            tTime.wHour = (ushort)dtNow.Hour;
            tTime.wMinute = (ushort)dtNow.Minute;
            tTime.wSecond = (ushort)dtNow.Second;
            tTime.wMilliseconds = (ushort)dtNow.Millisecond;
        }

        /// <summary>
        /// The day of week is ignored. A date or time that does not exist leaves the clock as it
        /// was, as setting the system time does on the device.
        /// </summary>
        public void SetTimeAndDate(ref SYSTEMTIME tTime)
        {
            DateTime dtNew;
            try
            {
                // The DateTime constructor throws for parts out of range, such as month 13, hour
                // 24, or day 30 in February. wDayOfWeek is not passed, so a wrong day of week is
                // not checked.
                dtNew = new DateTime(tTime.wYear, tTime.wMonth, tTime.wDay, tTime.wHour, tTime.wMinute, tTime.wSecond, tTime.wMilliseconds);
            }
            catch (ArgumentOutOfRangeException)
            {
                // The offset and the config file are left as they were.
                return;
            }
            // The offset is measured from the host time at this moment. Setting a time one hour
            // after host now gives +1 hour, and GetTimeAndDate adds it back on each read.
            clock_offset = dtNew - DateTime.Now;
            b_clock_offset = true;
            // Written straight to the config file rather than through the XML write queue.
            // GetClockOffset reads it back after a restart.
            mConfigFile.SaveSetting(FileData.sDateAndTime, clock_offset.Ticks);
        }

        #endregion

        #region Volume and conversions

        /// <summary>
        /// Platform-invoke declarations for the waveOut volume calls in the Windows CE core system
        /// library.
        /// </summary>
        [DllImport("coredll.dll")]
        private static extern int waveOutSetVolume(IntPtr hwo, uint dwVolume);

        [DllImport("coredll.dll")]
        private static extern int waveOutGetVolume(IntPtr hwo, out uint pdwVolume);

        // Text from files and entry fields: a value that does not parse reads as 0 (false).
        public static double ToDouble(string s)
        {
            double d;
            // The TryParse result is ignored: on failure d is left 0. Float allows a sign, a
            // decimal point and an exponent, but not thousands separators. The decimal mark
            // follows the device culture, so in a culture using a comma "1,5" gives 1.5, while in
            // one using a point it gives 0.
            double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out d);
            return d;
        }

        public static int ToInt32(string s)
        {
            int i;
            // Integer accepts only surrounding spaces and a leading sign. "12.0" and "3000000000",
            // which overflows int, both give 0.
            int.TryParse(s, NumberStyles.Integer, CultureInfo.CurrentCulture, out i);
            return i;
        }

        public static ushort ToUInt16(string s)
        {
            ushort u;
            // Negative or too-large text gives 0: "-1" and "70000" both read as 0.
            ushort.TryParse(s, NumberStyles.Integer, CultureInfo.CurrentCulture, out u);
            return u;
        }

        public static ulong ToUInt64(string s)
        {
            ulong u;
            // As with ToUInt16, a sign of minus or a value past ulong.MaxValue gives 0.
            ulong.TryParse(s, NumberStyles.Integer, CultureInfo.CurrentCulture, out u);
            return u;
        }

        /// <summary>
        /// "True"/"False" in any case, or a number where non-zero is true.
        /// </summary>
        public static bool ToBool(string s)
        {
            bool b;
            // Null stays null and fails the bool parse. The trim lets " true " parse, and the
            // parse ignores case.
            if (bool.TryParse(s == null ? null : s.Trim(), out b))
            {
                return b;
            }
            // Anything that is not a bool word goes through ToInt32. "2" is true, while "yes", ""
            // and null all give 0 and so false.
            return ToInt32(s) != 0;
        }

        #endregion

        #region Settings per range without a cache

        // The settings below are read only now and then, so they are read from and written to the
        // settings file on each call, with no cached copy to clear. Pressures are kept in base
        // units and given in the current units.

        T GetRangeSetting<T>(string sKey, E_RANGE eRange, T tDefault)
        {
            // The key is the name followed by the range's suffix, so each range keeps its own
            // entry. The (T) cast unboxes, so the stored object must already be a T. The default's
            // type sets T, which is why callers pass 10u or 3600u and not plain ints.
            return (T)mSettingsFile.GetSetting(sKey + GetFileDataString(eRange), tDefault);
        }

        void SaveRangeSetting(string sKey, E_RANGE eRange, object oValue)
        {
            mSettingsFile.SaveSetting(sKey + GetFileDataString(eRange), oValue);
        }

        double GetRangePressure(string sKey, E_RANGE eRange, double dBaseDefault)
        {
            // Both the stored value and the default are treated as base units and converted on the
            // way out. Full-scale defaults from PosFS therefore go through the same conversion.
            return ConvertFromBaseUnits(GetRangeSetting(sKey, eRange, dBaseDefault), false);
        }

        void SaveRangePressure(string sKey, E_RANGE eRange, double dValue)
        {
            // Converted back to base units before saving, so a value read in one unit and saved in
            // another is still stored the same way.
            SaveRangeSetting(sKey, eRange, ConvertToBaseUnits(dValue, false));
        }

        // Times are kept as seconds.
        SYSTEMTIME GetRangeTime(string sKey, E_RANGE eRange, uint uiDefault)
        {
            return ConvertULToTime(GetRangeSetting(sKey, eRange, uiDefault));
        }

        void SaveRangeTime(string sKey, E_RANGE eRange, SYSTEMTIME tTime)
        {
            // Cast to uint so the saved object has the type GetRangeTime unboxes with its uint
            // default.
            SaveRangeSetting(sKey, eRange, (uint)ConvertTimeToUL(tTime));
        }

        double PosFS(E_RANGE eRange)
        {
            // The full scale comes from the main view's range table, indexed by the enum value.
            // Defaults built on it follow the range fitted when they are read and are never
            // stored.
            return DPI.Program.mMainView.mRange[(int)eRange].GetPosFS();
        }

        double NegFS(E_RANGE eRange)
        {
            return DPI.Program.mMainView.mRange[(int)eRange].GetNegFS();
        }

        // Control mode: E_CONTROL_MODE value; the passive band is a percentage.
        public int GetControlMode(E_RANGE eRange)
        {
            // Returns 0 until a value has been saved for this range.
            return GetRangeSetting(FileData.iControlModeActivePassive, eRange, 0);
        }

        public double GetControlModePassiveBand(E_RANGE eRange)
        {
            // A percentage, so it is stored and returned without unit conversion. It defaults to
            // 1.0.
            return GetRangeSetting(FileData.dControlModePassiveBand, eRange, 1.0);
        }

        public void SetControlModePassiveBand(E_RANGE eRange, double dValue)
        {
            SaveRangeSetting(FileData.dControlModePassiveBand, eRange, dValue);
        }

        // Setpoint limits, off by default; the limits default to the full scale of the range.
        public int GetSetpointLimitEnable(E_RANGE eRange)
        {
            return GetRangeSetting(FileData.iSetpointLimitDisableEnable, eRange, 0);
        }

        public void SetSetpointLimitEnable(E_RANGE eRange, int iValue)
        {
            SaveRangeSetting(FileData.iSetpointLimitDisableEnable, eRange, iValue);
        }

        public double GetSetpointLimitUpper(E_RANGE eRange)
        {
            // PosFS is worked out as an argument on every call, even when a stored value exists,
            // so the main view's range table must be present.
            return GetRangePressure(FileData.dSetpointLimitUpper, eRange, PosFS(eRange));
        }

        public void SetSetpointLimitUpper(E_RANGE eRange, double dValue)
        {
            SaveRangePressure(FileData.dSetpointLimitUpper, eRange, dValue);
        }

        public double GetSetpointLimitLower(E_RANGE eRange)
        {
            // The lower limit defaults to the range's negative full scale, so with no stored
            // limits the whole range is allowed.
            return GetRangePressure(FileData.dSetpointLimitLower, eRange, NegFS(eRange));
        }

        public void SetSetpointLimitLower(E_RANGE eRange, double dValue)
        {
            SaveRangePressure(FileData.dSetpointLimitLower, eRange, dValue);
        }

        // Slew rate: 0 fast / 1 no overshoot, 0 maximum rate / 1 linear rate, 0 per second /
        // 1 per minute; the linear rate is per second.
        public void SetSlewRateFastOrNoOvershoot(E_RANGE eRange, int iValue)
        {
            SaveRangeSetting(FileData.iSlewRateFastNoOvershoot, eRange, iValue);
        }

        public void SetSlewRateMaxRateOrValue(E_RANGE eRange, int iValue)
        {
            SaveRangeSetting(FileData.iSlewRateMaxRateValue, eRange, iValue);
        }

        public void SetSlewRateLinear(E_RANGE eRange, double dValue)
        {
            // The linear rate goes through pressure conversion like a setpoint, so it is kept in
            // base units per second.
            SaveRangePressure(FileData.dSlewRateLinear, eRange, dValue);
        }

        public int GetSlewRateUnits(E_RANGE eRange)
        {
            // Literal keys work like the FileData constants and take the same range suffix.
            return GetRangeSetting("SLEW RATE UNITS", eRange, 0);
        }

        public void SetSlewRateUnits(E_RANGE eRange, int iValue)
        {
            SaveRangeSetting("SLEW RATE UNITS", eRange, iValue);
        }

        // Vent rate, per second, by default a tenth of full scale each second.
        public double GetVentSlewRate(E_RANGE eRange)
        {
            // The default is a tenth of full scale, taken in base units before conversion. A full
            // scale of 2000 gives 200 per second, then converted to the current unit.
            return GetRangePressure("VENT SLEW RATE", eRange, PosFS(eRange) * 0.1);
        }

        public void SetVentSlewRate(E_RANGE eRange, double dValue)
        {
            SaveRangePressure("VENT SLEW RATE", eRange, dValue);
        }

        public int GetVentRateUnits(E_RANGE eRange)
        {
            return GetRangeSetting("VENT RATE UNITS", eRange, 0);
        }

        public void SetVentRateUnits(E_RANGE eRange, int iValue)
        {
            SaveRangeSetting("VENT RATE UNITS", eRange, iValue);
        }

        // Power up: 0 normal, 1 regulate to the setpoint.
        public int GetPowerUpState(E_RANGE eRange)
        {
            return GetRangeSetting(FileData.iPowerUpNormalRegulator, eRange, 0);
        }

        public void SetPowerUpState(E_RANGE eRange, int iValue)
        {
            SaveRangeSetting(FileData.iPowerUpNormalRegulator, eRange, iValue);
        }

        public double GetPowerUpSetpoint(E_RANGE eRange)
        {
            // Defaults to 0.0, which converts to zero in any unit.
            return GetRangePressure(FileData.dPowerUpRegulatorSetpoint, eRange, 0.0);
        }

        public void SetPowerUpSetpoint(E_RANGE eRange, double dValue)
        {
            SaveRangePressure(FileData.dPowerUpRegulatorSetpoint, eRange, dValue);
        }

        // Zero: mode 0 auto, 1 manual, 2 timed, with the interval of the timed zero.
        public int GetZeroMode(E_RANGE eRange)
        {
            return GetRangeSetting(FileData.iZeroMode, eRange, 0);
        }

        public SYSTEMTIME GetZeroInterval(E_RANGE eRange)
        {
            // The interval is stored in seconds, so the 3600u default is one hour.
            return GetRangeTime(FileData.tTimedZeroInterval, eRange, 3600u);
        }

        public int GetZeroIsolationStatus(E_RANGE eRange)
        {
            return GetRangeSetting(FileData.iZeroIsolationStatus, eRange, 0);
        }

        public void SetZeroIsolationStatus(E_RANGE eRange, int iValue)
        {
            SaveRangeSetting(FileData.iZeroIsolationStatus, eRange, iValue);
        }

        // In limits: band in % of full scale and the time to stay in it.
        public double GetInLimitsValue(E_RANGE eRange)
        {
            // The band is a percentage, so there is no unit conversion. It defaults to 1.0.
            return GetRangeSetting(FileData.dInLimits, eRange, 1.0);
        }

        public void SetInLimitsValue(E_RANGE eRange, double dValue)
        {
            SaveRangeSetting(FileData.dInLimits, eRange, dValue);
        }

        public SYSTEMTIME GetInLimitsTimer(E_RANGE eRange)
        {
            // Defaults to 0 seconds, which needs no time in the band.
            return GetRangeTime(FileData.tInLimitsTime, eRange, 0u);
        }

        public void SetInLimitsTimer(E_RANGE eRange, SYSTEMTIME tTime)
        {
            SaveRangeTime(FileData.tInLimitsTime, eRange, tTime);
        }

        // Burst test: start, end and return setpoints with the rates to reach them.
        public double GetBTStartSetPoint(E_RANGE eRange)
        {
            return GetRangePressure("BT START SETPOINT", eRange, 0.0);
        }

        public void SetBTStartSetPoint(E_RANGE eRange, double dValue)
        {
            SaveRangePressure("BT START SETPOINT", eRange, dValue);
        }

        public double GetBTStartSlewRate(E_RANGE eRange)
        {
            // Same default as the vent rate: a tenth of positive full scale per second.
            return GetRangePressure("BT START SLEW RATE", eRange, PosFS(eRange) * 0.1);
        }

        public void SetBTStartSlewRate(E_RANGE eRange, double dValue)
        {
            SaveRangePressure("BT START SLEW RATE", eRange, dValue);
        }

        public double GetBTEndSetPoint(E_RANGE eRange)
        {
            // The end setpoint defaults to positive full scale and the start and return setpoints
            // to zero, so by default the test runs the whole positive range.
            return GetRangePressure("BT END SETPOINT", eRange, PosFS(eRange));
        }

        public void SetBTEndSetPoint(E_RANGE eRange, double dValue)
        {
            SaveRangePressure("BT END SETPOINT", eRange, dValue);
        }

        public double GetBTEndSlewRate(E_RANGE eRange)
        {
            return GetRangePressure("BT END SLEW RATE", eRange, PosFS(eRange) * 0.1);
        }

        public void SetBTEndSlewRate(E_RANGE eRange, double dValue)
        {
            SaveRangePressure("BT END SLEW RATE", eRange, dValue);
        }

        public double GetBTReturnSetPoint(E_RANGE eRange)
        {
            return GetRangePressure("BT RETURN SETPOINT", eRange, 0.0);
        }

        public void SetBTReturnSetPoint(E_RANGE eRange, double dValue)
        {
            SaveRangePressure("BT RETURN SETPOINT", eRange, dValue);
        }

        // Divider: the span between the targets is stepped in equal divisions.
        public double GetDividerHighTarget(E_RANGE eRange)
        {
            return GetRangePressure(FileData.dDividerHighTarget, eRange, PosFS(eRange));
        }

        public void SetDividerHighTarget(E_RANGE eRange, double dValue)
        {
            SaveRangePressure(FileData.dDividerHighTarget, eRange, dValue);
        }

        public double GetDividerLowTarget(E_RANGE eRange)
        {
            return GetRangePressure(FileData.dDividerLowTarget, eRange, 0.0);
        }

        public void SetDividerLowTarget(E_RANGE eRange, double dValue)
        {
            SaveRangePressure(FileData.dDividerLowTarget, eRange, dValue);
        }

        public uint GetDividerNumberOfDivisions(E_RANGE eRange)
        {
            // Ten divisions by default. With a low target of 0 and a high target of 100, each step
            // is 10.
            return GetRangeSetting(FileData.iDividerNumberOfDivisions, eRange, 10u);
        }

        public void SetDividerNumberOfDivisions(E_RANGE eRange, uint uiValue)
        {
            SaveRangeSetting(FileData.iDividerNumberOfDivisions, eRange, uiValue);
        }

        // Switch test cycle between two setpoints.
        public double GetSWTTestSetPoint1(E_RANGE eRange)
        {
            return GetRangePressure(FileData.dSWTTestSetPoint1, eRange, 0.0);
        }

        public void SetSWTTestSetPoint1(E_RANGE eRange, double dValue)
        {
            SaveRangePressure(FileData.dSWTTestSetPoint1, eRange, dValue);
        }

        public double GetSWTTestSetPoint2(E_RANGE eRange)
        {
            // The two setpoints default to zero and positive full scale, so by default the cycle
            // covers the whole positive range.
            return GetRangePressure(FileData.dSWTTestSetPoint2, eRange, PosFS(eRange));
        }

        public void SetSWTTestSetPoint2(E_RANGE eRange, double dValue)
        {
            SaveRangePressure(FileData.dSWTTestSetPoint2, eRange, dValue);
        }

        public double GetSWTTestSlewRate(E_RANGE eRange)
        {
            return GetRangePressure(FileData.dSWTTestSlewRate, eRange, PosFS(eRange) * 0.1);
        }

        public void SetSWTTestSlewRate(E_RANGE eRange, double dValue)
        {
            SaveRangePressure(FileData.dSWTTestSlewRate, eRange, dValue);
        }

        public SYSTEMTIME GetSWTTestDwellTime(E_RANGE eRange)
        {
            return GetRangeTime(FileData.tSWTTestDwellTime, eRange, 0u);
        }

        public void SetSWTTestDwellTime(E_RANGE eRange, SYSTEMTIME tTime)
        {
            SaveRangeTime(FileData.tSWTTestDwellTime, eRange, tTime);
        }

        public uint GetSWTTestRepeat(E_RANGE eRange)
        {
            // Stored as uint, so the default is 1u to match the unboxing cast.
            return GetRangeSetting(FileData.iSWTTestRepeat, eRange, 1u);
        }

        public void SetSWTTestRepeat(E_RANGE eRange, uint uiValue)
        {
            SaveRangeSetting(FileData.iSWTTestRepeat, eRange, uiValue);
        }

        public int GetSWTTestAutoReverse(E_RANGE eRange)
        {
            return GetRangeSetting("SWT AUTO REVERSE", eRange, 0);
        }

        public void SetSWTTestAutoReverse(E_RANGE eRange, int iValue)
        {
            SaveRangeSetting("SWT AUTO REVERSE", eRange, iValue);
        }

        public void SetSWTEndControl(E_RANGE eRange, int iValue)
        {
            SaveRangeSetting(FileData.iSWTEndControl, eRange, iValue);
        }

        #endregion

        #region Other settings without a cache

        public VOLUME_ESTIMATE_STRUCT GetVolumeEstimate()
        {
            VOLUME_ESTIMATE_STRUCT estimate;
            // The default enum value is cast to int, so the stored object and the (int) cast
            // agree.
            estimate.estimated_fixed = (int)mSettingsFile.GetSetting("VOLUME ESTIMATED/FIXED", (int)DPI.Constants.VolEstEnabled.ESTIMATED);
            // A volume of 1.0 is returned when none has been saved.
            estimate.volume = (double)mSettingsFile.GetSetting("VOLUME", 1.0);
            return estimate;
        }

        public void SetVolumeEstimate(VOLUME_ESTIMATE_STRUCT estimate)
        {
            // The two keys are saved one after the other, straight to the settings file and not
            // through the XML write queue.
            mSettingsFile.SaveSetting("VOLUME ESTIMATED/FIXED", estimate.estimated_fixed);
            mSettingsFile.SaveSetting("VOLUME", estimate.volume);
        }

        /// <summary>
        /// Control mode (E_CONTROL_MODE) of one switch contact.
        /// </summary>
        public void SetVfcControlModeAPG(int vfc_contact, int iMode)
        {
            // Each contact has its own key, made from the constant plus " C" and the contact
            // number; contact 2 ends in " C2".
            mSettingsFile.SaveSetting(FileData.iVfcControlMode + " C" + vfc_contact.ToString(), iMode);
        }

        /// <summary>
        /// 0 gives seven-character readings, 1 eight.
        /// </summary>
        public int GetRS232StringLength()
        {
            // Returns 0, the seven-character form, until a value is saved.
            return (int)mSettingsFile.GetSetting("RS232 STRING LENGTH", 0);
        }

        public void SetRS232StringLength(int iValue)
        {
            mSettingsFile.SaveSetting("RS232 STRING LENGTH", iValue);
        }

        /// <summary>
        /// The test program last chosen, a file name in the test programs folder.
        /// </summary>
        public string GetTestProgramFilename()
        {
            // Gives an empty string when no program has been chosen.
            return (string)mSettingsFile.GetSetting(FileData.sTestProgramFilename, string.Empty);
        }

        public void SetTestProgramFilename(string sValue)
        {
            // The name is saved exactly as given, with no check that the file exists.
            mSettingsFile.SaveSetting(FileData.sTestProgramFilename, sValue);
        }

        #endregion
    }
}
