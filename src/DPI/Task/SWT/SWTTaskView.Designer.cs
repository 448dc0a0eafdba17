namespace DPI.Task.SWT
{
    partial class SWTTaskView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Timer SWTTimer;
        public DPI.Controls.Buttons.bcSWT bcSWT;
        private DPI.Controls.Buttons.bcBase bcStopRun;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SWTTaskView));
            this.bcSWT = new DPI.Controls.Buttons.bcSWT();
            this.SWTTimer = new System.Windows.Forms.Timer();
            this.bcStopRun = new DPI.Controls.Buttons.bcBase();
            this.SuspendLayout();
            //
            // processIconControl1
            //
            this.processIconControl1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            //
            // bcMeasure
            //
            this.bcMeasure.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            //
            // bcSWT
            //
            this.bcSWT.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.bcSWT.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.SWITCH_TEST;
            this.bcSWT.DkColor10 = System.Drawing.SystemColors.ControlText;
            this.bcSWT.DkColor11 = System.Drawing.SystemColors.ControlText;
            this.bcSWT.DkColor12 = System.Drawing.SystemColors.ControlText;
            this.bcSWT.DkColor3 = System.Drawing.SystemColors.ControlText;
            this.bcSWT.DkColor4 = System.Drawing.SystemColors.ControlText;
            this.bcSWT.DkColor5 = System.Drawing.SystemColors.ControlText;
            this.bcSWT.DkColor6 = System.Drawing.SystemColors.ControlText;
            this.bcSWT.DkColor7 = System.Drawing.SystemColors.ControlText;
            this.bcSWT.DkColor8 = System.Drawing.SystemColors.ControlText;
            this.bcSWT.DkColor9 = System.Drawing.SystemColors.ControlText;
            this.bcSWT.DkFont10 = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcSWT.DkFont11 = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcSWT.DkFont12 = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcSWT.DkFont3 = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcSWT.DkFont4 = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcSWT.DkFont5 = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcSWT.DkFont6 = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcSWT.DkFont7 = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcSWT.DkFont8 = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcSWT.DkFont9 = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcSWT.DkImagePBClosed = null;
            this.bcSWT.DkImagePBOpen = null;
            this.bcSWT.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcSWT.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Bold);
            this.bcSWT.DkL1Location = new System.Drawing.Point(7, 12);
            this.bcSWT.DkL1Size = new System.Drawing.Size(114, 39);
            this.bcSWT.DkL1Text = "";
            this.bcSWT.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcSWT.DkL1Visible = true;
            this.bcSWT.DkL2Color = System.Drawing.SystemColors.ControlText;
            this.bcSWT.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Bold);
            this.bcSWT.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcSWT.DkL2Size = new System.Drawing.Size(114, 39);
            this.bcSWT.DkL2Text = "";
            this.bcSWT.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcSWT.DkL2Visible = true;
            this.bcSWT.DkLocation10 = new System.Drawing.Point(0, 0);
            this.bcSWT.DkLocation11 = new System.Drawing.Point(8, 8);
            this.bcSWT.DkLocation12 = new System.Drawing.Point(6, 6);
            this.bcSWT.DkLocation3 = new System.Drawing.Point(98, 54);
            this.bcSWT.DkLocation4 = new System.Drawing.Point(106, 62);
            this.bcSWT.DkLocation5 = new System.Drawing.Point(114, 70);
            this.bcSWT.DkLocation6 = new System.Drawing.Point(122, 78);
            this.bcSWT.DkLocation7 = new System.Drawing.Point(130, 86);
            this.bcSWT.DkLocation8 = new System.Drawing.Point(138, 94);
            this.bcSWT.DkLocation9 = new System.Drawing.Point(146, 102);
            this.bcSWT.DkLocationPBClosed = new System.Drawing.Point(78, 33);
            this.bcSWT.DkLocationPBOpen = new System.Drawing.Point(138, 12);
            this.bcSWT.DkPB1Image = null;
            this.bcSWT.DkPB1Location = new System.Drawing.Point(213, 12);
            this.bcSWT.DkPB1Size = new System.Drawing.Size(306, 104);
            this.bcSWT.DkPB1Visible = false;
            this.bcSWT.DkPBGreyImage = null;
            this.bcSWT.DkPBGreyLocation = new System.Drawing.Point(213, 12);
            this.bcSWT.DkPBGreySize = new System.Drawing.Size(166, 65);
            this.bcSWT.DkPBGreyVisible = false;
            this.bcSWT.DkSize10 = new System.Drawing.Size(76, 24);
            this.bcSWT.DkSize11 = new System.Drawing.Size(76, 24);
            this.bcSWT.DkSize12 = new System.Drawing.Size(126, 24);
            this.bcSWT.DkSize3 = new System.Drawing.Size(76, 24);
            this.bcSWT.DkSize4 = new System.Drawing.Size(76, 24);
            this.bcSWT.DkSize5 = new System.Drawing.Size(76, 24);
            this.bcSWT.DkSize6 = new System.Drawing.Size(76, 24);
            this.bcSWT.DkSize7 = new System.Drawing.Size(76, 24);
            this.bcSWT.DkSize8 = new System.Drawing.Size(76, 24);
            this.bcSWT.DkSize9 = new System.Drawing.Size(76, 24);
            this.bcSWT.DkSizePBClosed = new System.Drawing.Size(100, 50);
            this.bcSWT.DkSizePBOpen = new System.Drawing.Size(100, 50);
            this.bcSWT.DkText10 = "";
            this.bcSWT.DkText11 = "";
            this.bcSWT.DkText12 = "";
            this.bcSWT.DkText3 = "";
            this.bcSWT.DkText4 = "";
            this.bcSWT.DkText5 = "";
            this.bcSWT.DkText6 = "";
            this.bcSWT.DkText7 = "";
            this.bcSWT.DkText8 = "";
            this.bcSWT.DkText9 = "";
            this.bcSWT.DkVisible10 = true;
            this.bcSWT.DkVisible11 = true;
            this.bcSWT.DkVisible12 = true;
            this.bcSWT.DkVisible3 = true;
            this.bcSWT.DkVisible4 = true;
            this.bcSWT.DkVisible5 = true;
            this.bcSWT.DkVisible6 = true;
            this.bcSWT.DkVisible7 = true;
            this.bcSWT.DkVisible8 = true;
            this.bcSWT.DkVisible9 = true;
            this.bcSWT.DkVisiblePBClosed = true;
            this.bcSWT.DkVisiblePBOpen = true;
            this.bcSWT.Location = new System.Drawing.Point(3, 115);
            this.bcSWT.Name = "bcSWT";
            this.bcSWT.Size = new System.Drawing.Size(396, 156);
            this.bcSWT.TabIndex = 14;
            this.bcSWT.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.DisplayParameterEntry);
            //
            // SWTTimer
            //
            this.SWTTimer.Tick += new System.EventHandler(this.SWTTimer_Tick);
            //
            // bcStopRun
            //
            this.bcStopRun.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.bcStopRun.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.STOP_RUN;
            this.bcStopRun.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcStopRun.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcStopRun.DkL1Location = new System.Drawing.Point(7, 12);
            this.bcStopRun.DkL1Size = new System.Drawing.Size(62, 30);
            this.bcStopRun.DkL1Text = "";
            this.bcStopRun.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcStopRun.DkL1Visible = true;
            this.bcStopRun.DkL2Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.bcStopRun.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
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
            this.bcStopRun.Location = new System.Drawing.Point(404, 115);
            this.bcStopRun.Name = "bcStopRun";
            this.bcStopRun.Size = new System.Drawing.Size(74, 156);
            this.bcStopRun.TabIndex = 15;
            this.bcStopRun.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.buttonControlOnOff_Click);
            //
            // SWTTaskView
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(480, 272);
            this.Controls.Add(this.bcStopRun);
            this.Controls.Add(this.bcSWT);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SWTTaskView";
            this.Load += new System.EventHandler(this.SWTTaskView_Load);
            this.Controls.SetChildIndex(this.processIconControl1, 0);
            this.Controls.SetChildIndex(this.bcMeasure, 0);
            this.Controls.SetChildIndex(this.bcSWT, 0);
            this.Controls.SetChildIndex(this.bcStopRun, 0);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
