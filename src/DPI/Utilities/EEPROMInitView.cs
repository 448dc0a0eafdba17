/*
 * Shows a borderless please-wait box with a progress bar while the control module EEPROM is being
 * initialised. The constructor disables the window that was active. A timer then animates the
 * progress bar and counts full sweeps, and after too many sweeps it shows a failure message.
 * Completion is reported by calling FnEEPROMInitComplete, possibly from another thread, which
 * shows a success message. Both outcomes end in DoClose, which re-enables and refocuses the
 * earlier window and clears the main view's reference to this form.
 */
using System;
using System.Windows.Forms;

namespace DPI.Utilities
{
    public class EEPROMInitView : DPI.View.DView
    {
        public delegate void FnEEPROMInitCompleteHandler();

        private const int SCREEN_HEIGHT = 272;
        private const int SCREEN_WIDTH = 480;

        // Set this so that controller can count to Bad Status before Time Out
        private const int FAIL_COUNT = 13;   // Counts which should take about 65 Secs, i.e. controller has
        // proper chance to setup Controls.

        private IntPtr ActiveDView;
        /// <summary>
        /// iCount is the progress position, stepped by 4 each tick; iFailedCount counts full sweeps
        /// that ended without completion.
        /// </summary>
        private int iCount;
        private int iFailedCount;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label MenuLabel;
        private DPI.Controls.ProgressBarControl progressBarControl1;
        private System.Windows.Forms.Timer timer1;

        // Get Id of Active Window.
        [System.Runtime.InteropServices.DllImport("coredll.dll", EntryPoint = "GetActiveWindow")]
        public static extern IntPtr GetActiveWindow();

        // Enable Window for Keyboardpad input.
        [System.Runtime.InteropServices.DllImport("coredll.dll", EntryPoint = "EnableWindow")]
        public static extern int EnableWindow(IntPtr hWnd, bool bEnable);

        // Set Active window to inactive state, i.e. hWnd is not active While 
        // this child window is Visible.
        [System.Runtime.InteropServices.DllImport("coredll.dll", EntryPoint = "SetFocus")]
        public static extern IntPtr SetFocus(IntPtr hWnd);

        public EEPROMInitView()
        {
            // Disable calling Window.
            ActiveDView = GetActiveWindow();
            // ActiveDView is kept so DoClose can re-enable and refocus this same window.
            EnableWindow(ActiveDView, false);

            InitializeComponent();

            iCount = 0;
            iFailedCount = 0;

            CenterForm();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // iCount takes 0, 4, ... 180, so one sweep is 46 progress updates plus a wrap tick, 47
            // ticks in all.
            if (iCount <= 183)
            {
                progressBarControl1.WaitUpdate(iCount);
                iCount += 4;
            }
            else
            {
                iCount = 0;
                // The first 13 wraps only restart the sweep; the 14th shows the failure message
                // and closes, about 14 × 47 = 658 ticks after opening.
                if (iFailedCount < FAIL_COUNT)
                {
                    iFailedCount++;
                    return;
                }
                Utils.MessageBoxExLib.MessageBoxArgs messageBoxCmd = new Utils.MessageBoxExLib.MessageBoxArgs("ID_INIT_FAILED",
                    "ID_PRESS_OK_TO_CONTINUE", Utils.MessageBoxExLib.MessageBoxExButtons.OK,
                    Utils.MessageBoxExLib.MessageBoxExIcon.Error, 0, Utils.MessageBoxExLib.TimeoutResult.Timeout,
                    null, true);
                Program.mMessageBoxControl.OnEventMessageBox(messageBoxCmd);
                DoClose();
            }
        }

        public override void DoClose()
        {
            // Restore Calling window to Full mode. EnableWindow to true doesn't re-activate window.
            EnableWindow(ActiveDView, true);
            SetFocus(ActiveDView);
            // Disposing the timer stops further ticks, so no failure message follows a close
            // caused by completion.
            timer1.Dispose();
            Program.mMainView.mEEPROMInitView = null;
            this.Close();
        }

        public void FnEEPROMInitComplete()
        {
            // This is required because this FORM is on the GUI but is being called from another Thread
            // At this point the code is in the created thread and can only execute Control modifications
            // on the parents thead.
            if (InvokeRequired)
            {
                // Re-enters this same method on the form's thread, where InvokeRequired is false.
                FnEEPROMInitCompleteHandler tc = new FnEEPROMInitCompleteHandler(FnEEPROMInitComplete);
                this.Invoke(tc, new object[] { });
            }
            else
            {
                Utils.MessageBoxExLib.MessageBoxArgs messageBoxCmd = new Utils.MessageBoxExLib.MessageBoxArgs("ID_INIT_COMPLETE",
                    "ID_PRESS_OK_TO_CONTINUE", Utils.MessageBoxExLib.MessageBoxExButtons.OK,
                    Utils.MessageBoxExLib.MessageBoxExIcon.Information, 0, Utils.MessageBoxExLib.TimeoutResult.Timeout,
                    null, true);
                Program.mMessageBoxControl.OnEventMessageBox(messageBoxCmd);
                DoClose();
            }
        }

        private void CenterForm()
        {
            // With the 300 × 192 borderless form this gives a location of (90, 40) on the 480 ×
            // 272 screen.
            int start_x = (SCREEN_WIDTH - this.Width) / 2;
            int start_y = (SCREEN_HEIGHT - this.Height) / 2;
            this.Location = new System.Drawing.Point(start_x, start_y);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.MenuLabel = new System.Windows.Forms.Label();
            this.progressBarControl1 = new DPI.Controls.ProgressBarControl();
            this.timer1 = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 18F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(0, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 65);
            this.label1.Tag = "ID_CONTROL_MODULE_EEPROM_BEING_INITIALISED";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // MenuLabel
            // 
            this.MenuLabel.BackColor = System.Drawing.Color.LightSkyBlue;
            this.MenuLabel.Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 18F, System.Drawing.FontStyle.Regular);
            this.MenuLabel.Location = new System.Drawing.Point(0, 0);
            this.MenuLabel.Name = "MenuLabel";
            this.MenuLabel.Size = new System.Drawing.Size(300, 32);
            this.MenuLabel.Tag = "ID_PLEASE_WAIT";
            this.MenuLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.BackColor = System.Drawing.Color.White;
            this.progressBarControl1.Location = new System.Drawing.Point(47, 115);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Size = new System.Drawing.Size(206, 50);
            this.progressBarControl1.TabIndex = 2;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // EEPROMInitView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(300, 192);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.MenuLabel);
            this.Controls.Add(this.progressBarControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "EEPROMInitView";
            this.ResumeLayout(false);
        }
    }
}
