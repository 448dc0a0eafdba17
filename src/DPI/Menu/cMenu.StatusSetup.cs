/*
 * Menu command handlers for cMenu. Each handler does one of three things: opens a status view as a
 * child with AddChildDView, shows an editable page through Program.mMainView.ShowParametersPage,
 * or raises a message box through Program.mMessageBoxControl and acts later in a reply callback.
 * Some state passes between calls. DoSaveSetup leaves sFileSource and sFileDest for
 * DoOverwriteSettingsFile to read when the user answers. The head-correction handlers write the
 * static HeadCorrParameters.m_CurrRange before DoHeadCorrection builds its page. Several handlers
 * also store the new view in a field of the main view so other code can reach it later.
 */
using System;
using System.IO;

namespace DPI.Menu
{
    public partial class cMenu : DPI.View.DView
    {
        #region Options

        #region DisableSoftOptions

        /// <summary>
        /// Only raises the confirmation prompt and does nothing else. The work happens in
        /// ReplyDisableSoftOptions, which the message box control calls back with the text of the
        /// button that was pressed.
        /// </summary>
        private void DisableSoftOptions()
        {
            Utils.MessageBoxExLib.MessageBoxArgs args = new Utils.MessageBoxExLib.MessageBoxArgs(
            "ID_DISABLE_SOFT_OPTIONS",
            "ID_ARE_YOU_SURE__DISABLE_SOFT_OPTIONS_",
            Utils.MessageBoxExLib.MessageBoxExButtons.YesNo,
            Utils.MessageBoxExLib.MessageBoxExIcon.Question,
            0,
            Utils.MessageBoxExLib.TimeoutResult.Timeout,
            ReplyDisableSoftOptions,
            true);

            Program.mMessageBoxControl.OnEventMessageBox(args);
        }

        /// <summary>
        /// The reply is compared with the Yes caption from the current language table, so the match
        /// follows whatever language is active. Any other reply, including a timeout or null,
        /// leaves the options unchanged.
        /// </summary>
        private void ReplyDisableSoftOptions(System.String reply)
        {
            if (reply == (String)CurrentLanguageTable["ID_BUTTON_YES"])
            {
                // The fitted count comes from the instrument, so the loop clears exactly that many
                // slots. A count of 0 skips the loop and goes straight to the soft-options reset.
                UInt32 no = Program.MyInstrument.GetNumberOfSoftOptionsFitted();
          	    // The loop runs from 1 to the count inclusive. For example, with 3 fitted options
          	    // it writes 0 to " SOFT OPTION FITTED 1", " SOFT OPTION FITTED 2" and " SOFT
          	    // OPTION FITTED 3".
          	    for(int cnx = 1; cnx <= no; cnx++)
                {
                    
                    UInt32 setValue = 0;
                    // The leading space is part of the key string passed to SetSoftOptionFitted.
                    // Keep it exactly as written, or the names will no longer match the ones being
                    // cleared.
                    String name = " SOFT OPTION FITTED " + cnx.ToString();
                    Program.MyInstrument.SetSoftOptionFitted(name, setValue);
                }

                // Runs after every per-slot flag has been zeroed. HideAll then closes the menu so
                // it does not keep showing options that are now disabled.
                Program.MyInstrument.mSoftOptions.DisableSoftOptions();
                HideAll();
            }
        }



        #endregion

        #region RestoreDefaults
        /// <summary>
        /// Calls straight into Instrument.Functions with no confirmation prompt in this handler.
        /// </summary>
        private void DoRestoreChassisDefaults()
        {
            Instrument.Functions.RestoreChassisDefaults();
        }

        /// <summary>
        /// Like the chassis reset above, it delegates with no prompt of its own.
        /// </summary>
        private void DoRestoreModuleDefaults()
        {
            Instrument.Functions.RestoreModuleDefaults();
        }
        #endregion

        #region CAN DIagnostics
        /// <summary>
        /// CAN diagnostics menu command.
        /// </summary>
        public void DoCANDiagnostics()
        {
            // Keeps the new traffic view in the static DMainView field before attaching it, so
            // other code can reach the diagnostics view that is currently open.
            DPI.View.DMainView.mCANDiagnosticsView = new CAN.View.CANTrafficView();
            AddChildDView(DPI.View.DMainView.mCANDiagnosticsView);
        }
        #endregion

