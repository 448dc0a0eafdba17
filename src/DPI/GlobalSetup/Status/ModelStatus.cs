/*
 * Fills a status screen when it loads with the instrument's model name, eight-digit serial number,
 * alias name and Ethernet MAC address, each shown as a localized caption followed by its value;
 * the back button simply closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DPI.View;
using DPI.Controls;

namespace DPI.GlobalSetup.Status
{
	public class ModelStatus : DView
	{
		private System.ComponentModel.IContainer components;

		public ModelStatus()
		{
			InitializeComponent();
            // Set after InitializeComponent because the designer code assigns a null image to this
            // button.
            this.bcBack.DkPB1Image = DMainView.mLoadImages.GetEscape2();
		}

		private void BackButton_Click(object sender, EventArgs e)
		{
            this.Close();
		}

		private void InstrumentStatus_Load(object sender, System.EventArgs e)
		{
            string s_model = "PACE1000";
            // Every line follows the same pattern: text looked up in CurrentLanguageTable, then a
            // colon and two spaces, then the value.
            this.lType.Text = (string)CurrentLanguageTable["ID_MODEL"] + ":  " + s_model;

            UInt32 SerialNumber = Program.MyInstrument.GetUISerialNumber();
            // The "00000000" format pads to at least eight digits, so 1234 shows as 00001234.
            this.lModelSerialNumber.Text =  (string)CurrentLanguageTable["ID_INSTRUMENT_SERIAL_NUMBER"] + ":  " + SerialNumber.ToString("00000000");

            String s_aliasname = Program.MyInstrument.GetInstrumentAliasName();
            this.lModelAliasName.Text = (string)CurrentLanguageTable["ID_INSTRUMENT_ALIAS_NAME"] + ":  " + s_aliasname;

            string s_MAC_ADDRESS = Program.MyInstrument.mUI.MAC_ADDRESS;
            this.lMACAddress.Text = (string)CurrentLanguageTable["ID_ETHERNET_MAC_ADDRESS"] + ":  " + s_MAC_ADDRESS;
		}

        #region Windows Form Designer generated code

        private System.Windows.Forms.Label MenuLabel;
        private System.Windows.Forms.Label lModelSerialNumber;
        private System.Windows.Forms.Label lType;
        private System.Windows.Forms.Label lModelAliasName;
        private System.Windows.Forms.Label lAccuracy;
        private DPI.Controls.Buttons.bcBase bcBack;
        private System.Windows.Forms.Label lMACAddress;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components!=null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ModelStatus));
            this.MenuLabel = new System.Windows.Forms.Label();
            this.lModelSerialNumber = new System.Windows.Forms.Label();
            this.lType = new System.Windows.Forms.Label();
            this.lModelAliasName = new System.Windows.Forms.Label();
            this.lAccuracy = new System.Windows.Forms.Label();
            this.bcBack = new DPI.Controls.Buttons.bcBase();
            this.lMACAddress = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // MenuLabel
            // 
            this.MenuLabel.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Regular);
            this.MenuLabel.Location = new System.Drawing.Point(0, 0);
            this.MenuLabel.Name = "MenuLabel";
            this.MenuLabel.Size = new System.Drawing.Size(480, 32);
            this.MenuLabel.Tag = "ID_INSTRUMENT";
            this.MenuLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lModelSerialNumber
            // 
            this.lModelSerialNumber.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(222)), ((System.Byte)(255)));
            this.lModelSerialNumber.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.lModelSerialNumber.Location = new System.Drawing.Point(8, 70);
            this.lModelSerialNumber.Name = "lModelSerialNumber";
            this.lModelSerialNumber.Size = new System.Drawing.Size(389, 24);
            // 
            // lType
            // 
            this.lType.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(222)), ((System.Byte)(255)));
            this.lType.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.lType.Location = new System.Drawing.Point(8, 41);
            this.lType.Name = "lType";
            this.lType.Size = new System.Drawing.Size(389, 24);
            // 
            // lModelAliasName
            // 
            this.lModelAliasName.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(222)), ((System.Byte)(255)));
            this.lModelAliasName.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.lModelAliasName.Location = new System.Drawing.Point(8, 99);
            this.lModelAliasName.Name = "lModelAliasName";
            this.lModelAliasName.Size = new System.Drawing.Size(389, 24);
            // 
            // lAccuracy
            // 
            this.lAccuracy.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(222)), ((System.Byte)(255)));
            this.lAccuracy.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.lAccuracy.Location = new System.Drawing.Point(8, 128);
            this.lAccuracy.Name = "lAccuracy";
            this.lAccuracy.Size = new System.Drawing.Size(389, 24);
            // 
            // bcBack
            // 
            this.bcBack.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(222)), ((System.Byte)(255)));
            this.bcBack.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.NUMERAL_WITH_ICON;
            this.bcBack.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcBack.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcBack.DkL1Location = new System.Drawing.Point(6, 26);
            this.bcBack.DkL1Size = new System.Drawing.Size(62, 26);
            this.bcBack.DkL1Text = "More...";
            this.bcBack.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcBack.DkL1Visible = false;
            this.bcBack.DkL2Color = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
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
            this.bcBack.TabIndex = 104;
            this.bcBack.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.BackButton_Click);
            // 
            // lMACAddress
            // 
            this.lMACAddress.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(222)), ((System.Byte)(255)));
            this.lMACAddress.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.lMACAddress.Location = new System.Drawing.Point(8, 128);
            this.lMACAddress.Name = "lMACAddress";
            this.lMACAddress.Size = new System.Drawing.Size(462, 24);
            // 
            // ModelStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(222)), ((System.Byte)(255)));
            this.ClientSize = new System.Drawing.Size(480, 272);
            this.Controls.Add(this.lMACAddress);
            this.Controls.Add(this.bcBack);
            this.Controls.Add(this.lAccuracy);
            this.Controls.Add(this.lModelAliasName);
            this.Controls.Add(this.lType);
            this.Controls.Add(this.lModelSerialNumber);
            this.Controls.Add(this.MenuLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ModelStatus";
            this.Load += new System.EventHandler(this.InstrumentStatus_Load);
            this.ResumeLayout(false);

        }

		#endregion
	}
}
