/*
 * Shows the instrument's current RS-232 settings as a fixed 480x272 borderless read-only page. The
 * constructor builds the controls, and the Load handler asks Program.MyInstrument for each setting
 * once. Each numeric code is turned into a language-table word or a plain number and written as
 * "Name:  value" into one label per setting. The protocol read first decides both the protocol
 * line and what the last row shows. The back button only closes the page.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DPI.View;

namespace DPI.GlobalSetup.Status.CommunicationsStatus 
{
	public class RS232Status : DView
	{
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelProtocol;
        private System.Windows.Forms.Label MenuLabel;
        private System.Windows.Forms.Label labelBaud;
        private System.Windows.Forms.Label labelParity;
        private System.Windows.Forms.Label labelData;
        private System.Windows.Forms.Label labelStop;
        private System.Windows.Forms.Label labelFlowControl;
        private System.Windows.Forms.Label labelTerminator;
        private System.Windows.Forms.Label labelChecksum;
        private DPI.Controls.Buttons.bcBase bcBack;

        protected override void Dispose(bool disposing)
        {
            // Releases the component container only on an explicit Dispose; base.Dispose still
            // runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a full-width title over nine 389-pixel rows at x=8, spaced 29 pixels apart
        /// (y=41, 70, 99 … 244), with the 74x74 back button at (403,194) beside the lower rows.
        /// Every row and the page share the same light blue background colour.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RS232Status));
            this.labelProtocol = new System.Windows.Forms.Label();
            this.MenuLabel = new System.Windows.Forms.Label();
            this.labelBaud = new System.Windows.Forms.Label();
            this.labelParity = new System.Windows.Forms.Label();
            this.labelData = new System.Windows.Forms.Label();
            this.labelStop = new System.Windows.Forms.Label();
            this.labelFlowControl = new System.Windows.Forms.Label();
            this.labelTerminator = new System.Windows.Forms.Label();
            this.labelChecksum = new System.Windows.Forms.Label();
            this.bcBack = new DPI.Controls.Buttons.bcBase();
            this.SuspendLayout();
            // 
            // labelProtocol
            // 
            this.labelProtocol.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.labelProtocol.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.labelProtocol.Location = new System.Drawing.Point(8, 41);
            this.labelProtocol.Name = "labelProtocol";
            this.labelProtocol.Size = new System.Drawing.Size(389, 24);
            // 
            // MenuLabel
            // 
            this.MenuLabel.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Regular);
            this.MenuLabel.Location = new System.Drawing.Point(0, 0);
            this.MenuLabel.Name = "MenuLabel";
            this.MenuLabel.Size = new System.Drawing.Size(480, 32);
            this.MenuLabel.Tag = "ID_RS232_STATUS";
            this.MenuLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelBaud
            // 
            this.labelBaud.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.labelBaud.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.labelBaud.Location = new System.Drawing.Point(8, 70);
            this.labelBaud.Name = "labelBaud";
            this.labelBaud.Size = new System.Drawing.Size(389, 24);
            // 
            // labelParity
            // 
            this.labelParity.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.labelParity.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.labelParity.Location = new System.Drawing.Point(8, 99);
            this.labelParity.Name = "labelParity";
            this.labelParity.Size = new System.Drawing.Size(389, 24);
            // 
            // labelData
            // 
            this.labelData.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.labelData.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.labelData.Location = new System.Drawing.Point(8, 128);
            this.labelData.Name = "labelData";
            this.labelData.Size = new System.Drawing.Size(389, 24);
            // 
            // labelStop
            // 
            this.labelStop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.labelStop.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.labelStop.Location = new System.Drawing.Point(8, 157);
            this.labelStop.Name = "labelStop";
            this.labelStop.Size = new System.Drawing.Size(389, 24);
            // 
            // labelFlowControl
            // 
            this.labelFlowControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.labelFlowControl.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.labelFlowControl.Location = new System.Drawing.Point(8, 186);
            this.labelFlowControl.Name = "labelFlowControl";
            this.labelFlowControl.Size = new System.Drawing.Size(389, 24);
            // 
            // labelTerminator
            // 
            this.labelTerminator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.labelTerminator.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.labelTerminator.Location = new System.Drawing.Point(8, 215);
            this.labelTerminator.Name = "labelTerminator";
            this.labelTerminator.Size = new System.Drawing.Size(389, 24);
            // 
            // labelChecksum
            // 
            this.labelChecksum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.labelChecksum.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.labelChecksum.Location = new System.Drawing.Point(8, 244);
            this.labelChecksum.Name = "labelChecksum";
            this.labelChecksum.Size = new System.Drawing.Size(389, 24);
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
            this.bcBack.TabIndex = 106;
            this.bcBack.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.BackButton_Click);
            // 
            // RS232Status
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(480, 272);
            this.Controls.Add(this.bcBack);
            this.Controls.Add(this.labelChecksum);
            this.Controls.Add(this.labelTerminator);
            this.Controls.Add(this.labelFlowControl);
            this.Controls.Add(this.labelStop);
            this.Controls.Add(this.labelData);
            this.Controls.Add(this.labelParity);
            this.Controls.Add(this.labelBaud);
            this.Controls.Add(this.labelProtocol);
            this.Controls.Add(this.MenuLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "RS232Status";
            this.Load += new System.EventHandler(this.RS232Status_Load);
            this.ResumeLayout(false);

        }

        #region Constructor

        public RS232Status()
        {
            InitializeComponent();

            // Runs after InitializeComponent because the designer code sets DkPB1Image to null.
            // Set earlier, the escape icon would be overwritten.
            this.bcBack.DkPB1Image = DPI.View.DMainView.mLoadImages.GetEscape2();
        }

        #endregion        

        #region Button Handlers

        private void BackButton_Click(object sender, System.EventArgs e)
        {            
            Close();
        }

        #endregion

        /// <summary>
        /// Row texts are filled here, not in the constructor, so they show the instrument's
        /// settings at the moment the page loads. Codes outside the handled values leave the text
        /// after the colon empty.
        /// </summary>
        private void RS232Status_Load(object sender, System.EventArgs e)
        {
            int Which = 0;
            string str = string.Empty;

            // Read once and kept, because the final row is chosen later from this same value.
            ePROTOCOL Protocol = Program.MyInstrument.GetRS232Protocol();
            if (Protocol == ePROTOCOL.SCPI)
            {
                str = (string)DView.CurrentLanguageTable["ID_SCPI"];
            }
            else if (Protocol == ePROTOCOL.DPI142_150)
            {
                str = (string)DView.CurrentLanguageTable["ID_DPI142_150"];
            }
            else if (Protocol == ePROTOCOL.DPI141)
            {
                str = (string)DView.CurrentLanguageTable["ID_DPI141"];

                // Only COMPUTER and PRINTER add a suffix, as in "<DPI141> = <Computer>". Any other
                // mode shows the protocol name alone.
                eDPI141MODE DPI141_mode = Program.MyInstrument.GetDPI141Mode(0);

                if (DPI141_mode == eDPI141MODE.COMPUTER)
                {
                    str = str + " = " + (string)DView.CurrentLanguageTable["ID_COMPUTER"];
                }
                else if (DPI141_mode == eDPI141MODE.PRINTER)
                {
                    str = str + " = " + (string)DView.CurrentLanguageTable["ID_PRINTER"];
                }
            }
            this.labelProtocol.Text = (string)DView.CurrentLanguageTable["ID_PROTOCOL"] + ":  " + str;

            str = string.Empty;
            // Maps codes 0–6 to 2400, 4800, 9600, 19200, 38400, 57600 and 115200 baud. For
            // example, code 2 gives "9600" and code 7 gives an empty value.
            Which = Program.MyInstrument.GetRS232BaudRate();
            if (Which == 0)
            {
                str = "2400";
            }
            else if (Which == 1)
            {
                str = "4800";
            }
            else if (Which == 2)
            {
                str = "9600";
            }
            else if (Which == 3)
            {
                str = "19200";
            }
            else if (Which == 4)
            {
                str = "38400";
            }
            else if (Which == 5)
            {
                str = "57600";
            }
            else if (Which == 6)
            {
                str = "115200";
            }
            this.labelBaud.Text = (string)DView.CurrentLanguageTable["ID_BAUD_RATE"] + ":  " + str;

            str = string.Empty;
            // 0 none, 1 odd, 2 even.
            Which = Program.MyInstrument.GetRS232Parity();
            if (Which == 0)
            {
                str = (string)DView.CurrentLanguageTable["ID_NONE"];
            }
            else if (Which == 1)
            {
                str = (string)DView.CurrentLanguageTable["ID_ODD"];
            }
            else if (Which == 2)
            {
                str = (string)DView.CurrentLanguageTable["ID_EVEN"];
            }
            this.labelParity.Text = (string)DView.CurrentLanguageTable["ID_PARITY"] + ":  " + str;

			str = string.Empty;
			Which = Program.MyInstrument.GetRS232DataBits();
			// Data and stop bits are shown as numbers through the instrument's FormatSpec(0)
			// format, not looked up in the language table.
			str = Which.ToString(Program.MyInstrument.FormatSpec(0));
            this.labelData.Text = (string)DView.CurrentLanguageTable["ID_DATA_BITS"] + ":  " + str;

			str = string.Empty;
			Which = Program.MyInstrument.GetRS232StopBits();
			str = Which.ToString(Program.MyInstrument.FormatSpec(0));
            this.labelStop.Text = (string)DView.CurrentLanguageTable["ID_STOP_BITS"] + ":  " + str;

			str = string.Empty;
			// 0 none, 1 XON/XOFF, 2 RTS/CTS.
			Which = Program.MyInstrument.GetRS232FlowControl();
			if (Which == 0)
			{
                str = (string)DView.CurrentLanguageTable["ID_NONE"];
			}
			else if (Which == 1)
			{
                str = (string)DView.CurrentLanguageTable["ID_XON_XOFF"];
			}
			else if (Which == 2)
			{
                str = (string)DView.CurrentLanguageTable["ID_RTS_CTS"];
			}
            this.labelFlowControl.Text = (string)DView.CurrentLanguageTable["ID_FLOW_CONTROL"] + ":  " + str;

			str = string.Empty;
			// 0 CR, 1 LF, 2 CR+LF.
			Which = Program.MyInstrument.GetRS232Terminator();
			if (Which == 0)
			{
                str = (string)DView.CurrentLanguageTable["ID_CR"];
			}
			else if (Which == 1)
			{
                str = (string)DView.CurrentLanguageTable["ID_LF"];
			}
			else if (Which == 2)
			{
                str = (string)DView.CurrentLanguageTable["ID_CR_LF"];
			}
            this.labelTerminator.Text = (string)DView.CurrentLanguageTable["ID_TERMINATOR"] + ":  " + str;

            // Under SCPI the checksum row shows the pseudo hash tag setting instead. Its codes run
            // the other way: 0 means enabled and 1 disabled.
            if (Protocol == ePROTOCOL.SCPI)
            {
                str = string.Empty;
                Which = Program.MyInstrument.GetRS232PseudoHashTag();
                if (Which == 0)
                {
                    str = (string)DView.CurrentLanguageTable["ID_ENABLED"];
                }
                else if (Which == 1)
                {
                    str = (string)DView.CurrentLanguageTable["ID_DISABLED"];
                }
                else
                {
                    str = "";
                }
                this.labelChecksum.Text = (string)DView.CurrentLanguageTable["ID_RS232_PESUDO_HASH_TAG"] + ":  " + str;
            }
            else
            {
                str = string.Empty;
                if (Protocol != ePROTOCOL.SCPI)
                {
                    // For other protocols: 0 off, 1 on, 2 auto.
                    Which = Program.MyInstrument.GetRS232Checksum();
                    if (Which == 0)
                    {
                        str = (string)DView.CurrentLanguageTable["ID_OFF"];
                    }
                    else if (Which == 1)
                    {
                        str = (string)DView.CurrentLanguageTable["ID_ON"];
                    }
                    else if (Which == 2)
                    {
                        str = (string)DView.CurrentLanguageTable["ID_AUTO"];
                    }
                    this.labelChecksum.Text = (string)DView.CurrentLanguageTable["ID_CHECKSUM"] + ":  " + str;
                }
                else
                {
                    this.labelChecksum.Text = string.Empty;
                }
            }
        }
	}
}
