/*
 * Runs one zero from a full-screen form. The constructor marks the instrument as zeroing. If the
 * range has no connected sensor it finishes at once with a cannot-zero text; otherwise it asks the
 * main view to zero and starts a 100 ms timer. The timer animates the bar and ends the zero as
 * timed out, while FnZeroComplete and FnZeroFailed, which may be called from another thread, end
 * it with a result. Every end goes through Finish, which stops the timer, clears the zeroing flag
 * and signals the parsers before it shows the result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DPI.Controls.Buttons;
using DPI.View;

namespace DPI.Utilities
{
    /// <summary>
    /// Zero of one range: starts the zero, shows it running, then shows the zero offset that the
    /// sensor reports (or the failure). A zero asked for on the panel waits for OK; a remote zero
    /// closes by itself.
    /// </summary>
    public class ZeroView : DView
    {
        private const int TIMEOUT_TICKS = 600;      // 60 s at 100 ms

        private delegate void ResultHandler();

        private E_RANGE eRange;
        /// <summary>
        /// Ticks since the zero started, compared with TIMEOUT_TICKS.
        /// </summary>
        private int iTicks;
        private int iBlock;
        private Label lTitle, lText, lResult;
        private DPI.Controls.ProgressBarControl progressBar;
        private Timer timer1;
        private bcBase bcOK;

        public ZeroView(E_RANGE range)
        {
            InitializeComponent();
            eRange = range;
            Range r = Program.mMainView.mRange[(int)range];
            lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_PRESSURE_ZERO");
            lText.Text = (r != null ? r.GetSensorDescription() + "\r\n" : string.Empty) + Program.mMainView.mGeneral.TEXT("ID_PLEASE_WAIT");
            bcOK.DkL1Text = Program.mMainView.mGeneral.TEXT("ID_BUTTON_OK");
            bcOK.Visible = false;

            // Both flags are set before the sensor check, so even the aborted case goes through
            // Finish, which clears DkPerformingZero again.
            Program.MyInstrument.mUI.DkPerformingZero = E_ZERO_CONDITION.ZERO_IN_PROGRESS;
            Program.MyInstrument.DkPerformingZero = true;
            if (r == null || !r.GetSensorConnected())
            {
                Program.MyInstrument.mUI.DkPerformingZero = E_ZERO_CONDITION.ZERO_ABORTED;
                // When Finish runs from the constructor there is no window handle yet, so
                // BeginInvokeClose defers the close to the Load event.
                Finish(Program.mMainView.mGeneral.TEXT("ID_CANNOT_ZERO_"));
                return;
            }
            Program.mMainView.DPIZeroReading(range);
            timer1.Enabled = true;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The block sweeps along the bar while the sensor zeroes.
            progressBar.WaitUpdate(iBlock);
            // The block steps 0, 4, … 180, then 184, then wraps back to 0.
            iBlock = iBlock > 180 ? 0 : iBlock + 4;
            if (++iTicks >= TIMEOUT_TICKS)
            {
                Program.MyInstrument.mUI.DkPerformingZero = E_ZERO_CONDITION.ZERO_TIMED_OUT;
                Finish(Program.mMainView.mGeneral.TEXT("ID_ZERO_TIMED_OUT"));
            }
        }

        /// <summary>
        /// The sensor reports the zero done: its new zero offset is shown.
        /// </summary>
        public void FnZeroComplete()
        {
            if (InvokeRequired)
            {
                // Marshals onto the form's thread, where the labels and the timer may be changed.
                Invoke(new ResultHandler(FnZeroComplete));
                return;
            }
            CalibrationStruct cs = new CalibrationStruct();
            // Reads back this range's calibration data to get the offset the sensor now holds.
            DMainView.DLL.DPIGetCalibrationData((int)eRange, ref cs);
            // The offset is shown with six decimals, e.g. 0.000125.
            Finish(Program.mMainView.mGeneral.TEXT("ID_ZERO_OFFSET") + ": " + cs.ZeroOffset.ToString("0.000000"));
        }

        /// <summary>
        /// The sensor refused the zero (offset outside its limits).
        /// </summary>
        public void FnZeroFailed()
        {
            if (InvokeRequired)
            {
                Invoke(new ResultHandler(FnZeroFailed));
                return;
            }
            Finish(Program.mMainView.mGeneral.TEXT("ID_ZERO_OUTSIDE_LIMITS"));
        }

        private void Finish(string result)
        {
            timer1.Enabled = false;
            Program.MyInstrument.DkPerformingZero = false;
            Program.apParsers.SignalZeroComplete();
            progressBar.Visible = false;
            // Removes the please-wait text and leaves the sensor description line, if there was
            // one.
            lText.Text = lText.Text.Replace(Program.mMainView.mGeneral.TEXT("ID_PLEASE_WAIT"), string.Empty);
            lResult.Text = result;
            // When a message box is required the result stays until OK is pressed; DoClose then
            // clears the flag.
            if (Program.MyInstrument.DkZeroMsgBoxRequired)
            {
                bcOK.Visible = true;
                bcOK.BringToFront();
            }
            else
            {
                BeginInvokeClose();
            }
        }

        private void BeginInvokeClose()
        {
            // Closing from inside the constructor or a timer tick is deferred until it returns.
            if (IsHandleCreated)
                BeginInvoke(new ResultHandler(DoClose));
            else
                Load += delegate { DoClose(); };
        }

        private void bcOK_Click(object sender, EventArgs e)
        {
            DoClose();
        }

        public override void DoClose()
        {
            timer1.Dispose();
            Program.MyInstrument.DkZeroMsgBoxRequired = false;
            // The main view's reference is cleared only when it still points at this form.
            if (Program.mMainView.mZeroView == this)
                Program.mMainView.mZeroView = null;
            Close();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            BackColor = Color.FromArgb(198, 222, 255);
            ClientSize = new Size(480, 272);
            FormBorderStyle = FormBorderStyle.None;
            Name = "ZeroView";
            lTitle = NumberEntry.MakeLabel(this, 0, 0, 480, 32, 18F, Color.LightSkyBlue);
            lText = NumberEntry.MakeLabel(this, 20, 40, 440, 64, 16F, BackColor);
            progressBar = new DPI.Controls.ProgressBarControl();
            progressBar.BackColor = Color.White;
            progressBar.Location = new Point(137, 112);
            progressBar.Size = new Size(206, 50);
            Controls.Add(progressBar);
            lResult = NumberEntry.MakeLabel(this, 20, 166, 440, 40, 16F, BackColor);
            bcOK = NumberEntry.MakeKey(this, "OK", 180, 212, 120, 56, bcOK_Click);
            timer1 = new Timer();
            timer1.Interval = 100;
            timer1.Tick += new EventHandler(timer1_Tick);
            ResumeLayout(false);
        }
    }
}
