/*
 * Dispatch handlers for the instrument's service and status menus. Each handler does one of three
 * things: rebuilds and shows a submenu, opens a view, or hands the work to an instrument,
 * analogue-output or VFC object. Sensor submenus are filled by walking the range slots from
 * RANGE_SPI1 up to index 6. An item is enabled only when its sensor reports connected, and is then
 * labelled with its description and serial number. Picking a sensor stores its channel in
 * Program.MyInstrument.mUI.CalChannel, which the new, as-found, check and last calibration actions
 * read back, so a channel must be picked before those actions run. Analogue outputs work the same
 * way through each output's own CalChannel, and confirmations go through
 * Program.mMessageBoxControl with a callback that acts only when the reply equals the localized
 * Yes text.
 */
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

using Utils;
using Utils.MessageBoxExLib;
using DPI.Menu;
using DPI.View;
using DPI.MeasureSetup;
using DPI.GlobalSetup;
using DPI.GlobalSetup.Status;
using DPI.GlobalSetup.Calibration.Configuration;
using DPI.GlobalSetup.Calibration.UserCalibration;
using DPI.GlobalSetup.Calibration.Service;

namespace DPI.Menu
{
    public partial class cMenu : DView
    {
        /// <summary>
        /// Builds the calibration history submenu. For each range slot from RANGE_SPI1 up to index
        /// 6, the matching history item is enabled and relabelled when the sensor is connected, or
        /// disabled otherwise. The menu is set up and shown only after that pass.
        /// </summary>
        private void DoSensorCalibrationHistory()
        {
            // The bound 7 limits the loop to mRange slots up to index 6, the same slots the
            // per-sensor handlers below use (1 to 6). A new sensor slot needs this bound changed
            // in all four menu builders: history, correction, diagnostics and status.
            for (E_RANGE i = E_RANGE.RANGE_SPI1; (int)i < 7; i++)
            {
                if (Program.mMainView.mRange[(int)i].GetSensorConnected())
                {
                    Program.mMainView.mMenu.ItemAvailable(GetCalibrationHistoryItem(i), true);
                    // The item text has two lines: the sensor description, a newline, then the
                    // localized serial-number label, a space and the serial number. For example,
                    // description D, label SN and serial 1234 give "D", newline, "SN 1234".
                    Program.mMainView.mMenu.ChangeItemText(GetCalibrationHistoryItem(i), Program.mMainView.mRange[(int)i].GetSensorDescription() + "\n" + Program.mMainView.mGeneral.TEXT("ID_SN") + " " + Program.mMainView.mRange[(int)i].GetSerialNumber().ToString());
                }
                else
                {
                    // A disconnected sensor's item stays in the menu but becomes unavailable, and
                    // its text is left as it was.
                    Program.mMainView.mMenu.ItemAvailable(GetCalibrationHistoryItem(i), false);
                }
            }
            Program.mMainView.mMenu.SetUpMenu(Program.mMainView.mMenu.mCALIBRATION_HISTORY_MENU);
            Program.mMainView.mMenu.Show();
        }

        /// <summary>
        /// Same connected/disconnected pass as the history menu, but over the calibration items.
        /// The menu title is then replaced with the localized sensor-correction text before the
        /// menu is set up and shown.
        /// </summary>
        private void DoSensorCorrection()
        {
           
            #region Populate the menu items
            for (E_RANGE i = E_RANGE.RANGE_SPI1; (int)i < 7; i++)
            {
                if (Program.mMainView.mRange[(int)i].GetSensorConnected())
                {
                    Program.mMainView.mMenu.ItemAvailable(GetCalibrationItem(i), true);
                    Program.mMainView.mMenu.ChangeItemText(GetCalibrationItem(i), Program.mMainView.mRange[(int)i].GetSensorDescription() + "\n" + Program.mMainView.mGeneral.TEXT("ID_SN") + " " + Program.mMainView.mRange[(int)i].GetSerialNumber().ToString());
                }
                else
                {
                    Program.mMainView.mMenu.ItemAvailable(GetCalibrationItem(i), false);
                }
            }
            #endregion

            string  menuItemText = (string)CurrentLanguageTable["ID_SENSOR_CORRECTION"];
            Program.mMainView.mMenu.ChangeMenuTitleText(mSENSOR_CORRECTION_MENU, menuItemText);
            Program.mMainView.mMenu.SetUpMenu(Program.mMainView.mMenu.mSENSOR_CORRECTION_MENU);
            Program.mMainView.mMenu.Show();

        }

