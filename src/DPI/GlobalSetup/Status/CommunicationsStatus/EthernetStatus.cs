/*
 * Status screen that fills a fixed column of labels with the instrument's current network details
 * when the form loads, and closes on the back button. The constructor stores the labels in
 * m_LblList in top-to-bottom screen order. The load handler writes one line per label through a
 * running index. When Ethernet is enabled, two resource strings take the first two slots and every
 * later line moves down by two. Captions come from the language table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DPI.CommandParser;
using DPI.Controls;
using DPI.Controls.Buttons;
using DPI.GlobalSetup.Status.CommunicationsStatus;
using DPI.VXI;
using Serial;
using Graph ;
using DPI.View ;

namespace DPI.GlobalSetup.Status.CommunicationsStatus
{
    public class EthernetStatus : DView
    {
        #region Form Definition
        private IContainer components;
        private Label labelProtocol;
        private Label MenuLabel;
        private bcBase bcBack;
        private Label labelAddress;
        private Label labelChecksum;
        private Label labelTerminator;
        private Label labelFlowControl;
        private Label labelStop;
        private Label labelData;
        private Label labelParity;
        /// <summary>
        /// Labels in the order they appear down the screen. The load handler fills them by index:
        /// all eight when Ethernet is enabled, and only the first six otherwise, leaving the last
        /// two as the designer set them.
        /// </summary>
        private List<Label> m_LblList = new List<Label>();
        public EthernetStatus()
        {
            InitializeComponent();
            // The icon is loaded here because the designer sets DkPB1Image to null.
            bcBack.DkPB1Image = DMainView.mLoadImages.GetEscape2();
            m_LblList.Add(labelProtocol);
            m_LblList.Add(labelAddress);
            m_LblList.Add(labelParity);
            m_LblList.Add(labelData);
            m_LblList.Add(labelStop);
            m_LblList.Add(labelFlowControl);
            m_LblList.Add(labelTerminator);
            m_LblList.Add(labelChecksum);
        }
        private void BackButton_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        /// <summary>
        /// On Load Update Displayed Information
        /// </summary>
        private void EthernetStatus_Load(object sender, EventArgs e)
        {
            string sAddressType = string.Empty;
            int ix = 0;
            string ipAdddress = string.Empty;
            string subNetMask = string.Empty;

            Network.Settings setting = Network.GetCurrentSettings();
            // The AutoIP flag selects which address pair is shown: DHCP-assigned values under
            // AUTO_IP, and the configured static values otherwise.
            eIP_ADDRESS_MODE ipType = ( setting.AutoIP ) ? eIP_ADDRESS_MODE.AUTO_IP : eIP_ADDRESS_MODE.STATIC ;
            if (ipType == eIP_ADDRESS_MODE.STATIC )
            {
                ipAdddress = setting.StaticIpAddress.ToString();
                subNetMask = setting.StaticSubNetMask.ToString();
            }
            else
            {
                ipAdddress = setting.DhcpIpAddress.ToString();
                subNetMask = setting.DhcpSubNetMask.ToString();
            }

            if (Program.MyInstrument.EthernetEnabled)
            {
                // VISA resource strings for the instrument and for the raw socket on port 5025;
                // the ": " prefix follows the caption text.
                string resource = @": TCPIP0::" + ipAdddress + "::inst0::INSTR";
                m_LblList[ix++].Text = Program.mMainView.mGeneral.TEXT("ID_VXI") + resource;
                resource = @": TCPIP0::" + ipAdddress + "::5025::SOCKET";
                m_LblList[ix++].Text = Program.mMainView.mGeneral.TEXT("ID_TCP") + resource;
            }

            // ix is 2 here when Ethernet is enabled and 0 otherwise, so the address line lands in
            // the third or the first label.
            m_LblList[ix++].Text = Program.mMainView.mGeneral.TEXT("ID_IP_ADDRESS") + ":  " + ipAdddress ;
            m_LblList[ix++].Text = Program.mMainView.mGeneral.TEXT("ID_SUBNET_MASK") + ":  " + subNetMask ;

            // ipType only ever holds one of these two values, so sAddressType is always set.
            if (ipType == eIP_ADDRESS_MODE.AUTO_IP)
            {
                sAddressType = Program.mMainView.mGeneral.TEXT("ID_AUTO_IP");
            }
            else if (ipType == eIP_ADDRESS_MODE.STATIC)
            {
                sAddressType = Program.mMainView.mGeneral.TEXT("ID_STATIC");
            }
            m_LblList[ix++].Text = Program.mMainView.mGeneral.TEXT("ID_IP_ADDRESS_TYPE") + ":  " + sAddressType;

            ipAdddress = setting.StaticIpAddress.ToString();
            subNetMask = setting.StaticSubNetMask.ToString();

            string hostName = Network.GetHostName();
            m_LblList[ix++].Text = Program.mMainView.mGeneral.TEXT("ID_HOST_NAME") +  ":  " + hostName ;

            string macAddress = Program.MyInstrument.mUI.MAC_ADDRESS;
            // This line reads the language table directly rather than through TEXT. A missing key
            // therefore shows only the separator and value, not the key name.
            m_LblList[ix++].Text = (string)DView.CurrentLanguageTable["ID_ETHERNET_MAC_ADDRESS"] + ":  " + macAddress ;

            string pseudoHashTag = string.Empty;
            // A return of 0 shows enabled, 1 shows disabled, and any other value leaves the status
            // empty after the caption.
            int ret = Program.MyInstrument.GetEthernetPseudoHashTag();

            if (ret == 0)
            {
                pseudoHashTag = (string)DView.CurrentLanguageTable["ID_ENABLED"];
            }
            else if (ret == 1)
            {
                pseudoHashTag = (string)DView.CurrentLanguageTable["ID_DISABLED"];
            }
            else
            {
                pseudoHashTag = "";
            }

            m_LblList[ix++].Text = (string)DView.CurrentLanguageTable["ID_RS232_PESUDO_HASH_TAG"] + ":  " + pseudoHashTag;

        }
 
        #region Form Designer
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a 480x272 borderless form with the back button at the bottom right and
        /// eight 389-pixel-wide labels spaced 29 pixels apart from y=41.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EthernetStatus));
            this.labelProtocol = new System.Windows.Forms.Label();
            this.MenuLabel = new System.Windows.Forms.Label();
            this.bcBack = new DPI.Controls.Buttons.bcBase();
            this.labelAddress = new System.Windows.Forms.Label();
            this.labelChecksum = new System.Windows.Forms.Label();
            this.labelTerminator = new System.Windows.Forms.Label();
            this.labelFlowControl = new System.Windows.Forms.Label();
            this.labelStop = new System.Windows.Forms.Label();
            this.labelData = new System.Windows.Forms.Label();
            this.labelParity = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelProtocol
            // 
            this.labelProtocol.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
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
            this.MenuLabel.Tag = "ID_ETHERNET_STATUS";
            this.MenuLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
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
            // labelAddress
            // 
            this.labelAddress.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.labelAddress.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.labelAddress.Location = new System.Drawing.Point(8, 70);
            this.labelAddress.Name = "labelAddress";
            this.labelAddress.Size = new System.Drawing.Size(389, 24);
            // 
            // labelChecksum
            // 
            this.labelChecksum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.labelChecksum.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.labelChecksum.Location = new System.Drawing.Point(8, 244);
            this.labelChecksum.Name = "labelChecksum";
            this.labelChecksum.Size = new System.Drawing.Size(389, 24);
            // 
            // labelTerminator
            // 
            this.labelTerminator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.labelTerminator.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.labelTerminator.Location = new System.Drawing.Point(8, 215);
            this.labelTerminator.Name = "labelTerminator";
            this.labelTerminator.Size = new System.Drawing.Size(389, 24);
            // 
            // labelFlowControl
            // 
            this.labelFlowControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.labelFlowControl.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.labelFlowControl.Location = new System.Drawing.Point(8, 186);
            this.labelFlowControl.Name = "labelFlowControl";
            this.labelFlowControl.Size = new System.Drawing.Size(389, 24);
            // 
            // labelStop
            // 
            this.labelStop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.labelStop.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.labelStop.Location = new System.Drawing.Point(8, 157);
            this.labelStop.Name = "labelStop";
            this.labelStop.Size = new System.Drawing.Size(389, 24);
            // 
            // labelData
            // 
            this.labelData.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.labelData.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.labelData.Location = new System.Drawing.Point(8, 128);
            this.labelData.Name = "labelData";
            this.labelData.Size = new System.Drawing.Size(389, 24);
            // 
            // labelParity
            // 
            this.labelParity.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.labelParity.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.labelParity.Location = new System.Drawing.Point(8, 99);
            this.labelParity.Name = "labelParity";
            this.labelParity.Size = new System.Drawing.Size(389, 24);
            // 
            // EthernetStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(480, 272);
            this.Controls.Add(this.labelChecksum);
            this.Controls.Add(this.labelTerminator);
            this.Controls.Add(this.labelFlowControl);
            this.Controls.Add(this.labelStop);
            this.Controls.Add(this.labelData);
            this.Controls.Add(this.labelParity);
            this.Controls.Add(this.labelAddress);
            this.Controls.Add(this.bcBack);
            this.Controls.Add(this.labelProtocol);
            this.Controls.Add(this.MenuLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "EthernetStatus";
            this.Load += new System.EventHandler(this.EthernetStatus_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
