namespace Instrument
{
    using DPI;
    using DPI.View;
    using System;

    public partial class DInstrument
    {

        /// <summary>
        /// Writes happen only when the value differs from the cached one, so setting the same value
        /// again queues nothing.
        /// </summary>
        public void SetAverageTimeConstant(UInt32 iValue)
        {
            #region " status rel "
            if (this.Avg_TimeConstant != iValue)
            {
                this.Avg_TimeConstant = iValue;

                //set up write args
                XML_Write_Args temp_xml_write_args = new XML_Write_Args(
                    this.SaveAverageTimeConstant,		// delegate points to the function to write the argument to the XML file
                    null,						// not needed for this instrument so passed as null
                    iValue);				// val that will be written to the file
                // The save runs later on the XML write thread, so the file can lag behind the
                // cached field. Reads take the cached field once the flag is set.
                Program.mXML_Write.Queue_XML_Write_Push(ref temp_xml_write_args);

                // Marks the cache valid so GetAverageTimeConstant will not load the older file
                // value over this one.
                b_Avg_TimeConstant = true;
            }
            #endregion

        }

        // Callee of push_args->mXML_Write->Thread_XML_Write();
        private void SaveAverageTimeConstant(object sensor, object object2)
        {
            // The queued value is boxed. Convert.ToUInt32 unboxes it, and it throws
            // OverflowException for a negative or too-large number.
            UInt32 value2 = Convert.ToUInt32(object2);
            mSettingsFile.SaveSetting("AVG TIME CONSTANT", value2);
        }

        public UInt32 GetAverageTimeConstant()
        {
            if (!b_Avg_TimeConstant)
            {
                // The default is 1 when the key is missing. The cast assumes GetSetting returns
                // the same type as the default it was given.
                UInt32 value = (UInt32)this.mSettingsFile.GetSetting("AVG TIME CONSTANT", (UInt32)1);		// load the value from the XML file

                this.Avg_TimeConstant = value;													// copy the value from the XML file
                b_Avg_TimeConstant = true;										// ensure future calls work from cashed value
            }

            return this.Avg_TimeConstant;
        }

        /// <summary>
        /// Changing the rate also refreshes the units label, because the label tag depends on the
        /// rate.
        /// </summary>
        public void SetPressureRate(uint iValue)
        {
            #region " pressure rate "
            if (this.Pressure_Rate != iValue)
            {

                this.Pressure_Rate = iValue;
                Program.mMainView.mTaskView.SetUnitsLabelTag();

                //set up write args
                XML_Write_Args temp_xml_write_args = new XML_Write_Args(
                    this.SavePressureRate,    // delegate points to the function to write the argument to the XML file
                    null,						// not needed for this instrument so passed as null
                    iValue);				// val that will be written to the file
                Program.mXML_Write.Queue_XML_Write_Push(ref temp_xml_write_args);

                b_Pressure_Rate = true;
            }
            #endregion

        }

        // Callee of push_args->mXML_Write->Thread_XML_Write();
        private void SavePressureRate(object sensor, object object2)
        {
            UInt32 value2 = Convert.ToUInt32(object2);
            mSettingsFile.SaveSetting("PRESSURE RATE", value2);
        }

        public uint GetPressureRate()
        {
            if (!b_Pressure_Rate)
            {
                // The default rate is 1 when no value has been saved.
                UInt32 value = (UInt32)mSettingsFile.GetSetting("PRESSURE RATE", (UInt32)1);		// load the value from the XML file

                this.Pressure_Rate = value;													// copy the value from the XML file
                b_Pressure_Rate = true;										// ensure future calls work from cashed value
            }

            return this.Pressure_Rate;
        }

        public void SetMainPressureUnit(int iValue)
        {
            #region " main display pressure "
            if (this.iMainPressureUnit != iValue)
            {

                this.iMainPressureUnit = iValue;
                Program.mMainView.mTaskView.SetUnitsLabelTag();
                // Peaks held in the old unit are restarted in the new one.
                Program.mMainView.mTaskView.ResetPeak();

                //set up write args
                XML_Write_Args temp_xml_write_args = new XML_Write_Args(
                    this.SaveMainPressureUnit,      // delegate points to the function to write the argument to the XML file
                    null,						// not needed for this instrument so passed as null
                    iValue);				// val that will be written to the file
                Program.mXML_Write.Queue_XML_Write_Push(ref temp_xml_write_args);

                bMainPressureUnit = true;
            }
            #endregion

        }

        // Callee of push_args->mXML_Write->Thread_XML_Write();
        private void SaveMainPressureUnit(object sensor, object object2)
        {
            int value2 = Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("SELECTED MAIN PRESSURE UNIT", value2);
        }

        /// <summary>
        /// value is only a local used for loading. The cached field is what gets returned.
        /// </summary>
        public int GetMainPressureUnit()
        {
            int value=0;
            if (!bMainPressureUnit)
            {
                 // The unit index defaults to 0 when the key is missing.
                 value = (int)mSettingsFile.GetSetting("SELECTED MAIN PRESSURE UNIT", 0);		// load the value from the XML file

                this.iMainPressureUnit = value;												// copy the value from the XML file
                bMainPressureUnit = true;										// ensure future calls work from cashed value
            }

            return this.iMainPressureUnit;
        }

        public void SetStatusPressureUnit(int iValue)
        {
            #region " status pressure "
            if (this.iStatusPressureUnit != iValue)
            {

                this.iStatusPressureUnit = iValue;
                Program.mMainView.mTaskView.SetUnitsLabelTag();
                // Peaks held in the old unit are restarted in the new one.
                Program.mMainView.mTaskView.ResetPeak();

                //set up write args
                XML_Write_Args temp_xml_write_args = new XML_Write_Args(
                    this.SaveStatusPressureUnit,    // delegate points to the function to write the argument to the XML file
                    null,						// not needed for this instrument so passed as null
                    iValue);				// val that will be written to the file
                Program.mXML_Write.Queue_XML_Write_Push(ref temp_xml_write_args);

                bStatusPressureUnit = true;
            }
            #endregion

        }