        /// <summary>
        /// Selects SPI1 for calibration by storing channel 1 in the shared CalChannel, which
        /// DoCalibrationNew, DoCalibrationAsFound, DoCalibrationCheck and DoCalibrationLast all
        /// read. The correction menu is titled with the localized calibrating text, a space and the
        /// sensor description.
        /// </summary>
        private void DoSPI1SensorCorrection()
        {
            // CalChannel also serves as the mRange index in the calibration actions, so channel 1
            // here must stay paired with mRange[1] on the next line.
            Program.MyInstrument.mUI.CalChannel = 1;
            string menuItemText = (string)CurrentLanguageTable["ID_CALIBRATING"] + " " + Program.mMainView.mRange[1].GetSensorDescription();
            // Only the SPI channels 1 to 3 enable CALIBRATION_LAST; channels 4 to 6 disable it.
            // The item state carries over between visits, so every channel handler has to set it
            // one way or the other.
            Program.mMainView.mMenu.ItemAvailable(E_ARTICLE.CALIBRATION_LAST, true);
            Program.mMainView.mMenu.ChangeMenuTitleText(mSENSOR_CORRECTION, menuItemText);
            Program.mMainView.mMenu.SetUpMenu(Program.mMainView.mMenu.mSENSOR_CORRECTION);
            Program.mMainView.mMenu.Show();
        }
        /// <summary>
        /// Same as the SPI1 handler, for channel 2 and mRange[2], with CALIBRATION_LAST enabled.
        /// </summary>
        private void DoSPI2SensorCorrection()
        {
            Program.MyInstrument.mUI.CalChannel = 2;
            string menuItemText = (string)CurrentLanguageTable["ID_CALIBRATING"] + " " + Program.mMainView.mRange[2].GetSensorDescription();
            Program.mMainView.mMenu.ItemAvailable(E_ARTICLE.CALIBRATION_LAST, true);
            Program.mMainView.mMenu.ChangeMenuTitleText(mSENSOR_CORRECTION, menuItemText);
            Program.mMainView.mMenu.SetUpMenu(Program.mMainView.mMenu.mSENSOR_CORRECTION);
            Program.mMainView.mMenu.Show();
        }
        /// <summary>
        /// Same as the SPI1 handler, for channel 3 and mRange[3], with CALIBRATION_LAST enabled.
        /// </summary>
        private void DoSPI3SensorCorrection()
        {
            Program.MyInstrument.mUI.CalChannel = 3;
            string menuItemText = (string)CurrentLanguageTable["ID_CALIBRATING"] + " " + Program.mMainView.mRange[3].GetSensorDescription();
            Program.mMainView.mMenu.ItemAvailable(E_ARTICLE.CALIBRATION_LAST, true);
            Program.mMainView.mMenu.ChangeMenuTitleText(mSENSOR_CORRECTION, menuItemText);
            Program.mMainView.mMenu.SetUpMenu(Program.mMainView.mMenu.mSENSOR_CORRECTION);
            Program.mMainView.mMenu.Show();
        }
        /// <summary>
        /// Selects channel 4 like the SPI handlers do, but disables CALIBRATION_LAST, so restoring
        /// a previous calibration is not offered in the correction menu for this channel.
        /// </summary>
        private void DoIdos1SensorCorrection()
        {
            Program.MyInstrument.mUI.CalChannel = 4;
            string menuItemText = (string)CurrentLanguageTable["ID_CALIBRATING"] + " " + Program.mMainView.mRange[4].GetSensorDescription();
            Program.mMainView.mMenu.ChangeMenuTitleText(mSENSOR_CORRECTION, menuItemText);
            Program.mMainView.mMenu.ItemAvailable(E_ARTICLE.CALIBRATION_LAST, false);
            Program.mMainView.mMenu.SetUpMenu(Program.mMainView.mMenu.mSENSOR_CORRECTION);
            Program.mMainView.mMenu.Show();
        }
        /// <summary>
        /// Channel 5 variant of the IDOS1 handler; it also disables CALIBRATION_LAST.
        /// </summary>
        private void DoIdos2SensorCorrection()
        {
            Program.MyInstrument.mUI.CalChannel = 5;
            string menuItemText = (string)CurrentLanguageTable["ID_CALIBRATING"] + " " + Program.mMainView.mRange[5].GetSensorDescription();
            Program.mMainView.mMenu.ChangeMenuTitleText(mSENSOR_CORRECTION, menuItemText);
            Program.mMainView.mMenu.ItemAvailable(E_ARTICLE.CALIBRATION_LAST, false);
            Program.mMainView.mMenu.SetUpMenu(Program.mMainView.mMenu.mSENSOR_CORRECTION);
            Program.mMainView.mMenu.Show();
        }
        /// <summary>
        /// Channel 6 variant, the highest slot the menu-building loops reach; CALIBRATION_LAST is
        /// disabled here too.
        /// </summary>
        private void DoExtIdosSensorCorrection()
        {
            Program.MyInstrument.mUI.CalChannel = 6;
            string menuItemText = (string)CurrentLanguageTable["ID_CALIBRATING"] + " " + Program.mMainView.mRange[6].GetSensorDescription();
            Program.mMainView.mMenu.ChangeMenuTitleText(mSENSOR_CORRECTION, menuItemText);
            Program.mMainView.mMenu.ItemAvailable(E_ARTICLE.CALIBRATION_LAST, false);
            Program.mMainView.mMenu.SetUpMenu(Program.mMainView.mMenu.mSENSOR_CORRECTION);
            Program.mMainView.mMenu.Show();
        }

        /// <summary>
        /// Opens the calibration history view for channel 1 and replaces whatever mCalHistory held
        /// before. The number passed matches the mRange index used for the view's title.
        /// </summary>
        private void DoSPI1SensorHistory()
        {
            Program.mMainView.mCalHistory = new GlobalSetup.Status.CalibrationHistory(1,Program.mMainView.mRange[1].GetSensorDescription());
            Program.mMainView.mCalHistory.Show();            
        }
        /// <summary>
        /// History view for channel 2, titled from mRange[2].
        /// </summary>
        private void DoSPI2SensorHistory()
        {
            Program.mMainView.mCalHistory = new GlobalSetup.Status.CalibrationHistory(2, Program.mMainView.mRange[2].GetSensorDescription());
            Program.mMainView.mCalHistory.Show();
        }
        /// <summary>
        /// History view for channel 3, titled from mRange[3].
        /// </summary>
        private void DoSPI3SensorHistory()
        {
            Program.mMainView.mCalHistory = new GlobalSetup.Status.CalibrationHistory(3, Program.mMainView.mRange[3].GetSensorDescription());
            Program.mMainView.mCalHistory.Show();
        }
        /// <summary>
        /// History view for channel 4, titled from mRange[4].
        /// </summary>
        private void DoIdos1SensorHistory()
        {
            Program.mMainView.mCalHistory = new GlobalSetup.Status.CalibrationHistory(4, Program.mMainView.mRange[4].GetSensorDescription());
            Program.mMainView.mCalHistory.Show();
            
        }
        /// <summary>
        /// History view for channel 5, titled from mRange[5].
        /// </summary>
        private void DoIdos2SensorHistory()
        {
            Program.mMainView.mCalHistory = new GlobalSetup.Status.CalibrationHistory(5, Program.mMainView.mRange[5].GetSensorDescription());
            Program.mMainView.mCalHistory.Show();
           
        }
        /// <summary>
        /// History view for channel 6, titled from mRange[6].
        /// </summary>
        private void DoExtIdosSensorHistory()
        {
            Program.mMainView.mCalHistory = new GlobalSetup.Status.CalibrationHistory(6, Program.mMainView.mRange[6].GetSensorDescription());
            Program.mMainView.mCalHistory.Show();
         }

