/*
 * Shows, on a borderless 480 by 272 view, the USB mode, protocol, line terminator and checksum or
 * pseudo-hash setting, each as a language-table caption followed by a looked-up value. All four
 * labels are filled once by the Load handler from Program.mUsb and Program.MyInstrument, and
 * nothing refreshes them while the view stays open. The protocol read also writes SCPI back to the
 * instrument when it differs, and that protocol then decides whether the last label shows the
 * pseudo-hash tag or the checksum. The back button closes the view.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DPI.View;

namespace DPI.GlobalSetup.Status.CommunicationsStatus
{
    public class USBStatus : DView
    {
        #region Member Variables
        private System.ComponentModel.IContainer components;

        private Label labelMode;
        private Label MenuLabel;

        private DPI.Controls.Buttons.bcBase bcBack;
        
        private Label labelProtocol;
        private Label labelTerminator;
        private Label labelChecksum;
        #endregion

        #region Standard Functions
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(USBStatus));
            this.labelMode = new System.Windows.Forms.Label();
            this.MenuLabel = new System.Windows.Forms.Label();
            this.bcBack = new DPI.Controls.Buttons.bcBase();
            this.labelProtocol = new System.Windows.Forms.Label();
            this.labelTerminator = new System.Windows.Forms.Label();
            this.labelChecksum = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelMode
            // 
            this.labelMode.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(222)), ((System.Byte)(255)));
            this.labelMode.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.labelMode.Location = new System.Drawing.Point(8, 41);
            this.labelMode.Name = "labelMode";
            this.labelMode.Size = new System.Drawing.Size(389, 24);
            this.labelMode.Tag = "ID_SERIAL_NUMBER";
            // 
            // MenuLabel
            // 
            this.MenuLabel.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Regular);
            this.MenuLabel.Location = new System.Drawing.Point(0, 0);
            this.MenuLabel.Name = "MenuLabel";
            this.MenuLabel.Size = new System.Drawing.Size(480, 32);
            this.MenuLabel.Tag = "ID_USB_STATUS";
            this.MenuLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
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
            this.bcBack.TabIndex = 107;
            this.bcBack.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.BackButton_Click);
            // 
            // labelProtocol
            // 
            this.labelProtocol.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(222)), ((System.Byte)(255)));
            this.labelProtocol.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.labelProtocol.Location = new System.Drawing.Point(8, 70);
            this.labelProtocol.Name = "labelProtocol";
            this.labelProtocol.Size = new System.Drawing.Size(389, 24);
            this.labelProtocol.Tag = "ID_SERIAL_NUMBER";
            // 
            // labelTerminator
            // 
            this.labelTerminator.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(222)), ((System.Byte)(255)));
            this.labelTerminator.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.labelTerminator.Location = new System.Drawing.Point(8, 99);
            this.labelTerminator.Name = "labelTerminator";
            this.labelTerminator.Size = new System.Drawing.Size(389, 24);
            this.labelTerminator.Tag = "ID_SERIAL_NUMBER";
            // 
            // labelChecksum
            // 
            this.labelChecksum.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(222)), ((System.Byte)(255)));
            this.labelChecksum.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.labelChecksum.Location = new System.Drawing.Point(8, 128);
            this.labelChecksum.Name = "labelChecksum";
            this.labelChecksum.Size = new System.Drawing.Size(389, 24);
            this.labelChecksum.Tag = "ID_SERIAL_NUMBER";
            // 
            // USBStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(222)), ((System.Byte)(255)));
            this.ClientSize = new System.Drawing.Size(480, 272);
            this.Controls.Add(this.labelChecksum);
            this.Controls.Add(this.labelTerminator);
            this.Controls.Add(this.labelProtocol);
            this.Controls.Add(this.bcBack);
            this.Controls.Add(this.labelMode);
            this.Controls.Add(this.MenuLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "USBStatus";
            this.Load += new System.EventHandler(this.USBStatus_Load);
            this.ResumeLayout(false);
        }
        #endregion

        #region Constructor
        /// <summary>
        /// bcBack only exists after InitializeComponent, so the escape image must be assigned after
        /// it.
        /// </summary>
        public USBStatus()
        {
            InitializeComponent();
            bcBack.DkPB1Image = DMainView.mLoadImages.GetEscape2();
        }
        #endregion

        #region Events
        private void BackButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Each setting is an integer code mapped through if-else chains. A code outside the listed
        /// values leaves the text empty, so that label shows only its caption and colon.
        /// </summary>
        private void USBStatus_Load(object sender, EventArgs e)
        {
            int iMode = 0;
            string sModeDescription = string.Empty;
            //Find Mode type ( Mass storage or Communications )
            iMode = Program.mUsb.GetUSBMode();
            if (iMode == 0) 
            {
                sModeDescription = (string)CurrentLanguageTable["ID_MASS_STORAGE_DEVICE"];
            }
            else if (iMode == 1)
            {
                sModeDescription = (string)CurrentLanguageTable["ID_COMMUNICATIONS"];
            }
            labelMode.Text = (string)CurrentLanguageTable["ID_MODE"] + ":  " + sModeDescription;

            string sProtString = string.Empty;
            // Reading the protocol also changes it: any value other than SCPI is written back as
            // SCPI through SetUSBProtocol, so opening this view changes the instrument's USB
            // protocol, and _ePROT is SCPI for every check below.
            ePROTOCOL _ePROT = Program.MyInstrument.GetUSBProtocol();
            if(_ePROT != ePROTOCOL.SCPI)
            {
                Program.MyInstrument.SetUSBProtocol(ePROTOCOL.SCPI);
                _ePROT = ePROTOCOL.SCPI;
            }
            //check protocol used
            if (_ePROT == ePROTOCOL.SCPI)
            {
                sProtString = (string)CurrentLanguageTable["ID_SCPI"];
            }
            else if ((int)_ePROT == (int)ePROTOCOL.DPI142_150)
            {
                sProtString = (string)CurrentLanguageTable["ID_DPI142_150"];
            }
            else if ((int)_ePROT == (int)ePROTOCOL.DPI141)
            {
                sProtString = (string)CurrentLanguageTable["ID_DPI141"];
                // For DPI141 the remote-side mode is appended, giving the protocol name followed
                // by " = " and the computer or printer text. Any other mode leaves the bare
                // protocol name.
                switch (Program.MyInstrument.GetDPI141Mode(LOCAL_REMOTE.REMOTE))
                {
                    case eDPI141MODE.COMPUTER:
                        sProtString += " = " + (string)CurrentLanguageTable["ID_COMPUTER"];
                        break;
                    case eDPI141MODE.PRINTER:
                        sProtString += " = " + (string)CurrentLanguageTable["ID_PRINTER"];
                        break;
                    default:
                        break;
                }

            }
            labelProtocol.Text = (string)CurrentLanguageTable["ID_PROTOCOL"] + ":  " + sProtString;

            string sTermString = string.Empty;
            // iMode is reused here and again below, and each read overwrites the previous code.
            // Terminator codes: 0 is CR, 1 is LF, 2 is CR followed by LF.
            iMode = Program.MyInstrument.GetUSBTerminator();
            if (iMode == 0)
            {
                sTermString = (string)CurrentLanguageTable["ID_CR"];
            }
            else if (iMode == 1)
            {
                sTermString = (string)CurrentLanguageTable["ID_LF"];
            }
            else if (iMode == 2)
            {
                sTermString = (string)CurrentLanguageTable["ID_CR_LF"];
            }
            labelTerminator.Text = (string)CurrentLanguageTable["ID_TERMINATOR"] + ":  " + sTermString;

            //Either show 'Pseudo Hash' or 'Checksum' based on current protocol
            string sChecksumString;
            // The choice between the two captions uses the protocol after the SCPI override above,
            // not the value first read.
            if (_ePROT == ePROTOCOL.SCPI)
            {
                sChecksumString = string.Empty;
                //Display 'Pseudo Hash' status for SCPI
                iMode = Program.MyInstrument.GetUSBPseudoHashTag();
                // The pseudo-hash code runs the other way from the checksum code: 0 means enabled
                // and 1 means disabled.
                if (iMode == 0)
                {
                    sChecksumString = (string)CurrentLanguageTable["ID_ENABLED"];
                }
                else if (iMode == 1)
                {
                    sChecksumString = (string)CurrentLanguageTable["ID_DISABLED"];
                }
                else
                {
                    sChecksumString = "";
                }

                labelChecksum.Text = (string)CurrentLanguageTable["ID_RS232_PESUDO_HASH_TAG"] + ":  " + sChecksumString;
            }
            else
            {
                sChecksumString = string.Empty;
                //Display 'Checksum' for non SCPI protocols
                if (_ePROT != ePROTOCOL.SCPI)
                {
                    // Checksum codes: 0 is off, 1 is on, 2 is automatic.
                    iMode = Program.MyInstrument.GetUSBChecksum();
                    if (iMode == 0)
                    {
                        sChecksumString = (string)CurrentLanguageTable["ID_OFF"];
                    }
                    else if (iMode == 1)
                    {
                        sChecksumString = (string)CurrentLanguageTable["ID_ON"];
                    }
                    else if (iMode == 2)
                    {
                        sChecksumString = (string)CurrentLanguageTable["ID_AUTO"];
                    }
                    labelChecksum.Text = (string)CurrentLanguageTable["ID_CHECKSUM"] + ":  " + sChecksumString;
                }
                else
                labelChecksum.Text = string.Empty;
            }
        }
        #endregion
    }
}
