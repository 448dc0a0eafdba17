/*
 * Static handlers for instrument menu actions. Each public action builds a MessageBoxArgs with
 * title and prompt language keys and a reply callback, and hands it to Program.mMessageBoxControl;
 * the work happens later in the matching Reply method. Most replies act only when the reply equals
 * the current language's Yes button text. The settings actions copy or delete XML files in the
 * settings folder, and the restore paths call SettingsFileReInitialise after the copy. The OS
 * upgrade path sets the static OSDownLoad flag, exposed as DkOSDownLoad, before starting the
 * upgrade program.
 */
using System;
using Instrument;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Threading;
using DPI;
using DPI.Process;
using DPI.Utilities;
using DPI.View;
using DPI.Controls;
using DPI.Task;
using DPI.Task.Aeronautical;
using Utils;
using MessageBoxExLib = Utils.MessageBoxExLib;

namespace Instrument
{
	class Functions
	{
        /// <summary>
        /// Backs DkOSDownLoad. It is set true just before the OS upgrade program starts and is not
        /// cleared anywhere in this class.
        /// </summary>
        static bool OSDownLoad = false;
        public static void FnVent()
		{
            MessageBoxExLib.MessageBoxArgs msgargs = new MessageBoxExLib.MessageBoxArgs("ID_CONFIRM_VENT", "ID_ARE_YOU_SURE__VENT", MessageBoxExLib.MessageBoxExButtons.YesNo, MessageBoxExLib.MessageBoxExIcon.Question, 0, MessageBoxExLib.TimeoutResult.Timeout, new MessageBoxExLib.ResponseDelegate(ReplyVentYesOrNo), true);
            Program.mMessageBoxControl.OnEventMessageBox(msgargs);
		}

        private static void ReplyVentYesOrNo(string reply)
        {
            // The reply is compared with the Yes text of the current language, so any other reply
            // counts as No.
            if (reply == (string)(DView.CurrentLanguageTable["ID_BUTTON_YES"]))
            {
                Program.mMainView.mMenu.HideAll();
            }
        }

        public static void FnZeroSCM()
		{
            MessageBoxExLib.MessageBoxArgs msgargs = new MessageBoxExLib.MessageBoxArgs("ID_CONFIRM_ZERO", "ID_ARE_YOU_SURE__ZERO_SCM", MessageBoxExLib.MessageBoxExButtons.YesNo, MessageBoxExLib.MessageBoxExIcon.Question, 0, MessageBoxExLib.TimeoutResult.Timeout, new MessageBoxExLib.ResponseDelegate(ReplyZeroSCMYesOrNo), true);
            Program.mMessageBoxControl.OnEventMessageBox(msgargs);
        }

        /// <summary>
        /// Closes the menus whatever the reply was; the zero analogue output reply below does the
        /// same.
        /// </summary>
        private static void ReplyZeroSCMYesOrNo(string reply)
        {
            Program.mMainView.mMenu.HideAll();
        }

        public static void FnZeroAnalogueOP()
        {
            MessageBoxExLib.MessageBoxArgs msgargs = new MessageBoxExLib.MessageBoxArgs("ID_CONFIRM_ZERO", "ID_ARE_YOU_SURE__ZERO_ANALOGUE_OP", MessageBoxExLib.MessageBoxExButtons.YesNo, MessageBoxExLib.MessageBoxExIcon.Question, 0, MessageBoxExLib.TimeoutResult.Timeout, new MessageBoxExLib.ResponseDelegate(ReplyZeroAnalogueOPYesOrNo), true);
            Program.mMessageBoxControl.OnEventMessageBox(msgargs);
        }

        private static void ReplyZeroAnalogueOPYesOrNo(string reply)
        {
            Program.mMainView.mMenu.HideAll();
        }

        public static void RestoreAsShippedSettingsFunction()
		{
            MessageBoxExLib.MessageBoxArgs msgargs = new MessageBoxExLib.MessageBoxArgs("ID_CONFIRM_RESTORE", "ID_ARE_YOU_SURE__RESTORE_AS_SHIPPED_", MessageBoxExLib.MessageBoxExButtons.YesNo, MessageBoxExLib.MessageBoxExIcon.Question, 0, MessageBoxExLib.TimeoutResult.Timeout, new MessageBoxExLib.ResponseDelegate(ReplyRestoreAsShipped), false);
            Program.mMessageBoxControl.OnEventMessageBox(msgargs);
        }