        /// <summary>
        /// Starts a new pressure calibration on the channel stored by the last sensor-correction
        /// handler. The same CalChannel value indexes mRange for the title and is passed to
        /// Correction, so the title and the calibrated channel always refer to the same slot.
        /// </summary>
        private void DoCalibrationNew()
        {
            // For example, with CalChannel 2 and ID_CALIBRATING translating to T, the title is T,
            // a space, then the SPI2 sensor description.
            string menuItemText = (string)CurrentLanguageTable["ID_CALIBRATING"] + " " + Program.mMainView.mRange[(int)Program.MyInstrument.mUI.CalChannel].GetSensorDescription();
            Program.mMainView.mCorrection = new Correction((int)Program.MyInstrument.mUI.CalChannel, menuItemText, Correction.E_CAL_PARAMETER.PRESSURE);
            Program.mMainView.mCorrection.BringToFront();
            Program.mMainView.mCorrection.Show();
        }
        /// <summary>
        /// Asks whether the calibration as found is still good. The box title is the sensor
        /// description. The body is the localized last-calibration label, ":- ", the stored date
        /// from GetsCalDate, a CRLF and the localized question. Nothing is saved here; the answer
        /// is handled later in ReplyCalibrationAsFound.
        /// </summary>
        private void DoCalibrationAsFound()
        {

            string id_range = Program.mMainView.mRange[(int)Program.MyInstrument.mUI.CalChannel].GetSensorDescription();
            string caldate = Program.MyInstrument.mUI.GetsCalDate(Program.MyInstrument.mUI.CalChannel);
            string id_caldate = (string)CurrentLanguageTable["ID_LAST_CALIBRATION"] + ":- " + caldate + "\r\n" + (string)CurrentLanguageTable["ID_IS_AS_CAL_FOUND_GOOD"];
           
            // Yes/No buttons with a question icon. ReplyCalibrationAsFound is passed as the
            // callback, and it receives the reply as a string.
            MessageBoxArgs mArgs = new MessageBoxArgs(id_range, id_caldate, MessageBoxExButtons.YesNo, MessageBoxExIcon.Question, 0, TimeoutResult.Timeout, ReplyCalibrationAsFound);
            Program.mMessageBoxControl.OnEventMessageBox(mArgs);
        }
        
        /// <summary>
        /// Runs when the as-found box closes. Only a reply equal to the localized Yes text counts,
        /// so any other reply leaves the calibration date unchanged. The channel used is CalChannel
        /// at reply time, not the value it had when the box was opened.
        /// </summary>
        void ReplyCalibrationAsFound(string reply)
        {
            if (reply == (string)CurrentLanguageTable["ID_BUTTON_YES"])
            {
                // The DLL saves the calibration date before GetCaldate runs, so the value read
                // back into mUI is the newly saved date and not the old one.
                DPI.View.DMainView.DLL.DPISaveCalDate(Program.MyInstrument.mUI.CalChannel);
                Program.MyInstrument.mUI.GetCaldate((int)Program.MyInstrument.mUI.CalChannel);
            }
        }