        // Callee of push_args->mXML_Write->Thread_XML_Write();
        private void SaveStatusPressureUnit(object sensor, object object2)
        {
            int value2 = Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("SELECTED STATUS PRESSURE UNIT", value2);
        }

        public int GetStatusPressureUnit()
        {
            int value=0;
            if (!bStatusPressureUnit)
            {
                 // The status unit is cached separately from the main unit and saved under its own
                 // key.
                 value = (int)mSettingsFile.GetSetting("SELECTED STATUS PRESSURE UNIT", 0);		// load the value from the XML file

                this.iStatusPressureUnit = value;												// copy the value from the XML file
                bStatusPressureUnit = true;										// ensure future calls work from cashed value
            }

            return this.iStatusPressureUnit;
        }

        public void SetFunctionPressureUnit(int iValue)
        {
            #region "function pressure "
            if (this.iFunctionPressureUnit != iValue)
            {

                this.iFunctionPressureUnit = iValue;
                Program.mMainView.mTaskView.SetUnitsLabelTag();
                // Peaks held in the old unit are restarted in the new one.
                Program.mMainView.mTaskView.ResetPeak();

                //set up write args
                XML_Write_Args temp_xml_write_args = new XML_Write_Args(
                    this.SaveFunctionPressureUnit,    // delegate points to the function to write the argument to the XML file
                    null,						// not needed for this instrument so passed as null
                    iValue);				// val that will be written to the file
                Program.mXML_Write.Queue_XML_Write_Push(ref temp_xml_write_args);

                bFunctionPressureUnit = true;
            }
            #endregion

        }

        // Callee of push_args->mXML_Write->Thread_XML_Write();
        private void SaveFunctionPressureUnit(object sensor, object object2)
        {
            int value2 = Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("SELECTED FUNCTION PRESSURE UNIT", value2);
        }

        public int GetFunctionPressureUnit()
        {
            int value=0;
            if (!bFunctionPressureUnit)
            {
                 // The function unit defaults to 0, as the main and status units do.
                 value = (int)mSettingsFile.GetSetting("SELECTED FUNCTION PRESSURE UNIT", 0);		// load the value from the XML file

                this.iFunctionPressureUnit = value;												// copy the value from the XML file
                bFunctionPressureUnit = true;										// ensure future calls work from cashed value
            }

            return this.iFunctionPressureUnit;
        }

        public void SetAeroPressureUnit(int iValue)
        {
            #region " aero pressure "
            if (this.iAeroPressureUnit != iValue)
            {

                this.iAeroPressureUnit = iValue;
                Program.mMainView.mTaskView.SetUnitsLabelTag();

                //set up write args
                XML_Write_Args temp_xml_write_args = new XML_Write_Args(
                    this.SaveAeroPressureUnit,    // delegate points to the function to write the argument to the XML file
                    null,						// not needed for this instrument so passed as null
                    iValue);				// val that will be written to the file
                Program.mXML_Write.Queue_XML_Write_Push(ref temp_xml_write_args);

                bAeroPressureUnit = true;
            }
            #endregion

        }

        // Callee of push_args->mXML_Write->Thread_XML_Write();
        private void SaveAeroPressureUnit(object sensor, object object2)
        {
            int value2 = Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("SELECTED AERO PRESSURE UNIT", value2);
        }

        public int GetAeroPressureUnit()
        {
            int value=0;
            if (!bAeroPressureUnit)
            {
                 value = (int)mSettingsFile.GetSetting("SELECTED AERO PRESSURE UNIT", 0);		// load the value from the XML file

                // In the Japan area of use, a stored aero unit at or above kPa in the enum order
                // is replaced by psia, and the replacement is cached. Because the flag is set
                // here, later reads return psia until SetAeroPressureUnit is called; the settings
                // file keeps the original value.
                if ((this.GetAreaOfUse() == Instrument.E_AREA_OF_USE.AREA_JAPAN) && (value >= (int)E_DISPLAY_UNITS.kPa))
                {
                    value = (int)E_DISPLAY_UNITS.psia;
                }

                this.iAeroPressureUnit = value;												// copy the value from the XML file
                bAeroPressureUnit = true;										// ensure future calls work from cashed value
            }

            return this.iAeroPressureUnit;
        }

        public void SetRange(DPI.View.E_RANGE value)
        {
            #region "sensor range"
            // The range is stored as an int. The comparison and the saved value both use the
            // enum's underlying number.
            int range = (int)value;
            if (this.set_range != range)
            {
                this.set_range = range;

                // The display refresh is skipped while the task view does not exist, for example
                // before it is built. The value is still cached and queued for saving, so the
                // refresh happens only when a change is made with the view present.
                if (Program.mMainView.mTaskView != null)
                {
                    // Samples and the peak are cleared before the new range is applied, so old
                    // readings are not shown in the new range's scale.
                    Program.mMainView.mTaskView.ResetSamples();
                    Program.mMainView.mTaskView.SetUnitsLabelTag();
                    Program.mMainView.mTaskView.ResetPeak();
                    Program.mMainView.mTaskView.ProcessIconUpdate();
                    Program.mMainView.mTaskView.StatusAreaFormat();


                    // The main display area is switched before the data series is cleared and the
                    // range bar is re-initialised, so both work from the new range.
                    Program.mMainView.DPIChangeRange(DPI.View.E_DISPLAY_AREA.MAIN, value);

                    Program.mDataseries.ClearDataPoints();
                    Program.mMainView.mTaskView.DoRangeBarInitialise();

                    // The minimum starts far above the maximum, so there is no valid min/max span
                    // until new readings move them.
                    Program.mMainView.mTaskView.dMinVal = 1000000.0;
                    Program.mMainView.mTaskView.dMaxVal = -1000000.0;

                    // Parsers are told the change is complete, and comparison restarts, only after
                    // all the display state above has been reset.
                    Program.apParsers.SignalRangeChangeComplete();
                    Program.MyInstrument.mProcess.StartCompare();
                }

                //set up write args
                XML_Write_Args temp_xml_write_args = new XML_Write_Args(
                    this.SaveRange,           // delegate points to the function to write the argument to the XML file
                    null,                       // not needed for this instrument so passed as null
                    range);                     // val that will be written to the file
                Program.mXML_Write.Queue_XML_Write_Push(ref temp_xml_write_args);

                // Setting the loaded flag stops a later Get from overwriting this value with the
                // older one still in the file while the queued write has not yet run.
                b_range = true;
            }
            #endregion


        }

