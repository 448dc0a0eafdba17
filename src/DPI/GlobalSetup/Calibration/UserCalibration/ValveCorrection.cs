/*
 * Runs a valve correction routine on the instrument controller over CAN and shows its progress. On
 * load, the page labels its fields and asks the controller for periodic setpoint, status, source
 * pressure and valve PWM messages. Those messages come back through Rate, Update,
 * DoPressureReadingUpdate, DoSetpointUpdate and DoPWMUpdate, which write into the labels. The
 * start/stop button and the back button ask for confirmation before sending the start (0x00) or
 * stop (0x01) valve correction command and flipping ProgStatus. DoClose stops the periodic
 * messages and clears the controller's correction flag under DMainView.bLockUpdates before
 * closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DPI.View;
using DPI.Controls;
using PACE6000.Images;
using Utils.MessageBoxExLib;


namespace DPI.GlobalSetup.Calibration.UserCalibration
{
	/// <summary>
	/// Borderless 480x272 page hosted by the main view, which keeps a reference to it in
	/// mValveCorrection until DoClose clears it.
	/// </summary>
	public class ValveCorrection : DView
    {
        /// <summary>
        /// Units text read once at load and appended to every pressure, setpoint-adjacent and rate
        /// reading, so a units change while the page is open is not reflected.
        /// </summary>
        private string sUnits;

         /// <summary>
         /// Whether this page believes a run is in progress; it decides whether Back closes at once
         /// or asks to abort, and which image the start/stop button shows.
         /// </summary>
         private enum ePROG_STATUS
        {
            STOP,
            RUN
        }
        private ePROG_STATUS prog_status;
        private ePROG_STATUS ProgStatus
        {
            get { return prog_status; }
            set { prog_status = value; }
        }

        /// <summary>
        /// Signatures matching Rate and Update so each can re-invoke itself on the UI thread
        /// through Control.Invoke.
        /// </summary>
        public delegate void RateHandler(Double d1);
        public delegate void UpdateHandler(byte Status, byte Routine, byte Valve, byte Point);

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Label MenuLabel;
        private System.Windows.Forms.Label labelPoint;
        private System.Windows.Forms.Label labelValve;
        private System.Windows.Forms.Label labelCondition;
        private DPI.Controls.Buttons.bcBase bcBack;
        private System.Windows.Forms.Label labelPressure;
        private System.Windows.Forms.Label labelSetpoint;
        private System.Windows.Forms.Label labelPressurePos;
        private System.Windows.Forms.Label labelPressureNeg;
        private System.Windows.Forms.Label lApplyPWM;
        private System.Windows.Forms.Label lReleasePWM;
        private DPI.Controls.Buttons.bcBase bcBase1;
 
        /// <summary>
        /// Shared by every instance and only settable; it must be assigned before the constructor
        /// runs, because the constructor calls GetImage on it and a null table throws.
        /// </summary>
        private static ImageTable riButtonImages = null;
		public static ImageTable RiButtonImages
		{
			set { riButtonImages = value; }
		}        
        public ValveCorrection()
		{
			InitializeComponent();
			bcBack.DkPB1Image = riButtonImages.GetImage("Escape2");
            bcBase1.DkPB1Image = riButtonImages.GetImage("Run");
        }

        /// <summary>
        /// Every label starts as caption plus ": " with no value, and the setpoint starts empty,
        /// until the first periodic messages arrive; updates are requested only after the labels
        /// are ready.
        /// </summary>
        private void ValveCorrection_Load(object sender, EventArgs e)
        {
            ProgStatus = ePROG_STATUS.STOP;
            sUnits = Program.MyInstrument.mPressureUnits.GetUnitsString();
            labelPressure.Text = Program.mMainView.mGeneral.TEXT("ID_PRESSURE") + ":  ";
            labelSetpoint.Text = string.Empty;
            labelPressurePos.Text = Program.mMainView.mGeneral.TEXT("ID_POSITIVE_SOURCE") + ":  ";
            labelPressureNeg.Text = Program.mMainView.mGeneral.TEXT("ID_NEGATIVE_SOURCE") + ":  ";
            lApplyPWM.Text = Program.mMainView.mGeneral.TEXT("ID_APPLY_PWM") + ":  ";
            lReleasePWM.Text = Program.mMainView.mGeneral.TEXT("ID_RELEASE_PWM") + ":  ";
            labelStatus.Text = Program.mMainView.mGeneral.TEXT("ID_STATUS") + ":  ";
            labelCondition.Text = Program.mMainView.mGeneral.TEXT("ID_CONDITION") + ":  ";
            labelValve.Text = Program.mMainView.mGeneral.TEXT("ID_VALVE") + ":  ";
            labelPoint.Text = Program.mMainView.mGeneral.TEXT("ID_POINT") + ":  ";

            StartPeriodicUpdates();
        }
        
        /// <summary>
        /// While stopped, Back closes immediately; during a run the user must confirm, and
        /// ReplyCloseYesOrNo does the stop and close.
        /// </summary>
        private void BackButton_Click(object sender, EventArgs e)
        {
            if (ProgStatus == ePROG_STATUS.STOP)
            {
                DoClose();
            }
            else
            {
                MessageBoxArgs mbArgs = new MessageBoxArgs("ID_CONFIRM_ABORT",             // caption
                    "ID_ARE_YOU_SURE__ABORT_VALVE_CORRECTION",     // message
                    MessageBoxExButtons.YesNo,                        // buttons
                    MessageBoxExIcon.Question,                         // icon
                    0,                                                 // milliseconds timeout
                    TimeoutResult.Timeout,                             // timeout result
                    new ResponseDelegate(ReplyCloseYesOrNo),           // response processing
                    true);
	            Program.mMessageBoxControl.OnEventMessageBox(mbArgs);
            }
        }

        /// <summary>
        /// The reply is compared with the localized Yes button text, so it only matches when the
        /// message box passes back the displayed button text. The stop command is sent before
        /// DoClose tears down the periodic updates.
        /// </summary>
        private void ReplyCloseYesOrNo(string reply)
        {
            if (reply == Program.mMainView.mGeneral.TEXT("ID_BUTTON_YES"))
            {
                StopValveCorrection();
                DoClose();
            }
        }
        
        /// <summary>
        /// Sets both the normal and greyed images so the button matches ProgStatus in either
        /// enabled state, then forces a repaint.
        /// </summary>
        private void StartStopButtonUpdate()
        {
            if (ProgStatus == ePROG_STATUS.RUN)
            {
                bcBase1.DkPB1Image = riButtonImages.GetImage("Stop");
                bcBase1.DkPBGreyImage = riButtonImages.GetImage("StopGrey");
            }
            else if (ProgStatus == ePROG_STATUS.STOP)
            {
                bcBase1.DkPB1Image = riButtonImages.GetImage("Run");
                bcBase1.DkPBGreyImage = riButtonImages.GetImage("RunGrey");
            }
            bcBase1.Invalidate();
        }
        /// <summary>
        /// May be called from the CAN receive side; off the UI thread it marshals itself
        /// synchronously with Invoke and returns. The value is converted from base units and
        /// formatted with the instrument's format spec, producing "Rate:  &lt;value&gt;
        /// &lt;units&gt;&lt;per-sec text&gt;" with no space between the units and the per-sec text.
        /// </summary>
        public void Rate(Double d1)
        {
            if (this.InvokeRequired)
            {
                RateHandler d = new RateHandler(Rate);
                this.Invoke(d, new object[] { d1 });
                return;
            }
            string strRate = Program.mMainView.mGeneral.TEXT("ID_RATE");
            string strPerSec = Program.mMainView.mGeneral.TEXT("ID_PER_SEC");
            d1 = Program.MyInstrument.ConvertFromBaseUnits(d1, false);
            string sRate = d1.ToString(Program.MyInstrument.FormatSpec());

            labelStatus.Text = strRate + ":  " + sRate + " " + sUnits + strPerSec;
        }

        /// <summary>
        /// Status 0x02 ends a run as failed and 0x03 as complete; any other status only refreshes
        /// the labels. A condition or valve byte other than 0 or 1 leaves its text null, so that
        /// label shows just the caption. The point label keeps its old text in that case. Example:
        /// Status 0x01, Condition 0x01, Valve 0x00, Point 3 shows the characterisation text, the
        /// apply text, and the curve caption followed by 3.
        /// </summary>
        public void Update(byte Status, byte Condition, byte Valve, byte Point)
        {
            if (this.InvokeRequired)
            {
                UpdateHandler d = new UpdateHandler(Update);
                this.Invoke(d, new object[] { Status, Condition, Valve, Point });
                return;
            }

            if (Status == 0x02)                     // fail
                ValveCorrectionFailed();
                
            else if (Status == 0x03)                // complete
                ValveCorrectionComplete();


            // Labels are still refreshed after a fail or complete, so the final condition, valve
            // and point stay visible behind the message box.
            string sCondition = null;

            if (Condition == 0x00)                  // bias run
                sCondition = Program.mMainView.mGeneral.TEXT("ID_BIAS_RUN");
                
            else if (Condition == 0x01)             // characterisation loop
                sCondition = Program.mMainView.mGeneral.TEXT("ID_CHARACTERISATION");

            labelCondition.Text = Program.mMainView.mGeneral.TEXT("ID_CONDITION") + ":  " + sCondition;


            string sValve = null;
            
            if (Valve == 0x00)                      // apply valve
                sValve = Program.mMainView.mGeneral.TEXT("ID_APPLY");
                
            else if (Valve == 0x01)                 // release valve
                sValve = Program.mMainView.mGeneral.TEXT("ID_RELEASE");

            labelValve.Text = Program.mMainView.mGeneral.TEXT("ID_VALVE") + ":  " + sValve;


            if (Condition == 0x00)                  // bias run
                labelPoint.Text = Program.mMainView.mGeneral.TEXT("ID_POINT") + ":  " + Point;
                
            else if (Condition == 0x01)             // characterisation loop
                labelPoint.Text = Program.mMainView.mGeneral.TEXT("ID_CURVE") + ":  " + Point;
        }

        /// <summary>
        /// Acts only while the controller flag is set; clearing it first means repeated failure
        /// statuses raise a single message box.
        /// </summary>
        private void ValveCorrectionFailed()
        {
            if (Program.MyInstrument.mController.DkPerformingValveCorrection)       // if auto correction was performing
            {
                Program.MyInstrument.mController.DkPerformingValveCorrection = false;
                StopValveCorrection();

                ProgStatus = ePROG_STATUS.STOP;

                MessageBoxArgs mbArgs = new MessageBoxArgs("ID_FAILED",             // caption
                        "ID_VALVE_CORRECTION_FAILED",     // message
                        MessageBoxExButtons.OK,                        // buttons
                        MessageBoxExIcon.Error,                         // icon
                        0,                                                 // milliseconds timeout
                        TimeoutResult.Timeout,                             // timeout result
                        null,                      // response processing
                        true);
                Program.mMessageBoxControl.OnEventMessageBox(mbArgs);
            }
        }

        /// <summary>
        /// Same guard as the failure path, so only the first completion status after a start sends
        /// the stop command and shows the message.
        /// </summary>
        private void ValveCorrectionComplete()
        {
            if (Program.MyInstrument.mController.DkPerformingValveCorrection)       // if auto correction was performing
            {
                Program.MyInstrument.mController.DkPerformingValveCorrection = false;
                StopValveCorrection();

                ProgStatus = ePROG_STATUS.STOP;

                MessageBoxArgs mbArgs = new MessageBoxArgs("ID_COMPLETE",             // caption
                        "ID_VALVE_CORRECTION__COMPLETED",     // message
                        MessageBoxExButtons.OK,                        // buttons
                        MessageBoxExIcon.Information,                         // icon
                        0,                                                 // milliseconds timeout
                        TimeoutResult.Timeout,                             // timeout result
                        null,                      // response processing
                        true);
                Program.mMessageBoxControl.OnEventMessageBox(mbArgs);
            }
        }

        // This is called in response to the can bus message instrument status pressure
		// the pressure is in the units indicated by the machine in the status data
		public override void DoPressureReadingUpdate(E_RANGE eRange)
		{
			// Each range updates one label; any other range is ignored. Controller values are
			// shown as held, without the base-unit conversion that setpoint and rate get.
			double response = 0.0;
			string sPressure;
			if (eRange == E_RANGE.CONTROL)
			{
				response = Program.MyInstrument.mController.DkProcessedControlPressure;
				sPressure = response.ToString(Program.MyInstrument.FormatSpec());
                labelPressure.Text = Program.mMainView.mGeneral.TEXT("ID_PRESSURE") + ":  " + sPressure + " " + sUnits;
			}
			else if (eRange == E_RANGE.SOURCE)
			{
				response = Program.MyInstrument.mController.DkCurrentUnitsPosSourcePressure;
				sPressure = response.ToString(Program.MyInstrument.FormatSpec());
				labelPressurePos.Text = Program.mMainView.mGeneral.TEXT("ID_POSITIVE_SOURCE") + ":  " + sPressure + " " + sUnits;
			}
			else if (eRange == E_RANGE.VACUUM)
			{
				response = Program.MyInstrument.mController.DkCurrentUnitsNegSourcePressure;
				sPressure = response.ToString(Program.MyInstrument.FormatSpec());
				labelPressureNeg.Text = Program.mMainView.mGeneral.TEXT("ID_NEGATIVE_SOURCE") + ":  " + sPressure + " " + sUnits;
			}
		}

        
        /// <summary>
        /// The converted setpoint is shown in parentheses in the label beside the control pressure.
        /// </summary>
        public override void DoSetpointUpdate(double setpoint)                  // received by CANReadWrite.cs
		{
			double val = 0.0;
            val = Program.MyInstrument.ConvertFromBaseUnits(setpoint, false);
            string valStr = val.ToString(Program.MyInstrument.FormatSpec());

			labelSetpoint.Text = "(" + valStr + ")";
		}

        /// <summary>
        /// Interval values are in milliseconds: setpoint and status requests every 500, both source
        /// sensors every 1000, and valve PWM every 500. The sensors go through
        /// StartPeriodicUpdatesPressure so they are recorded for later stopping.
        /// </summary>
        private void StartPeriodicUpdates()
        {
            ushort ulPriorityID;
            byte bDestinationID;
            uint ulMilliSecUpdate;

            ulPriorityID = 0x83;
            bDestinationID = 0x00;
            ulMilliSecUpdate = 500;
            Program.mCAN.PeriodicMessageSetup(ulPriorityID, bDestinationID, ulMilliSecUpdate);  // ask PCB for setpoint info

            ulPriorityID = 0x9B;
            bDestinationID = 0x00;
            ulMilliSecUpdate = 500;
            Program.mCAN.PeriodicMessageSetup(ulPriorityID, bDestinationID, ulMilliSecUpdate);  // ask PCB for status info

            StartPeriodicUpdatesPressure(1, 1000);         // positive source pressure sensor
            StartPeriodicUpdatesPressure(2, 1000);         // negative source pressure sensor

            StartPeriodicUpdatesPWM();
        }

        /// <summary>
        /// An interval of 0 stops a periodic message. The status request is left running when
        /// GetStatusAreaCondition returns 12; PWM and any recorded pressure sensors are always
        /// stopped.
        /// </summary>
        public void StopPeriodicUpdates()
		{
            ushort ulPriorityID;
            byte bDestinationID = 0x00;
            uint ulMilliSecUpdate = 0;  // stop updating

            ulPriorityID = 0x83;
            Program.mCAN.PeriodicMessageSetup(ulPriorityID, bDestinationID, ulMilliSecUpdate);      // CANReadWrite.cs

            if (Program.MyInstrument.GetStatusAreaCondition() != 12)
            {
                ulPriorityID = 0x9B;
                Program.mCAN.PeriodicMessageSetup(ulPriorityID, bDestinationID, ulMilliSecUpdate);  // CANReadWrite.cs
            }
            StopPeriodicUpdatesPWM();

            CheckPeriodicUpdatesPressure();
        }

        /// <summary>
        /// Source pressure sensors (1 positive, 2 negative) whose periodic readings this page
        /// asked for.
        /// </summary>
        private bool[] bPressureUpdates = new bool[3];

        /// <summary>
        /// The sensor number is sent as the destination byte, and it is recorded only after the
        /// request has been sent.
        /// </summary>
        public void StartPeriodicUpdatesPressure(int sensor, int ms)
        {
            Program.mCAN.PeriodicMessageSetup((ushort)CANStandardCommands.READ_PRESSURE_SENSOR, (byte)sensor, (uint)ms);
            bPressureUpdates[sensor] = true;
        }

        /// <summary>
        /// Same command as StopPeriodicUpdatesPWM, with a 500 ms interval instead of 0.
        /// </summary>
        public void StartPeriodicUpdatesPWM()
        {
            Program.mCAN.PeriodicMessageSetup((ushort)CANControllerCommands.VALVE_PWM, 0x00, 500);
        }

        public void StopPeriodicUpdatesPWM()
        {
            Program.mCAN.PeriodicMessageSetup((ushort)CANControllerCommands.VALVE_PWM, 0x00, 0);
        }

        /// <summary>
        /// Stops the source pressure readings this page started.
        /// </summary>
        public void CheckPeriodicUpdatesPressure()
        {
            // Each flagged sensor gets a zero-interval request and its flag cleared, so calling
            // this twice sends nothing the second time.
            for (int sensor = 1; sensor < bPressureUpdates.Length; sensor++)
            {
                if (bPressureUpdates[sensor])
                {
                    Program.mCAN.PeriodicMessageSetup((ushort)CANStandardCommands.READ_PRESSURE_SENSOR, (byte)sensor, 0);
                    bPressureUpdates[sensor] = false;
                }
            }
        }

        /// <summary>
        /// Valve numbers other than 0 and 1 are ignored. The value is printed as a raw integer
        /// after a single-space separator, not the two spaces used at load.
        /// </summary>
        public override void DoPWMUpdate(byte bValve, uint ulValue)             // received by CANReadWrite.cs
        {
            string sApplyPWM;
            string sReleasePWM;
            switch (bValve)
            {
                case 0x00:                          // apply valve
                    sApplyPWM = Program.mMainView.mGeneral.TEXT("ID_APPLY_PWM");
                    lApplyPWM.Text = sApplyPWM + ": " + ulValue.ToString();
                    break;
                case 0x01:                          // release valve
                    sReleasePWM = Program.mMainView.mGeneral.TEXT("ID_RELEASE_PWM");
                    lReleasePWM.Text = sReleasePWM + ": " + ulValue.ToString();
                    break;
            }
        }


        /// <summary>
        /// Order matters: periodic updates are stopped and the controller flag cleared first. The
        /// loop then waits for any in-progress locked update to finish, pumping messages every 10
        /// ms so the UI stays responsive. After that it takes the lock while the main view
        /// reference is cleared and the form closes. The loop never exits if bLockUpdates stays
        /// set.
        /// </summary>
        public override void DoClose()
        {
            StopPeriodicUpdates();

            Program.MyInstrument.mController.DkPerformingValveCorrection = false;

            // release screen, if lock, and wait till not lock before locking again

			do                                        // wait for process lock from timer to end before locking process
            {
				Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
			while (DMainView.bLockUpdates);
			DMainView.bLockUpdates = true;            // ensure process is locked
			Program.mMainView.mValveCorrection = null;
			Close();
			DMainView.bLockUpdates = false;			// release process lock
        }

        /// <summary>
        /// The same button starts or aborts, chosen by ProgStatus; either way nothing is sent until
        /// the user answers Yes.
        /// </summary>
        private void bcBase1_ClickedItem(object sender, EventArgs e)                    // start and stop method
        {
            if (ProgStatus == ePROG_STATUS.STOP)
            {
                MessageBoxArgs mbArgs = new MessageBoxArgs("ID_CONFIRM_VALVE_CORRECTION", // caption
                    "ID_ARE_YOU_SURE__VALVE_CORRECTION",     // message
                    MessageBoxExButtons.YesNo,                        // buttons
                    MessageBoxExIcon.Question,                         // icon
                    0,                                                 // milliseconds timeout
                    TimeoutResult.Timeout,                             // timeout result
                    new ResponseDelegate(ReplyValveCorrectionYesOrNo), // response processing
                    true);
                Program.mMessageBoxControl.OnEventMessageBox(mbArgs);
            }
            else
            {
                MessageBoxArgs mbArgs = new MessageBoxArgs("ID_CONFIRM_ABORT",             // caption
                    "ID_ARE_YOU_SURE__ABORT_VALVE_CORRECTION",     // message
                    MessageBoxExButtons.YesNo,                        // buttons
                    MessageBoxExIcon.Question,                         // icon
                    0,                                                 // milliseconds timeout
                    TimeoutResult.Timeout,                             // timeout result
                    new ResponseDelegate(ReplyAbortYesOrNo),           // response processing
                    true);
                Program.mMessageBoxControl.OnEventMessageBox(mbArgs);
            }
        }

        /// <summary>
        /// The controller flag is set before the start command so that fail and complete statuses
        /// arriving afterwards are acted on.
        /// </summary>
        private void ReplyValveCorrectionYesOrNo(string reply)
        {
            if (reply == Program.mMainView.mGeneral.TEXT("ID_BUTTON_YES"))
            {
                Program.MyInstrument.mController.DkPerformingValveCorrection = true;
                StartValveCorrection();
            }
        }

        /// <summary>
        /// Aborting only sends the stop command and resets the page state;
        /// DkPerformingValveCorrection keeps its value.
        /// </summary>
        private void ReplyAbortYesOrNo(string reply)
        {
            if (reply == Program.mMainView.mGeneral.TEXT("ID_BUTTON_YES"))
            {
                StopValveCorrection();
            }
        }

        /// <summary>
        /// The page state and button change before the range is switched to CONTROL and command
        /// 0x00 is written with zero parameters.
        /// </summary>
        private void StartValveCorrection()
        {
            ProgStatus = ePROG_STATUS.RUN;
            StartStopButtonUpdate();

            Program.MyInstrument.SetRange(E_RANGE.CONTROL);

            Program.mCAN.ValveCorrection(CANReadWrite.WRITE, 0x00, 0, 0, 0);                // CANReadWrite.cs
        }

        /// <summary>
        /// Command 0x01 with zero parameters stops the loop; ProgStatus is reset here whether or
        /// not a run was in progress.
        /// </summary>
        public void StopValveCorrection()
        {
            ProgStatus = ePROG_STATUS.STOP;
            StartStopButtonUpdate();

            Program.mCAN.ValveCorrection(CANReadWrite.WRITE, 0x01, 0, 0, 0);                // CANReadWrite.cs (only stop loop)
        }

        /// <summary>
        /// Releases the designer container if it was created, then lets the base view dispose the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout: a title, pressure, setpoint, PWM, status, condition, valve and
        /// point labels, a start/stop button and a back button. Fonts come from Program.mMainView,
        /// so the main view must exist before this page is constructed. Button images are null here
        /// and are set in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelStatus = new System.Windows.Forms.Label();
            this.MenuLabel = new System.Windows.Forms.Label();
            this.labelPoint = new System.Windows.Forms.Label();
            this.labelValve = new System.Windows.Forms.Label();
            this.labelCondition = new System.Windows.Forms.Label();
            this.bcBack = new DPI.Controls.Buttons.bcBase();
            this.labelPressure = new System.Windows.Forms.Label();
            this.labelSetpoint = new System.Windows.Forms.Label();
            this.labelPressurePos = new System.Windows.Forms.Label();
            this.labelPressureNeg = new System.Windows.Forms.Label();
            this.lApplyPWM = new System.Windows.Forms.Label();
            this.lReleasePWM = new System.Windows.Forms.Label();
            this.bcBase1 = new DPI.Controls.Buttons.bcBase();
            this.SuspendLayout();
            // 
            // labelStatus
            // 
            this.labelStatus.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
            this.labelStatus.Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 14F, System.Drawing.FontStyle.Regular);
            this.labelStatus.Location = new System.Drawing.Point(8, 157);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(389, 24);
            // 
            // MenuLabel
            // 
            this.MenuLabel.Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 18F, System.Drawing.FontStyle.Regular);
            this.MenuLabel.Location = new System.Drawing.Point(0, 0);
            this.MenuLabel.Name = "MenuLabel";
            this.MenuLabel.Size = new System.Drawing.Size(480, 32);
            this.MenuLabel.Tag = "ID_VALVE_CORRECTION";
            this.MenuLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelPoint
            // 
            this.labelPoint.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
            this.labelPoint.Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 14F, System.Drawing.FontStyle.Regular);
            this.labelPoint.Location = new System.Drawing.Point(8, 244);
            this.labelPoint.Name = "labelPoint";
            this.labelPoint.Size = new System.Drawing.Size(389, 24);
            // 
            // labelValve
            // 
            this.labelValve.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
            this.labelValve.Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 14F, System.Drawing.FontStyle.Regular);
            this.labelValve.Location = new System.Drawing.Point(8, 215);
            this.labelValve.Name = "labelValve";
            this.labelValve.Size = new System.Drawing.Size(389, 24);
            // 
            // labelCondition
            // 
            this.labelCondition.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
            this.labelCondition.Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 14F, System.Drawing.FontStyle.Regular);
            this.labelCondition.Location = new System.Drawing.Point(8, 186);
            this.labelCondition.Name = "labelCondition";
            this.labelCondition.Size = new System.Drawing.Size(389, 24);
            // 
            // bcBack
            // 
            this.bcBack.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
            this.bcBack.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.NUMERAL_WITH_ICON;
            this.bcBack.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcBack.DkL1Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bcBack.DkL1Location = new System.Drawing.Point(6, 26);
            this.bcBack.DkL1Size = new System.Drawing.Size(62, 26);
            this.bcBack.DkL1Text = "More...";
            this.bcBack.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcBack.DkL1Visible = false;
            this.bcBack.DkL2Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.bcBack.DkL2Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bcBack.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcBack.DkL2Size = new System.Drawing.Size(114, 39);
            this.bcBack.DkL2Text = "";
            this.bcBack.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcBack.DkL2Visible = false;
            this.bcBack.DkPB1Image = null;
            this.bcBack.DkPB1Location = new System.Drawing.Point(6, 6);
            this.bcBack.DkPB1Size = new System.Drawing.Size(62, 62);
            this.bcBack.DkPB1Visible = true;
            this.bcBack.DkPBGreyImage = null;
            this.bcBack.DkPBGreyLocation = new System.Drawing.Point(6, 6);
            this.bcBack.DkPBGreySize = new System.Drawing.Size(62, 62);
            this.bcBack.DkPBGreyVisible = false;
            this.bcBack.Location = new System.Drawing.Point(403, 195);
            this.bcBack.Name = "bcBack";
            this.bcBack.Size = new System.Drawing.Size(74, 74);
            this.bcBack.TabIndex = 103;
            this.bcBack.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.BackButton_Click);
            // 
            // labelPressure
            // 
            this.labelPressure.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
            this.labelPressure.Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 14F, System.Drawing.FontStyle.Regular);
            this.labelPressure.Location = new System.Drawing.Point(8, 41);
            this.labelPressure.Name = "labelPressure";
            this.labelPressure.Size = new System.Drawing.Size(350, 24);
            // 
            // labelSetpoint
            // 
            this.labelSetpoint.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
            this.labelSetpoint.Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 14F, System.Drawing.FontStyle.Regular);
            this.labelSetpoint.Location = new System.Drawing.Point(360, 41);
            this.labelSetpoint.Name = "labelSetpoint";
            this.labelSetpoint.Size = new System.Drawing.Size(182, 24);
            // 
            // labelPressurePos
            // 
            this.labelPressurePos.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
            this.labelPressurePos.Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 14F, System.Drawing.FontStyle.Regular);
            this.labelPressurePos.Location = new System.Drawing.Point(8, 70);
            this.labelPressurePos.Name = "labelPressurePos";
            this.labelPressurePos.Size = new System.Drawing.Size(389, 24);
            // 
            // labelPressureNeg
            // 
            this.labelPressureNeg.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
            this.labelPressureNeg.Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 14F, System.Drawing.FontStyle.Regular);
            this.labelPressureNeg.Location = new System.Drawing.Point(8, 99);
            this.labelPressureNeg.Name = "labelPressureNeg";
            this.labelPressureNeg.Size = new System.Drawing.Size(389, 24);
            // 
            // lApplyPWM
            // 
            this.lApplyPWM.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
            this.lApplyPWM.Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 14F, System.Drawing.FontStyle.Regular);
            this.lApplyPWM.Location = new System.Drawing.Point(8, 128);
            this.lApplyPWM.Name = "lApplyPWM";
            this.lApplyPWM.Size = new System.Drawing.Size(182, 24);
            // 
            // lReleasePWM
            // 
            this.lReleasePWM.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
            this.lReleasePWM.Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 14F, System.Drawing.FontStyle.Regular);
            this.lReleasePWM.Location = new System.Drawing.Point(193, 128);
            this.lReleasePWM.Name = "lReleasePWM";
            this.lReleasePWM.Size = new System.Drawing.Size(204, 24);
            // 
            // bcBase1
            // 
            this.bcBase1.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
            this.bcBase1.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.NUMERAL_WITH_ICON;
            this.bcBase1.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcBase1.DkL1Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bcBase1.DkL1Location = new System.Drawing.Point(6, 26);
            this.bcBase1.DkL1Size = new System.Drawing.Size(62, 26);
            this.bcBase1.DkL1Text = "More...";
            this.bcBase1.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcBase1.DkL1Visible = false;
            this.bcBase1.DkL2Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.bcBase1.DkL2Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bcBase1.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcBase1.DkL2Size = new System.Drawing.Size(114, 39);
            this.bcBase1.DkL2Text = "";
            this.bcBase1.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcBase1.DkL2Visible = false;
            this.bcBase1.DkPB1Image = null;
            this.bcBase1.DkPB1Location = new System.Drawing.Point(6, 6);
            this.bcBase1.DkPB1Size = new System.Drawing.Size(62, 62);
            this.bcBase1.DkPB1Visible = true;
            this.bcBase1.DkPBGreyImage = null;
            this.bcBase1.DkPBGreyLocation = new System.Drawing.Point(6, 6);
            this.bcBase1.DkPBGreySize = new System.Drawing.Size(62, 62);
            this.bcBase1.DkPBGreyVisible = false;
            this.bcBase1.Location = new System.Drawing.Point(403, 121);
            this.bcBase1.Name = "bcBase1";
            this.bcBase1.Size = new System.Drawing.Size(74, 74);
            this.bcBase1.TabIndex = 109;
            this.bcBase1.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.bcBase1_ClickedItem);
            // 
            // ValveCorrection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
            this.ClientSize = new System.Drawing.Size(480, 272);
            this.Controls.Add(this.bcBase1);
            this.Controls.Add(this.lReleasePWM);
            this.Controls.Add(this.lApplyPWM);
            this.Controls.Add(this.labelPressureNeg);
            this.Controls.Add(this.labelPressurePos);
            this.Controls.Add(this.labelPressure);
            this.Controls.Add(this.labelSetpoint);
            this.Controls.Add(this.bcBack);
            this.Controls.Add(this.labelPoint);
            this.Controls.Add(this.labelValve);
            this.Controls.Add(this.labelCondition);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.MenuLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ValveCorrection";
            this.Load += new System.EventHandler(this.ValveCorrection_Load);
            this.ResumeLayout(false);
        }
    }
}
