/*
 * Drives an analogue output to a user-chosen value for verification and hands the device back when
 * the page closes. The constructor stops the device's pressure updates and sends an output
 * command. It then picks entry limits for voltage or current and writes a starting value over CAN.
 * The Load handler shows that same starting value with its units, so the display matches the
 * output already set. Each press of the reading button asks for a value, shows it and writes it to
 * the output. DoClose clears the main view's reference under the shared update lock, then calls
 * the device's Initialise.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using DPI.View;
using Instrument;
using DPI.Utilities;
using DPI.Controls;

namespace DPI.GlobalSetup.Calibration.UserCalibration
{
    public class ANOPVerification : DPI.View.DView
    {
        #region " Standard Form Fields "
        private System.ComponentModel.IContainer components;
        private DPI.Controls.Buttons.bcDataEntry bcMeasure;
        private DPI.Controls.Buttons.bcBase bcBack;
        private System.Windows.Forms.TextBox textBoxMsg;
        private System.Windows.Forms.Label labelTitle;
        #endregion

        #region " Member classes "

        #endregion

        #region " Parameters "
        private double dUpperLimit;
        private double dLowerLimit;
        private byte mCalChannel;
        private int mDeviceIndex;
        private string mRange;
        private string sTextBox;
        /// <summary>
        /// Selects voltage or current for the limits, units, decimals and channel byte used on each
        /// output write.
        /// </summary>
        private ANOPCorrection.E_CAL_PARAMETER mCalParameter;
        private string sUnits;
        private string sDefault = "";
        #endregion

        #region " Data "

        #endregion

        #region " Dispose "
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region " Windows Form Designer generated code "
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ANOPVerification));
            this.bcMeasure = new DPI.Controls.Buttons.bcDataEntry();
            this.bcBack = new DPI.Controls.Buttons.bcBase();
            this.textBoxMsg = new System.Windows.Forms.TextBox();
            this.labelTitle = new System.Windows.Forms.Label();
            this.SuspendLayout();

            // 
            // Child Controls
            //

            // bcMeasure
            // 
            this.bcMeasure.BackColor = System.Drawing.Color.FromArgb((( System.Byte )(( System.Byte )198)), (( System.Byte )(( System.Byte )222)), (( System.Byte )(( System.Byte )255)));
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
            this.bcMeasure.TabIndex = 119;
            this.bcMeasure.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.bcMeasure_ClickedItem);
            // 
            // bcBack
            // 
            this.bcBack.BackColor = System.Drawing.Color.FromArgb((( System.Byte )(( System.Byte )198)), (( System.Byte )(( System.Byte )222)), (( System.Byte )(( System.Byte )255)));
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
            this.bcBack.TabIndex = 118;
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
            this.textBoxMsg.TabIndex = 117;
            this.textBoxMsg.TabStop = false;
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Regular);
            this.labelTitle.Location = new System.Drawing.Point(0, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(480, 32);
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb((( System.Byte )(( System.Byte )198)), (( System.Byte )(( System.Byte )222)), (( System.Byte )(( System.Byte )255)));
            this.ClientSize = new System.Drawing.Size(480, 272);

            //Child Controls
            this.Controls.Add(this.bcMeasure);
            this.Controls.Add(this.bcBack);
            this.Controls.Add(this.textBoxMsg);
            this.Controls.Add(this.labelTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ANOPVerification";
            this.Load += new System.EventHandler(this.ANOPVerification_Load);
            this.ResumeLayout(false);

        }
        #endregion

        #region " Verification Entry Constructor "


        public ANOPVerification(int iDeviceIndex, int iCalChannel, string sRange, ANOPCorrection.E_CAL_PARAMETER CalParameter):base()
        {

            InitializeComponent();
            this.bcBack.DkPB1Image = DPI.View.DMainView.mLoadImages.GetEscape2();

            this.mDeviceIndex = iDeviceIndex;
            this.mCalChannel =(byte) iCalChannel;
            this.mRange = sRange;
            this.mCalParameter = CalParameter;

            // Pressure updates are stopped before any output is written; DoClose later calls
            // Initialise on the same device.
            Program.GetAnalogueOP(mDeviceIndex).StopPressureUpdates();
            Program.mCAN.AN_OP_OutputOffOn(Program.GetAnalogueOP(mDeviceIndex).CANAddress, CANReadWrite.WRITE,0);


            // A parameter other than VOLTAGE or CURRENT leaves both limits and the start value at
            // 0.
            double dNewValue = 0;
            if (mCalParameter == ANOPCorrection.E_CAL_PARAMETER.VOLTAGE)
            {

                dUpperLimit = 11000;
                dLowerLimit = -5500;
                dNewValue = 5000;
            }
            else if (mCalParameter == ANOPCorrection.E_CAL_PARAMETER.CURRENT)
            {
                dUpperLimit = 22;
                dLowerLimit = 0;
                dNewValue = 10;
            }

            // The channel byte is the enum value minus one, cast to a byte; each later write uses
            // the same expression.
            Program.mCAN.AN_OP_SetOutput(Program.GetAnalogueOP(mDeviceIndex).CANAddress, CANReadWrite.WRITE,(byte)(mCalParameter-1), dNewValue);

        }

        #endregion
        #region " Events "
        private void bcMeasure_ClickedItem(object sender, System.EventArgs e)
        {
            int iCoord = 1;
            DialogResult result = DialogResult.Cancel;
            double dValue = 0;

            // The entry is bounded by dUpperLimit and dLowerLimit and starts from the value on
            // screen.
            result = Program.mMainView.mNumberEntry.Show(NumberEntry.E_EntryMode.DOUBLE, (string)CurrentLanguageTable["ID_ENTER_REQUIRED_VALUE"], this.bcMeasure.DkL1Text, sUnits, dUpperLimit, dLowerLimit, 8, iCoord, E_PIN.NULL);

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                dValue = Program.mMainView.mNumberEntry.GetResultDouble();
            }
            else if (result == System.Windows.Forms.DialogResult.Cancel)
            {
                // On Cancel the displayed value is parsed back, so the unchanged value is written
                // to the output again.
                dValue = DInstrument.ToDouble(this.bcMeasure.DkL1Text);

            }
            int iDecimals = 0;

            if (mCalParameter == ANOPCorrection.E_CAL_PARAMETER.VOLTAGE)
            {
                iDecimals = 1;
            }
            else if (mCalParameter == ANOPCorrection.E_CAL_PARAMETER.CURRENT)
            {
                iDecimals = 3;
            }

            // Voltage is shown with 1 decimal and current with 3, matching the defaults set in
            // Load; for example, a current entered as 12.5 shows as 12.500.
            this.bcMeasure.DkL1Text = dValue.ToString(Program.MyInstrument.FormatSpec(iDecimals));
            Program.mCAN.AN_OP_SetOutput(Program.GetAnalogueOP(mDeviceIndex).CANAddress, CANReadWrite.WRITE,(byte)(mCalParameter-1), dValue);
        }

        private void bcBack_ClickedItem(object sender, System.EventArgs e)
        {
          DoClose();
        }
        #endregion

        #region " Form Load / UpDates "

        private void ANOPVerification_Load(object sender, System.EventArgs e)
        {
            this.labelTitle.Text = CurrentLanguageTable["ID_VERIFYING"] +" "+mRange;


            if (mCalParameter == ANOPCorrection.E_CAL_PARAMETER.VOLTAGE)
            {
                sUnits = (string)CurrentLanguageTable["ID_MV"];
                // These defaults are the text forms of the start values the constructor writes,
                // 5000 and 10.
                sDefault = "5000.0";
            }
            else if (mCalParameter == ANOPCorrection.E_CAL_PARAMETER.CURRENT)
            {
                sUnits = (string)CurrentLanguageTable["ID_MA"];
                sDefault = "10.000";
            }

            this.bcMeasure.DkL1Text = sDefault;
            this.bcMeasure.DkL2Text = CurrentLanguageTable["ID_ANALOGUE_OUTPUT"]+" "+ sUnits;


            sTextBox = (string)CurrentLanguageTable["ID_PRESS_ACCEPT_TO_ENTER_REQUIRED_"];
            this.textBoxMsg.Text = this.sTextBox;


        }
        #endregion

        
        #region " ClickedItem Click - default behaviour "
        public override void DoClose()
        {
            do
            {
                // Pumps pending UI messages and sleeps 10 ms per pass until no other code holds
                // bLockUpdates.
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(10);
            }
            while (DMainView.bLockUpdates);
            // The lock is held only while the main view's reference to this page is cleared.
            DMainView.bLockUpdates = true;

            Program.mMainView.mANOPVerification = null;
            DMainView.bLockUpdates = false;

            Program.GetAnalogueOP(mDeviceIndex).Initialise();
            Close();

        }
        #endregion
    }
}