        #region Serial Diagnostics
        /// <summary>
        /// Serial diagnostics menu command.
        /// </summary>
        public void DoSerialDiagnostics()
        {
            // Creates a new diagnostics view each time the command runs, replacing whatever the
            // static field held before.
            DPI.View.DMainView.mSerialDiagnosticsView = new Serial.View.SerialDiagnosticsView();
            AddChildDView(DPI.View.DMainView.mSerialDiagnosticsView);
            // Diagnostics mode is switched on only after the view has been added as a child.
            Program.mSerial.DkDiagnosticsMode = true;
        }
        #endregion

        #region DEBUG
        private void DoDEBUG()
        {
            // The page opens with the instrument's current DEBUG on/off value as its starting
            // selection.
            Program.mMainView.ShowParametersPage(new DPI.GlobalSetup.Calibration.Engineering.DEBUGParameters(Program.MyInstrument.GetDEBUGOffOn()));
          
        }
        #endregion

        #endregion

        #region Status

        #region ModelStatus
        public void DoModelStatus()
        {
            // A fresh ModelStatus view is built on every call and attached as a child. The menu
            // keeps no reference to it.
            DPI.GlobalSetup.Status.ModelStatus view = new DPI.GlobalSetup.Status.ModelStatus();
            AddChildDView(view);
        }
        #endregion

        #region OptionStatus
        public void DoOptionStatus()
        {
            DPI.GlobalSetup.Status.OptionStatus view = new DPI.GlobalSetup.Status.OptionStatus();
            AddChildDView(view);
        }
        #endregion

        #region SoftwareBuild
        public void DoSoftwareBuild()
        {
            DPI.GlobalSetup.Status.SoftwareBuild view = new DPI.GlobalSetup.Status.SoftwareBuild();
            AddChildDView(view);
        }
        #endregion

        #region HardwareBuild
        public void DoHardwareBuild()
        {
            DPI.GlobalSetup.Status.HardwareBuild view = new DPI.GlobalSetup.Status.HardwareBuild();
            AddChildDView(view);
        }
        #endregion
        
        #region HardwareUpgradeHistory
        public void DoHardwareHistory()
        {
            // Assigns ActiveView first, then adds that same object as a child. The status handlers
            // below follow the same pattern so that the main view always tracks the newest status
            // page.
            Program.mMainView.ActiveView = new DPI.GlobalSetup.Status.HardwareUpgradeHistory();
            AddChildDView(Program.mMainView.ActiveView);
        }
        #endregion

        #region Communications

        #region CANBus
        private void DoCANBus()
        {
        }
        #endregion

        #region Ethernet
        private void DoEthernetLanSettings()
        {
            Program.mMainView.ShowParametersPage(new DPI.GlobalSetup.Supervisor.Comms.EthernetParameters(0));
        }
        #endregion

        #region EthernetComms 
        private void DoEthernet()
        {
            // Opens the Ethernet comms page. DoEthernetLanSettings above opens a separate
            // EthernetParameters page.
            Program.mMainView.ShowParametersPage(new DPI.GlobalSetup.Supervisor.Comms.EthernetCommsParameters(0));          
        }
        #endregion

        #region IEEE488
        private void DoIEEE488()
        {
            Program.mMainView.ShowParametersPage(new DPI.GlobalSetup.Supervisor.Comms.IEEE488Parameters(0));
        }
        #endregion

        #region RS232
        private void DoRS232()
        {
            Program.mMainView.ShowParametersPage(new DPI.GlobalSetup.Supervisor.Comms.RS232Parameters(0));
        }
        #endregion

        #region USB
        private void DoUSB()
        {
            Program.mMainView.ShowParametersPage(new DPI.GlobalSetup.Supervisor.Comms.USBParameters(0));
        }
        #endregion

        #region CommsRangeSetup
        private void DoCommsRangeSetup()
        {
            Program.mMainView.ShowParametersPage(new DPI.GlobalSetup.Supervisor.Comms.CommsSetupParameters(0));
        }
        #endregion

        #endregion

        #region CommunicationsStatus

        #region Copy USet

        public void DoCopyAllUSFromUsb()
        {
            // Forwards to the RecallParameters instance held by the main view. DoRecallSetup
            // assigns that field, so this call uses whatever instance was stored there most
            // recently.
            Program.mMainView.mRecallParameters.DoCopyAllUSFromUsb();
        }

