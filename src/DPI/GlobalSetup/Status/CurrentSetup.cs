/*
 * Shows a borderless status screen that reports the current setup. The constructor builds the
 * controls and then sets the back button's icon. On Load, the high and low alarm labels are filled
 * in from the instrument for its current range. The back button closes the screen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DPI.View;

namespace DPI.GlobalSetup.Status
{
    public class CurrentSetup : DView
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label MenuLabel;
        private Controls.Buttons.bcBase bcBack;
        private Label l2;
        private Label l1;
        private Label lPU;
        private Label lLowAlarm;
        private Label lHighAlarm;
        private Label lInLimits;
        private Label lZero;
        private Label lSlewRate;

        public CurrentSetup()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which sets DkPB1Image to null.
            bcBack.DkPB1Image = DMainView.mLoadImages.GetEscape2();
        }

        private void BackButton_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Only the two alarm labels get text here. Each alarm shows its pressure and units when
        /// enabled, or just the disabled text when its condition is 0.
        /// </summary>
        private void CurrentSetup_Load(object sender, System.EventArgs e)
        {
            string pu = Program.MyInstrument.mPressureUnits.GetUnitsString();
            string pct = (string)CurrentLanguageTable["ID_PERCENTAGE"];
            string pCnt = (string)CurrentLanguageTable["ID_PER_SEC"];

            int sev;
            double val = 0.0;
            string valueStr = "";
            string enaStr = "";

            val = 0.0;

            sev = 0;
            // A condition of 0 means disabled, and any other value counts as enabled.
            sev = Program.MyInstrument.GetHighAlarmCondition(Program.MyInstrument.GetRange());

            if (sev == 0)
            {
                enaStr = (string)CurrentLanguageTable["ID_DISABLED"];
                lHighAlarm.Text = (string)CurrentLanguageTable["ID_HIGH_ALARM"] + ":  " + enaStr;
            }
            else
            {
                enaStr = (string)CurrentLanguageTable["ID_ENABLED"];
                val = Program.MyInstrument.GetHighAlarmPressure(Program.MyInstrument.GetRange());
                // The value is formatted with the instrument's FormatSpec, so it shows the same
                // number of digits as the instrument uses elsewhere.
                valueStr = val.ToString(Program.MyInstrument.FormatSpec());
                lHighAlarm.Text = (string)CurrentLanguageTable["ID_HIGH_ALARM"] + ":  " + valueStr + pu + ", " + enaStr;
            }

            valueStr = "";

            val = 0.0;

            sev = 0;
            sev = Program.MyInstrument.GetLowAlarmCondition(Program.MyInstrument.GetRange());

            if (sev == 0)
            {
                enaStr = (string)CurrentLanguageTable["ID_DISABLED"];
                lLowAlarm.Text = (string)CurrentLanguageTable["ID_LOW_ALARM"] + ":  " + enaStr;
            }
            else
            {
                enaStr = (string)CurrentLanguageTable["ID_ENABLED"];
                val = Program.MyInstrument.GetLowAlarmPressure(Program.MyInstrument.GetRange());
                valueStr = val.ToString(Program.MyInstrument.FormatSpec());
                lLowAlarm.Text = (string)CurrentLanguageTable["ID_LOW_ALARM"] + ":  " + valueStr + " " + pu + ", " + enaStr;
            }
        }

        /// <summary>
        /// Releases the designer's component container before the base class disposes the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CurrentSetup));
            this.MenuLabel = new System.Windows.Forms.Label();
            this.bcBack = new DPI.Controls.Buttons.bcBase();
            this.l2 = new System.Windows.Forms.Label();
            this.l1 = new System.Windows.Forms.Label();
            this.lPU = new System.Windows.Forms.Label();
            this.lLowAlarm = new System.Windows.Forms.Label();
            this.lHighAlarm = new System.Windows.Forms.Label();
            this.lInLimits = new System.Windows.Forms.Label();
            this.lZero = new System.Windows.Forms.Label();
            this.lSlewRate = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // MenuLabel
            // 
            this.MenuLabel.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Regular);
            this.MenuLabel.Location = new System.Drawing.Point(0, 0);
            this.MenuLabel.Name = "MenuLabel";
            this.MenuLabel.Size = new System.Drawing.Size(480, 32);
            this.MenuLabel.Tag = "ID_CURRENT_SETUP";
            this.MenuLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // bcBack
            // 
            this.bcBack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.bcBack.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.NUMERAL_WITH_ICON;
            this.bcBack.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcBack.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcBack.DkL1Location = new System.Drawing.Point(6, 26);
            this.bcBack.DkL1Size = new System.Drawing.Size(62, 26);
            this.bcBack.DkL1Text = "More...";
            this.bcBack.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcBack.DkL1Visible = false;
            this.bcBack.DkL2Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.bcBack.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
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
            this.bcBack.TabIndex = 104;
            this.bcBack.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.BackButton_Click);
            // 
            // l2
            // 
            this.l2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.l2.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.l2.Location = new System.Drawing.Point(8, 244);
            this.l2.Name = "l2";
            this.l2.Size = new System.Drawing.Size(389, 24);
            this.l2.Visible = false;
            // 
            // l1
            // 
            this.l1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.l1.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.l1.Location = new System.Drawing.Point(8, 215);
            this.l1.Name = "l1";
            this.l1.Size = new System.Drawing.Size(389, 24);
            this.l1.Visible = false;
            // 
            // lPU
            // 
            this.lPU.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.lPU.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.lPU.Location = new System.Drawing.Point(8, 186);
            this.lPU.Name = "lPU";
            this.lPU.Size = new System.Drawing.Size(389, 24);
            // 
            // lLowAlarm
            // 
            this.lLowAlarm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.lLowAlarm.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.lLowAlarm.Location = new System.Drawing.Point(8, 128);
            this.lLowAlarm.Name = "lLowAlarm";
            this.lLowAlarm.Size = new System.Drawing.Size(389, 24);
            // 
            // lHighAlarm
            // 
            this.lHighAlarm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.lHighAlarm.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.lHighAlarm.Location = new System.Drawing.Point(8, 99);
            this.lHighAlarm.Name = "lHighAlarm";
            this.lHighAlarm.Size = new System.Drawing.Size(389, 24);
            // 
            // lInLimits
            // 
            this.lInLimits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.lInLimits.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.lInLimits.Location = new System.Drawing.Point(8, 70);
            this.lInLimits.Name = "lInLimits";
            this.lInLimits.Size = new System.Drawing.Size(389, 24);
            // 
            // lZero
            // 
            this.lZero.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.lZero.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.lZero.Location = new System.Drawing.Point(8, 41);
            this.lZero.Name = "lZero";
            this.lZero.Size = new System.Drawing.Size(389, 24);
            // 
            // lSlewRate
            // 
            this.lSlewRate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.lSlewRate.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.lSlewRate.Location = new System.Drawing.Point(8, 157);
            this.lSlewRate.Name = "lSlewRate";
            this.lSlewRate.Size = new System.Drawing.Size(464, 24);
            // 
            // CurrentSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(480, 272);
            this.Controls.Add(this.l2);
            this.Controls.Add(this.l1);
            this.Controls.Add(this.lSlewRate);
            this.Controls.Add(this.lPU);
            this.Controls.Add(this.lLowAlarm);
            this.Controls.Add(this.lHighAlarm);
            this.Controls.Add(this.lInLimits);
            this.Controls.Add(this.lZero);
            this.Controls.Add(this.bcBack);
            this.Controls.Add(this.MenuLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CurrentSetup";
            this.Load += new System.EventHandler(this.CurrentSetup_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