        /// <summary>
        /// Opens a calibration check rather than a new calibration. CorrectionCheck goes into the
        /// same mCorrection slot as Correction, replacing it. Its label comes from mGeneral.TEXT
        /// instead of the language table, followed by the sensor description of the selected
        /// channel.
        /// </summary>
        private void DoCalibrationCheck()
        {
            string menuItemText = Program.mMainView.mGeneral.TEXT("ID_CALIBRATION_CHECK") + " " + Program.mMainView.mRange[(int)Program.MyInstrument.mUI.CalChannel].GetSensorDescription();
            Program.mMainView.mCorrection = new CorrectionCheck((int)Program.MyInstrument.mUI.CalChannel, menuItemText, Correction.E_CAL_PARAMETER.PRESSURE);
            Program.mMainView.mCorrection.BringToFront();
            Program.mMainView.mCorrection.Show();
        }
        /// <summary>
        /// Confirms restoring the previous calibration for the selected channel. The box is titled
        /// with the sensor description, and ReplyCalibrationLast handles the answer.
        /// </summary>
        private void DoCalibrationLast()
        {
            string id_range = Program.mMainView.mRange[(int)Program.MyInstrument.mUI.CalChannel].GetSensorDescription();
            MessageBoxArgs mArgs = new MessageBoxArgs(id_range, "ID_ARE_YOU_SURE_YOU_WANT_LAST__", MessageBoxExButtons.YesNo, MessageBoxExIcon.Question, 0, TimeoutResult.Timeout, ReplyCalibrationLast);
            Program.mMessageBoxControl.OnEventMessageBox(mArgs);

        }
        /// <summary>
        /// On a Yes reply, asks the DLL to restore the previous calibration of the current
        /// CalChannel; any other reply does nothing.
        /// </summary>
        void ReplyCalibrationLast(string reply)
        {
            if (reply == (string)CurrentLanguageTable["ID_BUTTON_YES"])
            {

                DPI.View.DMainView.DLL.DPIRetrievePreviousCal(Program.MyInstrument.mUI.CalChannel);
                // The restored calibration's date is read back, as after a new calibration.
                Program.MyInstrument.mUI.GetCaldate((int)Program.MyInstrument.mUI.CalChannel);

            }
        }
        /// <summary>
        /// Builds the sensor diagnostics submenu with the same connected/disconnected pass over the
        /// range slots, using the diagnostics items. It then sets up and shows the menu without
        /// changing its title.
        /// </summary>
        private void DoSensorDiagnostics()
        {
            #region Populate the menu items
            for (E_RANGE i = E_RANGE.RANGE_SPI1; (int)i < 7; i++)
            {
                if (Program.mMainView.mRange[(int)i].GetSensorConnected())
                {
                    Program.mMainView.mMenu.ItemAvailable(GetSensorDiagnosticsItem(i), true);
                    Program.mMainView.mMenu.ChangeItemText(GetSensorDiagnosticsItem(i), Program.mMainView.mRange[(int)i].GetSensorDescription() + "\n" + Program.mMainView.mGeneral.TEXT("ID_SN") + " " + Program.mMainView.mRange[(int)i].GetSerialNumber().ToString());
                }
                else
                {
                    Program.mMainView.mMenu.ItemAvailable(GetSensorDiagnosticsItem(i), false);
                }
            }  
            #endregion          
            
            Program.mMainView.mMenu.SetUpMenu(Program.mMainView.mMenu.mSENSOR_DIAGNOSTICS_MENU);
            Program.mMainView.mMenu.Show();
        }
        /// <summary>
        /// Opens diagnostics for SPI1. The view receives the E_RANGE member, while the title comes
        /// from mRange[1], so each diagnostics handler pairs one enum member with one fixed slot
        /// index.
        /// </summary>
        private void DoSPI1SensorDiagnostics()
        {
            Program.mMainView.mSensorDiagnostics = new SensorDiagnostics(E_RANGE.RANGE_SPI1, Program.mMainView.mRange[1].GetSensorDescription());
                Program.mMainView.mSensorDiagnostics.Show();
           

        }
        /// <summary>
        /// SPI2 diagnostics, pairing RANGE_SPI2 with mRange[2].
        /// </summary>
        private void DoSPI2SensorDiagnostics()
        {

            Program.mMainView.mSensorDiagnostics = new SensorDiagnostics(E_RANGE.RANGE_SPI2, Program.mMainView.mRange[2].GetSensorDescription());
            Program.mMainView.mSensorDiagnostics.Show();

        }
        /// <summary>
        /// SPI3 diagnostics, pairing RANGE_SPI3 with mRange[3].
        /// </summary>
        private void DoSPI3SensorDiagnostics()
        {
            Program.mMainView.mSensorDiagnostics = new SensorDiagnostics(E_RANGE.RANGE_SPI3, Program.mMainView.mRange[3].GetSensorDescription());
            Program.mMainView.mSensorDiagnostics.Show();

        }
        /// <summary>
        /// IDOS1 diagnostics, pairing RANGE_IDOS1 with mRange[4].
        /// </summary>
        private void DoIdos1SensorDiagnostics()
        {
            Program.mMainView.mSensorDiagnostics = new SensorDiagnostics(E_RANGE.RANGE_IDOS1, Program.mMainView.mRange[4].GetSensorDescription());
            Program.mMainView.mSensorDiagnostics.Show();

        }
        /// <summary>
        /// IDOS2 diagnostics, pairing RANGE_IDOS2 with mRange[5].
        /// </summary>
        private void DoIdos2SensorDiagnostics()
        {
            Program.mMainView.mSensorDiagnostics = new SensorDiagnostics(E_RANGE.RANGE_IDOS2, Program.mMainView.mRange[5].GetSensorDescription());
            Program.mMainView.mSensorDiagnostics.Show();

        }
        /// <summary>
        /// The external IDOS handler passes RANGE_IDOS3 together with mRange[6].
        /// </summary>
        private void DoExtIdosSensorDiagnostics()
        {
            Program.mMainView.mSensorDiagnostics = new SensorDiagnostics(E_RANGE.RANGE_IDOS3, Program.mMainView.mRange[6].GetSensorDescription());
            Program.mMainView.mSensorDiagnostics.Show();

        }

        /// <summary>
        /// Status submenu, filled from the status items by the same connected/disconnected pass
        /// before it is set up and shown.
        /// </summary>
        private void DoSensorStatus()
        {
            #region Populate the menu items
            for (E_RANGE i = E_RANGE.RANGE_SPI1; (int)i < 7; i++)
            {
                if (Program.mMainView.mRange[(int)i].GetSensorConnected())
                {
                    Program.mMainView.mMenu.ItemAvailable(GetSensorStatusItem(i), true);
                    Program.mMainView.mMenu.ChangeItemText(GetSensorStatusItem(i), Program.mMainView.mRange[(int)i].GetSensorDescription() + "\n" + Program.mMainView.mGeneral.TEXT("ID_SN") + " " + Program.mMainView.mRange[(int)i].GetSerialNumber().ToString());
                }
                else
                {
                    Program.mMainView.mMenu.ItemAvailable(GetSensorStatusItem(i), false);
                }
            }
            #endregion

            Program.mMainView.mMenu.SetUpMenu(Program.mMainView.mMenu.mSENSOR_STATUS);
            Program.mMainView.mMenu.Show();
        }