        public void DoCopyAllUSToUsb()
        {
            // The copy direction is the reverse of DoCopyAllUSFromUsb, and it relies on the same
            // mRecallParameters instance.
            Program.mMainView.mRecallParameters.DoCopyAllUSToUsb();
        }

        #endregion

        #region CANBusStatus
        private void DoCANBusStatus()
        {
            Program.mMainView.ActiveView = new DPI.GlobalSetup.Status.CommunicationsStatus.CANBusStatus();
            AddChildDView(Program.mMainView.ActiveView);
        }
        #endregion

        #region EthernetStatus
        private void DoEthernetStatus()
        {
            Program.mMainView.ActiveView = new DPI.GlobalSetup.Status.CommunicationsStatus.EthernetStatus();
            AddChildDView(Program.mMainView.ActiveView);
        }
        #endregion

        #region IEEE488Status
        private void DoIEEE488Status()
        {
            Program.mMainView.ActiveView = new DPI.GlobalSetup.Status.CommunicationsStatus.IEEE488Status();
            AddChildDView(Program.mMainView.ActiveView);
        }
        #endregion

        #region RS232Status
        private void DoRS232Status()
        {
            Program.mMainView.ActiveView = new DPI.GlobalSetup.Status.CommunicationsStatus.RS232Status();
            AddChildDView(Program.mMainView.ActiveView);
        }
        #endregion

        #region USBStatus
        private void DoUSBStatus()
        {
            Program.mMainView.ActiveView = new DPI.GlobalSetup.Status.CommunicationsStatus.USBStatus();
            AddChildDView(Program.mMainView.ActiveView);
        }
        #endregion

        #region CommsRangeStatus
        private void DoCommsRangeStatus()
        {
            Program.mMainView.ActiveView = new DPI.GlobalSetup.Status.CommsRangeStatus();
            AddChildDView(Program.mMainView.ActiveView);
        }
        #endregion

        #endregion

        #region AnalogueOutputStatus

        public void DoAnalogueOutput1Status()
        {
            // The constructor takes a zero-based output index: 0 here for output 1, and 1 in the
            // handler for output 2 below.
            Program.mMainView.ActiveView = new DPI.GlobalSetup.Status.AnalogueOutputStatus(0);
            AddChildDView(Program.mMainView.ActiveView);
        }

        public void DoAnalogueOutput2Status()
        {
            Program.mMainView.ActiveView = new DPI.GlobalSetup.Status.AnalogueOutputStatus(1);
            AddChildDView(Program.mMainView.ActiveView);
        }

        #endregion

        private void DoZeroHistory()
        {
            // The zero-history view is kept in mZeroHistory on the main view, not in ActiveView,
            // before it is attached.
            Program.mMainView.mZeroHistory = new DPI.GlobalSetup.Status.ZeroHistory();
            AddChildDView(Program.mMainView.mZeroHistory);
        }

        #region EthernetHistory
        private void DoEthernetHistory()
        {
            // Kept in its own main-view field, mEthernetHistory, in the same way as the zero
            // history view.
            Program.mMainView.mEthernetHistory = new DPI.GlobalSetup.Status.EthernetHistory();

            AddChildDView(Program.mMainView.mEthernetHistory);
        }
        #endregion

        #region CurrentSetup

        private void DoCurrentSetup()
        {
            DPI.GlobalSetup.Status.CurrentSetup view = new DPI.GlobalSetup.Status.CurrentSetup();
            AddChildDView(view);
        }
        #endregion

        #region Support
        private void DoSupport()
        {
            DPI.GlobalSetup.Status.Support view = new DPI.GlobalSetup.Status.Support();
            AddChildDView(view);
        }
        #endregion   																			

        #region CommsSupport

        public void DoCommsSupport()
        {
            DPI.GlobalSetup.Status.CommunicationsStatus.CommsSupport view = new DPI.GlobalSetup.Status.CommunicationsStatus.CommsSupport();
            AddChildDView(view);


        }
        #endregion


        #region FaultMonitor
        private void DoFaultHistory()
        {
            // A new FaultHistory replaces any earlier one held in mFaultHistory each time this
            // runs.
            Program.mMainView.mFaultHistory = new DPI.GlobalSetup.Status.FaultHistory();
            AddChildDView(Program.mMainView.mFaultHistory);
        }
        #endregion

