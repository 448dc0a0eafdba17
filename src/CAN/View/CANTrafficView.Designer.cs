namespace CAN.View
{
    partial class CANTrafficView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CANTrafficView));
            this.textBoxMsg = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.bcBack = new DPI.Controls.Buttons.bcBase();
            this.bcStopTx = new DPI.Controls.Buttons.bcBase();
            this.bcClearBuffer = new DPI.Controls.Buttons.bcBase();
            this.bcVerbose = new DPI.Controls.Buttons.bcBase();
            this.bcSetup = new DPI.Controls.Buttons.bcBase();
            this.SuspendLayout();
            // 
            // textBoxMsg
            // 
            this.textBoxMsg.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.textBoxMsg.Font = new System.Drawing.Font(DPI.Program.mMainView.mGeneral.GeneralFont, 10F, System.Drawing.FontStyle.Regular);
            this.textBoxMsg.Location = new System.Drawing.Point(0, 20);
            this.textBoxMsg.Multiline = true;
            this.textBoxMsg.Name = "textBoxMsg";
            this.textBoxMsg.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxMsg.Size = new System.Drawing.Size(480, 172);
            this.textBoxMsg.TabIndex = 0;
            this.textBoxMsg.TabStop = false;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.label1.Font = new System.Drawing.Font(DPI.Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(480, 20);
            this.label1.Tag = "ID_CAN_DIAGNOSTICS";
            this.label1.Text = "CAN Diagnostics";
            // 
            // bcBack
            // 
            this.bcBack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.bcBack.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.NUMERAL_WITH_ICON;
            this.bcBack.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcBack.DkL1Font = new System.Drawing.Font(DPI.Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bcBack.DkL1Location = new System.Drawing.Point(6, 26);
            this.bcBack.DkL1Size = new System.Drawing.Size(62, 26);
            this.bcBack.DkL1Text = "More...";
            this.bcBack.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcBack.DkL1Visible = false;
            this.bcBack.DkL2Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.bcBack.DkL2Font = new System.Drawing.Font(DPI.Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bcBack.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcBack.DkL2Size = new System.Drawing.Size(114, 39);
            this.bcBack.DkL2Text = "";
            this.bcBack.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcBack.DkL2Visible = false;
            this.bcBack.DkPB1Image = null;
            this.bcBack.DkPB1Location = new System.Drawing.Point(6, 6);
            this.bcBack.DkPB1Size = new System.Drawing.Size(62, 62);
            this.bcBack.DkPB1Visible = true;
            this.bcBack.Location = new System.Drawing.Point(403, 195);
            this.bcBack.Name = "bcBack";
            this.bcBack.Size = new System.Drawing.Size(74, 74);
            this.bcBack.TabIndex = 102;
            this.bcBack.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(buttonExit_Click);
            // 
            // bcStopTx
            // 
            this.bcStopTx.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.bcStopTx.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.DIAG_BUTTON;
            this.bcStopTx.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcStopTx.DkL1Font = new System.Drawing.Font(DPI.Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bcStopTx.DkL1Location = new System.Drawing.Point(6, 6);
            this.bcStopTx.DkL1Size = new System.Drawing.Size(80, 64);
            this.bcStopTx.DkL1Text = "";
            this.bcStopTx.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcStopTx.DkL1Visible = true;
            this.bcStopTx.DkL2Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.bcStopTx.DkL2Font = new System.Drawing.Font(DPI.Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bcStopTx.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcStopTx.DkL2Size = new System.Drawing.Size(114, 39);
            this.bcStopTx.DkL2Text = "";
            this.bcStopTx.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcStopTx.DkL2Visible = false;
            this.bcStopTx.DkPB1Image = null;
            this.bcStopTx.DkPB1Location = new System.Drawing.Point(213, 12);
            this.bcStopTx.DkPB1Size = new System.Drawing.Size(0, 0);
            this.bcStopTx.DkPB1Visible = false;
            this.bcStopTx.Location = new System.Drawing.Point(0, 195);
            this.bcStopTx.Name = "bcStopTx";
            this.bcStopTx.Size = new System.Drawing.Size(92, 76);
            this.bcStopTx.TabIndex = 104;
            this.bcStopTx.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(DoStartStopTx);
            // 
            // bcClearBuffer
            // 
            this.bcClearBuffer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.bcClearBuffer.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.DIAG_BUTTON;
            this.bcClearBuffer.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcClearBuffer.DkL1Font = new System.Drawing.Font(DPI.Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bcClearBuffer.DkL1Location = new System.Drawing.Point(6, 6);
            this.bcClearBuffer.DkL1Size = new System.Drawing.Size(80, 64);
            this.bcClearBuffer.DkL1Text = "";
            this.bcClearBuffer.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcClearBuffer.DkL1Visible = true;
            this.bcClearBuffer.DkL2Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.bcClearBuffer.DkL2Font = new System.Drawing.Font(DPI.Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bcClearBuffer.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcClearBuffer.DkL2Size = new System.Drawing.Size(114, 39);
            this.bcClearBuffer.DkL2Text = "";
            this.bcClearBuffer.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcClearBuffer.DkL2Visible = false;
            this.bcClearBuffer.DkPB1Image = null;
            this.bcClearBuffer.DkPB1Location = new System.Drawing.Point(213, 12);
            this.bcClearBuffer.DkPB1Size = new System.Drawing.Size(0, 0);
            this.bcClearBuffer.DkPB1Visible = false;
            this.bcClearBuffer.Location = new System.Drawing.Point(98, 195);
            this.bcClearBuffer.Name = "bcClearBuffer";
            this.bcClearBuffer.Size = new System.Drawing.Size(92, 76);
            this.bcClearBuffer.TabIndex = 106;
            this.bcClearBuffer.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(buttonClearBuffer_Click);
            // 
            // bcVerbose
            // 
            this.bcVerbose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.bcVerbose.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.DIAG_BUTTON;
            this.bcVerbose.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcVerbose.DkL1Font = new System.Drawing.Font(DPI.Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bcVerbose.DkL1Location = new System.Drawing.Point(6, 6);
            this.bcVerbose.DkL1Size = new System.Drawing.Size(80, 64);
            this.bcVerbose.DkL1Text = "";
            this.bcVerbose.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcVerbose.DkL1Visible = true;
            this.bcVerbose.DkL2Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.bcVerbose.DkL2Font = new System.Drawing.Font(DPI.Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bcVerbose.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcVerbose.DkL2Size = new System.Drawing.Size(114, 39);
            this.bcVerbose.DkL2Text = "";
            this.bcVerbose.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcVerbose.DkL2Visible = false;
            this.bcVerbose.DkPB1Image = null;
            this.bcVerbose.DkPB1Location = new System.Drawing.Point(213, 12);
            this.bcVerbose.DkPB1Size = new System.Drawing.Size(0, 0);
            this.bcVerbose.DkPB1Visible = false;
            this.bcVerbose.Location = new System.Drawing.Point(196, 195);
            this.bcVerbose.Name = "bcVerbose";
            this.bcVerbose.Size = new System.Drawing.Size(92, 76);
            this.bcVerbose.TabIndex = 107;
            this.bcVerbose.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(buttonVerbose_Click);
            // 
            // bcSetup
            // 
            this.bcSetup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.bcSetup.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.DIAG_BUTTON;
            this.bcSetup.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcSetup.DkL1Font = new System.Drawing.Font(DPI.Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bcSetup.DkL1Location = new System.Drawing.Point(6, 6);
            this.bcSetup.DkL1Size = new System.Drawing.Size(80, 64);
            this.bcSetup.DkL1Text = "";
            this.bcSetup.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcSetup.DkL1Visible = true;
            this.bcSetup.DkL2Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.bcSetup.DkL2Font = new System.Drawing.Font(DPI.Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bcSetup.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcSetup.DkL2Size = new System.Drawing.Size(114, 39);
            this.bcSetup.DkL2Text = "";
            this.bcSetup.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcSetup.DkL2Visible = false;
            this.bcSetup.DkPB1Image = null;
            this.bcSetup.DkPB1Location = new System.Drawing.Point(213, 12);
            this.bcSetup.DkPB1Size = new System.Drawing.Size(0, 0);
            this.bcSetup.DkPB1Visible = false;
            this.bcSetup.Location = new System.Drawing.Point(294, 195);
            this.bcSetup.Name = "bcSetup";
            this.bcSetup.Size = new System.Drawing.Size(92, 76);
            this.bcSetup.TabIndex = 108;
            this.bcSetup.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(buttonSetupView_Click);
            // 
            // CANTrafficView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(480, 272);
            this.Controls.Add(this.bcSetup);
            this.Controls.Add(this.bcVerbose);
            this.Controls.Add(this.bcClearBuffer);
            this.Controls.Add(this.bcStopTx);
            this.Controls.Add(this.bcBack);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxMsg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CANDiagnosticsView";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox textBoxMsg;
        private System.Windows.Forms.Label label1;
        private DPI.Controls.Buttons.bcBase bcBack;
        private DPI.Controls.Buttons.bcBase bcStopTx;
        private DPI.Controls.Buttons.bcBase bcClearBuffer;
        private DPI.Controls.Buttons.bcBase bcVerbose;
        private DPI.Controls.Buttons.bcBase bcSetup;
    }
}