        // Callee of push_args->mXML_Write->Thread_XML_Write();
        private void SaveRange(object sensor, object object2)
        {
            int value2 = Convert.ToInt32(object2);
            this.mSettingsFile.SaveSetting("RANGE", value2);
        }

        /// <summary>
        /// The file value is loaded only once. After that the cached set_range is used until
        /// SetRange changes it.
        /// </summary>
        public DPI.View.E_RANGE GetRange()
        {
            int value=0;
            if (!b_range)
            {
                 value = (int)mSettingsFile.GetSetting("RANGE", 0);		// load the value from the XML file

                this.set_range = value;											// copy the value from the XML file
                b_range = true;										// ensure future calls work from cashed value
            }

            // The stored int is cast straight to E_RANGE, so a number from the file is returned
            // even if it is not a defined member.
            DPI.View.E_RANGE tempRange = (DPI.View.E_RANGE)this.set_range;

            // fix pressure ranges because the airfield is using one of them for depression ROC
            if (this.GetTask() == E_INSTRUMENT_TASK.AIRFIELD ||
                this.GetGraphTask() == E_INSTRUMENT_TASK.AIRFIELD)
            {
                return DPI.View.Range.GetBarometerRange();
            }
            else
            {
                return tempRange;
            }
        }

        /// <summary>
        /// The barograph range does not refresh the display when set. Only the cache and the file
        /// are updated.
        /// </summary>
        public void SetBarographRange(DPI.View.E_RANGE value)
        {
            int range = (int)value;
            if (this.BarographRange != range)
            {
                this.BarographRange = range;

                //set up write args
                XML_Write_Args temp_xml_write_args = new XML_Write_Args(
                    this.SaveBarographRange,           // delegate points to the function to write the argument to the XML file
                    null,                       // not needed for this instrument so passed as null
                    range);                     // val that will be written to the file
                Program.mXML_Write.Queue_XML_Write_Push(ref temp_xml_write_args);

                b_BarographRange = true;
            }


        }

        // Callee of push_args->mXML_Write->Thread_XML_Write();
        private void SaveBarographRange(object sensor, object object2)
        {
            int value2 = Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("BAROGRAPH RANGE", value2);
        }

        public DPI.View.E_RANGE GetBarographRange()
        {
            int value=0;
            if (!b_BarographRange)
            {
                 value = (int)mSettingsFile.GetSetting("BAROGRAPH RANGE", 0);		// load the value from the XML file

                this.BarographRange = value;											// copy the value from the XML file
                b_BarographRange = true;										// ensure future calls work from cashed value
            }

            DPI.View.E_RANGE tempRange = (DPI.View.E_RANGE)this.BarographRange;

            return tempRange;
        }

        public void SetStatusRange(DPI.View.E_RANGE value)
        {
            #region "sensor range"
            int range = (int)value;
            if (this.StatusRange != range)
            {
                this.StatusRange = range;

                // Only the status display area is switched. Samples and the peak are kept, unlike
                // SetRange.
                if (Program.mMainView.mTaskView != null)
                {
                    Program.mMainView.mTaskView.SetUnitsLabelTag();
                    Program.mMainView.DPIChangeRange(DPI.View.E_DISPLAY_AREA.STATUS, value);
                    Program.mMainView.mTaskView.DoRangeBarInitialise();
                    Program.MyInstrument.mProcess.StartCompare();
                }

                //set up write args
                XML_Write_Args temp_xml_write_args = new XML_Write_Args(
                    this.SaveStatusRange,           // delegate points to the function to write the argument to the XML file
                    null,						// not needed for this instrument so passed as null
                    range);				// val that will be written to the file
                Program.mXML_Write.Queue_XML_Write_Push(ref temp_xml_write_args);

                b_StatusRange = true;
            }
            #endregion


        }

        // Callee of push_args->mXML_Write->Thread_XML_Write();
        private void SaveStatusRange(object sensor, object object2)
        {
            int value2 = Convert.ToInt32(object2);
            // The key uses an underscore, unlike the space-separated keys, so it has to match
            // GetStatusRange exactly.
            mSettingsFile.SaveSetting("STATUS_RANGE", value2);
        }

        public DPI.View.E_RANGE GetStatusRange()
        {
            int value=0;
            if (!b_StatusRange)
            {
                 value = (int)mSettingsFile.GetSetting("STATUS_RANGE", 0);		// load the value from the XML file

                this.StatusRange = value;													// copy the value from the XML file
                b_StatusRange = true;														// ensure future calls work from cashed value
            }

            DPI.View.E_RANGE tempRange = (DPI.View.E_RANGE)this.StatusRange;

            return tempRange;
        }

        public void SetFunctionRange(DPI.View.E_RANGE value)
        {
            int range = (int)value;

            #region "function range"
            // The function range is kept in PeakRange and saved under "PEAK_RANGE". The names
            // differ but refer to the same setting.
            if (this.PeakRange != range)
            {
                this.PeakRange = range;

                // Refreshes only the function display area, then restarts comparison against the
                // new range.
                if (Program.mMainView.mTaskView != null)
                {
                    Program.mMainView.mTaskView.SetUnitsLabelTag();

                    Program.mMainView.DPIChangeRange(DPI.View.E_DISPLAY_AREA.FUNCTION, value);
                    Program.mMainView.mTaskView.DoRangeBarInitialise();
                    Program.MyInstrument.mProcess.StartCompare();
                }

                //set up write args
                XML_Write_Args temp_xml_write_args = new XML_Write_Args(
                    this.SaveFunctionRange,           // delegate points to the function to write the argument to the XML file
                    null,						// not needed for this instrument so passed as null
                    range);				// val that will be written to the file
                Program.mXML_Write.Queue_XML_Write_Push(ref temp_xml_write_args);

                b_PeakRange = true;
            }
            #endregion

        }