        #region SoftwareUpgradeHistory - Supervisor
        private void DoUIMainCodeHistory()
        {
            // The three upgrade-history handlers share one view class and differ only in the
            // constructor argument: 0 here, 1 and 6 below.
            DPI.GlobalSetup.Status.SoftwareUpgradeHistory view = new DPI.GlobalSetup.Status.SoftwareUpgradeHistory(0);
            AddChildDView(view);
        }
        #endregion

        #region SoftwareUpgradeHistory - BootROM
        private void DoUIBootROMHistory()
        {
            DPI.GlobalSetup.Status.SoftwareUpgradeHistory view = new DPI.GlobalSetup.Status.SoftwareUpgradeHistory(1);
            AddChildDView(view);
        }
        #endregion



        #region SoftwareUpgradeHistory OSBuild
        private void DoOSBuildHistory()
        {
            DPI.GlobalSetup.Status.SoftwareUpgradeHistory view = new DPI.GlobalSetup.Status.SoftwareUpgradeHistory(6);
            AddChildDView(view);
        }
        #endregion

        #region UseLog
        private void DoUseLog()
        {
        }
        #endregion

        #endregion

        #region Setup

        #region SaveSetup
        /// <summary>
        /// Saves the live settings file under a name the user types, after guarding four reserved
        /// file names. A new file is copied at once. An existing file raises a prompt, and any
        /// overwrite is done later in DoOverwriteSettingsFile.
        /// </summary>
        public void DoSaveSetup()
        {
            Int32 result;
            
            // The source path is set before the name dialog because the overwrite callback reads
            // sFileSource after this method has returned.
            sFileSource = @"Intel\DPI\Settings\Instrument Settings.xml";
            
            if (Program.mMainView.mAlphaEntry.Show("", 20) == System.Windows.Forms.DialogResult.OK)
            {

                string setupname = Program.mMainView.mAlphaEntry.GetResultString();
                
                // The destination is built before the name is validated. If CheckValidFilename
                // rejects the name, the method ends without any message and no file is written.
                sFileDest = @"Intel\DPI\Settings\" + setupname + ".xml"; 
                
                if (DPI.Classes.FileData.CheckValidFilename(setupname))
                {
                    // The reserved-name checks below run only when the destination file already
                    // exists.
                    if (File.Exists(sFileDest))
                    {
                        string result2 = string.Empty;
                        string sysFile = string.Empty;
                        sysFile = (@"Intel\DPI\Settings\Instrument Settings.xml");
                        // string.Compare is called with ignoreCase true, so a name differing only
                        // in case still counts as reserved. For example, typing "last settings"
                        // gives "Intel\DPI\Settings\last settings.xml", which compares equal to
                        // the reserved Last Settings path, so result becomes 0.
                        result = string.Compare(sFileDest, sysFile, true);
                        if (result == 0)
                        {
                            result2 = "ID_CANNOT_OVERWRITE_SYSTEM_FILE";
                        }
                        else
                        {
                            sysFile = (@"Intel\DPI\Settings\Instrument Config.xml");
                            result = string.Compare(sFileDest, sysFile, true);
                            if (result == 0)
                            {
                                result2 = "ID_CANNOT_OVERWRITE_SYSTEM_FILE";

                            }
                            else
                            {
                                sysFile = (@"Intel\DPI\Settings\Last Settings.xml");
                                result = string.Compare(sFileDest, sysFile, true);
                                if (result == 0)
                                {
                                    result2 = "ID_CANNOT_OVERWRITE_SYSTEM_FILE";
                                }
                                else
                                {
                                    sysFile = (@"Intel\DPI\Settings\As Shipped Settings.xml");
                                    result = string.Compare(sFileDest, sysFile, true);
                                    if (result == 0)
                                    {
                                        result2 = "ID_CANNOT_OVERWRITE_SYSTEM_FILE";
                                    }
                                    else
                                    {
                                        // This branch is reached only after all four comparisons
                                        // are non-zero, so result is still non-zero here. That
                                        // value is what selects the YesNo buttons below.
                                        result2 = "ID_OVERWRITE_EXISTING_USER_FILE";
                                    }
                                }

                            }
                        }
                        // result decides the buttons. A value of 0 means a reserved file was hit,
                        // so only OK is offered. Any other value offers Yes/No, with
                        // DoOverwriteSettingsFile as the reply handler.
                        Utils.MessageBoxExLib.MessageBoxArgs args = new Utils.MessageBoxExLib.MessageBoxArgs(
                        setupname,
                        result2,
                        (result == 0) ? Utils.MessageBoxExLib.MessageBoxExButtons.OK : Utils.MessageBoxExLib.MessageBoxExButtons.YesNo,
                        Utils.MessageBoxExLib.MessageBoxExIcon.Warning,
                        0,
                        Utils.MessageBoxExLib.TimeoutResult.Default,
                        DoOverwriteSettingsFile, false);

                        Program.mMessageBoxControl.OnEventMessageBox(args);
                    }
                    else    // save Setup file
                    {
                        // No prompt is needed because the file does not exist yet. The third
                        // argument still allows overwriting if a file appears in the meantime.
                        System.IO.File.Copy(sFileSource, sFileDest, true);

                        // Shows the saved notice with a timeout value and TimeoutResult.Timeout.
                        // It has no reply handler, so nothing runs when it closes.
                        Utils.MessageBoxExLib.MessageBoxArgs args2 = new Utils.MessageBoxExLib.MessageBoxArgs(
                             setupname,
                             "ID_CURRENT_INSTRUMENT_SETTINGS_HAVE_BEEN_SAVED_",
                             Utils.MessageBoxExLib.MessageBoxExButtons.OK,
                             Utils.MessageBoxExLib.MessageBoxExIcon.Information,
                             5000,
                             Utils.MessageBoxExLib.TimeoutResult.Timeout,
                             null,
                             false);

                        Program.mMessageBoxControl.OnEventMessageBox(args2);

                    }
                }
            }
        }