        /// <summary>
        /// Copies the as-shipped file over the live settings file, overwriting it. Reinitialisation
        /// comes only after the copy, so the restored file is the one in place when it runs.
        /// </summary>
        private static void ReplyRestoreAsShipped(string reply)
        {
            if (reply == (string)(DView.CurrentLanguageTable["ID_BUTTON_YES"]))
            {
                string strUploadFilePath = null;
                string strDownLoadToPath = null;

                // Make sure the file exists

                strUploadFilePath = @"Intel\DPI\Settings\As Shipped Settings.xml";

                strDownLoadToPath = @"Intel\DPI\Settings\Instrument Settings.xml";

                // Without the source file nothing is copied or reinitialised; an error box is
                // shown instead and the menus stay open.
                if (File.Exists(strUploadFilePath) == true)
                {
                    File.Copy(strUploadFilePath, strDownLoadToPath, true);

                    Program.MyInstrument.SettingsFileReInitialise();

                    Program.mMainView.mMenu.HideAll();
                }
                else
                {
                    MessageBoxExLib.MessageBoxArgs msgArgs = new MessageBoxExLib.MessageBoxArgs("ID_MISSING_FILE", "ID_UNABLE_TO_PERFORM_RESTORE", MessageBoxExLib.MessageBoxExButtons.OK, MessageBoxExLib.MessageBoxExIcon.Hand, 0, MessageBoxExLib.TimeoutResult.Timeout, new MessageBoxExLib.ResponseDelegate(ReplyRestoreLast), false);
                    Program.mMessageBoxControl.OnEventMessageBox(msgArgs);
                }
            }
        }

        public static void SetAsShippedSettingsFunction()
        {
            MessageBoxExLib.MessageBoxArgs msgargs = new MessageBoxExLib.MessageBoxArgs("ID_CONFIRM_SAVE", "ID_ARE_YOU_SURE__SET_AS_SHIPPED_", MessageBoxExLib.MessageBoxExButtons.YesNo, MessageBoxExLib.MessageBoxExIcon.Question, 0, MessageBoxExLib.TimeoutResult.Timeout, new MessageBoxExLib.ResponseDelegate(ReplySetAsShipped), false);
            Program.mMessageBoxControl.OnEventMessageBox(msgargs);
        }

        /// <summary>
        /// Works in the opposite direction to ReplyRestoreAsShipped: the live settings file becomes
        /// the new as-shipped file. Nothing is reinitialised, because the live file does not
        /// change.
        /// </summary>
        private static void ReplySetAsShipped(string reply)
        {
            if (reply == (string)(DView.CurrentLanguageTable["ID_BUTTON_YES"]))
            {
                string strUploadFilePath = null;
                string strDownLoadToPath = null;

                strDownLoadToPath = @"Intel\DPI\Settings\As Shipped Settings.xml";

                // Make sure the file exists

                strUploadFilePath = @"Intel\DPI\Settings\Instrument Settings.xml";

                // If the live file is missing, nothing is copied and no message is shown, but the
                // menus still close.
                if (File.Exists(strUploadFilePath) == true)
                {
                    File.Copy(strUploadFilePath, strDownLoadToPath, true);
                }

                Program.mMainView.mMenu.HideAll();
            }
        }

        public static void RestoreLastSettingsFunction()
        {
            MessageBoxExLib.MessageBoxArgs msgargs = new MessageBoxExLib.MessageBoxArgs("ID_CONFIRM_RESTORE", "ID_ARE_YOU_SURE__RESTORE_LAST_", MessageBoxExLib.MessageBoxExButtons.YesNo, MessageBoxExLib.MessageBoxExIcon.Question, 0, MessageBoxExLib.TimeoutResult.Timeout, new MessageBoxExLib.ResponseDelegate(ReplyRestoreLast), false);
            Program.mMessageBoxControl.OnEventMessageBox(msgargs);
        }

        /// <summary>
        /// Same copy-then-reinitialise order as ReplyRestoreAsShipped, but from the last-settings
        /// file. If that file is missing, the method does nothing and the menus stay open.
        /// </summary>
        private static void ReplyRestoreLast(string reply)
        {
            if (reply == (string)(DView.CurrentLanguageTable["ID_BUTTON_YES"]))
            {
                string strUploadFilePath = null;
                string strDownLoadToPath = null;

                // Make sure the file exists

                strUploadFilePath = @"Intel\DPI\Settings\Last Settings.xml";

                strDownLoadToPath = @"Intel\DPI\Settings\Instrument Settings.xml";

                if (File.Exists(strUploadFilePath) == true)
                {
                    File.Copy(strUploadFilePath, strDownLoadToPath, true);

                    Program.MyInstrument.SettingsFileReInitialise();

                    Program.mMainView.mMenu.HideAll();
                }
            }
        }

        public static void RestoreChassisDefaults()
        {
            MessageBoxExLib.MessageBoxArgs msgArgs = new MessageBoxExLib.MessageBoxArgs("ID_CONFIRM_RESTORE", "ID_ARE_YOU_SURE__RESTORE_INSTRUMENT_DEFAULTS_", MessageBoxExLib.MessageBoxExButtons.YesNo, MessageBoxExLib.MessageBoxExIcon.Question, 0, MessageBoxExLib.TimeoutResult.Timeout, new MessageBoxExLib.ResponseDelegate(ReplyRestoreChassisDefaults), false);
            Program.mMessageBoxControl.OnEventMessageBox(msgArgs);
        }

