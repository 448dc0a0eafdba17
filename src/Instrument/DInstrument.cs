/*
 * Keeps part of the instrument's stored configuration and provides unit, time and number-format
 * helpers for the rest of the program. Each configuration value follows one pattern. A getter
 * reads the key from the config FileData once, caches it in a field and sets a matching b_ flag. A
 * setter updates that cache and pushes a write request onto the shared XML write queue, so the
 * matching Save method runs later. An Upgrade method copies the same key from the settings file
 * into the config file. SettingsFileInitialise builds both FileData objects these methods use and
 * clears the cached flags, and the many arrays and SWT_INPUT_STRUCT below hold per-range,
 * per-device and grouped values in the same flag-plus-value layout.
 */
using System;
using System.Threading;
using System.IO;

using Microsoft.Win32;

using DPI.Classes;

using Utils.MessageBoxExLib;

namespace Instrument
{
    public partial class DInstrument
    {
        //
        // Property methods for 7 different instrument 
        // configurations (instrument hardware).
        //
        public E_AREA_OF_USE GetAreaOfUse()
        {
            int Result = 0;
            // The first call reads SELECTED AREA OF USE from the config file, using 0 when the key
            // is absent, and caches it. Later calls return the cached field until the flags are
            // cleared, so changes made to the file in the meantime are not seen.
            if (!b_area_of_use)
            {
                Result = ((int)mConfigFile.GetSetting("SELECTED AREA OF USE", 0));
                area_of_use = Result;
                b_area_of_use = true;
            }
            Result = area_of_use;
            // The stored int is cast straight to the enum with no range check, so a stored number
            // outside E_AREA_OF_USE comes back unchanged as that number.
            return (E_AREA_OF_USE)Result;
        }