        /// <summary>
        /// Reads sFileSource and sFileDest as DoSaveSetup last left them. Starting another save
        /// before replying would change the target path.
        /// </summary>
        private void DoOverwriteSettingsFile(System.String reply)
        {
            // Only the Yes caption triggers the copy. Any other reply leaves the existing file as
            // it was, which includes the OK shown for reserved names.
            if (reply == (String)CurrentLanguageTable["ID_BUTTON_YES"])
            {
                System.IO.File.Copy(sFileSource, sFileDest, true);
            }
        }

        #endregion

        #region RecallSetup
        private void DoRecallSetup()
        {
            // The assignment inside the argument both stores the page in mRecallParameters and
            // shows it. The two USB copy handlers depend on that stored instance.
            Program.mMainView.ShowParametersPage(Program.mMainView.mRecallParameters = new DPI.GlobalSetup.SaveRecall.RecallParameters(0));

        }
        #endregion

        #region Resolution
        private void DoResolution()
        {
            // Converts the digit count into a zero-based page index by subtracting 4, so 4 digits
            // gives index 0 and 6 digits gives index 2.
            Program.mMainView.ShowParametersPage(new DPI.GlobalSetup.Display.ResolutionParameters(Program.MyInstrument.GetNumberOfDigits() - 4));
        }
        #endregion

        #region Backlight
        public void DoBacklight()
        {
            Program.mMainView.ShowParametersPage(new DPI.GlobalSetup.Supervisor.BacklightParameters(0));
        }
        #endregion

        #region AudioVolume
        private void DoAudioVolume()
        {
            // Maps the raw volume word read from the instrument onto a page index from 1 to 5 by
            // exact match.
            uint value = Program.MyInstrument.GetAudioVolume();
            int index = 0;

            // Only these five exact values are recognised. For example, 0xDFFFDFFF gives index 3.
            // Any other value, including 0, falls through to index 0.
            if (value == 0xBFFFBFFFu)
            {
                index = 1;
            }
            else if (value == 0xCFFFCFFFu)
            {
                index = 2;
            }
            else if (value == 0xDFFFDFFFu)
            {
                index = 3;
            }
            else if (value == 0xEFFFEFFFu)
            {
                index = 4;
            }
            else if (value == 0xFFFFFFFFu)
            {
                index = 5;
            }


            else
            {
                index = 0;
            }

            // The index chosen above becomes the page's starting selection.
            Program.mMainView.ShowParametersPage(new DPI.GlobalSetup.Supervisor.AudioVolumeParameters(index));

        }
        #endregion

