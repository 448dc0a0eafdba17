/*
 * Shows, on a borderless 480 by 272 view, which CAN bus protocol the instrument reports, with a
 * back button that closes the view. The protocol text is filled in only when the Load event runs,
 * by mapping the instrument's protocol number to a language-table string.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DPI.View;

namespace DPI.GlobalSetup.Status.CommunicationsStatus
{
    public class CANBusStatus : DView
    {
        #region Member Variables
        private System.ComponentModel.IContainer components;

        private Label labelProtocol;
        private Label MenuLabel;

        private DPI.Controls.Buttons.bcBase bcBack;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CANBusStatus));
            this.labelProtocol = new System.Windows.Forms.Label();
            this.MenuLabel = new System.Windows.Forms.Label();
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
            this.MenuLabel.Tag = "ID_CANBUS_STATUS";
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
            this.bcBack.TabIndex = 103;
            this.bcBack.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.BackButton_Click);
            // 
            // CANBusStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(222)), ((System.Byte)(255)));
            this.ClientSize = new System.Drawing.Size(480, 272);
            this.Controls.Add(this.bcBack);
            this.Controls.Add(this.labelProtocol);
            this.Controls.Add(this.MenuLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CANBusStatus";
            this.Load += new System.EventHandler(this.CANBusStatus_Load);
            this.ResumeLayout(false);
        }
        #endregion

        #region Constructor
        /// <summary>
        /// InitializeComponent must run first because it creates bcBack. The escape image is set
        /// here because the designer leaves DkPB1Image null.
        /// </summary>
        public CANBusStatus()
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

        private void CANBusStatus_Load(object sender, EventArgs e)
        {
            int iMode = 0;
            string sProtString = null;

            //Find protocol type ( DPI500 or DPI520 )
            iMode = Program.MyInstrument.DkCANBusProtocol;

            if (iMode == 0)
            {
                sProtString = (string)CurrentLanguageTable["ID_DPI500"];
            }
            else if (iMode == 1)
            {
                sProtString = (string)CurrentLanguageTable["ID_DPI520"];
            }
            // A protocol number other than 0 or 1 leaves sProtString null, which concatenates as
            // empty, so the label then shows only the caption and colon.
            labelProtocol.Text = (string)CurrentLanguageTable["ID_PROTOCOL"] + ":  " + sProtString;
        }

        #endregion
    }
}