        /// <summary>
        /// Status views are stored in ActiveView, replacing the previous active view. They are
        /// shown directly with Show rather than attached with AddChildDView.
        /// </summary>
        private void DoSPI1SensorStatus()
        {
            Program.mMainView.ActiveView = new GlobalSetup.Status.SensorStatus(E_RANGE.RANGE_SPI1, Program.mMainView.mRange[1].GetSensorDescription());
            Program.mMainView.ActiveView.Show();
        }
        /// <summary>
        /// SPI2 status, pairing RANGE_SPI2 with slot 2.
        /// </summary>
        private void DoSPI2SensorStatus()
        {
            Program.mMainView.ActiveView = new GlobalSetup.Status.SensorStatus(E_RANGE.RANGE_SPI2, Program.mMainView.mRange[2].GetSensorDescription());
            Program.mMainView.ActiveView.Show();
        }
        /// <summary>
        /// SPI3 status, pairing RANGE_SPI3 with slot 3.
        /// </summary>
        private void DoSPI3SensorStatus()
        {
            Program.mMainView.ActiveView = new GlobalSetup.Status.SensorStatus(E_RANGE.RANGE_SPI3, Program.mMainView.mRange[3].GetSensorDescription());
            Program.mMainView.ActiveView.Show();
        }
        /// <summary>
        /// IDOS1 status, pairing RANGE_IDOS1 with slot 4.
        /// </summary>
        private void DoIdos1SensorStatus()
        {
            Program.mMainView.ActiveView = new GlobalSetup.Status.SensorStatus(E_RANGE.RANGE_IDOS1, Program.mMainView.mRange[4].GetSensorDescription());
            Program.mMainView.ActiveView.Show();
        }
        /// <summary>
        /// IDOS2 status, pairing RANGE_IDOS2 with slot 5.
        /// </summary>
        private void DoIdos2SensorStatus()
        {
            Program.mMainView.ActiveView = new GlobalSetup.Status.SensorStatus(E_RANGE.RANGE_IDOS2, Program.mMainView.mRange[5].GetSensorDescription());
            Program.mMainView.ActiveView.Show();
        }
        /// <summary>
        /// External IDOS status uses RANGE_IDOS3 and slot 6, matching the diagnostics handler.
        /// </summary>
        private void DoExtIdosSensorStatus()
        {
            Program.mMainView.ActiveView = new GlobalSetup.Status.SensorStatus(E_RANGE.RANGE_IDOS3, Program.mMainView.mRange[6].GetSensorDescription());
            Program.mMainView.ActiveView.Show();
        }

        /// <summary>
        /// Opened through ShowParametersPage, the route every parameters page in this file takes.
        /// </summary>
        private void DoSensorType()
        {
            Program.mMainView.ShowParametersPage(new SensorParameters(0));
        }

        private void DoValveCorrection()
        {

        }

        /// <summary>
        /// Software upgrade history views are chosen by a printer report code cast to int. The view
        /// becomes ActiveView and is attached with AddChildDView instead of being shown directly.
        /// </summary>
        private void DoAO1BootROMHistory()
        {
            Program.mMainView.ActiveView = new GlobalSetup.Status.SoftwareUpgradeHistory((int)cPrinter.E_REPORT_CODES.AO_1_SOFTWARE_UPGRADE_BOOT_ROM_HISTORY);
            AddChildDView(Program.mMainView.ActiveView);
        }

        /// <summary>
        /// Boot ROM history for the second analogue output.
        /// </summary>
        private void DoAO2BootROMHistory()
        {
            Program.mMainView.ActiveView = new GlobalSetup.Status.SoftwareUpgradeHistory((int)cPrinter.E_REPORT_CODES.AO_2_SOFTWARE_UPGRADE_BOOT_ROM_HISTORY);
            AddChildDView(Program.mMainView.ActiveView);
        }

        /// <summary>
        /// Main code history for the first analogue output.
        /// </summary>
        private void DoAO1MainCodeHistory()
        {
            Program.mMainView.ActiveView = new GlobalSetup.Status.SoftwareUpgradeHistory((int)cPrinter.E_REPORT_CODES.AO_1_SOFTWARE_UPGRADE_MAIN_CODE_HISTORY);
            AddChildDView(Program.mMainView.ActiveView);
        }
        /// <summary>
        /// Main code history for the second analogue output.
        /// </summary>
        private void DoAO2MainCodeHistory()
        {
            Program.mMainView.ActiveView = new GlobalSetup.Status.SoftwareUpgradeHistory((int)cPrinter.E_REPORT_CODES.AO_2_SOFTWARE_UPGRADE_MAIN_CODE_HISTORY);
            AddChildDView(Program.mMainView.ActiveView);

        }
        /// <summary>
        /// Output 1 is index 0 in Program.GetAnalogueOP; output 2 is index 1.
        /// </summary>
        private void DoAO1CalibrationNew()
        {
            DoAOCalibrationNew(0);
        }

        private void DoAO2CalibrationNew()
        {
            DoAOCalibrationNew(1);
        }

        /// <summary>
        /// Builds the analogue-output correction screen from the output's current CalChannel.
        /// Voltage selects the voltage channel, label and parameter; any other value is treated as
        /// current. CalChannel therefore has to be set first, as the correction handlers below do
        /// before showing the correction menu.
        /// </summary>
        private void DoAOCalibrationNew(int index)
        {
            if (Program.GetAnalogueOP(index).CalChannel == (int)ANOPCorrection.E_ANOP_CAL_CHANNEL.VOLTAGE)
            {
                Program.mMainView.mANOPCorrection = new ANOPCorrection(index, (int)ANOPCorrection.E_ANOP_CAL_CHANNEL.VOLTAGE, (string)CurrentLanguageTable["ID_VOLTAGE"], ANOPCorrection.E_CAL_PARAMETER.VOLTAGE);                
            }
            else
            {
                Program.mMainView.mANOPCorrection = new ANOPCorrection(index,(int)ANOPCorrection.E_ANOP_CAL_CHANNEL.CURRENT, (string)CurrentLanguageTable["ID_CURRENT"], ANOPCorrection.E_CAL_PARAMETER.CURRENT);
            }
            Program.mMainView.mANOPCorrection.Show();
        }
        
