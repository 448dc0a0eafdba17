/*
 * Shows the recent Ethernet link entries in a scrolling multiline text box under a localized
 * title, with one button to leave. When the form loads, Get fetches the entries for the
 * instrument's area of use and joins them into the box. The back button calls DoClose, which
 * clears the main view's reference to this form before closing it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DPI.View;
using DPI.Controls;
using DPI.Controls.Buttons;
using System.Text;


namespace DPI.GlobalSetup.Status
{
    /// <summary>
    /// This shows the ethernet comms history
    /// </summary>
    public class EthernetHistory : View.DView
    {
        private System.ComponentModel.IContainer components;

        public EthernetHistory()
        {
            InitializeComponent();
            // Set after InitializeComponent, which assigns a null image to this button; set any
            // earlier, the icon would be overwritten.
            this.bcBack.DkPB1Image = DMainView.mLoadImages.GetEscape2();
        }

        private void BackButton_Click(object sender, System.EventArgs e)
        {
            DoClose();
        }

        public override void DoClose()
        {
            // Cleared first so the main view does not keep pointing at a form that is being
            // closed.
            Program.mMainView.mEthernetHistory = null;
            this.Close();
        }

        private void BaseHistory_Load(object sender, System.EventArgs e)
        {
            Get();
        }

        // get ethernet link history and display
        private void Get()
        {
            this.MenuLabel.Text = Program.mMainView.mGeneral.TEXT("ID_ETHERNET_HISTORY");

            // fetch the messages from the history
            bool b_NorthAmerica = (Program.MyInstrument.GetAreaOfUse() == Instrument.E_AREA_OF_USE.AREA_NORTH_AMERICA);
            string[] hist = Program.mNetWorkAccCtrl.GetRecentLinks(b_NorthAmerica);

            //make the message lines into one string, one line each
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hist.Length; i++)
            {
                // Each entry ends with CR LF so the multiline box shows it on its own line; an
                // empty array leaves the box blank.
                sb.Append(hist[i] + "\r\n");
            }

            //dispaly the messages
            this.textBoxMsg.Text = sb.ToString();

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.Windows.Forms.TextBox textBoxMsg;
        private System.Windows.Forms.Label MenuLabel;
        private DPI.Controls.Buttons.bcBase bcBack;

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EthernetHistory));
            this.textBoxMsg = new System.Windows.Forms.TextBox();
            this.MenuLabel = new System.Windows.Forms.Label();
            this.bcBack = new DPI.Controls.Buttons.bcBase();
            this.SuspendLayout();
            // 
            // textBoxMsg
            // 
            this.textBoxMsg.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.textBoxMsg.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular);
            this.textBoxMsg.Location = new System.Drawing.Point(0, 35);
            this.textBoxMsg.Multiline = true;
            this.textBoxMsg.Name = "textBoxMsg";
            this.textBoxMsg.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxMsg.Size = new System.Drawing.Size(403, 234);
            this.textBoxMsg.TabIndex = 74;
            this.textBoxMsg.TabStop = false;
            // 
            // MenuLabel
            // 
            this.MenuLabel.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Regular);
            this.MenuLabel.Location = new System.Drawing.Point(0, 0);
            this.MenuLabel.Name = "MenuLabel";
            this.MenuLabel.Size = new System.Drawing.Size(480, 32);
            this.MenuLabel.Tag = "ID_ETHERNET_HISTORY";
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
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(222)), ((System.Byte)(255)));
            this.ClientSize = new System.Drawing.Size(480, 272);
            this.Controls.Add(this.bcBack);
            this.Controls.Add(this.textBoxMsg);
            this.Controls.Add(this.MenuLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "EthernetHistory";
            this.Load += new System.EventHandler(this.BaseHistory_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
