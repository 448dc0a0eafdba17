/*
 * Keeps a program's settings as key/value text pairs in an in-memory table that is mirrored to one
 * XML file. The constructor builds the two-column table, loads the file if it exists, and falls
 * back to a fixed backup copy when the load fails. SaveSetting updates or adds a row and rewrites
 * the whole file on every call. GetSetting looks a key up and turns its text back into a typed
 * value, with the type taken from the default passed in. Both share one lock object per instance,
 * and CheckValidFilename separately vets user-entered names and reports bad ones through a message
 * box.
 */
using System;
using System.Data;
using System.IO;

using System.Threading;
using Utils.MessageBoxExLib;

using DPI.Task.Aeronautical;
using DPI.View;
using DPI.Process.Calculations;
using DPI.MeasureSetup;
using Maths.Units;

namespace DPI.Classes
{
    /// <summary>
    /// One instance owns one settings file; the table dt is the working copy, and the file on disk
    /// is only ever rewritten from it, never merged with it.
    /// </summary>
    public class FileData
    {
        #region Constants used in FileData

        /// <summary>
        /// Every constant here is only the text stored in the Key column. The prefix letter does
        /// not affect storage: all values are kept as strings, and GetSetting chooses how to parse
        /// them from the type of the default it is given.
        /// </summary>
        public const string iInstrumentType = "INSTRUMENT TYPE";
        public const string sSoftwareVersionNumber = "SOFTWARE VERSION NUMBER";
        public const string sSoftwareDKNumber = "SOFTWARE DK NUMBER";
        public const string sHardwareVersionNumber = "HARDWARE VERSION NUMBER";
        public const string iNumberOfSoftOptionsFitted = "NUMBER OF SOFT OPTIONS FITTED";
        public const string iDisplayStateCondition = "DISPLAY STATE";
        public const string tTimedZeroInterval = "TIMED ZERO INTERVAL";
        public const string iZeroMode = "ZERO SETUP";
        public const string iZeroIsolationStatus = "ZERO ISOLATION STATUS";
        public const string iPeakState = "PEAK STATE";
        public const string iRange = "RANGE";
        public const string iBarographRange = "BAROGRAPH RANGE";
        public const string iStatusRange = "STATUS_RANGE";
        public const string iPeakRange = "PEAK_RANGE";
        public const string iAltitudeRange = "ALTITUDE_RANGE";
        public const string iAirspeedRange = "AIRSPEED_RANGE";
        public const string iMachRange = "MACH_RANGE";
        public const string iScpiRange = "SCPI_RANGE";
        public const string iAOInputP1P2Range = "AO INPUT P1_P2 RANGE";
        public const string iAOInputPressureRange = "AO INPUT PRESSURE RANGE";
        public const string iAOPressureRange = "AO PRESSURE RANGE";
        public const string iAORange = "AO RANGE";
        public const string dAOTopSpan = "AO TOP SPAN";
        public const string dAOBottomSpan = "AO BOTTOM SPAN";
        public const string iAOUpdateRate = "AO UPDATE RATE";
        public const string iContactCondition = "CONTACT CONDITION";
        public const string iVfcRange = "VFC RANGE";
        public const string iVfcControlMode = "VFC CONTROL MODE";
        public const string iVfcTask = "VFC TASK";
        public const string iVfcPercentageOffFSSpan = "VFC PERCENTAGE CONDITION";
        public const string dVfcSetpointValue = "VFC SETPOINT VALUE";
        public const string iVfcSetpointCondition = "VFC SETPOINT CONDITION";
        public const string iVfcAnalogueOpRange = "VFC ANALOGUE OP RANGE";
        public const string tVfcFutureTime = "VFC FUTURE TIME";
        public const string tVfcFutureDate = "VFC FUTURE DATE";
        public const string iPercentageOffFSSpan = "PERCENTAGE OFF/FS/SPAN";
        public const string dPercentageTopSpan = "PERCENTAGE TOP SPAN";
        public const string dPercentageBottomSpan = "PERCENTAGE BOTTOM SPAN";
        public const string iPressureFilterDisableEnable = "PRESSURE FILTER DISABLE/ENABLE";
        public const string dPressureFilterTimeConstant = "PRESSURE FILTER TIME CONSTANT";
        public const string dPressureFilterBand = "PRESSURE FILTER BAND";
        public const string iAirspeedFilterDisableEnable = "AIRSPEED FILTER DISABLE/ENABLE";
        public const string dAirspeedFilterTimeConstant = "AIRSPEED FILTER TIME CONSTANT";
        public const string dAirspeedFilterBand = "AIRSPEED FILTER BAND";
        public const string iAltitudeFilterDisableEnable = "ALTITUDE FILTER DISABLE/ENABLE";
        public const string dAltitudeFilterTimeConstant = "ALTITUDE FILTER TIME CONSTANT";
        public const string dAltitudeFilterBand = "ALTITUDE FILTER BAND";
        public const string iMachFilterDisableEnable = "MACH FILTER DISABLE/ENABLE";
        public const string dMachFilterTimeConstant = "MACH FILTER TIME CONSTANT";
        public const string dMachFilterBand = "MACH FILTER BAND";
        public const string iBarometerMode = "BAROMETER MODE";
        public const string dBarometerTemperature = "BAROMETER TEMP";
        public const string dQfeTemperature = "QFE TEMP";
        public const string dQffTemperature = "QFF TEMP";
        public const string dQFEHeight = "QFE HEIGHT";
        public const string dQFFHeight = "QFF HEIGHT";
        public const string dQNHHeight = "QNH HEIGHT";
        public const string iBarometerTempUnit = "BAROMETER TEMP UNIT";
        public const string iBarometerHeightUnit = "BAROMETER HEIGHT UNIT";
        public const string iAirfieldUnit = "AIRFIELD UNIT";
        public const string iAirfieldAeroUnit = "AIRFIELD AERO UNIT";
        public const string iRangeCompareCondition = "RANGE COMPARE CONDITION";
        public const string dRangeCompareLimit = "RANGE COMPARE LIMIT";
        public const string iSCMFilterDisableEnable = "SCM FILTER DISABLE/ENABLE";
        public const string dSCMFilterTimeConstant = "SCM FILTER TIME CONSTANT";
        public const string dSCMFilterBand = "SCM FILTER BAND";
        public const string iTareOffOn = "TARE OFF/ON";
        public const string dTareValue = "TARE VALUE";
        public const string iAirspeedTareOffOn = "AIRSPEED TARE OFF/ON";
        public const string dAirspeedTareValue = "AIRSPEED TARE VALUE";
        public const string iAltitudeDatumOffOn = "ALTITUDE TARE OFF/ON";
        public const string dAltitudeDatumValue = "ALTITUDE TARE VALUE";
        public const string iMachTareOffOn = "MACH TARE OFF/ON";
        public const string dMachTareValue = "MACH TARE VALUE";
        public const string iFunctionAreaCondition = "PEAK CONDITION";
        public const string iAverageTimeConstant = "AVG TIME CONSTANT";
        public const string iTask = "SELECTED TASK";
        public const string iPreviousTask = "PREVIOUS TASK";
        public const string iGraphTask = "GRAPH TASK";
        public const string iMainAirFieldMode = "MAIN AIRFIELD MODE";
        public const string iStatusAirFieldMode = "STATUS AIRFIELD MODE";
        public const string iPeakAirFieldMode = "PEAK AIRFIELD MODE";
        public const string iMainAeronauticalMode = "MAIN AERONAUTICAL MODE";
        public const string iStatusAeronauticalMode = "STATUS AERONAUTICAL MODE";
        public const string iPeakAeronauticalMode = "PEAK AERONAUTICAL MODE";
        public const string dLKTPressure1 = "LKT TEST PRESSURE 1";
        public const string dLKTPressure2 = "LKT TEST PRESSURE 2";
        public const string dLKTEndPressure = "LKT END PRESSURE";
        public const string tLKTControlDwell = "LKT CONTROL DWELL";
        public const string tLKTMeasureDwell = "LKT MEASURE DWELL";
        public const string iLeakRateUnits = "LKT LEAK RATE UNITS";
        public const string tLKTAirspeedMeasureDwell = "LKT AIRSPEED MEASURE DWELL";
        public const string tLKTAltitudeMeasureDwell = "LKT ALTITUDE MEASURE DWELL";
        public const string iSWTStartCondition = "SWT START CONDITION";
        public const string dSWTStartSetPoint = "SWT START SETPOINT";
        public const string dSWTStartSlewRate = "SWT START SLEW RATE";
        public const string tSWTStartDwellTime = "SWT START DWELL TIME";
        public const string iSWTStartDebounceTime = "SWT START DE-BOUNCE TIME";
        public const string iSWTInput = "SWT INPUT";
        public const string dSWTTestSetPoint1 = "SWT TEST SETPOINT 1";
        public const string dSWTTestSetPoint2 = "SWT TEST SETPOINT 2";
        public const string dSWTTestSlewRate = "SWT TEST SLEW RATE";
        public const string tSWTTestDwellTime = "SWT TEST DWELL TIME";
        public const string iSWTTestRepeat = "SWT REPEAT";
        public const string dSWTEndSetPoint = "SWT END SETPOINT";
        public const string iSWTEndControl = "SWT END CONTROL";
        public const string iSWTEndCondition1 = "SWT END CONDITION 1";
        public const string iSWTEndCondition2 = "SWT END CONDITION 2";
        public const string dDividerHighTarget = "DIVIDER HIGH TARGET";
        public const string dDividerLowTarget = "DIVIDER LOW TARGET";
        public const string iDividerNumberOfDivisions = "DIVIDER NUMBER OF DIVISIONS";
        public const string dPresetPressure1 = "PRESET PRESSURE 1";
        public const string dPresetPressure2 = "PRESET PRESSURE 2";
        public const string dPresetPressure3 = "PRESET PRESSURE 3";
        public const string dPresetPressure4 = "PRESET PRESSURE 4";
        public const string dPresetPressure5 = "PRESET PRESSURE 5";
        public const string dPresetPressure6 = "PRESET PRESSURE 6";
        public const string dPresetPressure7 = "PRESET PRESSURE 7";
        public const string dPresetPressure8 = "PRESET PRESSURE 8";
        public const string dPresetPressure9 = "PRESET PRESSURE 9";
        public const string dPresetPressure10 = "PRESET PRESSURE 10";
        public const string dPresetPressure11 = "PRESET PRESSURE 11";
        public const string dPresetPressure12 = "PRESET PRESSURE 12";
        public const string dPresetPressure13 = "PRESET PRESSURE 13";
        public const string dPresetPressure14 = "PRESET PRESSURE 14";
        public const string dPresetPressure15 = "PRESET PRESSURE 15";
        public const string dPresetPressure16 = "PRESET PRESSURE 16";
        public const string dPresetPressure17 = "PRESET PRESSURE 17";
        public const string dPresetPressure18 = "PRESET PRESSURE 18";
        public const string dPresetPressure19 = "PRESET PRESSURE 19";
        public const string dPresetPressure20 = "PRESET PRESSURE 20";
        public const string dPresetPressure21 = "PRESET PRESSURE 21";
        public const string dPresetPressure22 = "PRESET PRESSURE 22";
        public const string dPresetPressure23 = "PRESET PRESSURE 23";
        public const string dPresetPressure24 = "PRESET PRESSURE 24";
        public const string dPresetPressure25 = "PRESET PRESSURE 25";
        public const string sTestProgramFilename = "TEST PROGRAM FILENAME";
        public const string iAeroPressureUnit = "SELECTED AERO PRESSURE UNIT";
        public const string iMainPressureUnit = "SELECTED MAIN PRESSURE UNIT";
        public const string iStatusPressureUnit = "SELECTED STATUS PRESSURE UNIT";
        public const string iFunctionPressureUnit = "SELECTED FUNCTION PRESSURE UNIT";
        public const string iAltitudeUnit = "SELECTED ALTITUDE UNIT";
        public const string iAirspeedUnit = "SELECTED AIRSPEED UNIT";
        public const string iBarometricUnit = "SELECTED BAROMETRIC UNIT";
        public const string iBarographPeriod = "SELECTED BAROGRAPH PERIOD";
        public const string iBarographPeriodDays = "BAROGRAPH PERIOD DAYS";
        public const string tBarographInterval = "BAROGRAPH INTERVAL";
        public const string iBarographScale = "BAROGRAPH SCALE";
        public const string dHighGraphUserScale = "BAROGRAPH USER HIGH";
        public const string dLowGraphUserScale = "BAROGRAPH USER LOW";
        public const string dHighAeroGraphUserScale = "BAROGRAPH USER HIGH AERO";
        public const string dLowAeroGraphUserScale = "BAROGRAPH USER LOW AERO";
        public const string aRangeAlias = "RANGE ALIAS";
        public const string iPressureRate = "PRESSURE RATE";
        public const string iProtectiveVentDisableEnable = "PROTECTIVE VENT DISABLE/ENABLE";
        public const string iNudgeResolution = "NUDGE RESOLUTION";
        public const string dSetpointLimitUpper = "SETPOINT LIMIT UPPER";
        public const string dSetpointLimitLower = "SETPOINT LIMIT LOWER";
        public const string iSetpointLimitDisableEnable = "SETPOINT LIMIT DISABLE/ENABLE";
        public const string dSlewRateLinear = "SLEW RATE LINEAR";
        public const string iSlewRateMaxRateValue = "SLEW RATE MAX RATE/VALUE";
        public const string iSlewRateFastNoOvershoot = "SLEW RATE FAST/NO OVERSHOOT";
        public const string iControlModeActivePassive = "CONTROL MODE ACTIVE/PASSIVE";
        public const string dControlModePassiveBand = "CONTROL MODE PASSIVE BAND";
        public const string iControlModeGaugeOnOff = "CONTROL MODE GAUGE ON/OFF";
        public const string sUserSupPIN = "USER SUPERVISOR PIN";
        public const string iLogicOutput1 = "LOGIC OUTPUT 1";
        public const string iLogicOutput2 = "LOGIC OUTPUT 2";
        public const string iLogicOutput3 = "LOGIC OUTPUT 3";
        public const string iLogicOutput4 = "LOGIC OUTPUT 4";
        public const string iLogicOutput5 = "LOGIC OUTPUT 5";
        public const string iLogicOutput6 = "LOGIC OUTPUT 6";
        public const string iLogicOutput7 = "LOGIC OUTPUT 7";
        public const string iLogicOutput8 = "LOGIC OUTPUT 8";
        public const string iLogicOutput1Range = "LOGIC OUTPUT 1 RANGE";
        public const string iLogicOutput2Range = "LOGIC OUTPUT 2 RANGE";
        public const string iLogicOutput3Range = "LOGIC OUTPUT 3 RANGE";
        public const string iLogicOutput4Range = "LOGIC OUTPUT 4 RANGE";
        public const string iLogicOutput5Range = "LOGIC OUTPUT 5 RANGE";
        public const string iLogicOutput6Range = "LOGIC OUTPUT 6 RANGE";
        public const string iLogicOutput7Range = "LOGIC OUTPUT 7 RANGE";
        public const string iLogicOutput8Range = "LOGIC OUTPUT 8 RANGE";
        public const string dInLimits = "IN LIMITS";
        public const string tInLimitsTime = "IN LIMITS TIME";
        /// <summary>
        /// The key text ends with a space, and that space is part of the exact, case-sensitive
        /// match used by GetSetting and WriteToFile.
        /// </summary>
        public const string dRoughing = "ROUGHING ";
        public const string tRoughingTime = "ROUGHING TIME";
        public const string dAlarmHighPressure = "ALARM HIGH PRESSURE";
        public const string dAlarmLowPressure = "ALARM LOW PRESSURE";
        public const string iAlarmHighPressureDisableEnable = "ALARM HIGH PRESSURE DISABLE/ENABLE";
        public const string iAlarmLowPressureDisableEnable = "ALARM LOW PRESSURE DISABLE/ENABLE";
        public const string iIEEE488Protocol = "IEEE488 PROTOCOL";
        public const string iIEEE488Address = "IEEE488 ADDRESS";
        public const string iIEEE488Terminator = "IEEE488 TERMINATOR";
        public const string iIEEE488Checksum = "IEEE488 CHECKSUM";
        public const string iIEEE488PseudoHashTag = "IEEE488 PSEUDO HASH TAG";
        public const string iRS232Protocol = "RS232 PROTOCOL";
        public const string iRS232BaudRate = "RS232 BAUD RATE";
        public const string iRS232Parity = "RS232 PARITY";
        public const string iRS232DataBits = "RS232 DATA BITS";
        public const string iRS232StopBits = "RS232 STOP BITS";
        public const string iRS232FlowControl = "RS232 FLOW CONTROL";
        public const string iRS232Terminator = "RS232 TERMINATOR";
        public const string iRS232Checksum = "RS232 CHECKSUM";
        public const string iRS232PseudoHashTag = "RS232 PSEUDO HASH TAG";
        public const string iUSBProtocol = "USB PROTOCOL";
        public const string iUSBMode = "USB MODE";
        public const string iUSBTerminator = "USB TERMINATOR";
        public const string iUSBChecksum = "USB CHECKSUM";
        public const string iUSBPseudoHashTag = "USB PSEUDO HASH TAG";
        public const string iEthernetProtocol = "ETHERNET PROTOCOL";
        public const string iEthernetTerminator = "ETHERNET IP ADDRESS MODE";
        public const string sEthernetIPAddress = "ETHERNET IP ADDRESS";
        public const string sEthernetSubnetMask = "ETHERNET SUBNET MASK";
        public const string sEthernetDEFGateway = "ETHERNET DEF GATEWAY";
        public const string sEthernetControlip = "ETHERNET CONTROL IP";
        public const string sEthernetHostName = "ETHERNET HOST NAME";
        public const string sEthernetWebPassword = "ETHERNET WEB PASSWORD";
        public const string sEthernetAccessControl = "ETHERNET ACCESS CONTROL";
        public const string sEthernetShowLanStatus = "ETHERNET SHOW LAN STATUS";
        public const string sEthernetPseudoHashTag = "ETHERNET PSEUDO HASH TAG";
        public const string iCANBusProtocol = "CANBUS PROTOCOL";
        public const string iDPI140Mode = "DPI140 MODE";
        public const string tTimeOutIdleTime = "TIMEOUT IDLE TIME";
        public const string iTimeoutIdleDisableEnable = "TIMEOUT IDLE ENABLE/DISABLE";
        public const string iHeadCorrGlobalState = "HEAD CORR GLOBAL STATE";
        public const string iHeadCorrState = "HEAD CORR STATE";
        public const string dHeadCorrHead = "HEAD CORR HEAD";
        public const string dHeadCorrLocalGravity = "HEAD CORR LOCAL GRAVITY";
        public const string dHeadCorrBarometric = "HEAD CORR BAROMETRIC";
        public const string iHeadCorrRefPort = "HEAD CORR REF PORT";
        public const string iHeadCorrTestPort = "HEAD CORR TEST PORT";
        public const string dHeadCorrTemperature = "HEAD CORR TEMPERATURE";
        public const string dHeadCorrHumidity = "HEAD CORR HUMIDITY";
        public const string iHeadCorrReferenceDisableEnable = "HEAD CORR REFERENCE DISABLE/ENABLE";
        public const string dHeadCorrTestLiquidDensity = "HEAD CORR TEST LIQUID DENSITY";
        public const string iPowerUpNormalRegulator = "POWER UP NORMAL/REGULATOR";
        public const string dPowerUpRegulatorSetpoint = "POWER UP REGULATOR SETPOINT";
        public const string iLockTaskBasic = "LOCK TASK BASIC";
        public const string iLockTaskLeakTest = "LOCK TASK LEAK TEST";
        public const string iLockTaskSwitchTest = "LOCK TASK SWITCH TEST";
        public const string iLockTaskAirField = "LOCK TASK AIRFIELD";
        public const string iLockTaskAeronautical = "LOCK TASK AERONAUTICAL";
        public const string iLockTaskAirSpeedLeakTest = "LOCK TASK AIRSPEED LEAK TEST";
        public const string iLockTaskAltitudeLeakTest = "LOCK TASK ALTITUDE LEAK TEST";
        public const string iLockTaskBarometer = "LOCK TASK BAROMETER";
        public const string sUserUnitsName1 = "USER UNITS NAME 1";
        public const string dUserUnitsConv1 = "USER UNITS CONV 1";
        public const string sUserUnitsName2 = "USER UNITS NAME 2";
        public const string dUserUnitsConv2 = "USER UNITS CONV 2";
        public const string sUserUnitsName3 = "USER UNITS NAME 3";
        public const string dUserUnitsConv3 = "USER UNITS CONV 3";
        public const string sUserUnitsName4 = "USER UNITS NAME 4";
        public const string dUserUnitsConv4 = "USER UNITS CONV 4";
        public const string sInstrumentAliasName = "INSTRUMENT ALIAS NAME";
        public const string iLanguage = "SELECTED LANGUAGE";
        public const string sDateAndTime = "DATE AND TIME";
        public const string sUserCalPIN = "USER CALIBRATION PIN";
        public const string iCalibrationPeriod = "CALIBRATION PERIOD";
        public const string iDueReminder = "DUE REMINDER";
        public const string iDueReminderEnable = "DUE REMINDER DISABLE/ENABLE";
        public const string lInstrumentSerialNumber = "INSTRUMENT SERIAL NUMBER";
        public const string iSelectedAreaOfUse = "SELECTED AREA OF USE";
        /// <summary>
        /// Holds the same key text as iSelectedAreaOfUse, so both constants read and write the same
        /// row.
        /// </summary>
        public const string iAreaOfUse = "SELECTED AREA OF USE";
        public const string iInstrumentAccuracy = "INSTRUMENT ACCURACY";
        public const string iDEBUGOffOn = "DEBUG OFF/ON";
        public const string iNumOfDigits = "NUMBER OF DIGITS";
        public const string tScreenSaverInterval = "SCREEN SAVER INTERVAL";
        public const string iKeyClickOffOn = "AUDIO VOLUME OFF/ON";
        public const string iAudioVolume = "AUDIO VOLUME";
        public const string iScreenSaverDisableEnable = "SCREEN SAVER DISABLE/ENABLE";
        public const string iStatusAreaCondition  = "STATUS AREA CONDITION";
        public const string iBacklight = "BACKLIGHT";
        public const string iBacklightCondition = "BACKLIGHT CONDITION";
        public const string iBacklightBrightness = "BACKLIGHT BRIGHTNESS";
        public const string tBacklightInterval = "BACKLIGHT INTERVAL";        
        public const string dLivePrimePressure = "PRIMARY PRESSURE";
        public const string dLiveSecondPressure = "SECONDARY PRESSURE";
        /// <summary>
        /// These keys are mixed case, unlike most others, and lookups compare keys
        /// case-sensitively, so the casing must match exactly.
        /// </summary>
        public const string hSensor1 = "Sensor1";
        public const string hSensor2 = "Sensor2";
        public const string hSensor3 = "Sensor3";
        public const string hSensor4 = "Sensor4";
        public const string hSensor5 = "Sensor5";
        public const string hAO = "AO";
        public const string hVFC = "VFC";
        public const string iOptionFitted = "OPTION FITTED";
        public const string iNumberOfOptionsFitted = "NUMBER OF OPTIONS FITTED";
        public const string sIdosAvail1 = "IDOS AVAIL 1";
        public const string sIdosAvail2 = "IDOS AVAIL 2";
        public const string sIdosAvail3 = "IDOS AVAIL 3";
        public const string sSpiAvail1 = "SPI AVAIL 1";
        public const string sSpiAvail2 = "SPI AVAIL 2";
        public const string sSpiAvail3 = "SPI AVAIL 3";
        /// <summary>
        /// These three keys share their text with sSpiAvail1 to sSpiAvail3, so a save through
        /// either name overwrites the same row.
        /// </summary>
        public const string sPseudoAbsAvail1 = "SPI AVAIL 1";
        public const string sPseudoAbsAvail2 = "SPI AVAIL 2";
        public const string sPseudoAbsAvail3 = "SPI AVAIL 3";
        public const string sMacAddress = "MAC ADDRESS";
        #endregion