        // Callee of push_args->mXML_Write->Thread_XML_Write();
        private void SaveFunctionRange(object sensor, object object2)
        {
            int value2 = Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("PEAK_RANGE", value2);
        }

        public DPI.View.E_RANGE GetFunctionRange()
        {
            int value=0;
            if (!b_PeakRange)
            {
                 value = (int)mSettingsFile.GetSetting("PEAK_RANGE", 0);		// load the value from the XML file

                this.PeakRange = value;													// copy the value from the XML file
                b_PeakRange = true;														// ensure future calls work from cashed value
            }

            return (DPI.View.E_RANGE)this.PeakRange;
        }

        public void SetAltitudeRange(DPI.View.E_RANGE value)
        {
            #region "altitude range"
            int range = (int)value;
            if (this.AltitudeRange != range)
            {
                this.AltitudeRange = range;

                if (Program.mMainView.mTaskView != null)
                {
                    // Per-task settings are re-initialised before the task view re-reads its
                    // range, so the view picks up the new altitude range.
                    Program.MyInstrument.GlobalSettingsInitialise(E_INITIALISE.PER_TASK);
                    Program.mMainView.mTaskView.GetRange();

                    Program.mMainView.mTaskView.SetUnitsLabelTag();
                    Program.mMainView.mTaskView.ProcessIconUpdate();
                    Program.mMainView.mTaskView.DoRangeBarInitialise();
                    Program.apParsers.SignalRangeChangeComplete();
                }

                //set up write args
                XML_Write_Args temp_xml_write_args = new XML_Write_Args(
                    this.SaveAltitudeRange,           // delegate points to the function to write the argument to the XML file
                    null,						// not needed for this instrument so passed as null
                    range);				// val that will be written to the file
                Program.mXML_Write.Queue_XML_Write_Push(ref temp_xml_write_args);

                b_AltitudeRange = true;
            }
            #endregion


        }

        // Callee of push_args->mXML_Write->Thread_XML_Write();
        private void SaveAltitudeRange(object sensor, object object2)
        {
            int value2 = Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("ALTITUDE_RANGE", value2);
        }

        public DPI.View.E_RANGE GetAltitudeRange()
        {   
            int value=0;
            if (!b_AltitudeRange)
            {
                 value = (int)mSettingsFile.GetSetting("ALTITUDE_RANGE", 0);		// load the value from the XML file

                this.AltitudeRange = value;												// copy the value from the XML file
                b_AltitudeRange = true;													// ensure future calls work from cashed value
            }

            return (DPI.View.E_RANGE)this.AltitudeRange;
        }
        public void SetAirspeedRange(DPI.View.E_RANGE value)
        {
            #region "airspeed range"
            int range = (int)value;
            if (this.AirspeedRange != range)
            {
                this.AirspeedRange = range;

                if (Program.mMainView.mTaskView != null)
                {
                    // Same order as the altitude case: settings are initialised first, then the
                    // view fetches the range, then the labels, icons, bar and parsers are updated.
                    Program.MyInstrument.GlobalSettingsInitialise(E_INITIALISE.PER_TASK);
                    Program.mMainView.mTaskView.GetRange();

                    Program.mMainView.mTaskView.SetUnitsLabelTag();
                    Program.mMainView.mTaskView.ProcessIconUpdate();
                    Program.mMainView.mTaskView.DoRangeBarInitialise();
                    Program.apParsers.SignalRangeChangeComplete();

                }

                //set up write args
                XML_Write_Args temp_xml_write_args = new XML_Write_Args(
                    this.SaveAirspeedRange,           // delegate points to the function to write the argument to the XML file
                    null,						// not needed for this instrument so passed as null
                    range);				// val that will be written to the file
                Program.mXML_Write.Queue_XML_Write_Push(ref temp_xml_write_args);

                b_AirspeedRange = true;
            }
            #endregion


        }

        // Callee of push_args->mXML_Write->Thread_XML_Write();
        private void SaveAirspeedRange(object sensor, object object2)
        {
            int value2 = Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("AIRSPEED_RANGE", value2);
        }

        public DPI.View.E_RANGE GetAirspeedRange()
        {
            int value=0;
            if (!b_AirspeedRange)
            {
                 value = (int)mSettingsFile.GetSetting("AIRSPEED_RANGE", 0);		// load the value from the XML file

                this.AirspeedRange = value;												// copy the value from the XML file
                b_AirspeedRange = true;													// ensure future calls work from cashed value
            }

            return (DPI.View.E_RANGE)this.AirspeedRange;
        }
        public void SetMachRange(DPI.View.E_RANGE value)
        {
            #region "mach range"
            int range = (int)value;
            if (this.MachRange != range)
            {
                this.MachRange = range;

                if (Program.mMainView.mTaskView != null)
                {
                    // Unlike the other range setters, the range bar is not re-initialised and
                    // parsers are not signalled for a Mach change.
                    Program.MyInstrument.GlobalSettingsInitialise(E_INITIALISE.PER_TASK);
                    Program.mMainView.mTaskView.GetRange();

                    Program.mMainView.mTaskView.SetUnitsLabelTag();
                    Program.mMainView.mTaskView.ProcessIconUpdate();

                }

                //set up write args
                XML_Write_Args temp_xml_write_args = new XML_Write_Args(
                    this.SaveMachRange,           // delegate points to the function to write the argument to the XML file
                    null,						// not needed for this instrument so passed as null
                    range);				// val that will be written to the file
                Program.mXML_Write.Queue_XML_Write_Push(ref temp_xml_write_args);

                b_MachRange = true;
            }
            #endregion


        }
        // Callee of push_args->mXML_Write->Thread_XML_Write();
        private void SaveMachRange(object sensor, object object2)
        {
            int value2 = Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("MACH_RANGE", value2);
        }