        #region MeasureArea
        private void DoMeasureArea()
        {
          Instrument.E_INSTRUMENT_TASK task;
          // The current graph task decides which task view handles the command.
          task = Program.MyInstrument.GetGraphTask();

		  // Only the airfield and aeronautical tasks are handled here. These switch their own
		  // display to the MAIN area, and any other task does nothing.
		  switch(task)
            {
                case Instrument.E_INSTRUMENT_TASK.AIRFIELD:
                    Task.AirField.AirfieldTaskView.SetAirFieldDisplay(View.E_DISPLAY_AREA.MAIN);
                    break;

                case Instrument.E_INSTRUMENT_TASK.AERONAUTICAL:
                    Task.Aeronautical.AeronauticalTaskView.SetAeronauticalDisplay(View.E_DISPLAY_AREA.MAIN);
                    break;
            }

        }
        #endregion

        #region StatusArea
        private void DoStatusArea()
        {
            Instrument.E_INSTRUMENT_TASK task;
            task = Program.MyInstrument.GetGraphTask();

            // BASIC and LEAK_TEST share one case and open the status-area page. The other two
            // tasks redirect their own display to the STATUS area, and any unlisted task does
            // nothing.
            switch (task)
            {
                case Instrument.E_INSTRUMENT_TASK.BASIC:
                case Instrument.E_INSTRUMENT_TASK.LEAK_TEST:

                  // The current status-area condition is cast to int and used as the page's
                  // starting selection.
                  Program.mMainView.ShowParametersPage(new DPI.GlobalSetup.Display.StatusAreaParameters((int)Program.MyInstrument.GetStatusAreaCondition()));
                  break;

                case Instrument.E_INSTRUMENT_TASK.AIRFIELD:
                  Task.AirField.AirfieldTaskView.SetAirFieldDisplay(View.E_DISPLAY_AREA.STATUS);
                  break;

                case Instrument.E_INSTRUMENT_TASK.AERONAUTICAL:
                  Task.Aeronautical.AeronauticalTaskView.SetAeronauticalDisplay(View.E_DISPLAY_AREA.STATUS);
                  break;

            }


        }
        #endregion

        #region FunctionArea
        private void DoFunctionArea()
        {
            Instrument.E_INSTRUMENT_TASK task;
            task = Program.MyInstrument.GetGraphTask();

            // Same dispatch as DoStatusArea, but for the function area. Unlisted tasks are ignored
            // here too.
            switch (task)
            {
                case Instrument.E_INSTRUMENT_TASK.BASIC:
                case Instrument.E_INSTRUMENT_TASK.LEAK_TEST:
                    // The function-area page comes from the MeasureSetup.Process namespace and
                    // opens at the instrument's current function-area condition.
                    Program.mMainView.ShowParametersPage(new DPI.MeasureSetup.Process.FunctionAreaParameters((int)Program.MyInstrument.GetFunctionAreaCondition()));
                    break;

                case Instrument.E_INSTRUMENT_TASK.AIRFIELD:
                    Task.AirField.AirfieldTaskView.SetAirFieldDisplay(View.E_DISPLAY_AREA.FUNCTION);
                    break;

                case Instrument.E_INSTRUMENT_TASK.AERONAUTICAL:
                    Task.Aeronautical.AeronauticalTaskView.SetAeronauticalDisplay(View.E_DISPLAY_AREA.FUNCTION);
                    break;


            }

        }


        #endregion

        #region FunctionX
        private void FunctionX()
        {
            // Shows a fixed "not available" notice that closes itself on a timeout. There is no
            // reply handler because no answer is needed.
            Utils.MessageBoxExLib.MessageBoxArgs args = new Utils.MessageBoxExLib.MessageBoxArgs(
            "ID_DPI",
            "ID_FUNCTION_NOT_AVAILABLE",
            Utils.MessageBoxExLib.MessageBoxExButtons.OK,
            Utils.MessageBoxExLib.MessageBoxExIcon.Asterisk,
            3000,
            Utils.MessageBoxExLib.TimeoutResult.Timeout,
            null,
            false);

            Program.mMessageBoxControl.OnEventMessageBox(args);

        }
        #endregion

        #region HeadCorrection