        /// <summary>
        /// Copies the key from the settings file into the config file. It does not touch
        /// area_of_use or b_area_of_use, so a value already cached keeps being returned until the
        /// flags are cleared, for example by SettingsFileInitialise.
        /// </summary>
        public void UpgradeAreaOfUse()
        {
            int iValue = (int)mSettingsFile.GetSetting("SELECTED AREA OF USE", 0);
            mConfigFile.SaveSetting("SELECTED AREA OF USE", iValue);
        }
        //-----------------------------------------------------
        public void SetInstrumentAccuracy(Instrument.E_INSTRUMENT_ACCURACY value)
        {
            int local_value = (int)value;
            // Compares only against the cached copy, not the file. When the value is unchanged,
            // nothing is queued, so repeated calls with the same value cause no file write.
            if (instrument_accuracy != local_value)
            {
                // do work
                instrument_accuracy = local_value;
                // The file is not written here. The request pairs SaveInstrumentAccuracy with the
                // value and goes onto the program-wide queue, and the save method gets the value
                // back as its second argument.
                XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveInstrumentAccuracy), null, local_value);
                DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);
                // Marking the cache valid stops the getter from re-reading the file and
                // overwriting the new value before the queued write has been done.
                b_instrument_accuracy = true;
            }
        }

        private void SaveInstrumentAccuracy(object sensor, object object2)
        {
            // object2 carries the boxed int placed in the request by SetInstrumentAccuracy.
            // Convert.ToInt32 unboxes it back to int for SaveSetting.
            int iValue = Convert.ToInt32(object2);
            mConfigFile.SaveSetting("INSTRUMENT ACCURACY", iValue);
        }

        public E_INSTRUMENT_ACCURACY GetInstrumentAccuracy()
        {
            int Result = 0;
            // Same lazy load as GetAreaOfUse: one file read under INSTRUMENT ACCURACY with default
            // 0, then the cached value from then on.
            if (!b_instrument_accuracy)
            {
                Result = ((int)mConfigFile.GetSetting("INSTRUMENT ACCURACY", 0));
                instrument_accuracy = Result;
                b_instrument_accuracy = true;
            }
            Result = instrument_accuracy;
            return (E_INSTRUMENT_ACCURACY)Result;
        }

        public void UpgradeInstrumentAccuracy()
        {
            // Moves the accuracy key from the settings file to the config file without updating
            // instrument_accuracy or its flag.
            int iValue = (int)mSettingsFile.GetSetting("INSTRUMENT ACCURACY", 0);
            mConfigFile.SaveSetting("INSTRUMENT ACCURACY", iValue);
        }
        //----------------------------------------------------
        public void SetNumberOfSoftOptionsFitted(uint iValue)
        {
            // Queues a write only when the new count differs from the cached one, then marks the
            // cache valid so the getter keeps this value.
            if (number_of_soft_options_fitted != iValue)
            {
                // do work
                number_of_soft_options_fitted = iValue;
                XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveNumberOfSoftOptionsFitted), null, iValue);
                DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);
                b_number_of_soft_options_fitted = true;
            }
        }

        private void SaveNumberOfSoftOptionsFitted(object sensor, object object2)
        {
            // The uint count is converted to int before saving. Convert.ToInt32 throws
            // OverflowException for a uint above int.MaxValue.
            int iValue = Convert.ToInt32(object2);
            mConfigFile.SaveSetting("NUMBER OF SOFT OPTIONS FITTED", iValue);
        }

        public uint GetNumberOfSoftOptionsFitted()
        {
            uint Result = 0;
            if (!b_number_of_soft_options_fitted)
            {
                // A missing key gives 0u, meaning no soft options. With that count,
                // UpgradeSoftOptionsFitted copies nothing.
                uint iValue = ((uint)mConfigFile.GetSetting("NUMBER OF SOFT OPTIONS FITTED", 0u));
                number_of_soft_options_fitted = iValue;
                b_number_of_soft_options_fitted = true;
            }
            Result = number_of_soft_options_fitted;
            return Result;
        }

        public void UpgradeNumberOfSoftOptionsFitted()
        {
            uint iValue = ((uint)mSettingsFile.GetSetting("NUMBER OF SOFT OPTIONS FITTED", 0u));
            mConfigFile.SaveSetting("NUMBER OF SOFT OPTIONS FITTED", iValue);
        }
        //----------------------------------------------------
        public void SetSoftOptionFitted(string s, uint iValue)
        {
            // Unlike the other setters, this writes straight away on the calling thread through
            // SaveSoftOptionFitted rather than through the queue, and it keeps no cached copy.
            SaveSoftOptionFitted(s, iValue);
        }

        private void SaveSoftOptionFitted(object sensor, object object2)
        {
            // Here the first argument is the key name and the second is the value. For example, ("
            // SOFT OPTION FITTED 2", 1u) stores 1 under that key.
            string s = Convert.ToString(sensor);
            uint iValue = Convert.ToUInt32(object2);
            mConfigFile.SaveSetting(s, iValue);
        }

        public uint GetSoftOptionFitted(string s)
        {
            // Reads the config file on every call, with no cache. An absent key returns 0.
            return ((uint)mConfigFile.GetSetting(s, 0u));
        }

        public void UpgradeSoftOptionsFitted()
        {
            // The count comes from the config file through the cached getter. It reflects whatever
            // count was cached earlier or, if none was, the count now stored in the config file.
            uint iValue = GetNumberOfSoftOptionsFitted();
            int i;
            // Keys are numbered from 1 to the count. A count of 3 copies " SOFT OPTION FITTED 1"
            // through " SOFT OPTION FITTED 3", including the leading space, which is part of the
            // key text. A count of 0 skips the loop.
            for (i = 1; i <= iValue; i++)
            {
                uint value = 0;
                string s = " SOFT OPTION FITTED " + i.ToString();
                value = (uint)mSettingsFile.GetSetting(s, 0u);
                mConfigFile.SaveSetting(s, value);
            }
        }
        //----------------------------------------------------
        public void SetUISerialNumber(uint iValue)
        {
            // Only a changed serial triggers any work. The hostname reset and the web data rebuild
            // both run before ui_serial_number is updated and before the save is queued, so they
            // run while the old serial is still cached.
            if (ui_serial_number != iValue)
            {
                // do work
                DPI.VXI.Network.SetDefaultHostname();
                DPI.Program.mWebInterface.CreateWebDataFiles();
                ui_serial_number = iValue;
                XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveUISerialNumber), null, iValue);
                DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);
                b_ui_serial_number = true;
            }
        }

        private void SaveUISerialNumber(object sensor, object object2)
        {
            // After the serial is stored, the screen text file is rewritten, so within this queued
            // callback that file is produced after the config save.
            int iValue = Convert.ToInt32(object2);
            mConfigFile.SaveSetting("INSTRUMENT SERIAL NUMBER", iValue);
            mPuScreenText.WriteScreenTextFile(false, false);
        }

        public uint GetUISerialNumber()
        {
            uint Result = 0;
            if (!b_ui_serial_number)
            {
                // Falls back to 68795 when the config file holds no INSTRUMENT SERIAL NUMBER key.
                uint iValue = ((uint)mConfigFile.GetSetting("INSTRUMENT SERIAL NUMBER", 68795u));
                ui_serial_number = iValue;
                b_ui_serial_number = true;
            }
            Result = ui_serial_number;
            return Result;
        }

        public void UpgradeSerialNumber()
        {
            // Uses the same 68795 fallback when the settings file lacks the key, so the config
            // file always receives a value.
            uint iValue = ((uint)mSettingsFile.GetSetting("INSTRUMENT SERIAL NUMBER", 68795u));
            mConfigFile.SaveSetting("INSTRUMENT SERIAL NUMBER", iValue);
        }
        //----------------------------------------------------
        public void SetMacAddress(string iValue)
        {
            // String equality compares by value, so an identical MAC text queues nothing. A null
            // argument still differs from a non-null cached string and is queued.
            if (mac_address != iValue)
            {
                // do work
                mac_address = iValue;
                XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveMacAddress), null, iValue);
                DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);
                b_mac_address = true;
            }
        }

        private void SaveMacAddress(object sensor, object object2)
        {
            // Convert.ToString turns the boxed string back into text. A null value becomes an
            // empty string here.
            string mac = Convert.ToString(object2);
            mConfigFile.SaveSetting("MAC ADDRESS", mac);
        }

        public string GetMacAddress()
        {
            string strResult = string.Empty;
            if (!b_mac_address)
            {
                // get MAC-Address
                strResult = ((string)mConfigFile.GetSetting("MAC ADDRESS", string.Empty));
                mac_address = strResult;
                b_mac_address = true;
            }
            strResult = mac_address;
            return strResult;
        }
        //-----------------------------------------------------
        //
        // Instrument Volume agent methods
        //
        private void SetVolume(uint CurrVol)
        {
            // Calls the WinMM waveOutSetVolume with handle 0. The API reads the low word of
            // CurrVol as the left channel level and the high word as the right.
            waveOutSetVolume((IntPtr)0, CurrVol);
        }

        private uint GetVolume()
        {
            uint CurrVol = 0;
            // Reads back the packed two-channel level in the same layout SetVolume writes. CurrVol
            // starts at 0 before the call.
            waveOutGetVolume((IntPtr)0, out CurrVol);
            return CurrVol;
        }

        /// <summary>
        /// These head-correction arrays have one slot per E_RANGE value, so they are indexed with
        /// (int)E_RANGE and valid indexes stop below LAST_RANGE.
        /// </summary>
        int[] iHeadCorrState = new int[(int)DPI.View.E_RANGE.LAST_RANGE];
        double[] dHeadCorrHeadValue = new double[(int)DPI.View.E_RANGE.LAST_RANGE];
        double[] dHeadCorrGravityValue = new double[(int)DPI.View.E_RANGE.LAST_RANGE];
        double[] dHeadCorrBarometricValue = new double[(int)DPI.View.E_RANGE.LAST_RANGE];
        int[] iHeadCorrRefPortMedium = new int[(int)DPI.View.E_RANGE.LAST_RANGE];
        int[] iHeadCorrTestPortMedium = new int[(int)DPI.View.E_RANGE.LAST_RANGE];
        double[] dHeadCorrTemperature = new double[(int)DPI.View.E_RANGE.LAST_RANGE];
        double[] dHeadCorrHumidity = new double[(int)DPI.View.E_RANGE.LAST_RANGE];

        /// <summary>
        /// These SYSTEMTIME fields hold durations in hour, minute and second. ConvertTimeToUL and
        /// ConvertULToTime move them to and from plain seconds.
        /// </summary>
        SYSTEMTIME tInLimitsTime = new SYSTEMTIME();
        SYSTEMTIME tRoughingTime = new SYSTEMTIME();
        SYSTEMTIME tTimeoutIdleInterval = new SYSTEMTIME();

        /// <summary>
        /// Airspeed, Mach and altitude filter time constants start at 0.5 until they are set
        /// elsewhere.
        /// </summary>
        double dAirspeedFilterTimeConstant = 0.5;
        double dMachFilterTimeConstant = 0.5;
        double dAltitudeFilterTimeConstant = 0.5;

        /// <summary>
        /// Negative airspeed range starts at -50.0, and both altitude limits start at -3000.0.
        /// </summary>
        double dNegAirspeedRange = -50.0;
        double dNegAltitudeRange = -3000.0;
        double dMinAltitudeRange = -3000.0;

        SYSTEMTIME tBacklightInterval = new SYSTEMTIME();

        /// <summary>
        /// These unit converters belong to each DInstrument instance. The conversion helpers below
        /// call them for pressure, altitude, airfield and airspeed.
        /// </summary>
        public Maths.Units.DPressureUnits mPressureUnits = new Maths.Units.DPressureUnits();
        public Maths.Units.DAltitudeUnits mAltitudeUnits = new Maths.Units.DAltitudeUnits();
        public Maths.Units.DAirfieldUnits mAirfieldUnits = new Maths.Units.DAirfieldUnits();
        public Maths.Units.AirspeedUnits mAirspeedUnits = new Maths.Units.AirspeedUnits();
        public DPI.Process.Calculations.Process mProcess = new DPI.Process.Calculations.Process();
        public UI mUI = new UI();
        public SoftOptions mSoftOptions = new SoftOptions();
        public puScreenText mPuScreenText = new puScreenText();

        public DInstrument()
        {
            // FirstPU starts true, so only the first SettingsFileInitialise after construction
            // takes the Last Settings backup.
            FirstPU = true;
        }

        //
        // FILE DATA METHODS
        //----------------------------------------------------

        public void SettingsFileInitialise()
        {
            mSettingsFile = null;
            // Both FileData objects are rebuilt from scratch on every call, pointing at the same
            // folder but different file names. Any reference held to the old objects no longer
            // sees new reads or writes through these fields.
            mSettingsFile = new DPI.Classes.FileData("Intel\\DPI\\Settings", FileNameInstrumentSettings, Settings);
            mConfigFile = null;
            mConfigFile = new DPI.Classes.FileData("Intel\\DPI\\Settings", FileNameInstrumentConfig, Settings);
            // need to initialise bools to restore from new settings file
            ClearBools();
            // The first initialisation clears FirstPU and copies the settings file. Later
            // re-initialisations skip this step, so Last Settings.xml keeps the file as it was at
            // that first start.
            if (FirstPU)
            {
                FirstPU = false;
                // copy the Instrument Settings file
                string SettingsFileToOpen = string.Empty;
                string SettingsFileToOpenBackUP = string.Empty;

                SettingsFileToOpenBackUP = @"Intel\DPI\Settings\Last Settings.xml";
                // These are relative paths, which File.Exists and File.Copy resolve against the
                // process's current working directory.
                SettingsFileToOpen = @"Intel\DPI\Settings\" + FileNameInstrumentSettings + ".xml";
                if (File.Exists(SettingsFileToOpen))
                {
                    // The overwrite flag replaces any earlier backup. If the settings file does
                    // not exist, no copy is made and an older backup stays as it was.
                    File.Copy(SettingsFileToOpen, SettingsFileToOpenBackUP, true);
                }
            }
        }

        public void SettingsFileReInitialise()
        {
            // A wait box with no buttons is shown first, so the user sees progress while files,
            // comms and UI reload. CancelMessageBox closes it at the end.
            MessageBoxArgs args1 = new MessageBoxArgs("ID_PLEASE_WAIT", "ID_INSTRUMENT_IS_INITIALISING", MessageBoxExButtons.None, MessageBoxExIcon.Wait, 0, TimeoutResult.Timeout, null, true);
            DPI.Program.mMessageBoxControl.OnEventMessageBox(args1);
            // The files are rebuilt and the flags cleared before comms and UI re-initialise, so
            // those later steps run against the new FileData objects.
            SettingsFileInitialise();
            DPI.Program.MyInstrument.CommsSettingReInitialise();
            DPI.Program.mMainView.UIInitialise();
            DPI.Program.mMessageBoxControl.CancelMessageBox();
        }

        //
        // other methods
        //
        public ulong ConvertTimeToUL(SYSTEMTIME tTime)
        {
            // Returns seconds since the start of the day; date and milliseconds are ignored. For
            // example, 01:02:03 gives 3600 + 120 + 3 = 3723.
            ulong ulValue = (ulong)((tTime.wHour * 60 * 60) + (tTime.wMinute * 60) + tTime.wSecond);
            return ulValue;
        }

        public uint ConvertTimeStringToUL(string s)
        {
            // Expects at least eight characters in hh?mm?ss form. The characters at positions 2
            // and 5 are skipped, so "12:34:56" gives 12*3600 + 34*60 + 56 = 45296. A shorter
            // string makes Substring throw ArgumentOutOfRangeException.
            string s1 = s.Substring(0, 2);
            ushort nv1 = ToUInt16(s1);
            string s2 = s.Substring(3, 2);
            ushort nv2 = ToUInt16(s2);
            string s3 = s.Substring(6, 2);
            ushort nv3 = ToUInt16(s3);
            uint ul = (uint)((nv1 * 60 * 60) + (nv2 * 60) + nv3);
            return ul;
        }

        public SYSTEMTIME ConvertULToTime(ulong ulValue)
        {
            // Date fields and milliseconds are zeroed, so the result represents a time span rather
            // than a calendar time.
            SYSTEMTIME tTime = new SYSTEMTIME();
            tTime.wDay = 0;
            tTime.wDayOfWeek = 0;
            tTime.wMonth = 0;
            tTime.wYear = 0;
            tTime.wMilliseconds = 0;
            // Peels off whole hours, then minutes, and the rest is seconds. For example, 3723
            // gives hour 1, leaves 123, then minute 2 and second 3. The ushort casts wrap for hour
            // counts above 65535.
            tTime.wHour = (ushort)(ulValue / 60 / 60);
            ulValue -= (ulong)(tTime.wHour * 60 * 60);
            tTime.wMinute = (ushort)(ulValue / 60);
            ulValue -= (ulong)(tTime.wMinute * 60);
            tTime.wSecond = (ushort)ulValue;
            return tTime;
        }

        public double ConvertUnits(double value, string from_units, string to_units)
        {
            double ValueString = 0.0;
            int iValue = 0;
            int eValue = 0;
            int index;
            // Scans the first 32 tags, comparing each name with its translation in the current
            // language table. A later match overrides an earlier one, and a name that matches
            // nothing leaves index 0.
            for (index = 0; index < 32; index++)
            {
                if (from_units == (string)DPI.View.DView.CurrentLanguageTable[(object)Maths.Units.DPressureUnits.PressureUnitsTags[index]])
                {
                    iValue = index;
                }
                if (to_units == (string)DPI.View.DView.CurrentLanguageTable[(object)Maths.Units.DPressureUnits.PressureUnitsTags[index]])
                {
                    eValue = index;
                }
            }
            // Each index is mapped to a conversion factor through the program-wide instrument's
            // pressure units.
            double interalConversion = DPI.Program.MyInstrument.mPressureUnits.getConversion(iValue);
            double conversion = DPI.Program.MyInstrument.mPressureUnits.getConversion(eValue);
            ValueString = value;
            // Multiplying by the source factor and dividing by the target factor converts in one
            // step. For example, value 2 with factors 100 and 1000 gives 2 * 100 / 1000 = 0.2.
            ValueString = ValueString * interalConversion;
            ValueString = ValueString / conversion;

            return ValueString;

        }

        /// <summary>
        /// Works like ConvertUnits, but looks up translations of the English tag list, so the from
        /// and to names must match the current language's text for those tags.
        /// </summary>
        public double ConvertUnitsEnglish(double value, string from_units, string to_units)
        {
            double ValueString = 0.0;
            int iValue = 0;
            int eValue = 0;
            int index;
            for (index = 0; index < 32; index++)
            {
                if (from_units == (string)DPI.View.DView.CurrentLanguageTable[(object)Maths.Units.DPressureUnits.PressureUnitsTagsEnglish[index]])
                {
                    iValue = index;
                }
                if (to_units == (string)DPI.View.DView.CurrentLanguageTable[(object)Maths.Units.DPressureUnits.PressureUnitsTagsEnglish[index]])
                {
                    eValue = index;
                }
            }
            double interalConversion = DPI.Program.MyInstrument.mPressureUnits.getConversion(iValue);
            double conversion = DPI.Program.MyInstrument.mPressureUnits.getConversion(eValue);
            ValueString = value;
            ValueString = ValueString * interalConversion;
            ValueString = ValueString / conversion;

            return ValueString;

        }

        public int GetUnitIndexEnglish(string units)
        {
            int return_index = 0;
            int index;
            for (index = 0; index < 32; index++)
            {
                // Compares directly with the English tags, ignoring case, and stops at the first
                // match. No match returns 0, the same result as a match on the first tag.
                if (string.Compare(units, Maths.Units.DPressureUnits.PressureUnitsTagsEnglish[index], true) == 0)
                {
                    return_index = index;
                    break;
                }
            }
            return return_index;
        }

        public double ConvertToBaseUnits(double dValue, bool bPC)
        {
            return ConvertToBaseUnits(dValue, bPC, DPI.View.E_DISPLAY_AREA.MAIN);
        }

        public double ConvertToBaseUnits(double dValue, bool bPC, DPI.View.E_DISPLAY_AREA display_area)
        {
            // A percentage reading is first turned back into pressure, then converted to base
            // units. This is the reverse order of ConvertFromBaseUnits, which converts units first
            // and applies percentage last, so one undoes the other.
            if (bPC)
            {
                int iPCMode = GetPercentageCondition(DPI.Program.MyInstrument.GetRange());
                // Only percentage modes 1 and 2 of the current range take part. Any other mode
                // leaves the value as it is even when bPC is true.
                if ((iPCMode == 1) || (iPCMode == 2))
                {
                    dValue = mProcess.mPercentage.ReverseCalculate(dValue);
                }
            }
            return mPressureUnits.ConvertToBaseUnits(dValue, display_area);
        }

        public double ConvertFromBaseUnits(double dValue, Instrument.E_AERONAUTICAL_MODE eMode)
        {
            return mPressureUnits.ConvertAeroFromBaseUnits(dValue);
        }

        public double ConvertAirfieldFromBaseUnits(double dValue, bool bPC)
        {
            // The aeronautical airfield unit uses the airfield converter. Every other airfield
            // unit goes through the ordinary pressure path with its optional percentage step.
            if (GetAirfieldUnit() == DPI.Process.Calculations.Barometer.eAirfieldUnit.AERONAUTICAL)
            {
                return mAirfieldUnits.ConvertFromBaseUnits(dValue);
            }
            else
            {
                return ConvertFromBaseUnits(dValue, bPC);
            }
        }

        public double ConvertAirfieldToBaseUnits(double dValue, bool bPC)
        {
            if (GetAirfieldUnit() == DPI.Process.Calculations.Barometer.eAirfieldUnit.AERONAUTICAL)
            {
                return mAirfieldUnits.ConvertToBaseUnits(dValue);
            }
            else
            {
                return ConvertToBaseUnits(dValue, bPC);
            }
        }

        public double ConvertFromBaseUnits(double dValue, bool bPC)
        {
            return ConvertFromBaseUnits(dValue, bPC, DPI.View.E_DISPLAY_AREA.MAIN);
        }

        public double ConvertFromBaseUnits(double dValue, bool bPC, DPI.View.E_DISPLAY_AREA display_area)
        {
            // Units are converted before the percentage step, mirroring ConvertToBaseUnits, which
            // undoes the percentage before converting units.
            dValue = mPressureUnits.ConvertFromBaseUnits(dValue, display_area);
            if (bPC)
            {
                int iPCMode = GetPercentageCondition(DPI.Program.MyInstrument.GetRange());
                if ((iPCMode == 1) || (iPCMode == 2))
                {
                    dValue = mProcess.mPercentage.Calculate(dValue);
                }
            }
            return dValue;
        }

        public double ConvertAltitudeFromBaseUnits(double dValue)
        {
            dValue = mAltitudeUnits.ConvertFromBaseUnits(dValue);
            return dValue;
        }

        public double ConvertAltitudeToBaseUnits(double dValue)
        {
            dValue = mAltitudeUnits.ConvertToBaseUnits(dValue);
            return dValue;
        }

        public double ConvertAirspeedFromBaseUnits(double dValue)
        {
            dValue = mAirspeedUnits.ConvertFromBaseUnits(dValue);
            return dValue;
        }

        public double CapAirspeed(double dValue)
        {
            // Airspeed values strictly between -20 and 5 are shown as zero. For example, 3.2 and
            // -19.9 become 0.0, while -20.0, 5.0 and -25.0 pass through unchanged.
            if ((dValue > -20.0) && (dValue < 5.0))
            {
                dValue = 0.0;
            }
            return dValue;
        }

        public double CapPt(double dValue)
        {
            // Any negative value becomes 0.0, while zero and positive values pass through
            // unchanged.
            if (dValue < 0.0)
            {
                dValue = 0.0;
            }
            return dValue;
        }

        public double ConvertAirspeedToBaseUnits(double dValue)
        {
            dValue = mAirspeedUnits.ConvertToBaseUnits(dValue);
            return dValue;
        }

        public double CToF(double dTemp)
        {
            // Celsius to Fahrenheit, so 100 gives 100 * 1.8 + 32 = 212. FToC below inverts it, so
            // 212 gives 100.
            return ((dTemp * 1.8) + 32.0);
        }

        public double FToC(double dTemp)
        {
            return ((dTemp - 32.0) / 1.8);
        }

        public double mToInches(double dm)
        {
            // One metre is about 39.37 inches. InchesTom divides by the same factor, so the pair
            // undo each other.
            return (dm * 39.3700787);
        }

        public double InchesTom(double dInches)
        {
            return (dInches / 39.3700787);
        }

        public double mToFeet(double dm)
        {
            // One metre is about 3.28 feet. FeetTom divides by the same factor.
            return (dm * 3.2808399);
        }

        public double FeetTom(double dFeet)
        {
            return (dFeet / 3.2808399);
        }

        /// <summary>
        /// Entry n formats a number with n decimals, so valid indexes run from 0 to 9. An index
        /// outside that range throws IndexOutOfRangeException.
        /// </summary>
        string[] ResFormat =
	{
		"0", "0.0", "0.00", "0.000", "0.0000",
		"0.00000", "0.000000", "0.0000000", "0.00000000", "0.000000000"
	};

        public string FormatSpec()
        {
            int index = 0;
            // GetResolution writes the number of decimals into index, which then picks the
            // matching ResFormat entry.
            GetResolution(ref index, true);
            return (ResFormat[index]);
        }

        public string FormatSpecCal(double d)
        {
            int index = 0;
            int i;
            // Decimals are chosen so that integer digits plus decimals come to 7. For example,
            // 12.5 prints as "12.5", the point sits at 2, and 7 - 2 = 5 gives "0.00000". The minus
            // sign is trimmed, so it does not count as a digit.
            string s1 = d.ToString();
            s1 = s1.TrimStart(new char[] { '-' });
            int n1 = s1.IndexOf('.');
            i = 7;
            // When the text has no '.', IndexOf returns -1 and index becomes 8. When the integer
            // part has seven or more digits, index falls to 0.
            if (i > n1)
            {
                index = i - n1;
            }
            else
            {
                index = 0;
            }
            return (ResFormat[index]);
        }

        public string FormatSpec(Instrument.E_AERONAUTICAL_MODE eMode)
        {
            string Result = string.Empty;
            switch (eMode)
            {
                case E_AERONAUTICAL_MODE.PS:
                    {
                        // Static pressure takes its decimals from the altitude range's resolution
                        // and the configured number of digits.
                        Result = FormatSpec(DPI.Program.MyInstrument.GetAltitudeRange(), eMode);
                    } break;
                case E_AERONAUTICAL_MODE.ALT:
                case E_AERONAUTICAL_MODE.ROC:
                    {
                        // Altitude and rate of climb show whole numbers, calibrated airspeed shows
                        // one decimal, and Mach shows three.
                        Result = ResFormat[0];
                    } break;
                case E_AERONAUTICAL_MODE.QC:
                case E_AERONAUTICAL_MODE.PT:
                    {
                        Result = FormatSpec(DPI.Program.MyInstrument.GetAirspeedRange(), eMode);
                    } break;
                case E_AERONAUTICAL_MODE.CAS:
                case E_AERONAUTICAL_MODE.RTCAS:
                    {
                        Result = ResFormat[1];
                    } break;
                case E_AERONAUTICAL_MODE.MACH:
                case E_AERONAUTICAL_MODE.RTMACH:
                    {
                        Result = ResFormat[3];
                    } break;
            }
            // A mode with no case here returns an empty string.
            return Result;
        }

        public string FormatSpec(DPI.View.E_DISPLAY_AREA eArea)
        {
            int index = 0;
            DPI.View.E_RANGE eRange = DPI.View.E_RANGE.RANGE_NULL;
            DPI.View.Range rRange = null;
            // Any display area other than main, status or function leaves eRange as RANGE_NULL, as
            // does a null range from those getters, and the method then returns "0.0".
            switch (eArea)
            {
                case DPI.View.E_DISPLAY_AREA.MAIN:
                    {
                        eRange = DPI.Program.MyInstrument.GetRange();
                    } break;
                case DPI.View.E_DISPLAY_AREA.STATUS:
                    {
                        eRange = DPI.Program.MyInstrument.GetStatusRange();
                    } break;
                case DPI.View.E_DISPLAY_AREA.FUNCTION:
                    {
                        eRange = DPI.Program.MyInstrument.GetFunctionRange();
                    } break;
            }
            if (eRange != DPI.View.E_RANGE.RANGE_NULL)
            {
                // The range object comes from the main view's range table, indexed by the enum
                // value, and its resolution for that display area sets the decimals.
                rRange = (DPI.View.Range)DPI.Program.mMainView.mRange[(int)eRange];
                GetResolution(rRange, ref index, eArea);
                return (ResFormat[index]);
            }
            return "0.0";
        }

        public string FormatSpec(DPI.View.E_RANGE eRange, Instrument.E_AERONAUTICAL_MODE eMode)
        {
            int index = 0;
            DPI.View.Range rRange = null;
            if (eRange != DPI.View.E_RANGE.RANGE_NULL)
            {
                rRange = (DPI.View.Range)DPI.Program.mMainView.mRange[(int)eRange];
                int iDig = DPI.Program.MyInstrument.GetNumberOfDigits();
                // CalcResolution combines the range, the configured digit count and the mode into
                // an index into ResFormat.
                index = CalcResolution(rRange, iDig, eMode);
                return (ResFormat[index]);
            }
            return "0.0";
        }

        public string FormatSpec(int iValue)
        {
            // No bounds check: iValue must lie between 0 and 9.
            return (ResFormat[iValue]);
        }

        public string FormatSpec(bool bValue)
        {
            int index = 0;
            // A true argument gives one more decimal than the resolution. For example, resolution
            // 2 returns "0.000". The bool is also passed through to GetResolution.
            if (bValue)
            {
                GetResolution(ref index, true);
                return (ResFormat[index + 1]);
            }
            else
            {
                GetResolution(ref index, false);
                return (ResFormat[index]);
            }
        }

        public string FormatSpec(int iValue, double dValue)
        {
            int index = 0;
            int i;
            // Formats with three decimals to find the integer digit count, then picks decimals so
            // that integer digits plus decimals equal iValue + 1. For example, iValue 5 and
            // 123.4567 give "123.457", the point at 3, and 6 - 3 = 3 decimals.
            string s1 = dValue.ToString("0.000");
            s1 = s1.TrimStart(new char[] { '-' });
            int n1 = s1.IndexOf('.');
            i = iValue + 1;
            if (i > n1)
            {
                index = i - n1;
            }
            else
            {
                index = 0;
            }
            return (ResFormat[index]);
        }

        public string FormatRateSpec(double dValue)
        {
            int index = 0;
            int iRes = 0;
            int i;
            GetResolution(ref iRes, true);
            // The value is formatted with one decimal more than the resolution to measure its
            // integer digits. The digit budget is the resolution plus 2, so resolution 2 and
            // 12.345 give "12.345", the point at 2, and 4 - 2 = 2 decimals.
            string s1 = dValue.ToString(ResFormat[iRes + 1]);
            s1 = s1.TrimStart(new char[] { '-' });
            int n1 = s1.IndexOf('.');
            iRes += 2;
            i = iRes;
            if (i > n1)
            {
                index = i - n1;
            }
            else
            {
                index = 0;
            }
            return (ResFormat[index]);
        }

        string GetFileDataString(DPI.View.E_RANGE eValue)
        {
            string Result = string.Empty;
            // Maps each named range to a number text with a leading space, from " 1" to " 10".
            // Every other range gives " 0".
            switch (eValue)
            {
                case DPI.View.E_RANGE.RANGE_SPI1: { Result = " 1"; } break;
                case DPI.View.E_RANGE.RANGE_SPI2: { Result = " 2"; } break;
                case DPI.View.E_RANGE.RANGE_SPI3: { Result = " 3"; } break;
                case DPI.View.E_RANGE.RANGE_IDOS1: { Result = " 4"; } break;
                case DPI.View.E_RANGE.RANGE_IDOS2: { Result = " 5"; } break;
                case DPI.View.E_RANGE.RANGE_IDOS3: { Result = " 6"; } break;
                case DPI.View.E_RANGE.RANGE_PSEUDO_ABS_1: { Result = " 7"; } break;
                case DPI.View.E_RANGE.RANGE_PSEUDO_ABS_2: { Result = " 8"; } break;
                case DPI.View.E_RANGE.RANGE_PSEUDO_GAUGE_1: { Result = " 9"; } break;
                case DPI.View.E_RANGE.RANGE_PSEUDO_GAUGE_2: { Result = " 10"; } break;
                default: { Result = " 0"; } break;
            }
            return Result;
        }

        public double GetSensorCurrentUnitsPosFS(DPI.View.E_RANGE Range)
        {
            return GetSensorCurrentUnitsPosFS(Range, DPI.View.E_DISPLAY_AREA.MAIN);
        }

        public double GetSensorCurrentUnitsPosFS(DPI.View.E_RANGE Range, DPI.View.E_DISPLAY_AREA display_area)
        {
            // Full scale is read from the range object in base units and converted without the
            // percentage step, since false is passed for bPC.
            return (DPI.Program.MyInstrument.ConvertFromBaseUnits(DPI.Program.mMainView.mRange[(int)Range].GetPosFS(), false, display_area));
        }

        public double GetSensorCurrentUnitsNegFS(DPI.View.E_RANGE Range)
        {
            // The negative full scale is always converted for the main display area, because no
            // area is passed.
            return DPI.Program.MyInstrument.ConvertFromBaseUnits(DPI.Program.mMainView.mRange[(int)Range].GetNegFS(), false);
        }

        public double ConvertBarometerTempFromBaseUnits(double dValue)
        {
            double dResult = dValue;
            // Base temperature is Celsius. For Fahrenheit display, 20 gives 1.8 * 20 + 32 = 68.
            if (GetBarometerTempUnit() == DPI.MeasureSetup.BarometerTempUnitsParameters.eBarometetTemp.Fahrenheit)
            {
                dResult = (1.8 * dValue + 32.0);
            }
            return dResult;
        }

        public double ConvertBarometerTempToBaseUnits(double dValue)
        {
            double dResult = dValue;
            if (GetBarometerTempUnit() == DPI.MeasureSetup.BarometerTempUnitsParameters.eBarometetTemp.Fahrenheit)
            {
                // This is the inverse of the conversion above, so 68 Fahrenheit gives 5/9 * 36 =
                // 20 Celsius. Any unit other than Fahrenheit returns the value unchanged.
                dResult = 5.0 / 9.0 * (dValue - 32.0);
            }
            return dResult;
        }

        public double ConvertBarometerHeightFromBaseUnits(double dValue)
        {
            double dResult = dValue;
            if (GetBarometerHeightUnit() == Maths.Units.DAltitudeUnits.eAltitudeUnits.UNITS_FEET)
            {
                // Base height is metres. For feet display, 10 gives about 32.81.
                dResult = (dValue * 3.280839894);
            }
            return dResult;
        }

        public double ConvertBarometerHeightToBaseUnits(double dValue)
        {
            double dResult = dValue;
            if (GetBarometerHeightUnit() == Maths.Units.DAltitudeUnits.eAltitudeUnits.UNITS_FEET)
            {
                dResult = (dValue / 3.280839894);
            }
            return dResult;
        }

        /// <summary>
        /// Both Dk properties simply read and write the underlying base readings, with no
        /// conversion or checks.
        /// </summary>
        public double DkBasePressureReading
        {
            get { return BasePressureReading; }
            set { BasePressureReading = value; }
        }

        public double DkBaseSecondaryPressureReading
        {
            get { return BaseSecondaryReading; }
            set { BaseSecondaryReading = value; }
        }

        #region Units Class Methods

        /// <summary>
        /// The airfield unit starts as aeronautical.
        /// </summary>
        DPI.Process.Calculations.Barometer.eAirfieldUnit eAirfieldUnit = DPI.Process.Calculations.Barometer.eAirfieldUnit.AERONAUTICAL;

        #endregion // Units Class Methods

        #region Old Barograph

        SYSTEMTIME barograph_interval;
        #region nah, just leave them be - for later if needed
        /// <summary>
        /// Each value array here is paired with a bool array of the same shape, the same
        /// cache-plus-flag layout used by the scalar getters above, with one slot per range.
        /// </summary>
        bool[] b_high_graph_user_scale = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        double[] high_graph_user_scale = new double[(int)DPI.View.E_RANGE.LAST_RANGE];

        bool[] b_low_graph_user_scale = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        double[] low_graph_user_scale = new double[(int)DPI.View.E_RANGE.LAST_RANGE];
        #endregion

        bool[] b_high_alarm_pressure = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        double[] high_alarm_pressure = new double[(int)DPI.View.E_RANGE.LAST_RANGE];

        bool[] b_high_alarm_condition = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        int[] high_alarm_condition = new int[(int)DPI.View.E_RANGE.LAST_RANGE];

        bool[] b_low_alarm_pressure = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        double[] low_alarm_pressure = new double[(int)DPI.View.E_RANGE.LAST_RANGE];

        bool[] b_low_alarm_condition = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        int[] low_alarm_condition = new int[(int)DPI.View.E_RANGE.LAST_RANGE];

        #endregion

        #region Analogue Output

        /// <summary>
        /// These analogue output arrays are indexed by measure device rather than by range, with
        /// LAST_MEASURE_DEVICE slots each.
        /// </summary>
        bool[] b_AO_input_p1_p2_range = new bool[(int)DPI.Classes.eMEASURE_DEVICE.LAST_MEASURE_DEVICE];
        int[] AO_input_p1_p2_range = new int[(int)DPI.Classes.eMEASURE_DEVICE.LAST_MEASURE_DEVICE];

        bool[] b_AO_input_pressure_range = new bool[(int)DPI.Classes.eMEASURE_DEVICE.LAST_MEASURE_DEVICE];
        int[] AO_input_pressure_range = new int[(int)DPI.Classes.eMEASURE_DEVICE.LAST_MEASURE_DEVICE];

        bool[] b_AO_pressure_range = new bool[(int)DPI.Classes.eMEASURE_DEVICE.LAST_MEASURE_DEVICE];
        int[] AO_pressure_range = new int[(int)DPI.Classes.eMEASURE_DEVICE.LAST_MEASURE_DEVICE];

        #endregion

        #region VFC

        /// <summary>
        /// Two-dimensional arrays are indexed [device, range], and three-dimensional ones [device,
        /// range, analogue output range]. Each value array has a matching flag array.
        /// </summary>
        bool[,] b_AO_range = new bool[(int)DPI.Classes.eMEASURE_DEVICE.LAST_MEASURE_DEVICE, (int)DPI.View.E_RANGE.LAST_RANGE];
        int[,] AO_range = new int[(int)DPI.Classes.eMEASURE_DEVICE.LAST_MEASURE_DEVICE, (int)DPI.View.E_RANGE.LAST_RANGE];

        bool[,,] b_AO_top_span = new bool[(int)DPI.Classes.eMEASURE_DEVICE.LAST_MEASURE_DEVICE, (int)DPI.View.E_RANGE.LAST_RANGE, (int)DPI.Classes.eAO_RANGE.LAST_AO_RANGE];
        double[,,] AO_top_span = new double[(int)DPI.Classes.eMEASURE_DEVICE.LAST_MEASURE_DEVICE, (int)DPI.View.E_RANGE.LAST_RANGE, (int)DPI.Classes.eAO_RANGE.LAST_AO_RANGE];

        bool[,,] b_AO_bottom_span = new bool[(int)DPI.Classes.eMEASURE_DEVICE.LAST_MEASURE_DEVICE, (int)DPI.View.E_RANGE.LAST_RANGE, (int)DPI.Classes.eAO_RANGE.LAST_AO_RANGE];
        double[,,] AO_bottom_span = new double[(int)DPI.Classes.eMEASURE_DEVICE.LAST_MEASURE_DEVICE, (int)DPI.View.E_RANGE.LAST_RANGE, (int)DPI.Classes.eAO_RANGE.LAST_AO_RANGE];

        bool[,,] b_AO_update_rate = new bool[(int)DPI.Classes.eMEASURE_DEVICE.LAST_MEASURE_DEVICE, (int)DPI.View.E_RANGE.LAST_RANGE, (int)DPI.Classes.eAO_RANGE.LAST_AO_RANGE];
        uint[,,] AO_update_rate = new uint[(int)DPI.Classes.eMEASURE_DEVICE.LAST_MEASURE_DEVICE, (int)DPI.View.E_RANGE.LAST_RANGE, (int)DPI.Classes.eAO_RANGE.LAST_AO_RANGE];

        /// <summary>
        /// Contact settings are indexed [device, contact], except vfc_analogue_op_range, which has
        /// one slot per contact only.
        /// </summary>
        bool[,] b_contact_condition = new bool[(int)DPI.Classes.eMEASURE_DEVICE.LAST_MEASURE_DEVICE, (int)DPI.View.eCONTACT.LAST_CONTACT];
        VFC.eCONTACT_CONDITION[,] contact_condition = new VFC.eCONTACT_CONDITION[(int)DPI.Classes.eMEASURE_DEVICE.LAST_MEASURE_DEVICE, (int)DPI.View.eCONTACT.LAST_CONTACT];

        bool[] b_vfc_analogue_op_range = new bool[(int)DPI.View.eCONTACT.LAST_CONTACT];
        int[] vfc_analogue_op_range = new int[(int)DPI.View.eCONTACT.LAST_CONTACT];

        bool[,] b_vfc_future_time = new bool[(int)DPI.Classes.eMEASURE_DEVICE.LAST_MEASURE_DEVICE, (int)DPI.View.eCONTACT.LAST_CONTACT];
        SYSTEMTIME[,] vfc_future_time = new SYSTEMTIME[(int)DPI.Classes.eMEASURE_DEVICE.LAST_MEASURE_DEVICE, (int)DPI.View.eCONTACT.LAST_CONTACT];

        bool[,] b_vfc_future_date = new bool[(int)DPI.Classes.eMEASURE_DEVICE.LAST_MEASURE_DEVICE, (int)DPI.View.eCONTACT.LAST_CONTACT];
        SYSTEMTIME[,] vfc_future_date = new SYSTEMTIME[(int)DPI.Classes.eMEASURE_DEVICE.LAST_MEASURE_DEVICE, (int)DPI.View.eCONTACT.LAST_CONTACT];

        // VFC contact conditions
        bool[,] b_vfc_range = new bool[(int)DPI.Classes.eMEASURE_DEVICE.LAST_MEASURE_DEVICE, (int)DPI.View.eCONTACT.LAST_CONTACT];
        DPI.View.E_RANGE[,] vfc_range = new DPI.View.E_RANGE[(int)DPI.Classes.eMEASURE_DEVICE.LAST_MEASURE_DEVICE, (int)DPI.View.eCONTACT.LAST_CONTACT];

        bool[,] b_vfc_task = new bool[(int)DPI.Classes.eMEASURE_DEVICE.LAST_MEASURE_DEVICE, (int)DPI.View.eCONTACT.LAST_CONTACT];
        E_INSTRUMENT_TASK[,] vfc_task = new E_INSTRUMENT_TASK[(int)DPI.Classes.eMEASURE_DEVICE.LAST_MEASURE_DEVICE, (int)DPI.View.eCONTACT.LAST_CONTACT];

        bool[,] b_vfc_percentage_condition = new bool[(int)DPI.Classes.eMEASURE_DEVICE.LAST_MEASURE_DEVICE, (int)DPI.View.eCONTACT.LAST_CONTACT];
        int[,] vfc_percentage_condition = new int[(int)DPI.Classes.eMEASURE_DEVICE.LAST_MEASURE_DEVICE, (int)DPI.View.eCONTACT.LAST_CONTACT];

        #endregion // VFC

        #region Additional Functions

        SYSTEMTIME backlight_interval;
        public string DEFAULT_WEB_PASSWORD = "<DEFAULT_WEB_PASSWORD>";

        bool[] b_Dpi141_Mode = new bool[(int)DPI.Classes.eMEASURE_DEVICE.LAST_MEASURE_DEVICE];
        int[] Dpi141_Mode = new int[(int)DPI.Classes.eMEASURE_DEVICE.LAST_MEASURE_DEVICE];

        /// <summary>
        /// Starts at -1 before any display state is stored.
        /// </summary>
        int display_state_condition = -1;

        #endregion

        #region HeadCorrection

        /// <summary>
        /// Per-range head-correction settings, each with a matching flag array of the same length.
        /// </summary>
        bool[] b_head_corr_state = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        int[] head_corr_state = new int[(int)DPI.View.E_RANGE.LAST_RANGE];

        bool[] b_head_corr_head = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        double[] head_corr_head = new double[(int)DPI.View.E_RANGE.LAST_RANGE];

        bool[] b_head_corr_ref_port = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        int[] head_corr_ref_port = new int[(int)DPI.View.E_RANGE.LAST_RANGE];

        bool[] b_head_corr_test_port = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        int[] head_corr_test_port = new int[(int)DPI.View.E_RANGE.LAST_RANGE];

        bool[] b_head_corr_test_liquid_density = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        double[] head_corr_test_liquid_density = new double[(int)DPI.View.E_RANGE.LAST_RANGE];

        bool[] b_head_corr_temperature = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        double[] head_corr_temperature = new double[(int)DPI.View.E_RANGE.LAST_RANGE];

        bool[] b_head_corr_humidity = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        double[] head_corr_humidity = new double[(int)DPI.View.E_RANGE.LAST_RANGE];

        bool[] b_head_corr_barometric = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        double[] head_corr_barometric = new double[(int)DPI.View.E_RANGE.LAST_RANGE];

        bool[] b_head_corr_reference_disable_enable = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        int[] head_corr_reference_disable_enable = new int[(int)DPI.View.E_RANGE.LAST_RANGE];

        #endregion

        #region Percentage

        /// <summary>
        /// The percentage condition per range holds the mode that ConvertToBaseUnits and
        /// ConvertFromBaseUnits test for 1 or 2. The span arrays sit beside it.
        /// </summary>
        bool[] b_percentage_condition = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        int[] percentage_condition = new int[(int)DPI.View.E_RANGE.LAST_RANGE];

        bool[] b_percentage_top_span = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        double[] percentage_top_span = new double[(int)DPI.View.E_RANGE.LAST_RANGE];

        bool[] b_percentage_bottom_span = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        double[] percentage_bottom_span = new double[(int)DPI.View.E_RANGE.LAST_RANGE];

        #endregion

        #region Filter

        /// <summary>
        /// Filter settings for pressure, airspeed, altitude and Mach, each held per range as an
        /// enable value, a time constant and a band.
        /// </summary>
        bool[] b_pressure_filter_disable_enable = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        int[] pressure_filter_disable_enable = new int[(int)DPI.View.E_RANGE.LAST_RANGE];

        bool[] b_pressure_filter_time_constant = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        double[] pressure_filter_time_constant = new double[(int)DPI.View.E_RANGE.LAST_RANGE];

        bool[] b_pressure_filter_band = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        double[] pressure_filter_band = new double[(int)DPI.View.E_RANGE.LAST_RANGE];

        bool[] b_Airspeed_filter_disable_enable = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        int[] Airspeed_filter_disable_enable = new int[(int)DPI.View.E_RANGE.LAST_RANGE];

        bool[] b_Airspeed_filter_time_constant = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        double[] Airspeed_filter_time_constant = new double[(int)DPI.View.E_RANGE.LAST_RANGE];

        bool[] b_Airspeed_filter_band = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        double[] Airspeed_filter_band = new double[(int)DPI.View.E_RANGE.LAST_RANGE];

        bool[] b_Altitude_filter_disable_enable = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        int[] Altitude_filter_disable_enable = new int[(int)DPI.View.E_RANGE.LAST_RANGE];

        bool[] b_Altitude_filter_time_constant = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        double[] Altitude_filter_time_constant = new double[(int)DPI.View.E_RANGE.LAST_RANGE];

        bool[] b_Altitude_filter_band = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        double[] Altitude_filter_band = new double[(int)DPI.View.E_RANGE.LAST_RANGE];

        bool[] b_Mach_filter_disable_enable = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        int[] Mach_filter_disable_enable = new int[(int)DPI.View.E_RANGE.LAST_RANGE];

        bool[] b_Mach_filter_time_constant = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        double[] Mach_filter_time_constant = new double[(int)DPI.View.E_RANGE.LAST_RANGE];

        bool[] b_Mach_filter_band = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        double[] Mach_filter_band = new double[(int)DPI.View.E_RANGE.LAST_RANGE];

        #endregion

        #region Scpi_range
        /// <summary>
        /// Holds one E_RANGE per range slot, with a matching flag array.
        /// </summary>
        bool[] b_Scpi_range = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        DPI.View.E_RANGE[] Scpi_range = new DPI.View.E_RANGE[(int)DPI.View.E_RANGE.LAST_RANGE];
        #endregion

        #region TARE

        /// <summary>
        /// Tare on/off and tare values per range, with separate sets for airspeed and Mach.
        /// </summary>
        bool[] b_tare_off_on = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        int[] tare_off_on = new int[(int)DPI.View.E_RANGE.LAST_RANGE];

        bool[] b_tare_value = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        double[] tare_value = new double[(int)DPI.View.E_RANGE.LAST_RANGE];

        bool[] b_AirspeedTare_off_on = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        int[] AirspeedTare_off_on = new int[(int)DPI.View.E_RANGE.LAST_RANGE];

        bool[] b_AirspeedTare_value = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        double[] AirspeedTare_value = new double[(int)DPI.View.E_RANGE.LAST_RANGE];

        /// <summary>
        /// The altitude datum switch is a single int that starts at int.MinValue, with no flag
        /// array beside it.
        /// </summary>
        int AltitudeDatum_off_on = int.MinValue;

        bool[] b_MachTare_off_on = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        int[] MachTare_off_on = new int[(int)DPI.View.E_RANGE.LAST_RANGE];

        bool[] b_MachTare_value = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        double[] MachTare_value = new double[(int)DPI.View.E_RANGE.LAST_RANGE];
        #endregion

        #region GRAPH_TASK

        /// <summary>
        /// The graph task starts at 8.
        /// </summary>
        int GraphTask = 8;

        #endregion

        #region LKT

        /// <summary>
        /// Leak test dwell times are stored as SYSTEMTIME per range, for pressure, airspeed and
        /// altitude.
        /// </summary>
        bool[] b_lkt_measure_dwell = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        SYSTEMTIME[] lkt_measure_dwell = new SYSTEMTIME[(int)DPI.View.E_RANGE.LAST_RANGE];

        bool[] b_lkt_airspeed_measure_dwell = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        SYSTEMTIME[] lkt_airspeed_measure_dwell = new SYSTEMTIME[(int)DPI.View.E_RANGE.LAST_RANGE];

        bool[] b_lkt_altitude_measure_dwell = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        SYSTEMTIME[] lkt_altitude_measure_dwell = new SYSTEMTIME[(int)DPI.View.E_RANGE.LAST_RANGE];

        #endregion

        #region LEAKRATE

        bool[] b_leak_rate_units = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        int[] leak_rate_units = new int[(int)DPI.View.E_RANGE.LAST_RANGE];

        #endregion

        #region RangeAlias
        bool[] b_RangeAlias = new bool[(int)DPI.View.E_RANGE.LAST_RANGE];
        /// <summary>
        /// Range alias text per range. The strings start as null until assigned.
        /// </summary>
        string[] RangeAlias = new string[(int)DPI.View.E_RANGE.LAST_RANGE];
        #endregion

        #region Sub Menu Functions

        // SWT Menu
        public partial struct SWT_INPUT_STRUCT
        {
            /// <summary>
            /// All the array fields in this struct are null in a default-constructed value until
            /// assigned. Copying the struct copies the array references, so the copy and the
            /// original share the same arrays.
            /// </summary>
            public SYSTEMTIME stBarograph;

            // Range 
            public DPI.View.E_RANGE mRange;
            public double[] dPressure;
            public double dAirspeed;
            public double dAltitude;
            public double dMach;
            public ushort Frequency_1;
            public ushort Frequency_2;
            public int iBarometer;
            public double dBarometer;

            //AO
            public int iAO_input_p1_p2_range;
            public int iAO_input_pressure_range;
            public int iAO_pressure_range;
            public int[] iAO_range;
            public double[] dAO_top_span;
            public double[] dAO_bottom_span;
            public uint[] dAO_update_rate;


            //CONTACTS

            public int[] iContact_condition;
            public int iVFC_analogue_op_range;
            public SYSTEMTIME[] stVFC_future_time;
            public SYSTEMTIME[] stVFC_future_date;
            public int iVFC_range;
            public int iVFC_task;
            public int iVFC_percentage_condition;

            // Display
            public int iBacklight;
            public SYSTEMTIME sBacklight;
            public DPI.View.E_DISPLAY_AREA mStatusDisplay;

            // Options
            public bool bPercentage;

            // Modes
            public Instrument.E_AERONAUTICAL_MODE mMode;

            // Head Correction
            public int[] iHeadCorrState;
            public double[] dHeadCorrHeadValue;
            public double[] dHeadCorrGravityValue;
            public double[] dHeadCorrBarometricValue;
            public int[] iHeadCorrRefPortMedium;
            public int[] iHeadCorrTestPortMedium;
            public double[] dHeadCorrTemperature;
            public double[] dHeadCorrHumidity;


            // Last key-press - time
            public SYSTEMTIME tInLimitsTime;
            public SYSTEMTIME tLastTime;

            // ROUND TIME
            public SYSTEMTIME tRoundTime;

            // UI Comms
            public uint[] iOtherSensorAddress;
            public SYSTEMTIME tRoughingTime;


            //Filters
            public int[] iPressureFilter;
            public double[] dPressureFilterTime;
            public double[] dPressureFilterBand;
            public int iAirspeedFilter;
            public double dAirspeedFilterTime;
            public double dAirspeedFilterTimeConstant;
            public int iMachFilter;
            public double dMachFilterTime;
            public double dMachFilterTimeConstant;
            public int iAltitudeFilter;
            public double dAltitudeFilterTime;
            public double dAltitudeFilterTimeConstant;

            public double dNegAirspeedRange;
            public double dNegAltitudeRange;
            public double dMinAltitudeRange;

            // other changed boolen for read file
            public bool bChanged_Settings_File;

            // SCPI COMMANDS
            public DPI.View.E_RANGE[] eSCPI_Range;

            //ID_Options
            public char[] iOptions;
            public char[] iMeasureSoftOptions;

            // Fast Scan
            public bool bFastScan;
            public bool bUpdateScreen;
            public SYSTEMTIME tBacklightInterval;

            //Trigger
            public SYSTEMTIME tTimeoutIdleInterval;

            //Tare Correctuion
            public int[] iTare_off_on;
            public double[] dTare_value;

            public int[] iAirspeedTare_off_on;
            public double[] dAirspeedTare_value;
            public int iAltitudeDatum_off_on;
            public int[] iMach_tare_off_on;
            public double[] dMach_tare_value;

            // LKT
            public SYSTEMTIME tLKT;
            public SYSTEMTIME tLKTAirspeed;
            public SYSTEMTIME tLKTAltitude;

            // Leak Rate Units
            public int[] iLeakRateUnits;

            //Reference
            public int[] iHeadCorrReferenceDisableEnable;

            //Percentage
            public int[] iPercentCondition;
            public double[] dPercentTopSpan;
            public double[] dPercentBottomSpan;

            //Filter
            public int[] iPressureFilterDisableEnable;
            public double[] dPressureFilterTimeConstant;
            public int[] iAirspeedFilterDisableEnable;
            public int[] iMachFilterDisableEnable;
            public int[] iAltitudeFilterDisableEnable;

            public puScreenText.SCREENTEXT_INPUT_STRUCT stScreenTextInputs;
            public int[] iRangeAlias;

        }

        /// <summary>
        /// Created with every field at its default, so its arrays are null until some code assigns
        /// them.
        /// </summary>
        SWT_INPUT_STRUCT swt_input = new SWT_INPUT_STRUCT();


        #endregion
    }
}
