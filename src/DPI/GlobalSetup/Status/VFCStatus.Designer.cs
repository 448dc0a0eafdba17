namespace DPI.GlobalSetup.Status
{
    partial class VFCStatus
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VFCStatus));
            this.bcBack = new DPI.Controls.Buttons.bcBase();
            this.l2 = new System.Windows.Forms.Label();
            this.lSerialNumber = new System.Windows.Forms.Label();
            this.l1 = new System.Windows.Forms.Label();
            this.MenuLabel = new System.Windows.Forms.Label();
            this.l3 = new System.Windows.Forms.Label();
            this.l4 = new System.Windows.Forms.Label();
            this.l5 = new System.Windows.Forms.Label();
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
            // 
            // l2
            // 
            this.l2.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
            this.l2.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.l2.Location = new System.Drawing.Point(8, 101);
            this.l2.Name = "l2";
            this.l2.Size = new System.Drawing.Size(389, 24);
            // 
            // lSerialNumber
            // 
            this.lSerialNumber.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
            this.lSerialNumber.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.lSerialNumber.Location = new System.Drawing.Point(8, 41);
            this.lSerialNumber.Name = "lSerialNumber";
            this.lSerialNumber.Size = new System.Drawing.Size(389, 24);
            // 
            // l1
            // 
            this.l1.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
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
            // 
            // l3
            // 
            this.l3.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
            this.l3.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.l3.Location = new System.Drawing.Point(8, 131);
            this.l3.Name = "l3";
            this.l3.Size = new System.Drawing.Size(389, 24);
            // 
            // l4
            // 
            this.l4.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
            this.l4.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.l4.Location = new System.Drawing.Point(8, 161);
            this.l4.Name = "l4";
            this.l4.Size = new System.Drawing.Size(389, 24);
            // 
            // l5
            // 
            this.l5.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
            this.l5.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.l5.Location = new System.Drawing.Point(8, 191);
            this.l5.Name = "l5";
            this.l5.Size = new System.Drawing.Size(389, 24);
            // 
            // VFCStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
            this.ClientSize = new System.Drawing.Size(480, 272);
            this.Controls.Add(this.l5);
            this.Controls.Add(this.l4);
            this.Controls.Add(this.l3);
            this.Controls.Add(this.bcBack);
            this.Controls.Add(this.l2);
            this.Controls.Add(this.lSerialNumber);
            this.Controls.Add(this.l1);
            this.Controls.Add(this.MenuLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "VFCStatus";
            this.Load += new System.EventHandler(this.InstrumentStatus_Load);
            this.ResumeLayout(false);

        }

        private DPI.Controls.Buttons.bcBase bcBack;
        private System.Windows.Forms.Label l2;
        private System.Windows.Forms.Label lSerialNumber;
        private System.Windows.Forms.Label l1;
        private System.Windows.Forms.Label MenuLabel;
        private System.Windows.Forms.Label l3;
        private System.Windows.Forms.Label l4;
        private System.Windows.Forms.Label l5;
    }
}