        private void DoGasHeadCorrection()
        {
            // Gas head correction does not set m_CurrRange. Instead it opens a range-selection
            // page first.
            Program.mMainView.ShowParametersPage(new DPI.GlobalSetup.Supervisor.HeadCorrRangeSelParameters(0));
        }

        private void DoAirSpeedHeadCorrection()
        {
            // Airspeed and altitude read their range from the instrument at the time of the call.
            // The SPI, IDOS and pseudo handlers below each store a fixed range constant instead.
            DPI.GlobalSetup.Supervisor.HeadCorrParameters.m_CurrRange = Program.MyInstrument.GetAirspeedRange();
            DoHeadCorrection();
        }

        private void DoAltitudeHeadCorrection()
        {
            // The range must be stored before DoHeadCorrection runs, because m_CurrRange is a
            // static field shared by every head-correction entry point.
            DPI.GlobalSetup.Supervisor.HeadCorrParameters.m_CurrRange = Program.MyInstrument.GetAltitudeRange();
            DoHeadCorrection();
        }
        
        private void DoSpi1HeadCorrection()
        {
            DPI.GlobalSetup.Supervisor.HeadCorrParameters.m_CurrRange = DPI.View.E_RANGE.RANGE_SPI1;
            DoHeadCorrection();
        }

        private void DoSpi2HeadCorrection()
        {
            DPI.GlobalSetup.Supervisor.HeadCorrParameters.m_CurrRange = DPI.View.E_RANGE.RANGE_SPI2;
            DoHeadCorrection();
        }

        private void DoSpi3HeadCorrection()
        {
            DPI.GlobalSetup.Supervisor.HeadCorrParameters.m_CurrRange = DPI.View.E_RANGE.RANGE_SPI3;
            DoHeadCorrection();
        }

        private void DoIdos1HeadCorrection()
        {
             DPI.GlobalSetup.Supervisor.HeadCorrParameters.m_CurrRange = DPI.View.E_RANGE.RANGE_IDOS1;
             DoHeadCorrection();
        }

        private void DoIdos2HeadCorrection()
        {
            DPI.GlobalSetup.Supervisor.HeadCorrParameters.m_CurrRange = DPI.View.E_RANGE.RANGE_IDOS2;
            DoHeadCorrection();
        }

        private void DoIdos3HeadCorrection()
        {
            DPI.GlobalSetup.Supervisor.HeadCorrParameters.m_CurrRange = DPI.View.E_RANGE.RANGE_IDOS3;
            DoHeadCorrection();
        }

        private void DoPseudoAbs1HeadCorrection()
        {
            DPI.GlobalSetup.Supervisor.HeadCorrParameters.m_CurrRange = DPI.View.E_RANGE.RANGE_PSEUDO_ABS_1;
            DoHeadCorrection();
        }

        private void DoPseudoAbs2HeadCorrection()
        {
            DPI.GlobalSetup.Supervisor.HeadCorrParameters.m_CurrRange = DPI.View.E_RANGE.RANGE_PSEUDO_ABS_2;
            DoHeadCorrection();
        }

        private void DoPseudoGuage1HeadCorrection()
        {
            DPI.GlobalSetup.Supervisor.HeadCorrParameters.m_CurrRange = DPI.View.E_RANGE.RANGE_PSEUDO_GAUGE_1;
            DoHeadCorrection();
        }

        private void DoPseudoGuage2HeadCorrection()
        {
            DPI.GlobalSetup.Supervisor.HeadCorrParameters.m_CurrRange = DPI.View.E_RANGE.RANGE_PSEUDO_GAUGE_2;
            DoHeadCorrection();
        }

        /// <summary>
        /// Does not set m_CurrRange itself. Calling it directly reuses whichever range the last
        /// caller stored.
        /// </summary>
        private void DoHeadCorrection()
        {
           
            Program.mMainView.ShowParametersPage(new DPI.GlobalSetup.Supervisor.HeadCorrParameters(0));
        }

        #endregion

        private void DoProductionStatus()
        {
            // Follows the same ActiveView-then-AddChildDView pattern as the other status pages.
            Program.mMainView.ActiveView = new DPI.GlobalSetup.Status.ProductionStatus();
            AddChildDView(Program.mMainView.ActiveView);
        }


        #endregion
    }
}