        /// <summary>
        /// Restoring the last calibration is left entirely to the output object.
        /// </summary>
        private void DoAO1CalibrationLast()
        {
            Program.GetAnalogueOP(0).CalibrationLast();
        }
        private void DoAO2CalibrationLast()
        {
            Program.GetAnalogueOP(1).CalibrationLast();
        }
        /// <summary>
        /// The as-found step is also delegated to the output object, for output 1.
        /// </summary>
        private void DoAO1CalibrationAsFound()
        {
            Program.GetAnalogueOP(0).CalibrationAsFound();

        }

        /// <summary>
        /// As-found for output 2, delegated the same way.
        /// </summary>
        private void DoAO2CalibrationAsFound()
        {

            Program.GetAnalogueOP(1).CalibrationAsFound();
        }

        /// <summary>
        /// Sets output 1 to the current channel before verifying, so DoAOVerification takes its
        /// current branch.
        /// </summary>
        private void DoAO1CurrentVerification()
        {
            Program.GetAnalogueOP(0).CalChannel = (int)ANOPCorrection.E_ANOP_CAL_CHANNEL.CURRENT;
            DoAOVerification(0);
        }
        private void DoAO2CurrentVerification()
        {
            Program.GetAnalogueOP(1).CalChannel = (int)ANOPCorrection.E_ANOP_CAL_CHANNEL.CURRENT;
            DoAOVerification(1);
        }

        /// <summary>
        /// Sets output 1 to the voltage channel before verifying, so DoAOVerification takes its
        /// voltage branch.
        /// </summary>
        private void DoAO1VoltageVerification()
        {
            Program.GetAnalogueOP(0).CalChannel = (int)ANOPCorrection.E_ANOP_CAL_CHANNEL.VOLTAGE;
            DoAOVerification(0);
        }

        private void DoAO2VoltageVerification()
        {
            Program.GetAnalogueOP(1).CalChannel = (int)ANOPCorrection.E_ANOP_CAL_CHANNEL.VOLTAGE;
            DoAOVerification(1);
        }

        /// <summary>
        /// Re-runs verification on whichever channel output 1 already has. Voltage goes to the
        /// voltage handler; anything else goes to the current handler, which also writes CURRENT
        /// back into CalChannel.
        /// </summary>
        private void DoAO1Verification()
        {
            if (Program.GetAnalogueOP(0).CalChannel == (int)ANOPCorrection.E_ANOP_CAL_CHANNEL.VOLTAGE)
            {
                DoAO1VoltageVerification();
            }
            else// Current
            {
                DoAO1CurrentVerification();
            }
        }

        /// <summary>
        /// Output 2 version of the same dispatch on its existing CalChannel.
        /// </summary>
        private void DoAO2Verification()
        {
            if (Program.GetAnalogueOP(1).CalChannel == (int)ANOPCorrection.E_ANOP_CAL_CHANNEL.VOLTAGE)
            {
                DoAO2VoltageVerification();
            }
            else// Current
            {
                DoAO2CurrentVerification();
            }
        }

        /// <summary>
        /// Creates the verification screen for output i from its CalChannel, voltage or otherwise
        /// current. The screen is stored in mANOPVerification, replacing the previous one, and then
        /// shown.
        /// </summary>
        private void DoAOVerification(int i)
        {
            if (Program.GetAnalogueOP(i).CalChannel == (int)ANOPCorrection.E_ANOP_CAL_CHANNEL.VOLTAGE)
            {
                Program.mMainView.mANOPVerification = new ANOPVerification(i, (int)ANOPCorrection.E_ANOP_CAL_CHANNEL.VOLTAGE, (string)CurrentLanguageTable["ID_VOLTAGE"], ANOPCorrection.E_CAL_PARAMETER.VOLTAGE);
            }
            else
            {
                Program.mMainView.mANOPVerification = new ANOPVerification(i, 4, (string)CurrentLanguageTable["ID_CURRENT"], ANOPCorrection.E_CAL_PARAMETER.CURRENT);
            }
            Program.mMainView.mANOPVerification.Show();
        }

        /// <summary>
        /// Switch status view for output 1, built from the output object itself and attached as a
        /// child view.
        /// </summary>
        private void DoAO1SwtStatus()
        {
            Program.mMainView.ActiveView = new SwitchStatusDiagnostics(Program.GetAnalogueOP(0));
            AddChildDView(Program.mMainView.ActiveView);
        }
        private void DoAO2SwtStatus()
        {
            Program.mMainView.ActiveView = new SwitchStatusDiagnostics(Program.GetAnalogueOP(1));
            AddChildDView(Program.mMainView.ActiveView);
        }

        /// <summary>
        /// Current correction sets CalChannel before the correction menu appears, so a later
        /// DoAOCalibrationNew builds a current screen.
        /// </summary>
        private void DoAO1CurrentCorrection()
        {
            Program.GetAnalogueOP(0).CalChannel = (int)ANOPCorrection.E_ANOP_CAL_CHANNEL.CURRENT;
            DoAOCorrection(0);
        }

        private void DoAO2CurrentCorrection()
        {
            Program.GetAnalogueOP(1).CalChannel = (int)ANOPCorrection.E_ANOP_CAL_CHANNEL.CURRENT;
            DoAOCorrection(1);
        }

        private void DoAO1VoltageCorrection()
        {
            Program.GetAnalogueOP(0).CalChannel = (int)ANOPCorrection.E_ANOP_CAL_CHANNEL.VOLTAGE;
            DoAOCorrection(0);

        }