        #region Private Vars
        /// <summary>
        /// Appended by SetupXMLFileName, so callers pass a file name without an extension.
        /// </summary>
        private const string XML = ".xml";
        /// <summary>
        /// Holds all settings rows in memory; it is created in the constructor and every read and
        /// write goes through it.
        /// </summary>
        private DataTable dt;
        /// <summary>
        /// Stays empty until the constructor calls SetupXMLFileName, which must happen before any
        /// file access.
        /// </summary>
        private string xmlFile = String.Empty;
        /// <summary>
        /// Serialises SaveSetting and GetSetting within this instance only; separate FileData
        /// objects built on the same file do not share it.
        /// </summary>
        private object LockFile = new object();
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor for the FileData class.
        /// </summary>
        /// <param name="Directory">The directory containing the file to load and parse.</param>
        /// <param name="FileName">The file to load and parse.</param>
        /// <param name="Settings">The name of the settings table.</param>
        public FileData(string Directory, string FileName, string Settings)
        {
            // Runs first because xmlFile is needed for the existence check and the load below.
            SetupXMLFileName(Directory, FileName);
            // The table name becomes the root element name when WriteXml saves the table, so the
            // same Settings name must be used to read the file back.
            dt = new DataTable(Settings);
            DataColumn[] PrimaryKeyColumn = new DataColumn[1];
            DataColumn dataColumn = new DataColumn();
            // Both columns are strings, so GetSetting can cast cells to string directly. Column
            // order matters because AddRow writes by index, with 0 as Key and 1 as Value.
            dataColumn.DataType = System.Type.GetType("System.String");
            dataColumn.ColumnName = "Key";
            dt.Columns.Add(dataColumn);
            PrimaryKeyColumn[0] = dataColumn;

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.String");
            dataColumn.ColumnName = "Value";
            dt.Columns.Add(dataColumn);

            // A missing file is not an error: the table stays empty and the first SaveSetting
            // creates the file.
            if (System.IO.File.Exists(xmlFile))
            {
                // ReadXml needs the columns above to exist already, so that the Key and Value
                // elements map onto them.
                try
                {
                    // Any failure to read counts as corruption. The file is deleted and replaced
                    // by the backup copy, which is then loaded into dt in place of any rows read.
                    dt.ReadXml(xmlFile);
                }
                catch
                {
                    //Delete and copy from the Last Settings
                    System.IO.File.Delete(xmlFile);
                    //We have a corruption
                    string FileToCopyFrom = "Intel\\DPI\\Settings\\Last Settings.xml";
                    // The relative backup path and xmlFile both resolve against the process
                    // working directory.
                    string FileToCopyTo = xmlFile;
                    // If no backup exists, the file is already deleted and dt is not cleared on
                    // this path, so it keeps whatever rows the failed read had added.
                    if (System.IO.File.Exists(FileToCopyFrom))
                    {
                        // Overwrite is true, although the target was just deleted above.
                        System.IO.File.Copy(FileToCopyFrom, FileToCopyTo, true);
                        // Clears any rows the failed first read added before the copied file is
                        // loaded.
                        dt.Clear();
                        try
                        {
                            // The backup must use the same table name and columns as this table
                            // for its rows to load.
                            dt.ReadXml(FileToCopyTo);
                        }
                        catch
                        {
                            // If the backup is unreadable too, the table is left empty and every
                            // GetSetting returns its default until values are saved again.
                            dt.Clear();
                        }
                    }

                }
            }
            else if (xmlFile.Equals("Intel\\DPI\\Settings\\Instrument Settings.xml") == true)
            {
                // Runs only when the file is missing and the built path exactly equals this
                // literal, so a different directory spelling or case skips it.
                AeronauticalTaskView.SetDefaultRanges();
            }

        }
        #endregion