        public DPI.View.E_RANGE GetMachRange()
        {
            int value=0;
            if (!b_MachRange)
            {
                 value = (int)mSettingsFile.GetSetting("MACH_RANGE", 0);		// load the value from the XML file

                this.MachRange = value;												// copy the value from the XML file
                b_MachRange = true;													// ensure future calls work from cashed value
            }

            return (DPI.View.E_RANGE)this.MachRange;
        }
        /// <summary>
        /// A change to the compare condition re-labels the units and restarts comparison, so the
        /// new condition applies at once.
        /// </summary>
        public void SetRangeCompareCondition(int iValue)
        {
            #region " status rel "
            if (this.range_compare_condition != iValue)
            {
                this.range_compare_condition = iValue;

                if (Program.mMainView.mTaskView != null)
                {
                    Program.mMainView.mTaskView.SetUnitsLabelTag();
                    Program.MyInstrument.mProcess.StartCompare();
                }

                //set up write args
                XML_Write_Args temp_xml_write_args = new XML_Write_Args(
                    this.SaveRangeCompareCondition,           // delegate points to the function to write the argument to the XML file
                    null,						// not needed for this instrument so passed as null
                    iValue);				// val that will be written to the file
                Program.mXML_Write.Queue_XML_Write_Push(ref temp_xml_write_args);

                b_range_compare_condition = true;
            }
            #endregion

        }
        // Callee of push_args->mXML_Write->Thread_XML_Write();
        private void SaveRangeCompareCondition(object sensor, object object2)
        {
            int value2 = Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("RANGE COMPARE CONDITION", value2);
        }
        public int GetRangeCompareCondition()
        {
            if (!b_range_compare_condition)
            {
                // The default is 0 when no condition has been saved.
                int value = (int)this.mSettingsFile.GetSetting("RANGE COMPARE CONDITION", 0);	// load the value from the XML file

                this.range_compare_condition = value;													// copy the value from the XML file
                b_range_compare_condition = true;										// ensure future calls work from cashed value
            }

            return this.range_compare_condition;
        }

        public void SetRangeCompareLimit(double dValue)
        {
            #region " limit "

            // The limit is compared and stored in base units, so the same pressure entered in
            // different display units is treated as no change.
            double ad = ConvertToBaseUnits(dValue, true); 

            // The exact double comparison means any conversion rounding difference counts as a
            // change and queues another write.
            if (this.range_compare_limit != ad)
            {
                this.range_compare_limit = ad;

                //set up write args
                XML_Write_Args temp_xml_write_args = new XML_Write_Args(
                    this.SaveRangeCompareLimit,           // delegate points to the function to write the argument to the XML file
                    null,						// not needed for this instrument so passed as null
                    ad);				// val that will be written to the file
                Program.mXML_Write.Queue_XML_Write_Push(ref temp_xml_write_args);

                b_range_compare_limit = true;
            }
            #endregion

        }
        // Callee of push_args->mXML_Write->Thread_XML_Write();
        private void SaveRangeCompareLimit(object sensor, object object2)
        {
            double value2 = Convert.ToDouble(object2);
            mSettingsFile.SaveSetting("RANGE COMPARE LIMIT", value2);
        }

        public double GetRangeCompareLimit()
        {
            if (!b_range_compare_limit)
            {
                double value = (double)this.mSettingsFile.GetSetting("RANGE COMPARE LIMIT", (double)0);	// load the value from the XML file

                this.range_compare_limit = value;													// copy the value from the XML file
                b_range_compare_limit = true;										// ensure future calls work from cashed value
            }

            // The limit is returned converted from base units into the current display units, so
            // the number returned changes when the unit changes, even though the stored value does
            // not.
            return ConvertFromBaseUnits(this.range_compare_limit, true);
        }

        /// <summary>
        /// Strings are compared by value with !=, so assigning an equal string does not queue a
        /// write.
        /// </summary>
        public void SetSoftwareVersionNumber(string iValue)
        {
            #region " softwarennnnn"
            if (this.software_version_number != iValue)
            {
                this.software_version_number = iValue;

                //set up write args
                XML_Write_Args temp_xml_write_args = new XML_Write_Args(
                    this.SaveSoftwareVersionNumber,           // delegate points to the function to write the argument to the XML file
                    null,						// not needed for this instrument so passed as null
                    iValue);				// val that will be written to the file
                Program.mXML_Write.Queue_XML_Write_Push(ref temp_xml_write_args);

                b_software_version_number = true;
            }
            #endregion

        }
        // Callee of push_args->mXML_Write->Thread_XML_Write();
        private void SaveSoftwareVersionNumber(object sensor, object object2)
        {
            String value2 = Convert.ToString(object2);
            mSettingsFile.SaveSetting("SOFTWARE VERSION NUMBER", value2);
        }
        public String GetSoftwareVersionNumber()
        {
            if (!b_software_version_number)
            {
                // "VERSION UNKNOWN" is returned and cached when the file has no entry. It is never
                // written back unless it is set.
                String value = (String)this.mSettingsFile.GetSetting("SOFTWARE VERSION NUMBER", "VERSION UNKNOWN");	// load the value from the XML file

                this.software_version_number = value;													// copy the value from the XML file
                b_software_version_number = true;										// ensure future calls work from cashed value
            }

            return this.software_version_number;
        }


        public void SetSoftwareDKNumber(string iValue)
        {
            #region " softwarennnnn"
            if (this.software_dk_number != iValue)
            {
                this.software_dk_number = iValue;

                //set up write args
                XML_Write_Args temp_xml_write_args = new XML_Write_Args(
                    this.SaveSoftwareDKNumber,           // delegate points to the function to write the argument to the XML file
                    null,						// not needed for this instrument so passed as null
                    iValue);				// val that will be written to the file
                Program.mXML_Write.Queue_XML_Write_Push(ref temp_xml_write_args);

                b_software_dk_number = true;
            }
            #endregion

        }
        // Callee of push_args->mXML_Write->Thread_XML_Write();
        private void SaveSoftwareDKNumber(object sensor, object object2)
        {
            String value2 = Convert.ToString(object2);
            mSettingsFile.SaveSetting("SOFTWARE DK NUMBER", value2);
        }
        public String GetSoftwareDKNumber()
        {
            if (!b_software_dk_number)
            {
                // "DK UNKNOWN" is the default and is cached in the same way.
                string value = (string)this.mSettingsFile.GetSetting("SOFTWARE DK NUMBER", "DK UNKNOWN");	// load the value from the XML file

                this.software_dk_number = value;													// copy the value from the XML file
                b_software_dk_number = true;										// ensure future calls work from cashed value
            }

            return this.software_dk_number;
        }