        /// <summary>
        /// On Yes, deletes the three settings files and the sensor configuration file, then resets
        /// instrument state and reinitialises with those files gone.
        /// </summary>
        private static void ReplyRestoreChassisDefaults(string reply)
        {
            if (reply == (string)(DView.CurrentLanguageTable["ID_BUTTON_YES"]))
            {
                String sPath = String.Empty;
                sPath = "Intel\\DPI\\Settings\\Instrument Settings.xml";
                // File.Delete raises no error when the file is absent, but it does throw if the
                // folder itself is missing.
                File.Delete(sPath);
                sPath = "Intel\\DPI\\Settings\\As Shipped Settings.xml";
                File.Delete(sPath);
                sPath = "Intel\\DPI\\Settings\\Last Settings.xml";
                File.Delete(sPath);

                sPath = "Intel\\DPI\\Settings\\SensorConfig.txt";
                File.Delete(sPath);

                // These resets run before SettingsFileReInitialise. The menus close before the
                // final SetSystemPowerState call.
                Program.MyInstrument.ClearBools();
                AeronauticalTaskView.SetDefaultRanges();
                Program.MyInstrument.SettingsFileReInitialise();
                Program.MyInstrument.SetShowLanStatus(true);

                Program.mMainView.mMenu.HideAll();
                DMainView.DLL.SetSystemPowerState(null, 0x00800000, 0);
            }
        }

        public static void RestoreModuleDefaults()
        {
            MessageBoxExLib.MessageBoxArgs msgArgs = new MessageBoxExLib.MessageBoxArgs("ID_CONFIRM_RESTORE", "ID_ARE_YOU_SURE__RESTORE_MODULE_DEFAULTS_", MessageBoxExLib.MessageBoxExButtons.YesNo, MessageBoxExLib.MessageBoxExIcon.Question, 0, MessageBoxExLib.TimeoutResult.Timeout, new MessageBoxExLib.ResponseDelegate(ReplyRestoreModuleDefaults), false);
            Program.mMessageBoxControl.OnEventMessageBox(msgArgs);
        }

        private static void ReplyRestoreModuleDefaults(string reply)
        {
            if (reply == (string)(DView.CurrentLanguageTable["ID_BUTTON_YES"]))
            {
                Program.mMainView.mMenu.HideAll();
            }
        }

        #region Logic OP Functions


        /// <summary>
        /// Both bank checks always return true.
        /// </summary>
        public static bool FnLogicOPBank1Available()
        {
            bool result = true;

            return result;
        }

        public static bool FnLogicOPBank2Available()
        {
            bool result = true;

            return result;
        }

        #endregion

        #region Upgrade Functions

        /// <summary>
        /// Only asks for confirmation; the folder check and the launch happen in
        /// ReplyConfirmOSUpgrade.
        /// </summary>
        public static void OSUpgradeFunction()
        {
            MessageBoxExLib.MessageBoxArgs msgargs = new MessageBoxExLib.MessageBoxArgs("ID_CONFIRM_SOFTWARE_UPGRADE", "ID_ARE_YOU_SURE__UPGRADE_OS_", MessageBoxExLib.MessageBoxExButtons.YesNo, MessageBoxExLib.MessageBoxExIcon.Question, 0, MessageBoxExLib.TimeoutResult.Timeout, new MessageBoxExLib.ResponseDelegate(ReplyConfirmOSUpgrade), false);
            Program.mMessageBoxControl.OnEventMessageBox(msgargs);
        }


