/*
 * Shows a borderless 480 by 272 view with a title line, up to eight text lines and one close
 * button. The constructor keeps the title and strings and gathers the labels into an ordered list.
 * The Load handler later copies the title and strings into those labels, and clicking the button
 * closes the view.
 */
using System.ComponentModel;
using System.Drawing;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DPI.Controls.Buttons;
using DPI.View;

namespace DPI.DataLog
{
    /// <summary>
    /// Shows a title and a list of status lines with a close button.
    /// </summary>
    public class SimpleStatusList : DView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private Container components;

        private System.Windows.Forms.Label labelProtocol;
        private System.Windows.Forms.Label MenuLabel;
        private bcBase bcBack;
        /// <summary>
        /// Labels in top-to-bottom order on screen (y of 41, 70, 99 and so on down to 244), so
        /// string i lands on row i.
        /// </summary>
        private List<Label> m_LblList = new List<Label>();
        private Label labelAddress;
        private Label labelChecksum;
        private string[] m_ItemArr;
        private Label labelTerminator;
        private Label labelFlowControl;
        private Label labelStop;
        private Label labelData;
        private Label labelParity;
        private string m_Title;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SimpleStatusList));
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
            this.MenuLabel.Tag = "ID_RECALL";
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
            this.bcBack.DkL3Font = new System.Drawing.Font("Tahoma", 10F);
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
            this.labelFlowControl.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.labelFlowControl.Location = new System.Drawing.Point(8, 186);
            this.labelFlowControl.Name = "labelFlowControl";
            this.labelFlowControl.Size = new System.Drawing.Size(389, 24);
            // 
            // labelStop
            // 
            this.labelStop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.labelStop.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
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
            // PlaybackStatus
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
            this.Name = "PlaybackStatus";
            this.Load += new System.EventHandler(this.PlaybackStatus_Load);
            this.ResumeLayout(false);

        }

        public SimpleStatusList(string title, string[] strArr)
        {
            // Runs first so the label fields exist before they are put into the list below.
            InitializeComponent();

            m_Title = title;
            m_ItemArr = strArr;

            m_LblList.Add(labelProtocol);
            m_LblList.Add(labelAddress);
            m_LblList.Add(labelParity);
            m_LblList.Add(labelData);
            m_LblList.Add(labelStop);
            m_LblList.Add(labelFlowControl);
            m_LblList.Add(labelTerminator);
            m_LblList.Add(labelChecksum);

            bcBack.DkPB1Image = DMainView.mLoadImages.GetFormClose();
        }

        void BackButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        void PlaybackStatus_Load(object sender, EventArgs e)
        {
            MenuLabel.Text = m_Title;

            // Stops at the shorter of the two: three strings fill the top three rows and leave the
            // rest blank, while ten strings lose the last two.
            for (int i = 0; i < m_ItemArr.Length && i < m_LblList.Count; i++)
            {
                m_LblList[i].Text = m_ItemArr[i];
            }
        }
    }
}
