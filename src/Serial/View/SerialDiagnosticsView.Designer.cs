namespace Serial.View
{
    partial class SerialDiagnosticsView
    {
        System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SerialDiagnosticsView));
            this.textBoxMsg = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.bcSetup = new DPI.Controls.Buttons.bcBase();
            this.bcView = new DPI.Controls.Buttons.bcBase();
            this.bcClearBuffer = new DPI.Controls.Buttons.bcBase();
            this.bcStopTx = new DPI.Controls.Buttons.bcBase();
            this.bcExit = new DPI.Controls.Buttons.bcBase();
            this.SuspendLayout();
            // 
            // textBoxMsg
            // 
            this.textBoxMsg.Font = new System.Drawing.Font("Arial Unicode MS", 10F, System.Drawing.FontStyle.Regular);
            this.textBoxMsg.Location = new System.Drawing.Point(0, 20);
            this.textBoxMsg.Multiline = true;
            this.textBoxMsg.Name = "textBoxMsg";
            this.textBoxMsg.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxMsg.Size = new System.Drawing.Size(480, 172);
            this.textBoxMsg.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.label2.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(480, 20);
            this.label2.Tag = "ID_RS232_DIAGNOSTICS";
            this.label2.Text = "Serial Communications Diagnostics";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // bcSetup
            // 
            this.bcSetup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.bcSetup.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.DIAG_BUTTON;
            this.bcSetup.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcSetup.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcSetup.DkL1Location = new System.Drawing.Point(6, 6);
            this.bcSetup.DkL1Size = new System.Drawing.Size(80, 64);
            this.bcSetup.DkL1Text = "";
            this.bcSetup.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcSetup.DkL1Visible = true;
            this.bcSetup.DkL2Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.bcSetup.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcSetup.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcSetup.DkL2Size = new System.Drawing.Size(114, 39);
            this.bcSetup.DkL2Text = "";
            this.bcSetup.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcSetup.DkL2Visible = false;
            this.bcSetup.DkL3Color = System.Drawing.SystemColors.ControlText;
            this.bcSetup.DkL3Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcSetup.DkL3Location = new System.Drawing.Point(132, 74);
            this.bcSetup.DkL3Size = new System.Drawing.Size(114, 39);
            this.bcSetup.DkL3Text = "";
            this.bcSetup.DkL3TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcSetup.DkL3Visible = true;
            this.bcSetup.DkL4Color = System.Drawing.SystemColors.ControlText;
            this.bcSetup.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcSetup.DkL4Location = new System.Drawing.Point(139, 35);
            this.bcSetup.DkL4Size = new System.Drawing.Size(114, 39);
            this.bcSetup.DkL4Text = "";
            this.bcSetup.DkL4TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcSetup.DkL4Visible = true;
            this.bcSetup.DkL5Color = System.Drawing.SystemColors.ControlText;
            this.bcSetup.DkL5Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcSetup.DkL5Location = new System.Drawing.Point(139, 74);
            this.bcSetup.DkL5Size = new System.Drawing.Size(114, 39);
            this.bcSetup.DkL5Text = "";
            this.bcSetup.DkL5TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcSetup.DkL5Visible = true;
            this.bcSetup.DkPB1Image = null;
            this.bcSetup.DkPB1Location = new System.Drawing.Point(213, 12);
            this.bcSetup.DkPB1Size = new System.Drawing.Size(0, 0);
            this.bcSetup.DkPB1Visible = false;
            this.bcSetup.DkPB2Image = null;
            this.bcSetup.DkPB2Location = new System.Drawing.Point(190, 12);
            this.bcSetup.DkPB2Size = new System.Drawing.Size(0, 0);
            this.bcSetup.DkPB2Visible = true;
            this.bcSetup.DkPB3Image = null;
            this.bcSetup.DkPB3Location = new System.Drawing.Point(158, 12);
            this.bcSetup.DkPB3Size = new System.Drawing.Size(0, 0);
            this.bcSetup.DkPB3Visible = true;
            this.bcSetup.DkPBGreyImage = null;
            this.bcSetup.DkPBGreyLocation = new System.Drawing.Point(213, 12);
            this.bcSetup.DkPBGreySize = new System.Drawing.Size(0, 0);
            this.bcSetup.DkPBGreyVisible = false;
            this.bcSetup.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
            this.bcSetup.Location = new System.Drawing.Point(294, 195);
            this.bcSetup.Name = "bcSetup";
            this.bcSetup.Size = new System.Drawing.Size(92, 76);
            this.bcSetup.TabIndex = 113;
            this.bcSetup.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.buttonSetupView_Click);
            // 
            // bcView
            // 
            this.bcView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.bcView.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.DIAG_BUTTON;
            this.bcView.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcView.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcView.DkL1Location = new System.Drawing.Point(6, 6);
            this.bcView.DkL1Size = new System.Drawing.Size(80, 64);
            this.bcView.DkL1Text = "";
            this.bcView.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcView.DkL1Visible = true;
            this.bcView.DkL2Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.bcView.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcView.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcView.DkL2Size = new System.Drawing.Size(114, 39);
            this.bcView.DkL2Text = "";
            this.bcView.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcView.DkL2Visible = false;
            this.bcView.DkL3Color = System.Drawing.SystemColors.ControlText;
            this.bcView.DkL3Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcView.DkL3Location = new System.Drawing.Point(132, 74);
            this.bcView.DkL3Size = new System.Drawing.Size(114, 39);
            this.bcView.DkL3Text = "";
            this.bcView.DkL3TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcView.DkL3Visible = true;
            this.bcView.DkL4Color = System.Drawing.SystemColors.ControlText;
            this.bcView.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcView.DkL4Location = new System.Drawing.Point(139, 35);
            this.bcView.DkL4Size = new System.Drawing.Size(114, 39);
            this.bcView.DkL4Text = "";
            this.bcView.DkL4TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcView.DkL4Visible = true;
            this.bcView.DkL5Color = System.Drawing.SystemColors.ControlText;
            this.bcView.DkL5Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcView.DkL5Location = new System.Drawing.Point(139, 74);
            this.bcView.DkL5Size = new System.Drawing.Size(114, 39);
            this.bcView.DkL5Text = "";
            this.bcView.DkL5TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcView.DkL5Visible = true;
            this.bcView.DkPB1Image = null;
            this.bcView.DkPB1Location = new System.Drawing.Point(213, 12);
            this.bcView.DkPB1Size = new System.Drawing.Size(0, 0);
            this.bcView.DkPB1Visible = false;
            this.bcView.DkPB2Image = null;
            this.bcView.DkPB2Location = new System.Drawing.Point(190, 12);
            this.bcView.DkPB2Size = new System.Drawing.Size(0, 0);
            this.bcView.DkPB2Visible = true;
            this.bcView.DkPB3Image = null;
            this.bcView.DkPB3Location = new System.Drawing.Point(158, 12);
            this.bcView.DkPB3Size = new System.Drawing.Size(0, 0);
            this.bcView.DkPB3Visible = true;
            this.bcView.DkPBGreyImage = null;
            this.bcView.DkPBGreyLocation = new System.Drawing.Point(213, 12);
            this.bcView.DkPBGreySize = new System.Drawing.Size(0, 0);
            this.bcView.DkPBGreyVisible = false;
            this.bcView.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
            this.bcView.Location = new System.Drawing.Point(196, 195);
            this.bcView.Name = "bcView";
            this.bcView.Size = new System.Drawing.Size(92, 76);
            this.bcView.TabIndex = 112;
            this.bcView.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.buttonView_Click);
            // 
            // bcClearBuffer
            // 
            this.bcClearBuffer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.bcClearBuffer.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.DIAG_BUTTON;
            this.bcClearBuffer.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcClearBuffer.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcClearBuffer.DkL1Location = new System.Drawing.Point(6, 6);
            this.bcClearBuffer.DkL1Size = new System.Drawing.Size(80, 64);
            this.bcClearBuffer.DkL1Text = "";
            this.bcClearBuffer.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcClearBuffer.DkL1Visible = true;
            this.bcClearBuffer.DkL2Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.bcClearBuffer.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcClearBuffer.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcClearBuffer.DkL2Size = new System.Drawing.Size(114, 39);
            this.bcClearBuffer.DkL2Text = "";
            this.bcClearBuffer.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcClearBuffer.DkL2Visible = false;
            this.bcClearBuffer.DkL3Color = System.Drawing.SystemColors.ControlText;
            this.bcClearBuffer.DkL3Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcClearBuffer.DkL3Location = new System.Drawing.Point(132, 74);
            this.bcClearBuffer.DkL3Size = new System.Drawing.Size(114, 39);
            this.bcClearBuffer.DkL3Text = "";
            this.bcClearBuffer.DkL3TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcClearBuffer.DkL3Visible = true;
            this.bcClearBuffer.DkL4Color = System.Drawing.SystemColors.ControlText;
            this.bcClearBuffer.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcClearBuffer.DkL4Location = new System.Drawing.Point(139, 35);
            this.bcClearBuffer.DkL4Size = new System.Drawing.Size(114, 39);
            this.bcClearBuffer.DkL4Text = "";
            this.bcClearBuffer.DkL4TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcClearBuffer.DkL4Visible = true;
            this.bcClearBuffer.DkL5Color = System.Drawing.SystemColors.ControlText;
            this.bcClearBuffer.DkL5Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcClearBuffer.DkL5Location = new System.Drawing.Point(139, 74);
            this.bcClearBuffer.DkL5Size = new System.Drawing.Size(114, 39);
            this.bcClearBuffer.DkL5Text = "";
            this.bcClearBuffer.DkL5TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcClearBuffer.DkL5Visible = true;
            this.bcClearBuffer.DkPB1Image = null;
            this.bcClearBuffer.DkPB1Location = new System.Drawing.Point(213, 12);
            this.bcClearBuffer.DkPB1Size = new System.Drawing.Size(0, 0);
            this.bcClearBuffer.DkPB1Visible = false;
            this.bcClearBuffer.DkPB2Image = null;
            this.bcClearBuffer.DkPB2Location = new System.Drawing.Point(190, 12);
            this.bcClearBuffer.DkPB2Size = new System.Drawing.Size(0, 0);
            this.bcClearBuffer.DkPB2Visible = true;
            this.bcClearBuffer.DkPB3Image = null;
            this.bcClearBuffer.DkPB3Location = new System.Drawing.Point(158, 12);
            this.bcClearBuffer.DkPB3Size = new System.Drawing.Size(0, 0);
            this.bcClearBuffer.DkPB3Visible = true;
            this.bcClearBuffer.DkPBGreyImage = null;
            this.bcClearBuffer.DkPBGreyLocation = new System.Drawing.Point(213, 12);
            this.bcClearBuffer.DkPBGreySize = new System.Drawing.Size(0, 0);
            this.bcClearBuffer.DkPBGreyVisible = false;
            this.bcClearBuffer.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
            this.bcClearBuffer.Location = new System.Drawing.Point(98, 195);
            this.bcClearBuffer.Name = "bcClearBuffer";
            this.bcClearBuffer.Size = new System.Drawing.Size(92, 76);
            this.bcClearBuffer.TabIndex = 111;
            this.bcClearBuffer.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.buttonClearBuffer_Click);
            // 
            // bcStopTx
            // 
            this.bcStopTx.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.bcStopTx.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.DIAG_BUTTON;
            this.bcStopTx.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcStopTx.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcStopTx.DkL1Location = new System.Drawing.Point(6, 6);
            this.bcStopTx.DkL1Size = new System.Drawing.Size(80, 64);
            this.bcStopTx.DkL1Text = "";
            this.bcStopTx.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcStopTx.DkL1Visible = true;
            this.bcStopTx.DkL2Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.bcStopTx.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcStopTx.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcStopTx.DkL2Size = new System.Drawing.Size(114, 39);
            this.bcStopTx.DkL2Text = "";
            this.bcStopTx.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcStopTx.DkL2Visible = false;
            this.bcStopTx.DkL3Color = System.Drawing.SystemColors.ControlText;
            this.bcStopTx.DkL3Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcStopTx.DkL3Location = new System.Drawing.Point(132, 74);
            this.bcStopTx.DkL3Size = new System.Drawing.Size(114, 39);
            this.bcStopTx.DkL3Text = "";
            this.bcStopTx.DkL3TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcStopTx.DkL3Visible = true;
            this.bcStopTx.DkL4Color = System.Drawing.SystemColors.ControlText;
            this.bcStopTx.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcStopTx.DkL4Location = new System.Drawing.Point(139, 35);
            this.bcStopTx.DkL4Size = new System.Drawing.Size(114, 39);
            this.bcStopTx.DkL4Text = "";
            this.bcStopTx.DkL4TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcStopTx.DkL4Visible = true;
            this.bcStopTx.DkL5Color = System.Drawing.SystemColors.ControlText;
            this.bcStopTx.DkL5Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcStopTx.DkL5Location = new System.Drawing.Point(139, 74);
            this.bcStopTx.DkL5Size = new System.Drawing.Size(114, 39);
            this.bcStopTx.DkL5Text = "";
            this.bcStopTx.DkL5TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcStopTx.DkL5Visible = true;
            this.bcStopTx.DkPB1Image = null;
            this.bcStopTx.DkPB1Location = new System.Drawing.Point(213, 12);
            this.bcStopTx.DkPB1Size = new System.Drawing.Size(0, 0);
            this.bcStopTx.DkPB1Visible = false;
            this.bcStopTx.DkPB2Image = null;
            this.bcStopTx.DkPB2Location = new System.Drawing.Point(190, 12);
            this.bcStopTx.DkPB2Size = new System.Drawing.Size(0, 0);
            this.bcStopTx.DkPB2Visible = true;
            this.bcStopTx.DkPB3Image = null;
            this.bcStopTx.DkPB3Location = new System.Drawing.Point(158, 12);
            this.bcStopTx.DkPB3Size = new System.Drawing.Size(0, 0);
            this.bcStopTx.DkPB3Visible = true;
            this.bcStopTx.DkPBGreyImage = null;
            this.bcStopTx.DkPBGreyLocation = new System.Drawing.Point(213, 12);
            this.bcStopTx.DkPBGreySize = new System.Drawing.Size(0, 0);
            this.bcStopTx.DkPBGreyVisible = false;
            this.bcStopTx.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
            this.bcStopTx.Location = new System.Drawing.Point(0, 195);
            this.bcStopTx.Name = "bcStopTx";
            this.bcStopTx.Size = new System.Drawing.Size(92, 76);
            this.bcStopTx.TabIndex = 110;
            this.bcStopTx.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.buttonTx_Click);
            // 
            // bcExit
            // 
            this.bcExit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.bcExit.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.NUMERAL_WITH_ICON;
            this.bcExit.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcExit.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcExit.DkL1Location = new System.Drawing.Point(6, 26);
            this.bcExit.DkL1Size = new System.Drawing.Size(62, 26);
            this.bcExit.DkL1Text = "More...";
            this.bcExit.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcExit.DkL1Visible = false;
            this.bcExit.DkL2Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.bcExit.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcExit.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcExit.DkL2Size = new System.Drawing.Size(114, 39);
            this.bcExit.DkL2Text = "";
            this.bcExit.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcExit.DkL2Visible = false;
            this.bcExit.DkL3Color = System.Drawing.SystemColors.ControlText;
            this.bcExit.DkL3Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcExit.DkL3Location = new System.Drawing.Point(132, 74);
            this.bcExit.DkL3Size = new System.Drawing.Size(114, 39);
            this.bcExit.DkL3Text = "";
            this.bcExit.DkL3TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcExit.DkL3Visible = true;
            this.bcExit.DkL4Color = System.Drawing.SystemColors.ControlText;
            this.bcExit.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcExit.DkL4Location = new System.Drawing.Point(139, 35);
            this.bcExit.DkL4Size = new System.Drawing.Size(114, 39);
            this.bcExit.DkL4Text = "";
            this.bcExit.DkL4TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcExit.DkL4Visible = true;
            this.bcExit.DkL5Color = System.Drawing.SystemColors.ControlText;
            this.bcExit.DkL5Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcExit.DkL5Location = new System.Drawing.Point(139, 74);
            this.bcExit.DkL5Size = new System.Drawing.Size(114, 39);
            this.bcExit.DkL5Text = "";
            this.bcExit.DkL5TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcExit.DkL5Visible = true;
            this.bcExit.DkPB1Image = null;
            this.bcExit.DkPB1Location = new System.Drawing.Point(6, 6);
            this.bcExit.DkPB1Size = new System.Drawing.Size(62, 62);
            this.bcExit.DkPB1Visible = true;
            this.bcExit.DkPB2Image = null;
            this.bcExit.DkPB2Location = new System.Drawing.Point(190, 12);
            this.bcExit.DkPB2Size = new System.Drawing.Size(0, 0);
            this.bcExit.DkPB2Visible = true;
            this.bcExit.DkPB3Image = null;
            this.bcExit.DkPB3Location = new System.Drawing.Point(158, 12);
            this.bcExit.DkPB3Size = new System.Drawing.Size(0, 0);
            this.bcExit.DkPB3Visible = true;
            this.bcExit.DkPBGreyImage = null;
            this.bcExit.DkPBGreyLocation = new System.Drawing.Point(6, 6);
            this.bcExit.DkPBGreySize = new System.Drawing.Size(62, 62);
            this.bcExit.DkPBGreyVisible = false;
            this.bcExit.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
            this.bcExit.Location = new System.Drawing.Point(403, 195);
            this.bcExit.Name = "bcExit";
            this.bcExit.Size = new System.Drawing.Size(74, 74);
            this.bcExit.TabIndex = 109;
            this.bcExit.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.buttonExit_Click);
            // 
            // SerialDiagnosticsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(480, 272);
            this.Controls.Add(this.bcSetup);
            this.Controls.Add(this.bcView);
            this.Controls.Add(this.bcClearBuffer);
            this.Controls.Add(this.bcStopTx);
            this.Controls.Add(this.bcExit);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxMsg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SerialDiagnosticsView";
            this.Load += new System.EventHandler(this.SerialDiagnosticsView_Load);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.TextBox textBoxMsg;
        private System.Windows.Forms.Label label2;
        private DPI.Controls.Buttons.bcBase bcSetup;
        private DPI.Controls.Buttons.bcBase bcView;
        private DPI.Controls.Buttons.bcBase bcClearBuffer;
        private DPI.Controls.Buttons.bcBase bcStopTx;
        private DPI.Controls.Buttons.bcBase bcExit;
    }
}