        /// <summary>
        /// The status area is re-formatted before the label and update restart, so both use the new
        /// layout.
        /// </summary>
        public void SetStatusAreaCondition(UInt32 iValue)
        {
            #region " status display area "
            if (this.status_area_condition != iValue)
            {
                this.status_area_condition = iValue;

                if (Program.mMainView.mTaskView != null)
                {
                    Program.mMainView.mTaskView.StatusAreaFormat();
                    Program.mMainView.mTaskView.SetUnitsLabelTag();
                    Program.mMainView.mTaskView.DoStartStatusAreaUpdates();
                    Program.MyInstrument.mProcess.StartCompare();
                }

                //set up write args
                XML_Write_Args temp_xml_write_args = new XML_Write_Args(
                    this.SaveStatusAreaCondition,       // delegate points to the function to write the argument to the XML file
                    null,						// not needed for this instrument so passed as null
                    iValue);				// val that will be written to the file
                Program.mXML_Write.Queue_XML_Write_Push(ref temp_xml_write_args);

                b_status_area_condition = true;
            }
            #endregion
        }

        // Callee of push_args->mXML_Write->Thread_XML_Write();
        private void SaveStatusAreaCondition(object sensor, object object2)
        {
            // The value is saved as an int although it is held as UInt32. Convert.ToInt32 throws
            // for values above Int32.MaxValue.
            int value2 = Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("STATUS AREA CONDITION", value2);
        }


        public UInt32 GetStatusAreaCondition()
        {
            if (!b_status_area_condition)
            {
                // The default condition is 3 when the key is missing.
                UInt32 value = (UInt32)this.mSettingsFile.GetSetting("STATUS AREA CONDITION", (UInt32)3);		// load the value from the XML file

                this.status_area_condition = value;											// copy the value from the XML file
                b_status_area_condition = true;									// ensure future calls work from cashed value
            }

            return this.status_area_condition;
        }

        public void SetScpiRange(int index, DPI.View.E_RANGE value)
        {
            #region " Scpi Rge "
            // The index is queued as the write argument, so the saved key is "SCPI_RANGE" followed
            // by the decimal index. For example, index 3 is saved under "SCPI_RANGE3", the same
            // key GetRangeFromTable reads.
            if (this.Scpi_range[index] != value)
            {
                this.Scpi_range[index] = value;

                XML_Write_Args temp_xml_write_args = new
                    XML_Write_Args(
                            this.SaveScpiRange,           // delegate points to the function to write the argument to the XML file
                        index,						// passes table address 
                        value);				// val that will be written to the file
                Program.mXML_Write.Queue_XML_Write_Push(ref temp_xml_write_args);


                b_Scpi_range[index] = true;
            }
            #endregion


        }

        // Callee of push_args->mXML_Write->Thread_XML_Write();
        private void SaveScpiRange(object index, object object2)
        {
            string ndx = index.ToString();
            int value2 = Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("SCPI_RANGE" + ndx, value2);
        }


        public E_RANGE GetRangeFromTable(int index)
        {
            // The default for slot n is the range numbered n + 1. For example, index 0 defaults to
            // (E_RANGE)1 and index 4 to (E_RANGE)5, so an unsaved table lists the ranges in order.
            DPI.View.E_RANGE temp = (DPI.View.E_RANGE)(index + 1); // we prefill the table entries that will be use

            // index is not range-checked. A value outside the bounds of b_Scpi_range or Scpi_range
            // throws IndexOutOfRangeException.
            if (!b_Scpi_range[index])
            {
                string ndx = index.ToString();
                temp = (DPI.View.E_RANGE)mSettingsFile.GetSetting("SCPI_RANGE" + ndx, (int)temp);		// load the value from the XML file
                this.Scpi_range[index] = temp;												// copy the value 
                b_Scpi_range[index] = true;												// flag the cached value can be used more efficentaly
            }

            // This read happens on both paths, so the cached table entry is always the value
            // returned, even right after a load.
            temp = this.Scpi_range[index];

            return temp;
        }



        /// <summary>
        /// Tare on/off is held per sensor, indexed by the E_RANGE value. Sensors outside the array
        /// bounds throw.
        /// </summary>
        public void SetTareOffOn(DPI.View.E_RANGE sensor, int iValue)
        {
            if (this.tare_off_on[(int)sensor] != iValue)
            {
                this.tare_off_on[(int)sensor] = iValue;

                // The status area is re-formatted only when the task view exists. The icon update
                // always runs.
                if (Program.mMainView.mTaskView != null)
                {
                    Program.mMainView.mTaskView.StatusAreaFormat();
                }

                this.IconUpdate();

                // Save Setting to File

                //set up write args
                XML_Write_Args temp_xml_write_args = new XML_Write_Args(
                    this.SaveTareOffOn,           // delegate points to the function to write the argument to the XML file
                    sensor,						// passes argument to identify the field varable to write to
                    iValue);				// val that will be written to the file
                Program.mXML_Write.Queue_XML_Write_Push(ref temp_xml_write_args);

                b_tare_off_on[(int)sensor] = true;
            }
        }

        // Callee of push_args->mXML_Write->Thread_XML_Write();
        private void SaveTareOffOn(object sensor, object object2)
        {
            // The sensor passed at queue time selects the key suffix, so each sensor has its own
            // "TARE OFF/ON" entry.
            String range = GetFileDataString((DPI.View.E_RANGE)sensor);
            int value2 = Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("TARE OFF/ON" + range, value2);
        }

        public int GetTareOffOn(DPI.View.E_RANGE sensor)
        {
            if (!b_tare_off_on[(int)sensor])
            {
                String range = GetFileDataString(sensor);
                int value = (int)this.mSettingsFile.GetSetting("TARE OFF/ON" + range, 0);	// load the value from the XML file

                this.tare_off_on[(int)sensor] = value;													// copy the value from the XML file
                b_tare_off_on[(int)sensor] = true;										// ensure future calls work from cashed value
            }

            return this.tare_off_on[(int)sensor];
        }

