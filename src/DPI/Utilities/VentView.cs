/*
 * Provides a borderless wait window shown while a system vent runs. The constructor disables the
 * window that is active at that moment. DoClose re-enables and refocuses that window, clears
 * Program.mMainView.mVentView, disposes the timer and closes the form. While the window is open,
 * the timer animates the progress bar, and after FAIL_COUNT full sweeps with no completion call it
 * treats the vent as failed. FnVentComplete and FnVentAborted may be called from another thread
 * and marshal themselves onto the UI thread. Every ending sets DkTestProgContinue and closes the
 * vent valve, either at once or from the reply to a message box, and then closes the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using Utils;
using Utils.MessageBoxExLib;
using DPI.View;

namespace DPI.Utilities
{
    public partial class VentView : DPI.View.DView
    {
        /// <summary>
        /// Delegate shape used to re-invoke FnVentComplete and FnVentAborted on the UI thread.
        /// </summary>
        public delegate void FnVentHandler();

        /// <summary>
        /// The screen size is used only to centre the form.
        /// </summary>
        private const int SCREEN_HEIGHT = 272;
        private const int SCREEN_WIDTH = 480;
        /// <summary>
        /// This is 780 sweeps. A sweep takes 47 ticks (46 bar updates from 0 to 180, then one reset
        /// tick), so failure is declared on tick 781 × 47 = 36707.
        /// </summary>
        private const int FAIL_COUNT = 195 * 4;

        /// <summary>
        /// Handle of the window that was active at construction; it is disabled while the vent runs
        /// and restored in DoClose.
        /// </summary>
        IntPtr ActiveDView;
        int iCount;
        int iFailedCount;

        /// <summary>
        /// P/Invoke into coredll.dll, the Windows CE core library, for the native window calls
        /// below.
        /// </summary>
        [DllImport("coredll.dll")]
        public static extern IntPtr GetActiveWindow();

        [DllImport("coredll.dll")]
        public static extern int EnableWindow(
            IntPtr hWnd,
            bool bEnable
        );


        [DllImport("coredll.dll")]
        public static extern IntPtr SetFocus(
            IntPtr hWnd
        );

        public VentView()
        {
            // The handle is taken before this form is shown, so it refers to the window
            // underneath, which is then disabled.
            ActiveDView = GetActiveWindow();
            EnableWindow(ActiveDView, false);
            InitializeComponent();
            iCount = 0;
            iFailedCount = 0;
            // Centring has to follow InitializeComponent, because that is where the form's size is
            // set.
            CenterForm();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // iCount steps 0, 4, up to 180. The tick that finds 184 resets the bar to 0 and counts
            // one completed sweep.
            if (iCount <= 183)
            {
     			progressBarControl1.WaitUpdate(iCount);
                iCount += 4;
            }
            else
            {// Reset and start again
                iCount = 0;
                if (iFailedCount < FAIL_COUNT)
                {
                    iFailedCount++;
                }
                else
                {
                    // The flag is set before the message box or the valve close, the same as on
                    // the complete and aborted paths.
                    Program.mMainView.mTaskView.DkTestProgContinue = true;
                    if (Program.MyInstrument.mController.DkVentMsgBoxRequired == true)
                    {
                        MessageBoxArgs mb_args = new MessageBoxArgs("ID_SYSTEM_VENT_FAILED", "ID_PRESS_OK_TO_CONTINUE", MessageBoxExButtons.OK, MessageBoxExIcon.Error,
                            0, TimeoutResult.Timeout, ReplyCloseValveOK, true);
                        Program.mMessageBoxControl.OnEventMessageBox(mb_args);
                    }
                    else
                    {
                        CloseVentValve();
                    }
                    DoClose();
                }
            }
        }

        public override void DoClose()
        {
            // Clearing the main view's reference lets a later vent create a fresh window.
            Program.mMainView.mVentView = null;
            EnableWindow(ActiveDView, true);
            SetFocus(ActiveDView);
            // The timer is disposed before Close so that no further tick can run the failure path
            // on a closed form.
            timer1.Dispose();
            Close();
        }

        private void CenterForm()
        {
            // The form has no border, so its size is the 300 by 192 client area, giving x = (480 −
            // 300) / 2 = 90 and y = (272 − 192) / 2 = 40.
            int x = (SCREEN_WIDTH - this.Width) / 2;
            int y = (SCREEN_HEIGHT - this.Height) / 2;
            Location = new System.Drawing.Point(x, y);
        }

        public void FnVentComplete()
        {
            // Invoke waits for the call to finish on the UI thread. The else branch therefore
            // always runs on that thread.
            if (this.InvokeRequired)
            {
                VentView.FnVentHandler vh = new VentView.FnVentHandler(FnVentComplete);
                this.Invoke(vh);
            }
            else
            {
                // Only the completion path signals SignalVentComplete; the failure and abort paths
                // do not.
                Program.MyInstrument.mUI.SignalVentComplete();
                Program.mMainView.mTaskView.DkTestProgContinue = true;
                if (Program.MyInstrument.mController.DkVentMsgBoxRequired == true)
                {
                    MessageBoxArgs mb_args = new MessageBoxArgs("ID_SYSTEM_VENT_COMPLETE", "ID_PRESS_OK_TO_CONTINUE", MessageBoxExButtons.OK, MessageBoxExIcon.Information,
                        0, TimeoutResult.Timeout, ReplyCloseValveOK, true);
                    Program.mMessageBoxControl.OnEventMessageBox(mb_args);
                }
                else
                {
                    CloseVentValve();
                }
                DoClose();
            }
        }

        public void FnVentAborted()
        {
            if (this.InvokeRequired)
            {
                VentView.FnVentHandler vh = new VentView.FnVentHandler(FnVentAborted);
                this.Invoke(vh);
            }
            else
            {
                Program.mMainView.mTaskView.DkTestProgContinue = true;
                if (Program.MyInstrument.mController.DkVentMsgBoxRequired == true)
                {
                    MessageBoxArgs mb_args = new MessageBoxArgs("ID_SYSTEM_VENT_ABORTED", "ID_PRESS_OK_TO_CONTINUE", MessageBoxExButtons.OK, MessageBoxExIcon.Information,
                        0, TimeoutResult.Timeout, ReplyCloseValveOK, true);
                    Program.mMessageBoxControl.OnEventMessageBox(mb_args);
                }
                else
                {
                    CloseVentValve();
                }
                DoClose();
            }
        }

        /// <summary>
        /// The reply text is ignored, so the valve is closed however the box is dismissed.
        /// </summary>
        private static void ReplyCloseValveOK(String reply)
        {
            CloseVentValve();
        }

        private static void CloseVentValve()
        {
            /*
             * Note that the MessageBox indicating the vent has completed or the vent failed has no DialogResult
             * See the ResponseDelegate ReplyCloseValveOK, we have no response variable set, therefore we don't need to check for an "OK" state 
             */

            Program.mCAN.VentValveState(CANReadWrite.WRITE, (byte)0);     // Close the valve
        }
    }
}
