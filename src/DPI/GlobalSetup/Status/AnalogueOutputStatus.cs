/*
 * Shows a read-only status page for one analogue output device chosen by index. The Load handler
 * fills all of the content. It sets the title and serial number from the device, and the output's
 * bottom and top span values labelled by the active output range. It also shows the update rate
 * and two calibration dates. The range index selects the label wording, and index 0 means the
 * output is off. The back button only closes the form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DPI.View;
using DPI.Utilities;
using Instrument;
using DPI.Controls.Buttons;

namespace DPI.GlobalSetup.Status
{
    public class AnalogueOutputStatus : DPI.View.DView
    {
        private System.ComponentModel.IContainer components;
        private DPI.Controls.Buttons.bcBase bcBack;
        private System.Windows.Forms.Label l2;
        private System.Windows.Forms.Label lSerialNumber;
        private System.Windows.Forms.Label l1;
        private System.Windows.Forms.Label MenuLabel;
        private System.Windows.Forms.Label l3;
        private System.Windows.Forms.Label l4;
        private System.Windows.Forms.Label l5;
        /// <summary>
        /// Index passed to Program.GetAnalogueOP and to the MyInstrument AO getters for every value
        /// shown.
        /// </summary>
        private int device_index;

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

        #region " Parameters "


        #endregion

        #region " Data "

        #endregion

        #region " Windows Form Designer generated code "
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalogueOutputStatus));
            this.bcBack = new DPI.Controls.Buttons.bcBase();
            this.l2 = new System.Windows.Forms.Label();
            this.lSerialNumber = new System.Windows.Forms.Label();
            this.l1 = new System.Windows.Forms.Label();
            this.MenuLabel = new System.Windows.Forms.Label();
            this.l3 = new System.Windows.Forms.Label();
            this.l4 = new Label();
            this.l5 = new Label();
            this.SuspendLayout();

            // 
            // Child Controls
            //

            // bcBack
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
            this.bcBack.DkL5Color = System.Drawing.SystemColors.ControlText;
            this.bcBack.DkL5Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcBack.DkL5Location = new System.Drawing.Point(139, 74);
            this.bcBack.DkL5Size = new System.Drawing.Size(114, 39);
            this.bcBack.DkL5Text = "";
            this.bcBack.DkL5TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcBack.DkL5Visible = true;
            this.bcBack.DkPB1Image = null;
            this.bcBack.DkPB1Location = new System.Drawing.Point(6, 6);
            this.bcBack.DkPB1Size = new System.Drawing.Size(62, 62);
            this.bcBack.DkPB1Visible = true;
            this.bcBack.DkPB2Image = null;
            this.bcBack.DkPB2Location = new System.Drawing.Point(190, 12);
            this.bcBack.DkPB2Size = new System.Drawing.Size(0, 0);
            this.bcBack.DkPB2Visible = true;
            this.bcBack.DkPB3Image = null;
            this.bcBack.DkPB3Location = new System.Drawing.Point(158, 12);
            this.bcBack.DkPB3Size = new System.Drawing.Size(0, 0);
            this.bcBack.DkPB3Visible = true;
            this.bcBack.DkPBGreyImage = null;
            this.bcBack.DkPBGreyLocation = new System.Drawing.Point(6, 6);
            this.bcBack.DkPBGreySize = new System.Drawing.Size(62, 62);
            this.bcBack.DkPBGreyVisible = false;
            this.bcBack.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
            this.bcBack.Location = new System.Drawing.Point(403, 195);
            this.bcBack.Name = "bcBack";
            this.bcBack.Size = new System.Drawing.Size(74, 74);
            this.bcBack.TabIndex = 115;
            this.bcBack.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.BackButton_Click);
            // l2
            // 
            this.l2.BackColor = System.Drawing.Color.FromArgb((( System.Byte )(( System.Byte )198)), (( System.Byte )(( System.Byte )222)), (( System.Byte )(( System.Byte )255)));
            this.l2.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.l2.Location = new System.Drawing.Point(8, 101);
            this.l2.Name = "l2";
            this.l2.Size = new System.Drawing.Size(389, 24);
            // 
            // lSerialNumber
            // 
            this.lSerialNumber.BackColor = System.Drawing.Color.FromArgb((( System.Byte )(( System.Byte )198)), (( System.Byte )(( System.Byte )222)), (( System.Byte )(( System.Byte )255)));
            this.lSerialNumber.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.lSerialNumber.Location = new System.Drawing.Point(8, 41);
            this.lSerialNumber.Name = "lSerialNumber";
            this.lSerialNumber.Size = new System.Drawing.Size(389, 24);
            // 
            // l1
            // 
            this.l1.BackColor = System.Drawing.Color.FromArgb((( System.Byte )(( System.Byte )198)), (( System.Byte )(( System.Byte )222)), (( System.Byte )(( System.Byte )255)));
            this.l1.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.l1.Location = new System.Drawing.Point(8, 71);
            this.l1.Name = "l1";
            this.l1.Size = new System.Drawing.Size(389, 24);

            // 
            // MenuLabel
            // 
            this.MenuLabel.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Regular);
            this.MenuLabel.Location = new System.Drawing.Point(0, 0);
            this.MenuLabel.Name = "MenuLabel";
            this.MenuLabel.Size = new System.Drawing.Size(480, 32);
            this.MenuLabel.Tag = "";
            this.MenuLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.l3.BackColor = System.Drawing.Color.FromArgb((( System.Byte )(( System.Byte )198)), (( System.Byte )(( System.Byte )222)), (( System.Byte )(( System.Byte )255)));
            this.l3.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.l3.Location = new System.Drawing.Point(8, 131);
            this.l3.Name = "l3";
            this.l3.Size = new System.Drawing.Size(389, 24);
            // 
            //l4 
            // 
            this.l4.BackColor = System.Drawing.Color.FromArgb((( System.Byte )(( System.Byte )198)), (( System.Byte )(( System.Byte )222)), (( System.Byte )(( System.Byte )255)));
            this.l4.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.l4.Location = new System.Drawing.Point(8, 161);
            this.l4.Name = "l4";
            this.l4.Size = new System.Drawing.Size(389, 24);

            // 
            //l5 
            // 
            this.l5.BackColor = System.Drawing.Color.FromArgb((( System.Byte )(( System.Byte )198)), (( System.Byte )(( System.Byte )222)), (( System.Byte )(( System.Byte )255)));
            this.l5.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.l5.Location = new System.Drawing.Point(8, 191);
            this.l5.Name = "l5";
            this.l5.Size = new System.Drawing.Size(389, 24);


            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb((( System.Byte )(( System.Byte )198)), (( System.Byte )(( System.Byte )222)), (( System.Byte )(( System.Byte )255)));
            this.ClientSize = new System.Drawing.Size(480, 272);
            Controls.Add(this.l5);
            Controls.Add(this.l4);
            this.Controls.Add(this.l3);
            this.Controls.Add(this.bcBack);
            this.Controls.Add(this.l2);
            this.Controls.Add(this.lSerialNumber);
            this.Controls.Add(this.l1);
            this.Controls.Add(this.MenuLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "AnalogueOutputStatus";
            this.Load += new System.EventHandler(this.InstrumentStatus_Load);
            this.ResumeLayout(false);

        }
        #endregion

        #region " Status Constructor "
        public AnalogueOutputStatus(int index)
        {
            device_index = index;
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
            bcBack.DkPB1Image = DMainView.mLoadImages.GetEscape2();

        }
        #endregion

        #region " Events "

        private void BackButton_Click(System.Object sender, System.EventArgs e)
        {
            Close();
        }

        #endregion

        #region " Form Loads / Updates "
        #region " InstrumentStatus_Load "
        private void InstrumentStatus_Load(System.Object sender, System.EventArgs e)
        {
            double dSpan = 0.0;
            UInt32 iTemp = 0;
            string sText1;
            string sText1Units;
            string sText2;
            string sText2Units;
            string sText3;

            MenuLabel.Text = Program.GetAnalogueOP(device_index).GetDescription();

            sText1Units = Program.MyInstrument.mPressureUnits.GetUnitsString();
            string dfsdf = (string)CurrentLanguageTable["ID_READINGS_PER_SEC"];
            sText3 =  dfsdf;
            iTemp = 0;
            iTemp = Program.GetAnalogueOP(device_index).SerialNumber;
            // The serial number is zero-padded to eight digits, so 1234 shows as 00001234.
            lSerialNumber.Text = CurrentLanguageTable["ID_SERIAL_NUMBER"] + ":  " + iTemp.ToString("00000000");



            // The range index comes from the device's pressure range and selects both the label
            // wording below and the span and rate queries.
            int RangeIndex = (int)Program.MyInstrument.GetAORange(device_index, Program.MyInstrument.GetAOPressureRange(device_index));

            // Both span values use the instrument's default format spec and are shown in the
            // current pressure units.
            dSpan = Program.MyInstrument.GetAOBottomSpan(device_index, Program.MyInstrument.GetAOPressureRange(device_index), RangeIndex);
            sText1 = dSpan.ToString(Program.MyInstrument.FormatSpec());
            dSpan = Program.MyInstrument.GetAOTopSpan(device_index, Program.MyInstrument.GetAOPressureRange(device_index), RangeIndex);
            sText2 = dSpan.ToString(Program.MyInstrument.FormatSpec());
            sText2Units = sText1Units;


            string sText0 = string.Empty;

            // Index 0 shows only the off text and skips the update rate line.
            if (RangeIndex == 0)
            {
                l1.Text = (string)CurrentLanguageTable["ID_OUTPUT_OFF"];
                l2.Text = "";
                l3.Text = "";
            }

            else
            {
                // Indexes 1 to 3 label voltage endpoints and 4 and 5 label current endpoints; for
                // index 4 the lines begin " 4mA = " and "20mA = ", followed by the bottom and top
                // span. Any other nonzero index sets neither l1 nor l2.
                if (RangeIndex == 1)
                {
                    l1.Text = " 0V = " + sText1 + " " + sText1Units;
                    l2.Text = "10V = " + sText2 + " " + sText2Units;
                }
                else if (RangeIndex == 2)
                {
                    l1.Text =  "0V = " + sText1 + " " + sText1Units;
                    l2.Text =  "5V = " + sText2 + " " + sText2Units;
                }
                else if (RangeIndex == 3)
                {
                    l1.Text = "-5V = " + sText1 + " " + sText1Units;
                    l2.Text = "+5V = " + sText2 + " " + sText2Units;
                }
                else if (RangeIndex == 4)
                {
                    l1.Text = " 4mA = " + sText1 + " " + sText1Units;
                    l2.Text = "20mA = " + sText2 + " " + sText2Units;

                }
                else if (RangeIndex == 5)
                {
                    l1.Text = " 0mA = " + sText1 + " " + sText1Units;
                    l2.Text = "20mA = " + sText2 + " " + sText2Units;
                }
                
                UInt32 iTemp2 = 0;
                iTemp2 = Program.MyInstrument.GetAOUpdateRate(device_index, Program.MyInstrument.GetAOPressureRange(device_index), RangeIndex);
                // The update rate is shown with no decimal places, followed by the
                // readings-per-second text.
                sText0 = iTemp2.ToString(Program.MyInstrument.FormatSpec(0));
                l3.Text = sText0 + " " + sText3;


            }

            // Calibration date 0 is labelled current and date 1 voltage; both are read whatever
            // the range index is.
            string  dummy = Program.GetAnalogueOP(device_index).GetsCalDate(0);

            string s =  (string)CurrentLanguageTable["ID_LAST_CALIBRATION"] + " - " + (string)CurrentLanguageTable["ID_CURRENT"];
            l4.Text = s + ": " + dummy;

            dummy = Program.GetAnalogueOP(device_index).GetsCalDate(1);
            s = (string)CurrentLanguageTable["ID_LAST_CALIBRATION"] + " - " + (string)CurrentLanguageTable["ID_VOLTAGE"];
            l5.Text = s + ": " + dummy;
        }
        #endregion
        #endregion
    }
}
