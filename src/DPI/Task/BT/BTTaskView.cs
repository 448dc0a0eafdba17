/*
 * Shows and runs a burst test. The run button starts a background thread that every 10 ms marshals
 * FormatLabels onto the UI thread, which runs one step of an eight-state sequence held in
 * mBTStrategy. The sequence writes a start slew rate and setpoint and waits for in-limits. It then
 * writes the end rate and setpoint with burst mode on, waits again, moves to the return setpoint
 * and reports the highest burst pressure received through DoBurstPressureUpdate. Stopping,
 * completing or closing turns the controller or burst mode off and aborts the thread, and while a
 * test runs the parameter and setup menus are refused with a please-wait message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Utils.MessageBoxExLib;

using DPI.Process.Calculations;
using System.Threading;
using Utils;
using MessageBoxExLib = Utils.MessageBoxExLib;

namespace DPI.Task.BT
{
    public class BTTaskView : BaseTaskView
    {
        /// <summary>
        /// States run in declaration order because the step methods advance with mBTStrategy++, so
        /// inserting or reordering members changes the sequence.
        /// </summary>
        private enum E_BT_STRATEGY
        {
            NO_DATA,
            START_SETPOINT,
            AT_START_LIMITS,
            END_SETPOINT,
            AT_END_LIMITS,
            RETURN_SETPOINT,
            AT_RETURN_LIMITS,
            COMPLETE,
        }
        public delegate void UH_Void();

        /// <summary>
        /// Sentinel below any real reading: each run starts dBurstPressure here so the first
        /// reported value always replaces it, and Complete treats a value still equal to it as no
        /// result.
        /// </summary>
        private static readonly double MAX_NEG = (-9.9999 * Math.Pow(10.0,99.0));

        private System.ComponentModel.IContainer components;
        public Controls.Buttons.bcSWT bcBT;
        private Controls.Buttons.bcBase bcStopRun;

        private E_BT_STRATEGY mBTStrategy;

        /// <summary>
        /// Polling thread created on each run start; it loops forever and ends only through Abort
        /// in ToggleStopRun or DoClose.
        /// </summary>
        private System.Threading.Thread ThreadProgramExecute;

        /// <summary>
        /// Highest pressure reported during the current run, in the units returned by the process
        /// calculation.
        /// </summary>
        private double dBurstPressure;

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        #region InitializeComponent
        /// <summary>
        /// Designer layout; a click on the test panel opens the burst test setup menu and the
        /// stop/run button toggles the run.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BTTaskView));
            this.bcBT = new DPI.Controls.Buttons.bcSWT();
            this.bcStopRun = new DPI.Controls.Buttons.bcBase();
            this.SuspendLayout();
            // 
            // processIconControl1
            // 
            this.processIconControl1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            // 
            // bcMeasure
            // 
            this.bcMeasure.DkL1Visible = true;
            this.bcMeasure.DkL2Visible = true;
            this.bcMeasure.DkPB1Visible = true;
            this.bcMeasure.DkPBGreyVisible = true;
            this.bcMeasure.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            // 
            // bcBT
            // 
            this.bcBT.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.bcBT.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.SWITCH_TEST;
            this.bcBT.DkColor10 = System.Drawing.SystemColors.ControlText;
            this.bcBT.DkColor11 = System.Drawing.SystemColors.ControlText;
            this.bcBT.DkColor12 = System.Drawing.SystemColors.ControlText;
            this.bcBT.DkColor3 = System.Drawing.SystemColors.ControlText;
            this.bcBT.DkColor4 = System.Drawing.SystemColors.ControlText;
            this.bcBT.DkColor5 = System.Drawing.SystemColors.ControlText;
            this.bcBT.DkColor6 = System.Drawing.SystemColors.ControlText;
            this.bcBT.DkColor7 = System.Drawing.SystemColors.ControlText;
            this.bcBT.DkColor8 = System.Drawing.SystemColors.ControlText;
            this.bcBT.DkColor9 = System.Drawing.SystemColors.ControlText;
            this.bcBT.DkFont10 = new System.Drawing.Font(DPI.Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bcBT.DkFont11 = new System.Drawing.Font(DPI.Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bcBT.DkFont12 = new System.Drawing.Font(DPI.Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bcBT.DkFont3 = new System.Drawing.Font(DPI.Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bcBT.DkFont4 = new System.Drawing.Font(DPI.Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bcBT.DkFont5 = new System.Drawing.Font(DPI.Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bcBT.DkFont6 = new System.Drawing.Font(DPI.Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bcBT.DkFont7 = new System.Drawing.Font(DPI.Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bcBT.DkFont8 = new System.Drawing.Font(DPI.Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bcBT.DkFont9 = new System.Drawing.Font(DPI.Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bcBT.DkImagePBClosed = null;
            this.bcBT.DkImagePBOpen = null;
            this.bcBT.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcBT.DkL1Font = new System.Drawing.Font(DPI.Program.mMainView.mGeneral.GeneralFont, 14F, System.Drawing.FontStyle.Bold);
            this.bcBT.DkL1Location = new System.Drawing.Point(7, 12);
            this.bcBT.DkL1Size = new System.Drawing.Size(114, 39);
            this.bcBT.DkL1Text = "";
            this.bcBT.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcBT.DkL1Visible = true;
            this.bcBT.DkL2Color = System.Drawing.SystemColors.ControlText;
            this.bcBT.DkL2Font = new System.Drawing.Font(DPI.Program.mMainView.mGeneral.GeneralFont, 14F, System.Drawing.FontStyle.Bold);
            this.bcBT.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcBT.DkL2Size = new System.Drawing.Size(114, 39);
            this.bcBT.DkL2Text = "";
            this.bcBT.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcBT.DkL2Visible = true;
            this.bcBT.DkLocation10 = new System.Drawing.Point(0, 0);
            this.bcBT.DkLocation11 = new System.Drawing.Point(8, 8);
            this.bcBT.DkLocation12 = new System.Drawing.Point(90, 46);
            this.bcBT.DkLocation3 = new System.Drawing.Point(98, 54);
            this.bcBT.DkLocation4 = new System.Drawing.Point(106, 62);
            this.bcBT.DkLocation5 = new System.Drawing.Point(114, 70);
            this.bcBT.DkLocation6 = new System.Drawing.Point(122, 78);
            this.bcBT.DkLocation7 = new System.Drawing.Point(130, 86);
            this.bcBT.DkLocation8 = new System.Drawing.Point(138, 94);
            this.bcBT.DkLocation9 = new System.Drawing.Point(146, 102);
            this.bcBT.DkLocationPBClosed = new System.Drawing.Point(78, 33);
            this.bcBT.DkLocationPBOpen = new System.Drawing.Point(138, 12);
            this.bcBT.DkPB1Image = null;
            this.bcBT.DkPB1Location = new System.Drawing.Point(213, 12);
            this.bcBT.DkPB1Size = new System.Drawing.Size(306, 104);
            this.bcBT.DkPB1Visible = false;
            this.bcBT.DkPBGreyImage = null;
            this.bcBT.DkPBGreyLocation = new System.Drawing.Point(213, 12);
            this.bcBT.DkPBGreySize = new System.Drawing.Size(166, 65);
            this.bcBT.DkPBGreyVisible = false;
            this.bcBT.DkSize10 = new System.Drawing.Size(76, 24);
            this.bcBT.DkSize11 = new System.Drawing.Size(76, 24);
            this.bcBT.DkSize12 = new System.Drawing.Size(76, 24);
            this.bcBT.DkSize3 = new System.Drawing.Size(76, 24);
            this.bcBT.DkSize4 = new System.Drawing.Size(76, 24);
            this.bcBT.DkSize5 = new System.Drawing.Size(76, 24);
            this.bcBT.DkSize6 = new System.Drawing.Size(76, 24);
            this.bcBT.DkSize7 = new System.Drawing.Size(76, 24);
            this.bcBT.DkSize8 = new System.Drawing.Size(76, 24);
            this.bcBT.DkSize9 = new System.Drawing.Size(76, 24);
            this.bcBT.DkSizePBClosed = new System.Drawing.Size(100, 50);
            this.bcBT.DkSizePBOpen = new System.Drawing.Size(100, 50);
            this.bcBT.DkText10 = "";
            this.bcBT.DkText11 = "";
            this.bcBT.DkText12 = "";
            this.bcBT.DkText3 = "";
            this.bcBT.DkText4 = "";
            this.bcBT.DkText5 = "";
            this.bcBT.DkText6 = "";
            this.bcBT.DkText7 = "";
            this.bcBT.DkText8 = "";
            this.bcBT.DkText9 = "";
            this.bcBT.DkVisible10 = true;
            this.bcBT.DkVisible11 = true;
            this.bcBT.DkVisible12 = true;
            this.bcBT.DkVisible3 = true;
            this.bcBT.DkVisible4 = true;
            this.bcBT.DkVisible5 = true;
            this.bcBT.DkVisible6 = true;
            this.bcBT.DkVisible7 = true;
            this.bcBT.DkVisible8 = true;
            this.bcBT.DkVisible9 = true;
            this.bcBT.DkVisiblePBClosed = true;
            this.bcBT.DkVisiblePBOpen = true;
            this.bcBT.Location = new System.Drawing.Point(3, 115);
            this.bcBT.Name = "bcBT";
            this.bcBT.Size = new System.Drawing.Size(396, 156);
            this.bcBT.TabIndex = 15;
            this.bcBT.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.DisplayParameterEntry);
            // 
            // bcStopRun
            // 
            this.bcStopRun.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.bcStopRun.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.STOP_RUN;
            this.bcStopRun.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcStopRun.DkL1Font = new System.Drawing.Font(DPI.Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bcStopRun.DkL1Location = new System.Drawing.Point(7, 12);
            this.bcStopRun.DkL1Size = new System.Drawing.Size(62, 30);
            this.bcStopRun.DkL1Text = "";
            this.bcStopRun.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcStopRun.DkL1Visible = true;
            this.bcStopRun.DkL2Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.bcStopRun.DkL2Font = new System.Drawing.Font(DPI.Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bcStopRun.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcStopRun.DkL2Size = new System.Drawing.Size(62, 30);
            this.bcStopRun.DkL2Text = "";
            this.bcStopRun.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcStopRun.DkL2Visible = true;
            this.bcStopRun.DkPB1Image = null;
            this.bcStopRun.DkPB1Location = new System.Drawing.Point(5, 46);
            this.bcStopRun.DkPB1Size = new System.Drawing.Size(64, 64);
            this.bcStopRun.DkPB1Visible = true;
            this.bcStopRun.DkPBGreyImage = null;
            this.bcStopRun.DkPBGreyLocation = new System.Drawing.Point(5, 46);
            this.bcStopRun.DkPBGreySize = new System.Drawing.Size(64, 64);
            this.bcStopRun.DkPBGreyVisible = true;
            this.bcStopRun.Location = new System.Drawing.Point(403, 115);
            this.bcStopRun.Name = "bcStopRun";
            this.bcStopRun.Size = new System.Drawing.Size(74, 156);
            this.bcStopRun.TabIndex = 16;
            this.bcStopRun.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.bcStopRun_ClickedItem);
            // 
            // BTTaskView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(480, 272);
            this.Controls.Add(this.bcStopRun);
            this.Controls.Add(this.bcBT);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "BTTaskView";
            this.Text = "BTTaskView";
            this.Load += new System.EventHandler(this.BTTaskView_Load);
            this.Controls.SetChildIndex(this.bcBT, 0);
            this.Controls.SetChildIndex(this.bcStopRun, 0);
            this.Controls.SetChildIndex(this.processIconControl1, 0);
            this.Controls.SetChildIndex(this.bcMeasure, 0);
            this.ResumeLayout(false);
        }
        #endregion
        #region CONSTRUCTOR
        /// <summary>
        /// After layout the button is shown stopped with Run images, the local button takes the
        /// stop/run position, and the first FormatLabels call shows the stored parameters through
        /// NoData.
        /// </summary>
        public BTTaskView()
        {
            InitializeComponent();

            bcStopRun.DkPB1Image = riButtonImages.GetImage("Run");
            bcStopRun.DkPBGreyImage = riButtonImages.GetImage("RunGrey");
            bcStopRun.SetEnable(true);
            bcLocal.Location = bcStopRun.Location;
            bcLocal.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.LARGE_LOCAL;

            mBTStrategy = E_BT_STRATEGY.NO_DATA;

            FormatLabels();
        }
        #endregion

        #region THREAD - Program Run
        /// <summary>
        /// Each pass runs one state step. The limit-check steps return without advancing, so this
        /// loop is what repeats them until the process is in limits.
        /// </summary>
        private void ThreadProgramRunMethod()
        {
            while (true)
            {
                FormatLabels();

                System.Threading.Thread.Sleep(10);
                System.Windows.Forms.Application.DoEvents();
            }
        }
        #endregion
        #region FormatLabels
        private void FormatLabels()
        {
            // Called from the polling thread, so it re-enters itself on the UI thread via Invoke
            // and blocks until that step is done; all control and CAN writes below therefore
            // happen on the UI thread.
            if (InvokeRequired)
            {
                UH_Void D1 = new UH_Void(FormatLabels);
                this.Invoke(D1);
                return;
            }

            switch (mBTStrategy)
            {
                default:
                break;

                case E_BT_STRATEGY.NO_DATA:
                    NoData();
                break;
                case E_BT_STRATEGY.START_SETPOINT:
                    StartControl();
                break;
                case E_BT_STRATEGY.AT_START_LIMITS:
                    AtStartLimits();
                break;
                case E_BT_STRATEGY.END_SETPOINT:
                    EndControl();
                break;
                case E_BT_STRATEGY.AT_END_LIMITS:
                    AtEndLimits();
                break;
                case E_BT_STRATEGY.RETURN_SETPOINT:
                    ReturnControl();
                break;
                case E_BT_STRATEGY.AT_RETURN_LIMITS:
                    AtReturnLimits();
                break;
                case E_BT_STRATEGY.COMPLETE:
                    Complete();
                break;
            }
        }
        /// <summary>
        /// Posts a localized wait notice through the shared message-box control, used to refuse
        /// menus while a test runs.
        /// </summary>
        private void PleaseWaitmessage()
        {
            MessageBoxExLib.MessageBoxArgs eArgs = new MessageBoxExLib.MessageBoxArgs("ID_PLEASE_WAIT",
                                                                                        "ID_BURST_TEST_RUNNING",
                                                                                        MessageBoxExLib.MessageBoxExButtons.OK,
                                                                                        MessageBoxExLib.MessageBoxExIcon.Wait,
                                                                                        0,
                                                                                        MessageBoxExLib.TimeoutResult.Timeout,
                                                                                        null,
                                                                                        false);
            Program.mMessageBoxControl.OnEventMessageBox(eArgs);
        }
        #endregion
        #region ToggleStopRun
        /// <summary>
        /// When stopped, a run starts: the images switch to Stop, the burst result is reset to the
        /// sentinel, the sequence begins at START_SETPOINT and a new polling thread starts.
        /// Otherwise the controller is switched off over CAN, the state becomes STOP and the thread
        /// is aborted. bClear then decides whether the display returns to the parameter list (user
        /// stop) or keeps the result (Complete passes false).
        /// </summary>
        private void ToggleStopRun(bool bClear)
        {
            if (DkStopRun == E_STATUS.STOP)
            {
                bcStopRun.DkPB1Image = riButtonImages.GetImage("Stop");
                bcStopRun.DkPBGreyImage = riButtonImages.GetImage("StopGrey");

                DkStopRun = E_STATUS.RUN;

                dBurstPressure = MAX_NEG;
                mBTStrategy = E_BT_STRATEGY.START_SETPOINT;

                ThreadProgramExecute = new Thread(ThreadProgramRunMethod);
                ThreadProgramExecute.Start();
            }
            else
            {
                bcStopRun.DkPB1Image = riButtonImages.GetImage("Run");
                bcStopRun.DkPBGreyImage = riButtonImages.GetImage("RunGrey");


                Program.mCAN.ControllerOnOff(CANReadWrite.WRITE, 0);

                DkStopRun = E_STATUS.STOP;

                ThreadProgramExecute.Abort();

                if (bClear)
                {
                    mBTStrategy = E_BT_STRATEGY.NO_DATA;

                    FormatLabels();
                }
            }
        }
        #endregion

        #region BackHandler
        /// <summary>
        /// Restores the parameter list, which may have changed in the entry screen, then hides that
        /// screen.
        /// </summary>
        public override void BackHandler(string s)
        {
            NoData();
            Program.mMainView.mParameterEntry.Hide();
        }
        #endregion

        #region FORMAT
        /// <summary>
        /// Idle display: labels 3 to 7 list the start setpoint, start slew rate, end setpoint, end
        /// slew rate and return setpoint for the current range in the inactive colour.
        /// PositionAndSizeLabels hides labels 3 and 7, so they are made visible again here.
        /// </summary>
        private void NoData()
        {
            double dValue = 0;

            bcBT.DkL1Text = String.Empty;
            bcBT.DkL2Text = String.Empty;

            PositionAndSizeLabels();

            dValue = Program.MyInstrument.GetBTStartSetPoint(Program.MyInstrument.GetRange());
            bcBT.DkText3 = Program.mMainView.mGeneral.TEXT("ID_START_SETPOINT") + " = " + dValue.ToString(Program.MyInstrument.FormatSpec());
            bcBT.DkColor3 = InActive;
            bcBT.DkVisible3 = true;

            dValue = Program.MyInstrument.GetBTStartSlewRate(Program.MyInstrument.GetRange());
            bcBT.DkText4 = Program.mMainView.mGeneral.TEXT("ID_START_SLEW_RATE") + " = " + dValue.ToString(Program.MyInstrument.FormatSpec());
            bcBT.DkColor4 = InActive;
            bcBT.DkVisible4 = true;

            dValue = Program.MyInstrument.GetBTEndSetPoint(Program.MyInstrument.GetRange());
            bcBT.DkText5 = Program.mMainView.mGeneral.TEXT("ID_END_SETPOINT") + " = " + dValue.ToString(Program.MyInstrument.FormatSpec());
            bcBT.DkColor5 = InActive;
            bcBT.DkVisible5 = true;

            dValue = Program.MyInstrument.GetBTEndSlewRate(Program.MyInstrument.GetRange());
            bcBT.DkText6 = Program.mMainView.mGeneral.TEXT("ID_END_SLEW_RATE") + " = " + dValue.ToString(Program.MyInstrument.FormatSpec());
            bcBT.DkColor6 = InActive;
            bcBT.DkVisible6 = true;

            dValue = Program.MyInstrument.GetBTReturnSetPoint(Program.MyInstrument.GetRange());
            bcBT.DkText7 = Program.mMainView.mGeneral.TEXT("ID_RETURN_SETPOINT") + " = " + dValue.ToString(Program.MyInstrument.FormatSpec());
            bcBT.DkColor7 = InActive;
            bcBT.DkVisible7 = true;
        }

        /// <summary>
        /// First run step: blanks labels 4 to 7, writes the start slew rate, overshoot and start
        /// setpoint to the controller, turns it on and advances to AT_START_LIMITS in the same
        /// call.
        /// </summary>
        private void StartControl()
        {
            double dValue = 0;

            bcBT.DkL1Text = String.Empty;
            bcBT.DkL2Text = String.Empty;

            bcBT.DkText4 = String.Empty;
            bcBT.DkText5 = String.Empty;
            bcBT.DkText6 = String.Empty;
            bcBT.DkText7 = String.Empty;

            dValue = Program.MyInstrument.GetBTStartSlewRate(Program.MyInstrument.GetRange());

            // Subtracting the converted zero removes any constant offset of the unit conversion so
            // only the rate's size is sent; e.g. if 0 converts to 1.0 and the rate to 3.0, 2.0 is
            // written.
            double dTemp = Program.MyInstrument.ConvertToBaseUnits(dValue, true);
            double dTempZero = Program.MyInstrument.ConvertToBaseUnits(0.0, true);
            dTemp = dTemp - dTempZero;

            Program.mCAN.Rate(CANReadWrite.WRITE, dTemp);

            Program.mCAN.Overshoot(CANReadWrite.WRITE, 1); // ENABLE OVERSHOOT

            dValue = Program.MyInstrument.GetBTStartSetPoint(Program.MyInstrument.GetRange());
            Program.mCAN.SetPoint(CANReadWrite.WRITE, dValue);

            bcBT.DkText3 = Program.mMainView.mGeneral.TEXT("ID_START_SETPOINT") + " = " + dValue.ToString(Program.MyInstrument.FormatSpec());
            bcBT.DkColor3 = Active;
            bcBT.DkVisible3 = true;

            Program.mCAN.ControllerOnOff(CANReadWrite.WRITE, 1);

            mBTStrategy++;
        }
        private void AtStartLimits()
        {
            // Waits without advancing until the process reports in limits; the polling loop
            // retries every 10 ms.
            if (Program.MyInstrument.mProcess.InLimits())
            {
                mBTStrategy++;
            }
        }
        private void EndControl()
        {
            double dValue = 0;

            // Pause pumps messages for about 500 ms, and a stop or a burst report can change the
            // state meanwhile; the check below then skips all writes so those take precedence.
            Pause();
            if (mBTStrategy != E_BT_STRATEGY.END_SETPOINT) return;

            // Burst mode stays on from here for the rest of the run; only DoClose in this class
            // writes it back to 0.
            Program.mCAN.BurstMode(CANReadWrite.WRITE, 1); // ENABLE BURSTMODE
            dValue = Program.MyInstrument.GetBTEndSlewRate(Program.MyInstrument.GetRange());
            double dTemp = Program.MyInstrument.ConvertToBaseUnits(dValue, true);
            double dTempZero = Program.MyInstrument.ConvertToBaseUnits(0.0, true);
            dTemp = dTemp - dTempZero;
            Program.mCAN.Rate(CANReadWrite.WRITE, dTemp);

            Program.mCAN.Overshoot(CANReadWrite.WRITE, 1); // ENABLE OVERSHOOT

            dValue = Program.MyInstrument.GetBTEndSetPoint(Program.MyInstrument.GetRange());
            Program.mCAN.SetPoint(CANReadWrite.WRITE, dValue);
            // The running display fills labels downward: start setpoint in 3, end setpoint in 4,
            // return setpoint in 5 and the result in 6.
            bcBT.DkText4 = Program.mMainView.mGeneral.TEXT("ID_END_SETPOINT") + " = " + dValue.ToString(Program.MyInstrument.FormatSpec());
            bcBT.DkColor4 = Active;
            bcBT.DkVisible4 = true;

            // The state advances before the trailing pause so a burst report arriving during it,
            // which sets COMPLETE, is not overwritten.
            mBTStrategy++;

            Pause();
        }
        private void AtEndLimits()
        {
            if (Program.MyInstrument.mProcess.InLimits())
            {
                mBTStrategy++;
            }
        }
        private void ReturnControl()
        {
            double dValue = 0;

            Pause();
            if (mBTStrategy != E_BT_STRATEGY.RETURN_SETPOINT) return;

            Program.mCAN.BurstMode(CANReadWrite.WRITE, 1); // ENABLE BURSTMODE
            // The return leg reuses the start slew rate; there is no separate return rate.
            dValue = Program.MyInstrument.GetBTStartSlewRate(Program.MyInstrument.GetRange());
            double dTemp = Program.MyInstrument.ConvertToBaseUnits(dValue, true);
            double dTempZero = Program.MyInstrument.ConvertToBaseUnits(0.0, true);
            dTemp = dTemp - dTempZero;
            Program.mCAN.Rate(CANReadWrite.WRITE, dTemp);

            Program.mCAN.Overshoot(CANReadWrite.WRITE, 1); // ENABLE OVERSHOOT

            dValue = Program.MyInstrument.GetBTReturnSetPoint(Program.MyInstrument.GetRange());
            Program.mCAN.SetPoint(CANReadWrite.WRITE, dValue);
            bcBT.DkText5 = Program.mMainView.mGeneral.TEXT("ID_RETURN_SETPOINT") + " = " + dValue.ToString(Program.MyInstrument.FormatSpec());
            bcBT.DkColor5 = Active;
            bcBT.DkVisible5 = true;

            mBTStrategy++;

            Pause();
        }
        private void AtReturnLimits()
        {
            if (Program.MyInstrument.mProcess.InLimits())
            {
                mBTStrategy++;
            }
        }

        /// <summary>
        /// Shows the highest burst pressure, or the no-result text if none was reported. It then
        /// stops the run without clearing the display and resets the state so the next run starts
        /// fresh.
        /// </summary>
        private void Complete()
        {
            if (dBurstPressure > MAX_NEG)
            {
                bcBT.DkText6 = Program.mMainView.mGeneral.TEXT("ID_BURST_PRESSURE") + " " + dBurstPressure.ToString(Program.MyInstrument.FormatSpec());
            }
            else
            {
                bcBT.DkText6 = Program.mMainView.mGeneral.TEXT("ID_BURST_PRESSURE") + " " + Program.mMainView.mGeneral.TEXT("ID_NO_RESULT");
            }
            bcBT.DkColor6 = Result;
            bcBT.DkVisible6 = true;

            ToggleStopRun(false);

            mBTStrategy = E_BT_STRATEGY.NO_DATA;
        }
        #endregion
        #region DoBurstPressureUpdate
        /// <summary>
        /// Each report converts the base value through the process calculation, keeps the maximum
        /// and ends the sequence; e.g. reports of 12.3 then 12.1 before Complete runs leave 12.3.
        /// </summary>
        public override void DoBurstPressureUpdate(double BaseValue)
        {
            double dValue = Program.MyInstrument.mProcess.Calculate(BaseValue);
            if (dValue > dBurstPressure)
            {
                dBurstPressure = dValue;
            }
            mBTStrategy = E_BT_STRATEGY.COMPLETE;
        }
        #endregion

        #region Pause
        /// <summary>
        /// Blocks for roughly 50 × 10 ms = 500 ms while DoEvents keeps the UI processing events.
        /// </summary>
        private void Pause()
        {
            for (int i = 0; i < 50; i++)
            {
                System.Threading.Thread.Sleep(10);
                System.Windows.Forms.Application.DoEvents();
            }
        }
        #endregion
        #region PositionAndSizeLabels
        /// <summary>
        /// Layout for the parameter list: labels 3 to 7 are 224 × 28 at X 100, stacked 28 px apart
        /// from Y 6 to 118. Both picture boxes and labels 8 to 12 are hidden.
        /// </summary>
        private void PositionAndSizeLabels()
        {
            System.Drawing.Size oSize = new System.Drawing.Size();
            System.Drawing.Point oPoint = new System.Drawing.Point();

            oSize.Height = 24;
            oSize.Width = 48;
            bcBT.DkSizePBOpen = oSize;
            oPoint.X = 6;
            oPoint.Y = 36;
            bcBT.DkLocationPBOpen = oPoint;
            bcBT.DkVisiblePBOpen = false;

            oSize.Height = 24;
            oSize.Width = 48;
            bcBT.DkSizePBClosed = oSize;
            oPoint.X = 6;
            oPoint.Y = 96;
            bcBT.DkLocationPBClosed = oPoint;
            bcBT.DkVisiblePBClosed = false;

            oSize.Height = 28;
            oSize.Width = 224;
            bcBT.DkSize3 = oSize;
            oPoint.X = 100;
            oPoint.Y = 6;
            bcBT.DkLocation3 = oPoint;
            bcBT.DkFont3 = DPI.Controls.Buttons.bcBase.Font12Bold;
            bcBT.DkVisible3 = false;

            oSize.Height = 28;
            oSize.Width = 224;
            bcBT.DkSize4 = oSize;
            oPoint.X = 100;
            oPoint.Y = 34;
            bcBT.DkLocation4 = oPoint;
            bcBT.DkFont4 = DPI.Controls.Buttons.bcBase.Font12Bold;
            bcBT.DkVisible4 = true;

            oSize.Height = 28;
            oSize.Width = 224;
            bcBT.DkSize5 = oSize;
            oPoint.X = 100;
            oPoint.Y = 62;
            bcBT.DkLocation5 = oPoint;
            bcBT.DkFont5 = DPI.Controls.Buttons.bcBase.Font12Bold;
            bcBT.DkVisible5 = true;

            oSize.Height = 28;
            oSize.Width = 224;
            bcBT.DkSize6 = oSize;
            oPoint.X = 100;
            oPoint.Y = 90;
            bcBT.DkLocation6 = oPoint;
            bcBT.DkFont6 = DPI.Controls.Buttons.bcBase.Font12Bold;
            bcBT.DkVisible6 = true;

            oSize.Height = 28;
            oSize.Width = 224;
            bcBT.DkSize7 = oSize;
            oPoint.X = 100;
            oPoint.Y = 118;
            bcBT.DkLocation7 = oPoint;
            bcBT.DkFont7 = DPI.Controls.Buttons.bcBase.Font12Bold;
            bcBT.DkVisible7 = false;

            bcBT.DkVisible8 = false;
            bcBT.DkVisible9 = false;
            bcBT.DkVisible10 = false;
            bcBT.DkVisible11 = false;
            bcBT.DkVisible12 = false;
        }
        #endregion

        #region bcStopRun_ClickedItem
        private void bcStopRun_ClickedItem(object sender, EventArgs e)
        {
            ToggleStopRun(true);
        }
        #endregion
        #region DisplayParameterEntry
        private void DisplayParameterEntry(object sender, System.EventArgs e)
        {
            DPI.Program.mMainView.mMenu.SetUpMenu(DPI.Program.mMainView.mMenu.mTASK_BURST_TEST_SETUP, 0);

            DPI.Program.mMainView.mMenu.Show();
        }
        #endregion
        #region DisplayMeasureSetupMenu
        /// <summary>
        /// Refused while running; otherwise a BTParameters editor supplies the parameter entry
        /// handlers, with BackHandler restoring this display on return.
        /// </summary>
        public override void DisplayParameters()
        {
            if (DkStopRun == E_STATUS.RUN)
            {
                this.PleaseWaitmessage();
                return;
            }

            BTParameters eMIScaleD = new BTParameters(0);
            Program.mMainView.mParameterEntry.Show(new DPI.Task.ParameterEntry.UH_Void(eMIScaleD.ModifyHandler),
                                                    new DPI.Task.ParameterEntry.UH_Void(eMIScaleD.FormatLabelsHandler),
                                                    new DPI.Task.ParameterEntry.UH_Void(eMIScaleD.UpdateHandler),
                                                    new DPI.Task.ParameterEntry.UH_Void(eMIScaleD.FK1Handler),
                                                    new DPI.Task.ParameterEntry.UH_Void(eMIScaleD.FK2Handler),
                                                    new DPI.Task.ParameterEntry.UH_Void(eMIScaleD.FKVisibleHandler),
                                                    new DPI.Task.ParameterEntry.UH_String(BackHandler));
        }
        /// <summary>
        /// Same run guard as DisplayParameters, applied before the base setup menu opens.
        /// </summary>
        protected override void DisplayMeasureSetupMenu(object sender, System.EventArgs e)
        {
            if (DkStopRun == E_STATUS.RUN)
            {
                this.PleaseWaitmessage();
                return;
            }

            base.DisplayMeasureSetupMenu(sender, e);
        }
        #endregion
        #region BTTaskView_Load
        private void BTTaskView_Load(object sender, System.EventArgs e)
        {
            NoData();
        }
        /// <summary>
        /// Setpoint updates are ignored here because the sequence writes its own setpoints.
        /// </summary>
        public override void DoPressureSetpointUpdate()
        {
            return;
        }
        /// <summary>
        /// Turns burst mode off and aborts the polling thread, if a run was ever started, before
        /// the base close.
        /// </summary>
        public override void DoClose()
        {
            Program.mCAN.BurstMode(CANReadWrite.WRITE, 0);
            if (ThreadProgramExecute != null)
            {
                ThreadProgramExecute.Abort();
            }
            base.DoClose();
        }
        #endregion
    }
}