        private static void ReplyConfirmOSUpgrade(string reply)
        {
            if (reply == (string)(DView.CurrentLanguageTable["ID_BUTTON_YES"]))
            {
                // The OS folder on the removable disk must exist. If it does not, an OK box with
                // no callback is shown and the method returns before the flag is set.
                DirectoryInfo di = new DirectoryInfo(@"Hard Disk\OS\");
                if (!di.Exists)
                {
                    MessageBoxExLib.MessageBoxArgs msgargsu = new MessageBoxExLib.MessageBoxArgs("ID_FILE_NOT_FOUND", "ID_PLEASE_ENSURE_USB_WITH_OS_", MessageBoxExLib.MessageBoxExButtons.OK, MessageBoxExLib.MessageBoxExIcon.Hand, 0, MessageBoxExLib.TimeoutResult.Timeout, null, true);
                    Program.mMessageBoxControl.OnEventMessageBox(msgargsu);
                    return;
                }

                
                // The flag is set before the upgrade program starts. Process.Start returns without
                // waiting for that program to finish.
                DkOSDownLoad = true;
                System.Diagnostics.Process.Start(@"Hard Disk\OS\OSUpgradeApp.exe", "");
            }
        }

        public static bool DkOSDownLoad
        {
            get
            {
                return OSDownLoad;
            }
            set
            {
                OSDownLoad = value;
            }
        }

        public static void UIUpgradeFunction()
        {
            MessageBoxExLib.MessageBoxArgs msgargs = new MessageBoxExLib.MessageBoxArgs("ID_CONFIRM_SOFTWARE_UPGRADE", "ID_ARE_YOU_SURE__UPGRADE_INSTRUMENT_", MessageBoxExLib.MessageBoxExButtons.YesNo, MessageBoxExLib.MessageBoxExIcon.Question, 0, MessageBoxExLib.TimeoutResult.Timeout, new MessageBoxExLib.ResponseDelegate(ReplyConfirmUIUpgrade), false);
            Program.mMessageBoxControl.OnEventMessageBox(msgargs);
        }

        /// <summary>
        /// Prepares an instrument software upgrade that completes across a power cycle. It sets the
        /// USB mode, writes the screen text file and leaves an empty marker file named Upgrade. It
        /// then shows power-off, insert-USB and power-on instructions, joined with CRLF.
        /// </summary>
        public static void ReplyConfirmUIUpgrade(string reply)
        {
            if (reply == (string)(DView.CurrentLanguageTable["ID_BUTTON_YES"]))
            {
                Program.mUsb.SetUSBMode(1, 0);

                Program.MyInstrument.mPuScreenText.WriteScreenTextFile(true, false);

                // Opening and closing the writer at once creates the file, or empties an existing
                // one, without writing any text.
                StreamWriter Writer = new StreamWriter("Intel\\DPI\\Upgrade");
                Writer.Close();

                string instructions = (string)DView.CurrentLanguageTable["ID_POWER_OFF_INSTRUMENT"] + "\r\n" +
                    (string)DView.CurrentLanguageTable["ID_INSERT_A_USB_"] + "\r\n" +
                    (string)DView.CurrentLanguageTable["ID_POWER_ON_INSTRUMENT"] + "\r\n";
                    
                    
                // This box has no buttons and no reply callback.
                MessageBoxExLib.MessageBoxArgs msgargs = new MessageBoxExLib.MessageBoxArgs("ID_INSTRUMENT_SOFTWARE_UPGRADE", instructions, MessageBoxExLib.MessageBoxExButtons.None, MessageBoxExLib.MessageBoxExIcon.Hand, 0, MessageBoxExLib.TimeoutResult.Timeout, null, false);
                Program.mMessageBoxControl.OnEventMessageBox(msgargs);
            }
        }
        #endregion


        #region Messages/Fault Logs Functions


        public static void FnResetUseLog()
        {

            MessageBoxExLib.MessageBoxArgs msgargs = new MessageBoxExLib.MessageBoxArgs("ID_CONFIRM_RESET", "ID_ARE_YOU_SURE__RESET_USE_LOG", MessageBoxExLib.MessageBoxExButtons.YesNo, MessageBoxExLib.MessageBoxExIcon.Question, 0, MessageBoxExLib.TimeoutResult.Timeout, new MessageBoxExLib.ResponseDelegate(ReplyResetUseLogYesOrNo), true);
            Program.mMessageBoxControl.OnEventMessageBox(msgargs);
        }

        private static void ReplyResetUseLogYesOrNo(string reply)
        {
            if (reply == (string)(DView.CurrentLanguageTable["ID_BUTTON_YES"]))
            {
            }
        }

        public static void FnResetFaultHistory()
        {
            MessageBoxExLib.MessageBoxArgs msgargs = new MessageBoxExLib.MessageBoxArgs("ID_CONFIRM_RESET", "ID_ARE_YOU_SURE__RESET_FAULT_HISTORY", MessageBoxExLib.MessageBoxExButtons.YesNo, MessageBoxExLib.MessageBoxExIcon.Question, 0, MessageBoxExLib.TimeoutResult.Timeout, new MessageBoxExLib.ResponseDelegate(ReplyResetFaultHistoryYesOrNo), true);
            Program.mMessageBoxControl.OnEventMessageBox(msgargs);
        }

        /// <summary>
        /// On Yes, deletes the message log file if it exists; no message is shown either way.
        /// </summary>
        private static void ReplyResetFaultHistoryYesOrNo(string reply)
        {
            if (reply == (string)(DView.CurrentLanguageTable["ID_BUTTON_YES"]))
            {
                string sFilePath = @"Intel\DPI\History\MessageLog";
                if (File.Exists(sFilePath) == true)
                {
                    File.Delete(sFilePath);
                }
            }
        }

        #endregion
    }
}
