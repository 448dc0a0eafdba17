/*
 * Shows a read-only status window for one sensor range, picked by an E_RANGE value given to the
 * constructor. The constructor builds the controls, sets the back-button image and keeps the range
 * enum and its display text. When the form's Load event fires, InstrumentStatus_Load fills each
 * label from Program.mMainView.mRange[(int)eSelectedRange] and Program.MyInstrument, with captions
 * from CurrentLanguageTable. The back button only closes the form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DPI.Controls;
using DPI.Controls.Buttons;
using DPI.View;
using DPI.Utilities;

namespace DPI.GlobalSetup.Status {
    // ================================================================
    // ================================================================
    public class SensorStatus : DView {
        /// <summary>
        /// Container released in Dispose when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private bcBase bcBack;
        private Label lCalDate;
        private Label lNegFS;
        private Label lSerialNumber;
        private Label lPosFS;
        private Label MenuLabel;
        private Label lGrade;
        /// <summary>
        /// Used as an index into Program.mMainView.mRange and, cast to byte, into the
        /// calibration-date lookup.
        /// </summary>
        private E_RANGE eSelectedRange;


        // ================================================================
        // ================================================================
        // Clean up any resources being used.
        protected override void Dispose(bool disposing) {
            // Contained components are disposed only on an explicit dispose and not on
            // finalisation.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // ================================================================
        // ================================================================
        private void InitializeComponent() {
            this.bcBack = new DPI.Controls.Buttons.bcBase();
            this.lCalDate = new System.Windows.Forms.Label();
            this.lNegFS = new System.Windows.Forms.Label();
            this.lSerialNumber = new System.Windows.Forms.Label();
            this.lPosFS = new System.Windows.Forms.Label();
            this.MenuLabel = new System.Windows.Forms.Label();
            this.lGrade = new System.Windows.Forms.Label();
            this.SuspendLayout();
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
            this.bcBack.DkL3Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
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
            this.bcBack.DkL6Color = System.Drawing.SystemColors.ControlText;
            this.bcBack.DkL6Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcBack.DkL6Location = new System.Drawing.Point(139, 74);
            this.bcBack.DkL6Size = new System.Drawing.Size(114, 39);
            this.bcBack.DkL6Text = "";
            this.bcBack.DkL6TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcBack.DkL6Visible = true;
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
            this.bcBack.TabIndex = 116;
            this.bcBack.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.BackButton_Click);
            //
            // lCalDate
            //
            this.lCalDate.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
            this.lCalDate.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.lCalDate.Location = new System.Drawing.Point(8, 128);
            this.lCalDate.Name = "lCalDate";
            this.lCalDate.Size = new System.Drawing.Size(389, 24);
            //
            // lNegFS
            //
            this.lNegFS.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
            this.lNegFS.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.lNegFS.Location = new System.Drawing.Point(8, 99);
            this.lNegFS.Name = "lNegFS";
            this.lNegFS.Size = new System.Drawing.Size(389, 24);
            //
            // lSerialNumber
            //
            this.lSerialNumber.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
            this.lSerialNumber.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.lSerialNumber.Location = new System.Drawing.Point(8, 41);
            this.lSerialNumber.Name = "lSerialNumber";
            this.lSerialNumber.Size = new System.Drawing.Size(389, 24);
            //
            // lPosFS
            //
            this.lPosFS.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
            this.lPosFS.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.lPosFS.Location = new System.Drawing.Point(8, 70);
            this.lPosFS.Name = "lPosFS";
            this.lPosFS.Size = new System.Drawing.Size(389, 24);
            //
            // MenuLabel
            //
            this.MenuLabel.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Regular);
            this.MenuLabel.Location = new System.Drawing.Point(0, 0);
            this.MenuLabel.Name = "MenuLabel";
            this.MenuLabel.Size = new System.Drawing.Size(480, 32);
            this.MenuLabel.Tag = "";
            this.MenuLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // lGrade
            //
            this.lGrade.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
            this.lGrade.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.lGrade.Location = new System.Drawing.Point(8, 155);
            this.lGrade.Name = "lGrade";
            this.lGrade.Size = new System.Drawing.Size(389, 24);
            //
            // SensorStatus
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
            this.ClientSize = new System.Drawing.Size(480, 272);
            this.Controls.Add(this.bcBack);
            this.Controls.Add(this.lGrade);
            this.Controls.Add(this.lCalDate);
            this.Controls.Add(this.lNegFS);
            this.Controls.Add(this.lSerialNumber);
            this.Controls.Add(this.lPosFS);
            this.Controls.Add(this.MenuLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SensorStatus";
            this.Load += new System.EventHandler(this.InstrumentStatus_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Display text for the range, added after the title caption.
        /// </summary>
        private string mRange = string.Empty;

        // ================================================================
        // ================================================================
        #region Constructor

        public SensorStatus(E_RANGE eRange, string sRange) {
            // The controls must exist before bcBack's image is assigned on the next line.
            this.InitializeComponent();
            this.bcBack.DkPB1Image = DMainView.mLoadImages.GetEscape2();
            eSelectedRange = eRange;
            mRange = sRange;
        }
        #endregion

        #region Event handlers

        // ================================================================
        // ================================================================
        private void BackButton_Click(object sender, EventArgs e) {
            // Closing the form is the only action this button takes.
            this.Close();
        }

        private void InstrumentStatus_Load(object sender, EventArgs e) {
            // The title is the localised caption, a colon and two spaces, then the range text
            // given to the constructor.
            MenuLabel.Text = ((string)CurrentLanguageTable["ID_SENSOR_STATUS"]) + ":  " + mRange;
            // The serial number is cast to uint and zero-padded to eight digits; for example, 1234
            // is shown as "00001234".
            uint sn = (uint)Program.mMainView.mRange[(int)eSelectedRange].GetSerialNumber();
            lSerialNumber.Text = ((string)CurrentLanguageTable["ID_SERIAL_NUMBER"]) + ":  " + sn.ToString("00000000");
            string pos_fs_text = (string)CurrentLanguageTable["ID_POSITIVE_FS"];
            string neg_fs_text = (string)CurrentLanguageTable["ID_NEGATIVE_FS"];
            // The units text comes from ID_UNITS_MBAR for both full-scale lines.
            string units = Program.mMainView.mGeneral.TEXT("ID_UNITS_MBAR");
            double pos_fs = Program.mMainView.mRange[(int)eSelectedRange].GetTruePosFS();
            // The positive full scale is formatted with the instrument's FormatSpec(false) pattern
            // and then followed by the units.
            lPosFS.Text = pos_fs_text + ": " + pos_fs.ToString(Program.MyInstrument.FormatSpec(false)) + " " + units;
            double neg_fs = Program.mMainView.mRange[(int)eSelectedRange].GetNegFS();
            // The negative full scale uses the same format pattern and units as the positive one.
            lNegFS.Text = neg_fs_text + ": " + neg_fs.ToString(Program.MyInstrument.FormatSpec(false)) + " " + units;

            // The range index is narrowed to a byte to look up this range's calibration date
            // string.
            string time = Program.MyInstrument.mUI.GetsCalDate((byte)(int)eSelectedRange);
            string datetext = (string)CurrentLanguageTable["ID_LAST_CALIBRATION"];
            lCalDate.Text = datetext + ": " + time;
            // The grade string is shown as returned, after the localised caption.
            string grade = Program.mMainView.mRange[(int)eSelectedRange].GetManufGrade();
            lGrade.Text = ((string)CurrentLanguageTable["ID_GRADE"]) + ": " + grade;
        }
        #endregion
    }
}