        private void DoAO2VoltageCorrection()
        {
            Program.GetAnalogueOP(1).CalChannel = (int)ANOPCorrection.E_ANOP_CAL_CHANNEL.VOLTAGE;
            DoAOCorrection(1);
        }

        /// <summary>
        /// Shows the correction submenu once CalChannel is set. An instrument with exactly one
        /// analogue output uses the shared menu. Otherwise index 0 picks the output 1 menu, and any
        /// other index falls to the output 2 menu.
        /// </summary>
        private void DoAOCorrection(int i)
        {
            if (Program.mAddressBook.NumberOfAnalogueOutputs == 1)
            {
                Program.mMainView.mMenu.SetUpMenu(Program.mMainView.mMenu.mAO_CORRECTION_MENU_2);
                Program.mMainView.mMenu.Show();
            }
            else
            {
                if (i == 0)
                {
                    Program.mMainView.mMenu.SetUpMenu(Program.mMainView.mMenu.mAO_1_CORRECTION_MENU_2);
                    Program.mMainView.mMenu.Show();
                }
                else
                {
                    Program.mMainView.mMenu.SetUpMenu(Program.mMainView.mMenu.mAO_2_CORRECTION_MENU_2);
                    Program.mMainView.mMenu.Show();
                }
            }
        }
       
        /// <summary>
        /// History views take the output index, the channel and a localized label. The four
        /// handlers cover both outputs for both current and voltage.
        /// </summary>
        private void DoAO1CurrentHistory()
        {
            Program.mMainView.mAOCalHistory = new AOCalibrationHistory(0, (int)ANOPCorrection.E_ANOP_CAL_CHANNEL.CURRENT, (string)CurrentLanguageTable["ID_CURRENT"]);
            Program.mMainView.mAOCalHistory.Show();
           
        }

        private void DoAO2CurrentHistory()
        {
            Program.mMainView.mAOCalHistory = new AOCalibrationHistory(1, (int)ANOPCorrection.E_ANOP_CAL_CHANNEL.CURRENT, (string)CurrentLanguageTable["ID_CURRENT"]);
            Program.mMainView.mAOCalHistory.Show();
        }

        private void DoAO1VoltageHistory()
        {
            Program.mMainView.mAOCalHistory = new AOCalibrationHistory(0, (int)ANOPCorrection.E_ANOP_CAL_CHANNEL.VOLTAGE, (string)CurrentLanguageTable["ID_VOLTAGE"]);
            Program.mMainView.mAOCalHistory.Show();
        }

        private void DoAO2VoltageHistory()
        {
            Program.mMainView.mAOCalHistory = new AOCalibrationHistory(1, (int)ANOPCorrection.E_ANOP_CAL_CHANNEL.VOLTAGE, (string)CurrentLanguageTable["ID_VOLTAGE"]);
            Program.mMainView.mAOCalHistory.Show();
        }
        /// <summary>
        /// Restoring defaults is left to the output object.
        /// </summary>
        private void DoAO1RestoreDefaults()
        {
            Program.GetAnalogueOP(0).RestoreDefaults();
        }

        private void DoAO2RestoreDefaults()
        {
            Program.GetAnalogueOP(1).RestoreDefaults();
        }
        /// <summary>
        /// The value passed to the page is derived in two steps: first the output's pressure range,
        /// then GetAORange for that output index and pressure range.
        /// </summary>
        private void DoAO1Setup()
        {
            int range = Program.MyInstrument.GetAORange(0, Program.MyInstrument.GetAOPressureRange(0));
            Program.mMainView.ShowParametersPage(new AnalogueOPParameters(range, 0));
            
        }

        private void DoAO2Setup()
        {
            int range = Program.MyInstrument.GetAORange(1, Program.MyInstrument.GetAOPressureRange(1));
            Program.mMainView.ShowParametersPage(new AnalogueOPParameters(range, 1));
        }

        /// <summary>
        /// The upgrade itself is run by the output object.
        /// </summary>
        private void DoAnalogueOP1Upgrade()
        {
            Program.GetAnalogueOP(0).UpgradeFunction();
        }
        private void DoAnalogueOP2Upgrade()
        {
            Program.GetAnalogueOP(1).UpgradeFunction();
        }

        /// <summary>
        /// VFC diagnostics use index 0 for VFC 1 and index 1 for VFC 2. The view is held in
        /// mVFCDiagnostics and attached as a child view.
        /// </summary>
        private void DoVFC1OutputRelays()
        {
            Program.mMainView.mVFCDiagnostics = new VFCDiagnostics(0);
            AddChildDView(Program.mMainView.mVFCDiagnostics);
        }

        private void DoVFC2OutputRelays()
        {
            Program.mMainView.mVFCDiagnostics = new VFCDiagnostics(1);
            AddChildDView(Program.mMainView.mVFCDiagnostics);
        }
        /// <summary>
        /// Restoring VFC defaults is delegated to the VFC object.
        /// </summary>
        private void DoVFC1RestoreDefaults()
        {
            Program.GetVFC(0).RestoreVFCDefaults();
        }
        private void DoVFC2RestoreDefaults()
        {
            Program.GetVFC(1).RestoreVFCDefaults();
        }

        /// <summary>
        /// VFCParameters receives 0 first and the VFC index second; DoVFC2Setup differs only in
        /// that index.
        /// </summary>
        private void DoVFC1Setup()
        {
            Program.mMainView.ShowParametersPage(new VFCParameters(0,0));

        }
        private void DoVFC2Setup()
        {
            Program.mMainView.ShowParametersPage(new VFCParameters(0,1));
        }

