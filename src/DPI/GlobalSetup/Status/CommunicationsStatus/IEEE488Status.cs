/*
 * Read-only page that shows the instrument's IEEE 488 settings. When the form loads, it reads the
 * protocol, address and terminator, plus either the pseudo hash tag or the checksum depending on
 * the protocol, and turns each into a localized "name:  value" line. The back button closes the
 * form.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using DPI.View;

#endregion

namespace DPI.GlobalSetup.Status.CommunicationsStatus
{
	public class IEEE488Status : DView
	{
		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelProtocol;
		private System.Windows.Forms.Label MenuLabel;
		private System.Windows.Forms.Label labelChecksum;
		private System.Windows.Forms.Label labelTerminator;
		private System.Windows.Forms.Label labelAddress;
		private DPI.Controls.Buttons.bcBase bcBack;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The designer container is released only when disposing is true; the base form's
			// Dispose is called in every case.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IEEE488Status));
			this.labelProtocol = new System.Windows.Forms.Label();
			this.MenuLabel = new System.Windows.Forms.Label();
			this.labelChecksum = new System.Windows.Forms.Label();
			this.labelTerminator = new System.Windows.Forms.Label();
			this.labelAddress = new System.Windows.Forms.Label();
			this.bcBack = new DPI.Controls.Buttons.bcBase();
			this.SuspendLayout();
			// 
			// labelProtocol
			// 
			this.labelProtocol.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(222)), ((System.Byte)(255)));
			this.labelProtocol.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
			this.labelProtocol.Location = new System.Drawing.Point(8, 41);
			this.labelProtocol.Name = "labelProtocol";
			this.labelProtocol.Size = new System.Drawing.Size(389, 24);
			this.labelProtocol.Tag = "ID_SERIAL_NUMBER";
			// 
			// MenuLabel
			// 
			this.MenuLabel.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Regular);
			this.MenuLabel.Location = new System.Drawing.Point(0, 0);
			this.MenuLabel.Name = "MenuLabel";
			this.MenuLabel.Size = new System.Drawing.Size(480, 32);
			this.MenuLabel.Tag = "ID_IEEE488_STATUS";
			this.MenuLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelChecksum
			// 
			this.labelChecksum.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(222)), ((System.Byte)(255)));
			this.labelChecksum.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
			this.labelChecksum.Location = new System.Drawing.Point(8, 128);
			this.labelChecksum.Name = "labelChecksum";
			this.labelChecksum.Size = new System.Drawing.Size(389, 24);
			// 
			// labelTerminator
			// 
			this.labelTerminator.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(222)), ((System.Byte)(255)));
			this.labelTerminator.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
			this.labelTerminator.Location = new System.Drawing.Point(8, 99);
			this.labelTerminator.Name = "labelTerminator";
			this.labelTerminator.Size = new System.Drawing.Size(389, 24);
			// 
			// labelAddress
			// 
			this.labelAddress.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(222)), ((System.Byte)(255)));
			this.labelAddress.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
			this.labelAddress.Location = new System.Drawing.Point(8, 70);
			this.labelAddress.Name = "labelAddress";
			this.labelAddress.Size = new System.Drawing.Size(389, 24);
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
			this.bcBack.DkPB1Image = null;
			this.bcBack.DkPB1Location = new System.Drawing.Point(6, 6);
			this.bcBack.DkPB1Size = new System.Drawing.Size(62, 62);
            this.bcBack.DkPB1Visible = true;
			this.bcBack.DkPBGreyImage = null;
			this.bcBack.DkPBGreyLocation = new System.Drawing.Point(6, 6);
			this.bcBack.DkPBGreySize = new System.Drawing.Size(62, 62);
			this.bcBack.DkPBGreyVisible = false;
			this.bcBack.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
			this.bcBack.Location = new System.Drawing.Point(403, 194);
			this.bcBack.Name = "bcBack";
			this.bcBack.Size = new System.Drawing.Size(74, 74);
			this.bcBack.TabIndex = 105;
			this.bcBack.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.BackButton_Click);
			// 
			// IEEE488Status
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(222)), ((System.Byte)(255)));
			this.ClientSize = new System.Drawing.Size(480, 272);
			this.Controls.Add(this.bcBack);
			this.Controls.Add(this.labelChecksum);
			this.Controls.Add(this.labelTerminator);
			this.Controls.Add(this.labelAddress);
			this.Controls.Add(this.labelProtocol);
			this.Controls.Add(this.MenuLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "IEEE488Status";
			this.Load += new System.EventHandler(this.IEEE488Status_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region Constructors
		/// <summary>
		/// The escape image is assigned after InitializeComponent because bcBack only exists once
		/// that call has run.
		/// </summary>
		public IEEE488Status()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// 
			// Set icons
			// 
			bcBack.DkPB1Image = View.DMainView.mLoadImages.GetEscape2();
		}
		#endregion

		private void BackButton_Click(System.Object sender, System.EventArgs e)
		{
			Close();
		}

		private void IEEE488Status_Load(System.Object sender, System.EventArgs e)
		{
			// Each value string starts empty, so a protocol, terminator or checksum code that
			// matches no branch shows only the name and the colon.
			int iTerminator = (int)Instrument.E_TERMINATOR.CR_EOI;
			UInt32 iAddress = 0;
			ePROTOCOL iProtocol = ePROTOCOL.SCPI;
			string str = string.Empty;
			
			iProtocol = Program.MyInstrument.GetIEEE488Protocol();
			if (iProtocol == ePROTOCOL.SCPI)
			{
				str = (string)View.DView.CurrentLanguageTable["ID_SCPI"];
			}
			else if (iProtocol == ePROTOCOL.DPI142_150)
			{
				str = (string)View.DView.CurrentLanguageTable["ID_DPI142_150"];
			}
			else if (iProtocol == ePROTOCOL.DPI141)
			{
				str = (string)View.DView.CurrentLanguageTable["ID_DPI141"];
			}
			
			labelProtocol.Text = (string)View.DView.CurrentLanguageTable["ID_PROTOCOL"] + ":  " + str;

			str = string.Empty;
			iAddress = Program.MyInstrument.GetIEEE488Address();
			// The address is formatted with the instrument's integer format spec rather than a
			// plain ToString.
			str = iAddress.ToString(Program.MyInstrument.FormatSpec((int)eFORMAT_SPEC.INTEGER));
			
			labelAddress.Text = (string)View.DView.CurrentLanguageTable["ID_ADDRESS"] + ":  " + str;

			str = string.Empty;
			iTerminator = Program.MyInstrument.GetIEEE488Terminator();
			if (iTerminator == (int)Instrument.E_TERMINATOR.CR_EOI)
			{
				str = (string)View.DView.CurrentLanguageTable["ID_CR_EOI"];
			}
			else if (iTerminator == (int)Instrument.E_TERMINATOR.LF_EOI)
			{
				str = (string)View.DView.CurrentLanguageTable["ID_LF_EOI"];
			}
			else if (iTerminator == (int)Instrument.E_TERMINATOR.CR_LF_EOI)
			{
				str = (string)View.DView.CurrentLanguageTable["ID_CR_LF_EOI"];
			}

			labelTerminator.Text = (string)View.DView.CurrentLanguageTable["ID_TERMINATOR"] + ":  " + str;
			
			// The fourth label is shared. SCPI shows the pseudo hash tag setting, and every other
			// protocol shows the checksum setting; iTerminator is reused to hold either value.
			if (iProtocol == ePROTOCOL.SCPI)
			{
				str = string.Empty;
				iTerminator = Program.MyInstrument.GetIEEE488PseudoHashTag();
			
				// OFF is shown as enabled and ON as disabled; any other value leaves the text
				// empty.
				if (iTerminator == (int)Instrument.eOFFON.OFF)
				{
					str = (string)DView.CurrentLanguageTable["ID_ENABLED"];
				}
				else if (iTerminator == (int)Instrument.eOFFON.ON)
				{
					str = (string)DView.CurrentLanguageTable["ID_DISABLED"];	
				}
				else 
				{
					str = "";												
				}																	
				
				labelChecksum.Text = (string)View.DView.CurrentLanguageTable["ID_RS232_PESUDO_HASH_TAG"] + ":  " + str;
			}
			else
			{
				str = string.Empty;
				iTerminator = Program.MyInstrument.GetIEEE488Checksum();
				if (iTerminator == (int)Instrument.E_CHECKSUM.OFF)
				{
					str = (string)View.DView.CurrentLanguageTable["ID_OFF"];
				}
				else if (iTerminator == (int)Instrument.E_CHECKSUM.ON)
				{
					str = (string)View.DView.CurrentLanguageTable["ID_ON"];
				}
				else if (iTerminator == (int)Instrument.E_CHECKSUM.AUTO)
				{
					str = (string)View.DView.CurrentLanguageTable["ID_AUTO"];
				}													   
					
				labelChecksum.Text = (string)View.DView.CurrentLanguageTable["ID_CHECKSUM"] + ":  " + str;
			}
		}
	}
}
