/*
 * Shows the instrument's hardware option history as a scrollable list on a full-screen view and
 * can save that list to a text file. When the view loads, History asks the main view's hardware
 * history for each fitted option, reformats it with TextFormat and adds it both to the text box
 * and to a StringBuilder. The StringBuilder is the shared state that the copy path later writes
 * out. The copy button opens a Yes/No message box, and its reply delegate writes the saved text to
 * a file.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using DPI.Controls;
using DPI.Controls.Buttons;
using DPI.View;
using Utils.MessageBoxExLib;

namespace DPI.GlobalSetup.Status
{
    public class HardwareUpgradeHistory : DPI.View.DView
    {
        /// <summary>
        /// Designer container, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TextBox textBoxMsg;
        private Label MenuLabel;
        private bcBase bcBack;
        /// <summary>
        /// Despite its name, this button starts the copy-to-USB path, not a clear.
        /// </summary>
        private bcBase bcClear;

        public HardwareUpgradeHistory()
        {
            InitializeComponent();
            // Images are set after InitializeComponent because the designer leaves DkPB1Image null
            // on both buttons.
            this.bcBack.DkPB1Image = DPI.View.DMainView.mLoadImages.GetEscape2();
            this.bcClear.DkPB1Image = DPI.View.DMainView.mLoadImages.GetClear();
        }

        private void HardwareUpgradeHistory_Load(object sender, EventArgs e)
        {
            // The title is set on Load rather than in the constructor, so it uses the language
            // table current when the view opens.
            this.MenuLabel.Text = (string)CurrentLanguageTable["ID_HARDWARE_HISTORY"];
            History();          
        }

        private void BackButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Holds the same text as the text box, with every line starting with "◆ ". It is filled
        /// once per History call and rewritten by ReplyCopyToUSB.
        /// </summary>
        StringBuilder m_StrB = new StringBuilder();
        private void History()
        {
            uint no_of_option = Program.mMainView.mHardwareHistory.GetNumberOfOptionsFitted();
            string s = string.Empty;
            // Walks from the highest option index down to 1, so the entries appear in reverse
            // index order. Counting down with i > 0 avoids unsigned underflow, and a count of zero
            // adds nothing.
            for (uint i = no_of_option; i > 0; i--)
            {
                s = Program.mMainView.mHardwareHistory.GetOptionFitted(i);
                s = TextFormat(s);
                textBoxMsg.Text += "◆ " + s + "\r\n";
                m_StrB.Append("◆ " + s + "\r\n");
            }
        }

        private string TextFormat(string s)
        {
            string[] sArr;
            string str1, str2;

            // Only in the North America area, the day and month tokens swap places. For example,
            // "A B C D 25/12/20 10:30" splits into 8 tokens and becomes "A B C D 12/25/20 10:30".
            if (Program.MyInstrument.GetAreaOfUse() == Instrument.E_AREA_OF_USE.AREA_NORTH_AMERICA)
            {      
                // Splitting on both '/' and ' ' turns the date into separate tokens. Repeated
                // spaces add empty tokens, which changes the count so that neither branch matches
                // and the text is left as is.
                sArr = s.ToString().Split('/', ' ');
                if (sArr.Length == 8)
                {                    
                    s = sArr[0] + " " +
                        sArr[1] + " " +
                        sArr[2] + " " +
                        sArr[3] + " " +
                        sArr[5] + "/" +
                        sArr[4] + "/" +
                        sArr[6] + " " +
                        sArr[7];
                }
                else if (sArr.Length == 9)
                {
                    s = sArr[0] + " " +
                        sArr[1] + " " +
                        sArr[2] + " " +
                        sArr[3] + " " +
                        sArr[4] + " " +
                        sArr[6] + "/" +
                        sArr[5] + "/" +
                        sArr[7] + " " +
                        sArr[8];
                }
            }

            str1 = (string)CurrentLanguageTable["ID_REMOVED"];
            // These replacements are case-sensitive and run after the date reorder. Only the
            // lowercase words "removed" and "fitted" are translated.
            s = s.Replace("removed", str1);
            str2 = (string)CurrentLanguageTable["ID_FITTED"];
            s = s.Replace("fitted", str2);

            return s;
        }

        private void ClearButton_Click(object sender, EventArgs e)
        {
            DoCopyToUsb();
        }
        #region  Copy functionality added
        public void DoCopyToUsb()
        {
            string copy_file_msg = Program.mMainView.mGeneral.TEXT("ID_ARE_YOU_SURE__COPY_TO_USB") + "\r\n" + Program.mMainView.mGeneral.TEXT("ID_ANY_FILES_WITH_SAME_NAME_");
            // Button index 0 is the default, and a timeout counts as a timeout result. The answer
            // comes back later through ReplyCopyToUSB, not as a return value.
            MessageBoxArgs mbCopy = new MessageBoxArgs("ID_COPY_FILE_TO_USB",                   //title bar string ID
                copy_file_msg,             //copy to usb ?
                MessageBoxExButtons.YesNo,                      //which buttons
                MessageBoxExIcon.Question,                      //which icon
                0,                                              //default button - select NO
                TimeoutResult.Timeout,                          //will timeout with NO
                ReplyCopyToUSB,                                 //add respond delegate to handle result
                false);                                         //request display icon
            Program.mMessageBoxControl.OnEventMessageBox(mbCopy);
        }
        private void ReplyCopyToUSB(String reply)
        {
            // Compares against the translated Yes text, because the message box reports the label
            // of the button that was pressed.
            if (reply == Program.mMainView.mGeneral.TEXT("ID_BUTTON_YES"))
            {
                if (!System.IO.Directory.Exists(@"\Hard Disk"))
                {
                    MessageBoxArgs mbFileNotFound = new MessageBoxArgs("ID_FILE_NOT_FOUND",
                    "ID_PLEASE_ENSURE_USB_WITH_HISTORY_", MessageBoxExButtons.OK,
                    MessageBoxExIcon.Hand, 0, TimeoutResult.Timeout, null, false);
                    Program.mMessageBoxControl.OnEventMessageBox(mbFileNotFound);
                    return;
                }
                System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(@"Hard Disk\History\");
                if (!dir.Exists)
                {
                    dir.Create();
                    dir.Refresh();
                }
                System.IO.DirectoryInfo dir1 = new System.IO.DirectoryInfo(@"Intel\DPI\History\");
                if (!dir1.Exists)
                {
                    dir1.Create();
                }
                string strFile = @"Hard Disk\History\Hardware.txt";
                // Each "◆" becomes a space, so lines in the file begin with a space. Because
                // m_StrB is replaced, later copies also write the text without the diamond.
                m_StrB = new StringBuilder(m_StrB.Replace('◆', ' ').ToString());
                // StreamWriter overwrites any existing Hardware.txt instead of appending to it.
                using (StreamWriter tw = new StreamWriter(strFile))
                {
                    tw.Write(m_StrB.ToString());
                }
                ShowMbFileCopyComplete();
            }
        }
        #endregion 

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Besides layout, this connects bcBack to BackButton_Click, bcClear to ClearButton_Click
        /// and the form's Load event to HardwareUpgradeHistory_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxMsg = new System.Windows.Forms.TextBox();
            this.MenuLabel = new System.Windows.Forms.Label();
            this.bcBack = new DPI.Controls.Buttons.bcBase();
            this.bcClear = new DPI.Controls.Buttons.bcBase();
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
            this.bcBack.DkL6Color = System.Drawing.SystemColors.ControlText;
            this.bcBack.DkL6Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcBack.DkL6Location = new System.Drawing.Point(139, 74);
            this.bcBack.DkL6Size = new System.Drawing.Size(114, 39);
            this.bcBack.DkL6Text = "";
            this.bcBack.DkL6TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcBack.DkL6Visible = true;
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
            this.bcBack.TabIndex = 104;
            this.bcBack.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.BackButton_Click);
            // 
            // bcClear
            // 
            this.bcClear.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.bcClear.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.NUMERAL_WITH_ICON;
            this.bcClear.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcClear.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcClear.DkL1Location = new System.Drawing.Point(6, 26);
            this.bcClear.DkL1Size = new System.Drawing.Size(62, 26);
            this.bcClear.DkL1Text = "More...";
            this.bcClear.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcClear.DkL1Visible = false;
            this.bcClear.DkL2Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.bcClear.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcClear.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcClear.DkL2Size = new System.Drawing.Size(114, 39);
            this.bcClear.DkL2Text = "";
            this.bcClear.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcClear.DkL2Visible = false;
            this.bcClear.DkL3Color = System.Drawing.SystemColors.ControlText;
            this.bcClear.DkL3Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcClear.DkL3Location = new System.Drawing.Point(132, 74);
            this.bcClear.DkL3Size = new System.Drawing.Size(114, 39);
            this.bcClear.DkL3Text = "";
            this.bcClear.DkL3TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcClear.DkL3Visible = true;
            this.bcClear.DkL4Color = System.Drawing.SystemColors.ControlText;
            this.bcClear.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcClear.DkL4Location = new System.Drawing.Point(139, 35);
            this.bcClear.DkL4Size = new System.Drawing.Size(114, 39);
            this.bcClear.DkL4Text = "";
            this.bcClear.DkL4TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcClear.DkL4Visible = true;
            this.bcClear.DkL5Color = System.Drawing.SystemColors.ControlText;
            this.bcClear.DkL5Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcClear.DkL5Location = new System.Drawing.Point(139, 74);
            this.bcClear.DkL5Size = new System.Drawing.Size(114, 39);
            this.bcClear.DkL5Text = "";
            this.bcClear.DkL5TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcClear.DkL5Visible = true;
            this.bcClear.DkL6Color = System.Drawing.SystemColors.ControlText;
            this.bcClear.DkL6Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcClear.DkL6Location = new System.Drawing.Point(139, 74);
            this.bcClear.DkL6Size = new System.Drawing.Size(114, 39);
            this.bcClear.DkL6Text = "";
            this.bcClear.DkL6TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcClear.DkL6Visible = true;
            this.bcClear.DkPB1Image = null;
            this.bcClear.DkPB1Location = new System.Drawing.Point(6, 6);
            this.bcClear.DkPB1Size = new System.Drawing.Size(62, 62);
            this.bcClear.DkPB1Visible = true;
            this.bcClear.DkPB2Image = null;
            this.bcClear.DkPB2Location = new System.Drawing.Point(190, 12);
            this.bcClear.DkPB2Size = new System.Drawing.Size(0, 0);
            this.bcClear.DkPB2Visible = true;
            this.bcClear.DkPB3Image = null;
            this.bcClear.DkPB3Location = new System.Drawing.Point(158, 12);
            this.bcClear.DkPB3Size = new System.Drawing.Size(0, 0);
            this.bcClear.DkPB3Visible = true;
            this.bcClear.DkPBGreyImage = null;
            this.bcClear.DkPBGreyLocation = new System.Drawing.Point(6, 6);
            this.bcClear.DkPBGreySize = new System.Drawing.Size(62, 62);
            this.bcClear.DkPBGreyVisible = false;
            this.bcClear.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
            this.bcClear.Location = new System.Drawing.Point(403, 115);
            this.bcClear.Name = "bcClear";
            this.bcClear.Size = new System.Drawing.Size(74, 74);
            this.bcClear.TabIndex = 106;
            this.bcClear.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.ClearButton_Click);
            // 
            // HardwareUpgradeHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(480, 272);
            this.Controls.Add(this.bcClear);
            this.Controls.Add(this.bcBack);
            this.Controls.Add(this.textBoxMsg);
            this.Controls.Add(this.MenuLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "HardwareUpgradeHistory";
            this.Load += new System.EventHandler(this.HardwareUpgradeHistory_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