        #region Public Functions

        #region SaveSettings

        /// <summary>
        /// This function saves the Key value to the XML file.
        /// </summary>
        /// <param name="Key">The PjXMLKey to update in the XML file.</param>
        /// <param name="Value">The new value to be saved to the key.</param>
        public void SaveSetting(string Key, object Value)
        {
            // Holding the lock makes the row update and the full file rewrite in WriteToFile
            // happen as one step, relative to other calls on this instance.
            lock (LockFile)
            {
                // Value is stored through ToString, so a null Value throws NullReferenceException
                // here. Enums are stored by name, which GetSetting can parse back with Enum.Parse.
                // Float and double text follows the current culture, as the parse in GetSetting
                // does.
                WriteToFile(Key, Value.ToString());
            }
        }

        #endregion

        #region GetSetting


        /// <summary>
        /// This function returns the string value of KeyName from the XML File.
        /// </summary>
        /// <param name="sKey">The PjXMLKey to retrieve.</param>
        /// <param name="oDefaultValue">The default value to use when the key is not found.</param>
        /// <returns>The retrieved setting as an object.</returns>
        public object GetSetting(string sKey, object oDefaultValue)
        {
            // Tracks whether a row matched, because a found value may differ from the default's
            // text.
            bool bFoundKey = false;
            string sValue = null;
            lock (LockFile)
            {
                // A linear scan over all rows; the table has no primary key index, so the cost
                // grows with the number of settings.
                for (int k = 0; k < dt.Rows.Count; k++)
                {
                    DataRow dr = (DataRow)dt.Rows[k];
                    // Exact ordinal string comparison, so "RANGE" and "range" are different keys.
                    if ((string)dr["Key"] == sKey)
                    {
                        sValue = (string)dr["Value"];
                        bFoundKey = true;
                        // Stops at the first match; WriteToFile updates every matching row, so all
                        // rows for one key hold the same value.
                        break;
                    }
                }

                // An unknown key is not added to the table or written to the file; the default is
                // only parsed and returned.
                if (bFoundKey == false)
                {
                    // Throws NullReferenceException if the default is null, because its type is
                    // required below as well.
                    sValue = oDefaultValue.ToString();
                }

                // The runtime type of the default picks the parse. For example, a default of 0.0
                // gives double and the stored text "1.5" returns 1.5, while a default of 0 gives
                // int and falls through to int.Parse at the end.
                System.Type SettingType = oDefaultValue.GetType();

                // bool.Parse accepts "True" and "False" in any case, which matches what ToString
                // wrote in SaveSetting.
                if (SettingType == typeof(bool))
                {
                    return bool.Parse(sValue);
                }
                if (SettingType == typeof(byte))
                {
                    return byte.Parse(sValue);
                }
                if (SettingType == typeof(UInt16))
                {
                    return UInt16.Parse(sValue);
                }
                if (SettingType == typeof(Int16))
                {
                    return Int16.Parse(sValue);
                }
                if (SettingType == typeof(UInt32))
                {
                    return UInt32.Parse(sValue);
                }
                if (SettingType == typeof(UInt64))
                {
                    return UInt64.Parse(sValue);
                }
                if (SettingType == typeof(Int64))
                {
                    return Int64.Parse(sValue);
                }
                if (SettingType == typeof(float))
                {
                    return float.Parse(sValue);
                }
                if (SettingType == typeof(double))
                {
                    return double.Parse(sValue);
                }
                // These enum parses ignore case and accept either the stored member name or a
                // numeric string. Text that matches neither throws ArgumentException.
                if (SettingType == typeof(DPI.View.E_RANGE))
                {
                    return (DPI.View.E_RANGE)Enum.Parse(typeof(DPI.View.E_RANGE), sValue, true);
                }
                if (SettingType == typeof(DPI.Process.Calculations.Barometer.eBarometricMode))
                {
                    return (DPI.Process.Calculations.Barometer.eBarometricMode)Enum.Parse(typeof(DPI.Process.Calculations.Barometer.eBarometricMode), sValue, true);
                }
                if (SettingType == typeof(BarometerTempUnitsParameters.eBarometetTemp))
                {
                    return (BarometerTempUnitsParameters.eBarometetTemp)Enum.Parse(typeof(BarometerTempUnitsParameters.eBarometetTemp), sValue, true);
                }
                if (SettingType == typeof(DAltitudeUnits.eAltitudeUnits))
                {
                    return (DAltitudeUnits.eAltitudeUnits)Enum.Parse(typeof(DAltitudeUnits.eAltitudeUnits), sValue, true);
                }
                // Strings are returned as stored, with no conversion.
                if (SettingType == typeof(string))
                {
                    return sValue;
                }
                
                    // Every type not listed above, int included, reaches int.Parse. Text that is
                    // not an integer, such as "1.5", throws FormatException to the caller.
                    return int.Parse(sValue);
            }
        }