        /// <summary>
        /// VFC status view, stored in ActiveView and attached as a child view.
        /// </summary>
        private void DoVFC1Status()
        {
            Program.mMainView.ActiveView = new VFCStatus(0);
            AddChildDView(Program.mMainView.ActiveView);
        }
        private void DoVFC2Status()
        {
            Program.mMainView.ActiveView = new VFCStatus(1);
            AddChildDView(Program.mMainView.ActiveView);
        }
        /// <summary>
        /// The same SwitchStatusDiagnostics view the analogue outputs use, given a VFC object
        /// instead.
        /// </summary>
        private void DoVFC1SwtStatus()
        {
            Program.mMainView.ActiveView = new SwitchStatusDiagnostics(Program.GetVFC(0));
            AddChildDView(Program.mMainView.ActiveView);
        }
        private void DoVFC2SwtStatus()
        {
            Program.mMainView.ActiveView = new SwitchStatusDiagnostics(Program.GetVFC(1));
            AddChildDView(Program.mMainView.ActiveView);
        }

        /// <summary>
        /// VFC upgrade histories use their own report codes, one each for boot ROM and main code
        /// per VFC.
        /// </summary>
        private void DoVFC1BootROMHistory()
        {
            Program.mMainView.ActiveView = new SoftwareUpgradeHistory((int)cPrinter.E_REPORT_CODES.VFC_1_SOFTWARE_UPGRADE_BOOT_ROM_HISTORY);
            AddChildDView(Program.mMainView.ActiveView);
        }
        private void DoVFC1MainCodeHistory()
        {
            Program.mMainView.ActiveView = new SoftwareUpgradeHistory((int)cPrinter.E_REPORT_CODES.VFC_1_SOFTWARE_UPGRADE_MAIN_CODE_HISTORY);
            AddChildDView(Program.mMainView.ActiveView);
        }

        private void DoVFC2BootROMHistory()
        {
            Program.mMainView.ActiveView = new SoftwareUpgradeHistory((int)cPrinter.E_REPORT_CODES.VFC_2_SOFTWARE_UPGRADE_BOOT_ROM_HISTORY);
            AddChildDView(Program.mMainView.ActiveView);
        }

        private void DoVFC2MainCodeHistory()
        {
            Program.mMainView.ActiveView = new SoftwareUpgradeHistory((int)cPrinter.E_REPORT_CODES.VFC_2_SOFTWARE_UPGRADE_MAIN_CODE_HISTORY);
            AddChildDView(Program.mMainView.ActiveView);
        }

        /// <summary>
        /// The operating system and UI upgrades run through Instrument.Functions; nothing here
        /// checks instrument state first.
        /// </summary>
        private void DoOSUpgrade()
        {
            Instrument.Functions.OSUpgradeFunction();
        }

        private void DoUIUpgrade()
        {
            Instrument.Functions.UIUpgradeFunction();
        }

        private void DoControllerUpgrade()
        {

        }

        /// <summary>
        /// VFC upgrades are run by the VFC object for the given index.
        /// </summary>
        private void DoVFC1Upgrade()
        {
            Program.GetVFC(0).VFCUpgradeFunction();
        }

        private void DoVFC2Upgrade()
        {
            Program.GetVFC(1).VFCUpgradeFunction();
        }

        /// <summary>
        /// Starts Windows\Calibrate.exe with the argument "force" as a separate process and returns
        /// at once without waiting for it.
        /// </summary>
        private void DoScreenCalibration()
        {
            System.Diagnostics.Process.Start("Windows\\Calibrate.exe", "force");
        }
        /// <summary>
        /// The calibration reminder settings open as a parameters page.
        /// </summary>
        private void DoCalibrationReminder()
        {
            Program.mMainView.ShowParametersPage(new CalibrationReminderParameters(0));
        }

        private void DoSetSerialNumber()
        {
            Program.mMainView.ShowParametersPage(new SetSerialNumberParameters(0));
        }

        /// <summary>
        /// The current area of use is read from the instrument and passed to the parameters page as
        /// an int.
        /// </summary>
        private void DoSetAreaOfUse()
        {
            Instrument.E_AREA_OF_USE areaOfUse = Program.MyInstrument.GetAreaOfUse();
            Program.mMainView.ShowParametersPage(new AreaOfUseParameters((int)areaOfUse));      
        }
        
        /// <summary>
        /// Restoring and setting the as-shipped settings both run through Instrument.Functions;
        /// this menu only routes the choice.
        /// </summary>
        private void DoRestoreAsShippedSettings()
        {
            Instrument.Functions.RestoreAsShippedSettingsFunction();
        }
        
        private void DoSetAsShippedSettings()
        {
            Instrument.Functions.SetAsShippedSettingsFunction();       
        }

        /// <summary>
        /// The use log view is kept in mUseLogHistory and attached as a child view.
        /// </summary>
        private void DoUseLogHistory()
        {
            Program.mMainView.mUseLogHistory = new UseLogHistory();
            AddChildDView(Program.mMainView.mUseLogHistory);
        }

        /// <summary>
        /// Clearing the use log and the fault history is done by Instrument.Functions; no
        /// confirmation is asked in these handlers.
        /// </summary>
        private void DoResetUseLog()
        {
            Instrument.Functions.FnResetUseLog();
        }

        private void DoResetFaultHistory()
        {
            Instrument.Functions.FnResetFaultHistory();
        }

        /// <summary>
        /// A new GeneralDiagnostics view replaces the one held before and is attached as a child
        /// view.
        /// </summary>
        private void DoGeneralDiagnostics()
        {
            Program.mMainView.mGeneralDiagnostics = new GeneralDiagnostics();
            AddChildDView(Program.mMainView.mGeneralDiagnostics);
        }

 
    }
}