        public void SetTareValue(DPI.View.E_RANGE sensor, double dValue)
        {
            #region " tare display "
            // The tare is stored as a base-unit difference. Converting 0.0 and subtracting it
            // takes away any offset in the conversion, so only the scale part remains. For
            // example, if the conversion is x*k + c, a display tare t is stored as t*k.
            double ad = ConvertToBaseUnits(dValue, true);
            double zero_ad = ConvertToBaseUnits(0.0, true);
            ad -= zero_ad;


            if (this.tare_value[(int)sensor] != ad)
            {
                this.tare_value[(int)sensor] = ad;

                if (Program.mMainView.mTaskView != null)
                {
                    Program.mMainView.mTaskView.StatusAreaFormat();
                }

                // Save Setting to File
                //set up write args
                XML_Write_Args temp_xml_write_args = new XML_Write_Args(
                    this.SaveTareValue,           // delegate points to the function to write the argument to the XML file
                    sensor,						// passes argument to identify the field varable to write to
                    ad);				// val that will be written to the file
                Program.mXML_Write.Queue_XML_Write_Push(ref temp_xml_write_args);

                b_tare_value[(int)sensor] = true;
            }
            #endregion

        }

        // Callee of push_args->mXML_Write->Thread_XML_Write();
        private void SaveTareValue(object sensor, object object2)
        {
            String range = GetFileDataString((DPI.View.E_RANGE)sensor);
            double value2 = Convert.ToDouble(object2);
            mSettingsFile.SaveSetting("TARE VALUE" + range, value2);
        }

        /// <summary>
        /// Returns the tare in display units.
        /// </summary>
        public double GetTareValue(DPI.View.E_RANGE sensor)
            {
                return GetTareValue(sensor, false);
            }
            
        public double GetTareValue(DPI.View.E_RANGE sensor, bool base_units)
            {
            #region " tares "
                double tareValue = 0;

                // The cache is per sensor. Each E_RANGE value has its own loaded flag and its own
                // file key, "TARE VALUE" plus GetFileDataString(sensor).
                if (!b_tare_value[(int)sensor])
                {
                string range = GetFileDataString(sensor);

                tareValue = (double)mSettingsFile.GetSetting("TARE VALUE" + range, (double)0);
                    tare_value[(int)sensor] = tareValue;												// copy the value from the XML file
                    b_tare_value[(int)sensor] = true;														// ensure future calls work from cashed value
                }

                tareValue = tare_value[(int)sensor];
                double compValue = tareValue;

                // This undoes SetTareValue. A base-unit difference d becomes
                // ConvertFromBaseUnits(d) - ConvertFromBaseUnits(0), which removes the offset
                // again, so reading back what was set gives the same display value for an
                // offset-plus-scale conversion.
                if (base_units == false)
                {
                    compValue = ConvertFromBaseUnits(tareValue, true);
                    double zero = ConvertFromBaseUnits(0.0, true);	// 0 with the units of the range
                    compValue -= zero;
                }

                return compValue;
            #endregion
            
            }

        public void SetAirspeedTareOffOn(DPI.View.E_RANGE sensor, int iValue)
        {
            #region " tare off / on status rel "
            // The airspeed tare state is separate from the pressure tare state for the same
            // sensor, with its own array and key prefix.
            if (this.AirspeedTare_off_on[(int)sensor] != iValue)
            {
                this.AirspeedTare_off_on[(int)sensor] = iValue;

                this.IconUpdate();

                // Save Setting to File

                //set up write args
                XML_Write_Args temp_xml_write_args = new XML_Write_Args(
                    this.SaveAirspeedTareOffOn,           // delegate points to the function to write the argument to the XML file
                    sensor,						// passes argument to identify the field varable to write to
                    iValue);				// val that will be written to the file
                Program.mXML_Write.Queue_XML_Write_Push(ref temp_xml_write_args);

                b_AirspeedTare_off_on[(int)sensor] = true;
            }
            #endregion
        }

        // Callee of push_args->mXML_Write->Thread_XML_Write();
        private void SaveAirspeedTareOffOn(object sensor, object object2)
        {
            String range = GetFileDataString((DPI.View.E_RANGE)sensor);
            int value2 = Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("AIRSPEED TARE OFF/ON" + range, value2);
        }

        public int GetAirspeedTareOffOn(DPI.View.E_RANGE sensor)
        {
            if (!this.b_AirspeedTare_off_on[(int)sensor])
            {
                string str = this.GetFileDataString(sensor);
                int num = (int) this.mSettingsFile.GetSetting("AIRSPEED TARE OFF/ON" + str, 0);
                this.AirspeedTare_off_on[(int)sensor] = num;
                this.b_AirspeedTare_off_on[(int)sensor] = true;
            }

            return this.AirspeedTare_off_on[(int)sensor];
        }

        public void SetAirspeedTareValue(DPI.View.E_RANGE sensor, double dValue)
        {
            #region " tare display "
            // Same offset removal as SetTareValue, but with the airspeed conversion. The stored
            // value is therefore a difference in airspeed base units.
            double ad = ConvertAirspeedToBaseUnits(dValue);
            double zero_ad = ConvertAirspeedToBaseUnits((double)0);
            ad -= zero_ad;

            // An exact double comparison, so a rounding difference from the conversion counts as a
            // change.
            if (this.AirspeedTare_value[(int)sensor] != ad)
            {
                this.AirspeedTare_value[(int)sensor] = ad;

                // Save Setting to File
                //set up write args
                XML_Write_Args temp_xml_write_args = new XML_Write_Args(
                    this.SaveAirspeedTareValue,       // delegate points to the function to write the argument to the XML file
                    sensor,						// passes argument to identify the field varable to write to
                    ad);				// val that will be written to the file
                Program.mXML_Write.Queue_XML_Write_Push(ref temp_xml_write_args);

                b_AirspeedTare_value[(int)sensor] = true;
            }
            #endregion
        }
        // Callee of push_args->mXML_Write->Thread_XML_Write();
        private void SaveAirspeedTareValue(object sensor, object object2)
        {
            String range = GetFileDataString((DPI.View.E_RANGE)sensor);
            double value2 = Convert.ToDouble(object2);
            mSettingsFile.SaveSetting("AIRSPEED TARE VALUE" + range, value2);
        }