        #endregion

        #endregion

        #region Private Functions
        /// <summary>
        /// Called only from SaveSetting, which already holds LockFile.
        /// </summary>
        private void WriteToFile(string Key, string Value)
        {
            Object[] objects = new Object[2];
            objects[0] = Key;
            objects[1] = Value;

			DataRow dr;
            bool Found = false;
	        // Walks all rows without breaking, so if a key appears more than once every copy
	        // receives the new value.
	        for (int k=0; k<dt.Rows.Count; k++)
	        {
		        dr = (DataRow) dt.Rows[k];
                if ((string)dr["Key"] == Key)
                {
                    dr["Value"] = Value;
                    Found = true;
                }
            }

            // A key seen for the first time is appended as a new row, so the file grows by one
            // entry per new key.
            if (Found == false)
            {
                //Add the row
                AddRow(ref dt, Key, Value);
            }
            lock (xmlFile)
            {
                // Rewrites the entire table to the file on each save. The schema is not written
                // with it, which is why the constructor has to define the columns before ReadXml.
                dt.WriteXml(xmlFile);
            }
        }

        /// <summary>
        /// Private function that sets up the XML filename.
        /// </summary>
        /// <param name="Directory">The directory containing the file to load and parse.</param>
        /// <param name="FileName">The file to load and parse.</param>
        private void SetupXMLFileName(string Directory, string FileName)
        {
            // A plain concatenation with no checks. For example, Directory "Settings" and FileName
            // "User" give "Settings\User.xml", a path relative to the working directory.
            xmlFile = Directory + "\\" + FileName + XML;
        }

