/*
 * Runs a step-by-step calibration of an analogue output card over CAN for a voltage or current
 * parameter, shown as a full-screen view. The constructor prepares the instrument and card while a
 * wait box is up, and the Load handler closes that box and enters the first step. Each press of
 * the reading button moves mStrategy on by one, and UpdateTextBox carries out that step: drive a
 * calibration point, let the user confirm or edit the measured value, then accept and write the
 * calibration date. Retry returns to the current point's apply step, and Back asks before
 * aborting. Accepting and aborting both end in DoClose, which reinitialises the card and detaches
 * the view.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Instrument;
using Utils.MessageBoxExLib;

namespace DPI.GlobalSetup.Calibration.UserCalibration
{
    public class ANOPCorrection : DPI.View.DView
    {
        /// <summary>
        /// Calibration channel of an analogue output card; also the slot of its calibration date.
        /// </summary>
        public enum E_ANOP_CAL_CHANNEL { CURRENT, VOLTAGE }

        /// <summary>
        /// Chooses the entry limits, units, suggested readings and decimal places below; PRESSURE
        /// gets none of these and starts at the negative point instead of zero.
        /// </summary>
        public enum E_CAL_PARAMETER : int
        {
            PRESSURE = 0,
            VOLTAGE = 1,
            CURRENT = 2
        }

        /// <summary>
        /// Sent through AN_OP_CalAbortAccept: ACCEPT when the last step finishes, ABORT when the
        /// user confirms leaving early.
        /// </summary>
        public const int ACCEPT = 1;
        public const int ABORT = 0;

        /// <summary>
        /// Order matters: bcMeasure_ClickedItem adds one to move on, so each apply step must sit
        /// directly before its edit step, and COMPLETE must sit directly before EXIT.
        /// </summary>
        private enum E_CAL_STRATEGY : int
        {
            APPLY_NEG = 0,
            EDIT_AND_KEEP_NEG = 1,
            APPLY_ZERO = 2,
            EDIT_AND_KEEP_ZERO = 3,
            APPLY_POS = 4,
            EDIT_AND_KEEP_POS = 5,
            COMPLETE = 6,
            EXIT = 7
        }

        private System.ComponentModel.IContainer components = null;
        private DPI.Controls.Buttons.bcDataEntry bcMeasure;
        private DPI.Controls.Buttons.bcBase bcRetry;
        private DPI.Controls.Buttons.bcBase bcBack;
        private System.Windows.Forms.TextBox textBoxMsg;
        private System.Windows.Forms.Label labelTitle;

        /// <summary>
        /// Channel byte selected on the card in the constructor; the calibration date written at
        /// EXIT uses the card's own CalChannel property instead.
        /// </summary>
        private byte mCalChannel;

        /// <summary>
        /// Bounds for the number entry in EditAndKeep. They are set only for VOLTAGE (-10000 to
        /// 15000) and CURRENT (-10 to 30); for any other parameter both stay 0.
        /// </summary>
        private double dUpperLimit;
        private double dLowerLimit;

        private E_CAL_STRATEGY mStrategy;

        private string mRange;
        /// <summary>
        /// Message built by the current step and copied to textBoxMsg at the end of UpdateTextBox.
        /// </summary>
        string sTextBox;
        private E_CAL_PARAMETER mCalParameter;


        string sUnits;
        /// <summary>
        /// Suggested reading shown on bcMeasure at each apply step and offered as the start value
        /// in EditAndKeep; it stays empty until APPLY_ZERO or APPLY_POS sets it.
        /// </summary>
        string sDefault = "";


        /// <summary>
        /// Passed to Program.GetAnalogueOP on every card access, so all CAN calls in this view go
        /// to that one card's address.
        /// </summary>
        int device_index = 0;
  
        public ANOPCorrection(int index, int iCalChannel, string sRange, E_CAL_PARAMETER CalParameter)
        {
            device_index = index;
           
            // Wait box with no buttons; it stays up until SensorCorrection_Load cancels it.
            MessageBoxArgs myMsgBoxArgs = new MessageBoxArgs(
                "ID_PLEASE_WAIT",
                "ID_CALIBRATION_STARTING",
                MessageBoxExButtons.None,
                MessageBoxExIcon.Wait,
                0,
                TimeoutResult.Timeout,
                null,
                false);
            Program.mMessageBoxControl.OnEventMessageBox(myMsgBoxArgs);

            // Lets the wait box paint before the setup calls below run on the UI thread.
            System.Threading.Thread.Sleep(100);
            Application.DoEvents();

            Program.MyInstrument.SetPercentageCondition(Program.MyInstrument.GetRange(), 0);
            Program.MyInstrument.SetTareOffOn(Program.MyInstrument.GetRange(), 0);

            // Pressure updates stay stopped for the whole session; DoClose calls Initialise on the
            // card when it ends.
            Program.GetAnalogueOP(device_index).StopPressureUpdates();

            // Sent before any other write this class makes to the card.
            Program.mCAN.PasswordProtection(Program.GetAnalogueOP(device_index).CANAddress, CANReadWrite.WRITE, 151264u);

            mCalChannel = (byte)iCalChannel;
            Program.mCAN.AN_OP_SelectCalChannel(Program.GetAnalogueOP(device_index).CANAddress, CANReadWrite.WRITE, mCalChannel);

            mRange = sRange;
            mCalParameter = CalParameter;

            // These limits feed only the number entry in EditAndKeep.
            if (mCalParameter == E_CAL_PARAMETER.VOLTAGE)
            {
                dUpperLimit = 15000;
                dLowerLimit = -10000;
            }
            else if (mCalParameter == E_CAL_PARAMETER.CURRENT)
            {
                dUpperLimit = 30;
                dLowerLimit = -10;
            }

            // The buttons exist only after this call, so their images are assigned afterwards.
            InitializeComponent();

            bcRetry.DkPB1Image = DPI.View.DMainView.mLoadImages.GetRetry();
            bcBack.DkPB1Image = DPI.View.DMainView.mLoadImages.GetEscape2();


        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the three button handlers and the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ANOPCorrection));
            this.bcMeasure = new DPI.Controls.Buttons.bcDataEntry();
            this.bcRetry = new DPI.Controls.Buttons.bcBase();
            this.bcBack = new DPI.Controls.Buttons.bcBase();
            this.textBoxMsg = new System.Windows.Forms.TextBox();
            this.labelTitle = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // bcMeasure
            // 
            this.bcMeasure.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
            this.bcMeasure.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.MAIN_READING;
            this.bcMeasure.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcMeasure.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 60F, System.Drawing.FontStyle.Bold);
            this.bcMeasure.DkL1Location = new System.Drawing.Point(4, 16);
            this.bcMeasure.DkL1Size = new System.Drawing.Size(384, 90);
            this.bcMeasure.DkL1Text = "";
            this.bcMeasure.DkL1TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.bcMeasure.DkL1Visible = true;
            this.bcMeasure.DkL2Color = System.Drawing.SystemColors.ControlText;
            this.bcMeasure.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold);
            this.bcMeasure.DkL2Location = new System.Drawing.Point(6, 6);
            this.bcMeasure.DkL2Size = new System.Drawing.Size(358, 30);
            this.bcMeasure.DkL2Text = "";
            this.bcMeasure.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcMeasure.DkL2Visible = true;
            this.bcMeasure.DkL3Color = System.Drawing.SystemColors.ControlText;
            this.bcMeasure.DkL3Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcMeasure.DkL3Location = new System.Drawing.Point(132, 74);
            this.bcMeasure.DkL3Size = new System.Drawing.Size(114, 39);
            this.bcMeasure.DkL3Text = "";
            this.bcMeasure.DkL3TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcMeasure.DkL3Visible = true;
            this.bcMeasure.DkL4Color = System.Drawing.SystemColors.ControlText;
            this.bcMeasure.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcMeasure.DkL4Location = new System.Drawing.Point(139, 35);
            this.bcMeasure.DkL4Size = new System.Drawing.Size(114, 39);
            this.bcMeasure.DkL4Text = "";
            this.bcMeasure.DkL4TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcMeasure.DkL4Visible = true;
            this.bcMeasure.DkPB1Image = null;
            this.bcMeasure.DkPB1Location = new System.Drawing.Point(364, 6);
            this.bcMeasure.DkPB1Size = new System.Drawing.Size(26, 26);
            this.bcMeasure.DkPB1Visible = true;
            this.bcMeasure.DkPBGreyImage = null;
            this.bcMeasure.DkPBGreyLocation = new System.Drawing.Point(364, 6);
            this.bcMeasure.DkPBGreySize = new System.Drawing.Size(26, 26);
            this.bcMeasure.DkPBGreyVisible = true;
            this.bcMeasure.DKWindowID = DPI.View.E_DISPLAY_AREA.MAIN;
            this.bcMeasure.Location = new System.Drawing.Point(0, 32);
            this.bcMeasure.Name = "bcMeasure";
            this.bcMeasure.Size = new System.Drawing.Size(396, 111);
            this.bcMeasure.TabIndex = 115;
            this.bcMeasure.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.bcMeasure_ClickedItem);
            // 
            // bcRetry
            // 
            this.bcRetry.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
            this.bcRetry.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.NUMERAL_WITH_ICON;
            this.bcRetry.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcRetry.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcRetry.DkL1Location = new System.Drawing.Point(6, 26);
            this.bcRetry.DkL1Size = new System.Drawing.Size(62, 26);
            this.bcRetry.DkL1Text = "More...";
            this.bcRetry.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcRetry.DkL1Visible = false;
            this.bcRetry.DkL2Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.bcRetry.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcRetry.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcRetry.DkL2Size = new System.Drawing.Size(114, 39);
            this.bcRetry.DkL2Text = "";
            this.bcRetry.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcRetry.DkL2Visible = false;
            this.bcRetry.DkL3Color = System.Drawing.SystemColors.ControlText;
            this.bcRetry.DkL3Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcRetry.DkL3Location = new System.Drawing.Point(132, 74);
            this.bcRetry.DkL3Size = new System.Drawing.Size(114, 39);
            this.bcRetry.DkL3Text = "";
            this.bcRetry.DkL3TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcRetry.DkL3Visible = true;
            this.bcRetry.DkL4Color = System.Drawing.SystemColors.ControlText;
            this.bcRetry.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcRetry.DkL4Location = new System.Drawing.Point(139, 35);
            this.bcRetry.DkL4Size = new System.Drawing.Size(114, 39);
            this.bcRetry.DkL4Text = "";
            this.bcRetry.DkL4TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcRetry.DkL4Visible = true;
            this.bcRetry.DkPB1Image = null;
            this.bcRetry.DkPB1Location = new System.Drawing.Point(6, 6);
            this.bcRetry.DkPB1Size = new System.Drawing.Size(62, 62);
            this.bcRetry.DkPB1Visible = true;
            this.bcRetry.DkPBGreyImage = null;
            this.bcRetry.DkPBGreyLocation = new System.Drawing.Point(6, 6);
            this.bcRetry.DkPBGreySize = new System.Drawing.Size(62, 62);
            this.bcRetry.DkPBGreyVisible = false;
            this.bcRetry.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
            this.bcRetry.Location = new System.Drawing.Point(403, 116);
            this.bcRetry.Name = "bcRetry";
            this.bcRetry.Size = new System.Drawing.Size(74, 74);
            this.bcRetry.TabIndex = 114;
            this.bcRetry.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.bcRetry_ClickedItem);
            // 
            // bcBack
            // 
            this.bcBack.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
            this.bcBack.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.NUMERAL_WITH_ICON;
            this.bcBack.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcBack.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcBack.DkL1Location = new System.Drawing.Point(6, 26);
            this.bcBack.DkL1Size = new System.Drawing.Size(62, 26);
            this.bcBack.DkL1Text = "More...";
            this.bcBack.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcBack.DkL1Visible = false;
            this.bcBack.DkL2Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.bcBack.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcBack.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcBack.DkL2Size = new System.Drawing.Size(114, 39);
            this.bcBack.DkL2Text = "";
            this.bcBack.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcBack.DkL2Visible = false;
            this.bcBack.DkL3Color = System.Drawing.SystemColors.ControlText;
            this.bcBack.DkL3Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcBack.DkL3Location = new System.Drawing.Point(132, 74);
            this.bcBack.DkL3Size = new System.Drawing.Size(114, 39);
            this.bcBack.DkL3Text = "";
            this.bcBack.DkL3TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcBack.DkL3Visible = true;
            this.bcBack.DkL4Color = System.Drawing.SystemColors.ControlText;
            this.bcBack.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcBack.DkL4Location = new System.Drawing.Point(139, 35);
            this.bcBack.DkL4Size = new System.Drawing.Size(114, 39);
            this.bcBack.DkL4Text = "";
            this.bcBack.DkL4TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcBack.DkL4Visible = true;
            this.bcBack.DkPB1Image = null;
            this.bcBack.DkPB1Location = new System.Drawing.Point(6, 6);
            this.bcBack.DkPB1Size = new System.Drawing.Size(62, 62);
            this.bcBack.DkPB1Visible = true;
            this.bcBack.DkPBGreyImage = null;
            this.bcBack.DkPBGreyLocation = new System.Drawing.Point(6, 6);
            this.bcBack.DkPBGreySize = new System.Drawing.Size(62, 62);
            this.bcBack.DkPBGreyVisible = false;
            this.bcBack.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
            this.bcBack.Location = new System.Drawing.Point(403, 195);
            this.bcBack.Name = "bcBack";
            this.bcBack.Size = new System.Drawing.Size(74, 74);
            this.bcBack.TabIndex = 113;
            this.bcBack.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.bcBack_ClickedItem);
            // 
            // textBoxMsg
            // 
            this.textBoxMsg.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.textBoxMsg.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.textBoxMsg.Location = new System.Drawing.Point(0, 143);
            this.textBoxMsg.Multiline = true;
            this.textBoxMsg.Name = "textBoxMsg";
            this.textBoxMsg.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxMsg.Size = new System.Drawing.Size(396, 126);
            this.textBoxMsg.TabIndex = 112;
            this.textBoxMsg.TabStop = false;
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Regular);
            this.labelTitle.Location = new System.Drawing.Point(0, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(480, 32);
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ANOPCorrection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
            this.ClientSize = new System.Drawing.Size(480, 272);
            this.Controls.Add(this.bcMeasure);
            this.Controls.Add(this.bcRetry);
            this.Controls.Add(this.bcBack);
            this.Controls.Add(this.textBoxMsg);
            this.Controls.Add(this.labelTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ANOPCorrection";
            this.Load += new System.EventHandler(this.SensorCorrection_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Shared by the accept path (EXIT) and the confirmed abort path.
        /// </summary>
        public override void DoClose()
        {
            Program.GetAnalogueOP(device_index).Initialise();

            // Waits until no other code holds bLockUpdates, pumping messages so that holder can
            // finish. It then holds the flag itself while the view reference is cleared and the
            // form closed.
            do
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            } while (DPI.View.DMainView.bLockUpdates);

            DPI.View.DMainView.bLockUpdates = true;
            Program.mMainView.mANOPCorrection = null;
            this.Close();


            DPI.View.DMainView.bLockUpdates = false;

        }


        /// <summary>
        /// Runs after the constructor has set mCalParameter and mRange, which the title, units and
        /// first step depend on.
        /// </summary>
        private void SensorCorrection_Load(object sender, EventArgs e)
        {
            // Display legend at upper edge of GUI.  
            // Show the output description and type of calibration, including requested calibration range
            labelTitle.Text = Program.GetAnalogueOP(device_index).GetDescription()
                             + " "
                             + (string)CurrentLanguageTable["ID_CALIBRATING"]
                             + " "
                             + mRange;

            if (mCalParameter == E_CAL_PARAMETER.VOLTAGE)
            {
                this.sUnits = (string)CurrentLanguageTable["ID_MV"];
            }
            else if (mCalParameter == E_CAL_PARAMETER.CURRENT)
            {
                this.sUnits = (string)CurrentLanguageTable["ID_MA"];
            }

            bcMeasure.DkL2Text = Program.GetAnalogueOP(device_index).GetDescription() + " " + this.sUnits;

            // Initialise Strategy With Apply:       
            if ((int)mCalParameter == (int)E_CAL_PARAMETER.PRESSURE)
            {
                mStrategy = E_CAL_STRATEGY.APPLY_NEG;
            }
            else
            {
                mStrategy = E_CAL_STRATEGY.APPLY_ZERO;
            }

            UpdateTextBox();

            // Closes the wait box opened in the constructor.
            Program.mMessageBoxControl.CancelMessageBox();

        }

        /// <summary>
        /// For CURRENT the presses go APPLY_ZERO, EDIT_AND_KEEP_ZERO, APPLY_POS, EDIT_AND_KEEP_POS,
        /// COMPLETE, then EXIT, which commits and closes.
        /// </summary>
        private void bcMeasure_ClickedItem(object sender, EventArgs e)
        {
            mStrategy = mStrategy + 1;
            UpdateTextBox();
        }


        /// <summary>
        /// Performs the action for the current mStrategy and then shows the message that step
        /// built.
        /// </summary>
        private void UpdateTextBox()
        {
            switch (mStrategy)
            {
                case E_CAL_STRATEGY.APPLY_NEG:
                    Program.mCAN.AN_OP_OutputCalPointValue(Program.GetAnalogueOP(device_index).CANAddress, 0, 5);
                    bcMeasure.DkL1Text = sDefault;
                    this.Apply("ID_RECORD_THE_CALIBRATION_POINT");
                    break;
                case E_CAL_STRATEGY.EDIT_AND_KEEP_NEG:
                    this.EditAndKeep(0, "ID_KEEP_THIS_CAL_POINT_1");
                    break;
                case E_CAL_STRATEGY.APPLY_ZERO:
                    // Drives the card to the low point, then suggests 500.0 for voltage or 1.000
                    // for current as the expected reading.
                    Program.mCAN.AN_OP_OutputCalPointValue(Program.GetAnalogueOP(device_index).CANAddress, 0, 5);
                    if (mCalParameter == E_CAL_PARAMETER.VOLTAGE) sDefault = "500.0";
                    else if (mCalParameter == E_CAL_PARAMETER.CURRENT) sDefault = "1.000";
                    bcMeasure.DkL1Text = sDefault;
                    this.Apply("ID_RECORD_THE_CALIBRATION_POINT");
                    break;
                case E_CAL_STRATEGY.EDIT_AND_KEEP_ZERO:
                    this.EditAndKeep(1, "ID_KEEP_THIS_CAL_POINT_1");
                    break;
                case E_CAL_STRATEGY.APPLY_POS:
                    // Drives the card to the high point with the arguments shown; the suggested
                    // reading becomes 9500.0 or 19.000.
                    Program.mCAN.AN_OP_OutputCalPointValue(Program.GetAnalogueOP(device_index).CANAddress, 1, 95);
                    if (mCalParameter == E_CAL_PARAMETER.VOLTAGE) sDefault = "9500.0";
                    else if (mCalParameter == E_CAL_PARAMETER.CURRENT) sDefault = "19.000";
                    bcMeasure.DkL1Text = sDefault;
                    this.Apply("ID_RECORD_THE_CALIBRATION_POINT");
                    break;
                case E_CAL_STRATEGY.EDIT_AND_KEEP_POS:
                    this.EditAndKeep(2, "ID_KEEP_THIS_CAL_POINT_2");
                    break;
                case E_CAL_STRATEGY.COMPLETE:
                    // Nothing is sent to the card at this step; only the next press, reaching
                    // EXIT, commits the calibration.
                    bcRetry.Visible = false;

                    this.sTextBox = (string)CurrentLanguageTable["ID_CALIBRATION_COMPLETE"] + "\r\n" +
                                    (string)CurrentLanguageTable["ID_PRESS_OK_TO_ACCEPT_"] + "\r\n" +
                                    (string)CurrentLanguageTable["ID_EXIT_T0_REJECT__"];
                    break;
                case E_CAL_STRATEGY.EXIT:
                    // Accept is sent first, then the date is stamped, and only then does the view
                    // close.
                    Program.mCAN.AN_OP_CalAbortAccept(Program.GetAnalogueOP(device_index).CANAddress, CANReadWrite.WRITE, ACCEPT);

                    Instrument.SYSTEMTIME now = new Instrument.SYSTEMTIME();
                    Program.MyInstrument.GetNow(ref now);

                    // Each SYSTEMTIME field is cast to byte. All fit, as GetNow gives the year as
                    // two digits (24 for 2024).
                    Program.mCAN.Caldate(Program.GetAnalogueOP(device_index).CANAddress, CANReadWrite.WRITE, Program.GetAnalogueOP(device_index).CalChannel, 0,
                        (byte)now.wDay, (byte)now.wMonth, (byte)now.wYear, (byte)now.wHour, (byte)now.wMinute, (byte)now.wSecond);

                    bcRetry.Visible = false;
                    DoClose();
                    break;
            }

            // Skipped at EXIT because DoClose has already closed the form.
            if (mStrategy != E_CAL_STRATEGY.EXIT) textBoxMsg.Text = this.sTextBox;

        }

        /// <summary>
        /// Hides Retry while a point is being driven and builds the prompt from the given language
        /// key.
        /// </summary>
        private void Apply(string s)
        {
            bcRetry.Visible = false;
            this.sTextBox = (string)CurrentLanguageTable[s] + "\r\n" +
                            (string)CurrentLanguageTable["ID_NOTE_APPLIED_VALUE"] + "\r\n" +
                            (string)CurrentLanguageTable["ID_ACCEPT_WHEN_MEASURED_VALUE_IS_STABLE"];
        }

        /// <summary>
        /// Asks for the measured value, with bcMeasure's text as the start value. For example, for
        /// voltage at the zero point, Cancel turns "500.0" into 500. That value is formatted with 1
        /// decimal place, shown, and sent to the card.
        /// </summary>
        private void EditAndKeep(byte CalPointIndex, string s)
        {
            int iDP = 1;
            DialogResult DR = Program.mMainView.mNumberEntry.Show(DPI.Utilities.NumberEntry.E_EntryMode.DOUBLE,
                                                                       (string)CurrentLanguageTable["ID_EDIT_IF_REQUIRED"],
                                                                       bcMeasure.DkL1Text,
                                                                       this.sUnits,
                                                                       dUpperLimit,
                                                                       dLowerLimit,
                                                                       8,
                                                                       iDP,
                                                                       Instrument.E_PIN.NULL);

            double CalPoint = 0;
            // Any result other than OK or Cancel leaves CalPoint at 0, and that 0 is still shown
            // and sent below.
            if (DR == DialogResult.OK)
            {
                CalPoint = Program.mMainView.mNumberEntry.GetResultDouble();
            }
            else if (DR == DialogResult.Cancel)
            {
                CalPoint = Instrument.DInstrument.ToDouble(bcMeasure.DkL1Text);
            }

            // Display decimals: 1 for voltage and 3 for current; any other parameter gets 0.
            int iDps = 0;
            if (mCalParameter == E_CAL_PARAMETER.VOLTAGE)
            {
                iDps = 1;
            }
            else if (mCalParameter == E_CAL_PARAMETER.CURRENT)
            {
                iDps = 3;
            }

            bcMeasure.DkL1Text = CalPoint.ToString(Program.MyInstrument.FormatSpec(iDps));
            // Sends the confirmed value for the point being driven, then offers Retry to redo that
            // point.
            Program.mCAN.AN_OP_CalPointValue(Program.GetAnalogueOP(device_index).CANAddress, CalPoint);
            bcRetry.Visible = true;
            this.sTextBox = (string)CurrentLanguageTable[s] + "\r\n" +
                                 (string)CurrentLanguageTable["ID_ACCEPT_TO_CONTINUE"] + "\r\n" +
                                 (string)CurrentLanguageTable["ID_PRESS_RETRY_TO_RECALIBRATE"];
        }

        /// <summary>
        /// Exit needs confirmation; the answer arrives in ReplyCloseYesOrNo.
        /// </summary>
        private void bcBack_ClickedItem(object sender, EventArgs e)
        {

            MessageBoxArgs myMsgBoxArgs = new MessageBoxArgs(
                               "ID_CALIBRATION_NOT_COMPLETE",
                               "ID_ARE_YOU_SURE__EXIT_CALIBRATION",
                               MessageBoxExButtons.YesNo,
                               MessageBoxExIcon.Question,
                               0,
                               TimeoutResult.Timeout,
                               new ResponseDelegate(ReplyCloseYesOrNo),
                               true);

            Program.mMessageBoxControl.OnEventMessageBox(myMsgBoxArgs);
        }

        /// <summary>
        /// The reply is matched against the localized Yes text, so any other reply leaves
        /// calibration running.
        /// </summary>
        private void ReplyCloseYesOrNo(string reply)
        {
            if (reply == (string)CurrentLanguageTable["ID_BUTTON_YES"])
            {
                Program.mCAN.AN_OP_CalAbortAccept(Program.GetAnalogueOP(device_index).CANAddress, CANReadWrite.WRITE, ABORT);
                DoClose();
            }
        }

        /// <summary>
        /// Moves back to the apply step of the current point and reruns it. From COMPLETE or EXIT
        /// it returns to the high point, so that point is driven again.
        /// </summary>
        private void bcRetry_ClickedItem(object sender, EventArgs e)
        {
            switch (mStrategy)
            {
                case E_CAL_STRATEGY.APPLY_NEG:
                case E_CAL_STRATEGY.EDIT_AND_KEEP_NEG:
                    this.mStrategy = E_CAL_STRATEGY.APPLY_NEG;
                    break;
                case E_CAL_STRATEGY.APPLY_ZERO:
                case E_CAL_STRATEGY.EDIT_AND_KEEP_ZERO:
                    this.mStrategy = E_CAL_STRATEGY.APPLY_ZERO;
                    break;
                case E_CAL_STRATEGY.APPLY_POS:
                case E_CAL_STRATEGY.EDIT_AND_KEEP_POS:
                    this.mStrategy = E_CAL_STRATEGY.APPLY_POS;
                    break;
                case E_CAL_STRATEGY.COMPLETE:
                case E_CAL_STRATEGY.EXIT:
                    this.mStrategy = E_CAL_STRATEGY.APPLY_POS;
                    break;
            }
            UpdateTextBox();
        }

    }
}