        /// <summary>
        /// Returns the airspeed tare in display units.
        /// </summary>
        public double GetAirspeedTareValue(DPI.View.E_RANGE sensor)
        {
            return GetAirspeedTareValue(sensor, false);
        }

        public double GetAirspeedTareValue(DPI.View.E_RANGE sensor, bool base_units)
        {
                double tareValue = 0;

                if (!b_AirspeedTare_value[(int)sensor])
                {
                string range = GetFileDataString(sensor);

                tareValue = (double)mSettingsFile.GetSetting("AIRSPEED TARE VALUE" + range, (double)0);
                    AirspeedTare_value[(int)sensor] = tareValue;												// copy the value from the XML file
                    b_AirspeedTare_value[(int)sensor] = true;														// ensure future calls work from cashed value
                }

                tareValue = AirspeedTare_value[(int)sensor];
                double compValue = tareValue;

                // Adds the airspeed offset back as a difference, which mirrors
                // SetAirspeedTareValue.
                if (base_units == false)
                {
                    compValue = ConvertAirspeedFromBaseUnits(tareValue);
                    double zero = ConvertAirspeedFromBaseUnits((double)0);
                    compValue -= zero;
                }

                return compValue;
        }

        public void SetAltitudeDatumOffOn(int iValue)
        {
            #region " datum off / on status rel "
            // The datum on/off is a single value, not per sensor, so null is queued as the key
            // argument.
            if (this.AltitudeDatum_off_on != iValue)
            {
                this.AltitudeDatum_off_on = iValue;

                this.IconUpdate();

                // Save Setting to File

                //set up write args
                XML_Write_Args temp_xml_write_args = new XML_Write_Args(
                    this.SaveAltitudeTareOffOn,           // delegate points to the function to write the argument to the XML file
                    null,						// not needed for this setting so passed as null
                    iValue);				// val that will be written to the file
                Program.mXML_Write.Queue_XML_Write_Push(ref temp_xml_write_args);

                b_AltitudeDatum_off_on = true;
            }
            #endregion
        }

        // Callee of push_args->mXML_Write->Thread_XML_Write();
        private void SaveAltitudeTareOffOn(object sensor, object object2)
        {
            int value2 = Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("ALTITUDE TARE OFF/ON", value2);
        }

        public int GetAltitudeDatumOffOn()
        {
            if (!b_AltitudeDatum_off_on)
            {
                int value = (int)this.mSettingsFile.GetSetting("ALTITUDE TARE OFF/ON", 0);		// load the value from the XML file

                this.AltitudeDatum_off_on = value;												// copy the value from the XML file
                b_AltitudeDatum_off_on = true;											// ensure future calls work from cashed value
            }

            return this.AltitudeDatum_off_on;
        }

        public void SetAltitudeDatumValue(double dValue)
        {
            #region " datum display "
            // The datum is stored as a base-unit altitude difference. Converting 0 and subtracting
            // it removes the conversion offset.
            double ad = ConvertAltitudeToBaseUnits(dValue);
            double zero_ad = ConvertAltitudeToBaseUnits((double)0);
            ad -= zero_ad;

            if (this.AltitudeDatum_value != ad)
            {
                this.AltitudeDatum_value = ad;

                // Save Setting to File
                //set up write args
                XML_Write_Args temp_xml_write_args = new XML_Write_Args(
                    this.SaveAltitudeDatumValue,       // delegate points to the function to write the argument to the XML file
                    null,						// not needed for this setting so passed as null
                    ad);				// val that will be written to the file
                Program.mXML_Write.Queue_XML_Write_Push(ref temp_xml_write_args);

                b_AltitudeDatum_value = true;
            }
            #endregion
        }

        // Callee of push_args->mXML_Write->Thread_XML_Write();
        private void SaveAltitudeDatumValue(object sensor, object object2)
        {
            double value2 = Convert.ToDouble(object2);
            // The key says TARE even though the setting is a datum. Renaming it would make saved
            // values unreadable by GetAltitudeDatumValue.
            mSettingsFile.SaveSetting("ALTITUDE TARE VALUE", value2);
        }

        /// <summary>
        /// Returns the datum in display units.
        /// </summary>
        public double GetAltitudeDatumValue()
        {
            return GetAltitudeDatumValue(false);
        }

        public double GetAltitudeDatumValue(bool base_units)
        {
                double tareValue = 0;

                if (!this.b_AltitudeDatum_value)
                {
                    tareValue = (double)(this.mSettingsFile.GetSetting("ALTITUDE TARE VALUE", (double)0));
                    
                    this.AltitudeDatum_value = tareValue;												// copy the value from the XML file
                    this.b_AltitudeDatum_value = true;														// ensure future calls work from cashed value
                }

                tareValue = this.AltitudeDatum_value;
                double compValue = tareValue;

                // Returns the difference in display altitude units unless base_units is requested.
                // The offset of the conversion at zero is taken back out.
                if (base_units == false)
                {
                    compValue = ConvertAltitudeFromBaseUnits(tareValue);
                    double zero = ConvertAltitudeFromBaseUnits((double)0);
                    compValue -= zero;
                }

                return compValue;
            }

        public void SetMachTareOffOn(DPI.View.E_RANGE sensor, int iValue)
        {
            #region " tare off / on status rel "
            // The Mach tare on/off is per sensor and updates icons only. No display area is
            // re-formatted.
            if (this.MachTare_off_on[(int)sensor] != iValue)
            {
                this.MachTare_off_on[(int)sensor] = iValue;

                this.IconUpdate();

                // Save Setting to File

                //set up write args
                XML_Write_Args temp_xml_write_args = new XML_Write_Args(
                    this.SaveMachTareOffOn,           // delegate points to the function to write the argument to the XML file
                    sensor,						// passes argument to identify the field varable to write to
                    iValue);				// val that will be written to the file
                Program.mXML_Write.Queue_XML_Write_Push(ref temp_xml_write_args);

                // Marks the per-sensor cache valid so a later read does not take the stale file
                // value while the write is still queued.
                b_MachTare_off_on[(int)sensor] = true;
            }
            #endregion
        }
    }
}