        /// <summary>
        /// Receives the dt field by ref and adds one row to it.
        /// </summary>
        private void AddRow(ref DataTable dt, string Key, object Value)
        {
            DataRow dr = dt.NewRow();
            // The cells are set by index 0 and 1, so this depends on the Key column being added
            // before Value in the constructor.
            dr[0] = Key;
            dr[1] = Value;

            // Rows.Add is what makes the row part of the table; NewRow alone leaves it detached.
            dt.Rows.Add(dr);
        }
        #endregion

        #region Static Public Functions

        /// <summary>
        /// Accepts only Unicode letters, digits and separator characters such as space. "Test 1"
        /// passes, while "Test_1", "a.b" and any backslash fail. An empty string returns true, and
        /// a null filename throws on Length.
        /// </summary>
        public static bool CheckValidFilename(String filename)
        {
            for (int i = 0; i < filename.Length; ++i)
            {
                // Char.IsSeparator covers the space, line and paragraph separator categories, not
                // punctuation such as '-' or '_'.
                if (!Char.IsLetterOrDigit(filename[i]) && !Char.IsSeparator(filename[i]))
                {
                    // The error message is shown once, at the first bad character, and the method
                    // then returns without checking the rest.
                    MbFileInvalidChars();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Uses language-table IDs rather than literal text, so the message shown depends on the
        /// current language.
        /// </summary>
        private static void MbFileInvalidChars()
        {

            // Sets up an error message with a single OK button and an error icon.
            MessageBoxArgs mb = new MessageBoxArgs("ID_ERROR",
                                                    "ID_INVALID_CHARACTERS",
                                                    MessageBoxExButtons.OK,
                                                    MessageBoxExIcon.Error,
                                                    0,
                                                    TimeoutResult.Timeout,
                                                    null,
                                                    false);
            // Shows the message through the program-wide message box control; this call needs
            // Program.mMessageBoxControl to be set.
            Program.mMessageBoxControl.OnEventMessageBox(mb);
        }

        #endregion
    }
}
