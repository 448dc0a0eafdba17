/*
 * A screen that lists message-log entries, newest first, and copies the log to USB. On load, if
 * the log exists, TrimLogFile is called with 200 and 100, and then Get reads the file while
 * holding a lock shared with the message-box control. Get rebuilds each line as a localized entry.
 * Back goes through DoClose, which clears the main view's reference to this screen. The copy
 * button confirms with a Yes/No box, and ReplyCopyToUSB then copies the log to Hard Disk\History\
 * with a .txt extension.
 */
namespace DPI.GlobalSetup.Status
{
    using DPI;
    using DPI.Controls.Buttons;
    using DPI.View;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using Utils;
    using Utils.MessageBoxExLib;

    public class FaultHistory : DView
    {
        private IContainer components;
        private string sFile;
        private string sFileName;
        private TextBox textBoxMsg;
        private Label MenuLabel;
        private bcBase bcBack;
        private bcBase bcClear;

        public FaultHistory()
        {
            this.InitializeComponent();
            // bcClear shows the clear image, but its click is wired to bcCopy_ClickedItem, which
            // starts the copy-to-USB flow.
            this.bcClear.DkPB1Image = DMainView.mLoadImages.GetClear();
            this.bcBack.DkPB1Image = DMainView.mLoadImages.GetEscape2();
            this.sFile = "MessageLog";
            // ReplyCopyToUSB builds the same source path again from sFile, so the two must stay in
            // agreement.
            this.sFileName = @"Intel\DPI\History\" + this.sFile;
        }

        private void BackButton_Click(object sender, EventArgs e)
        {
            this.DoClose();
        }

        public override void DoClose()
        {
            // The main view's reference is cleared before closing, so it no longer points at this
            // form after Back.
            Program.mMainView.mFaultHistory = null;
            this.Close();
        }

        private void FaultHistory_Load(object sender, EventArgs e)
        {
            // If the log is absent, trimming and reading are both skipped and the text box stays
            // empty.
            if (File.Exists(this.sFileName))
            {
                TrimLogFile(this.sFileName, 200, 100);
                this.Get();
            }
        }

        private void Get()
        {
            object lockErrorFile = Program.mMessageBoxControl.LockErrorFile;
            // Reading happens inside the lock on the shared LockErrorFile object, so it cannot
            // interleave with other code that locks the same object.
            lock (lockErrorFile)
            {
                using (StreamReader reader = new StreamReader(this.sFileName))
                {
                    // "\r?\n" splits both CRLF and LF endings; a trailing newline yields an empty
                    // last element, which the check below skips.
                    string[] strArray = Regex.Split(reader.ReadToEnd(), "\r?\n");
                    foreach (string str in strArray)
                    {
                        string str2 = string.Empty;
                        // A line "a/b/c,t,K1,K2" splits into [a,b,c,t,K1,K2]; indexes 4 and 5 are
                        // text keys passed through TEXT. Every non-empty line needs at least six
                        // fields, or the indexing throws.
                        string[] strArray2 = str.Split(new char[] { '/', ',' });
                        if (strArray2[0] != string.Empty)
                        {
                            if (Program.MyInstrument.GetAreaOfUse() == Instrument.E_AREA_OF_USE.AREA_NORTH_AMERICA)
                            {
                                // For North America the first two fields swap places, so
                                // [a,b,c,...] displays as "b/a/c".
                                str2 = "◆ " + strArray2[1] + "/" + strArray2[0] + "/" + strArray2[2] + " " + strArray2[3] + " : " + Program.mMainView.mGeneral.TEXT(strArray2[4]) + " - " + Program.mMainView.mGeneral.TEXT(strArray2[5]) + "\r\n";
                            }
                            else
                            {
                                str2 = "◆ " + strArray2[0] + "/" + strArray2[1] + "/" + strArray2[2] + " " + strArray2[3] + " : " + Program.mMainView.mGeneral.TEXT(strArray2[4]) + " - " + Program.mMainView.mGeneral.TEXT(strArray2[5]) + "\r\n";
                            }
                            // Inserting at position 0 prepends each entry, so the last line in the
                            // file appears at the top.
                            this.textBoxMsg.Text = this.textBoxMsg.Text.Insert(0, str2);
                        }
                    }
                }
            }
        }

        private void bcCopy_ClickedItem(object sender, EventArgs e)
        {
            this.DoCopyToUsb();
        }

        public void DoCopyToUsb()
        {
            string strText = (Program.mMainView.mGeneral.TEXT("ID_ARE_YOU_SURE__COPY_MESSAGE_TO_USB") + "\r\n") + Program.mMainView.mGeneral.TEXT("ID_ANY_FILES_WITH_SAME_NAME_");
            MessageBoxArgs args = new MessageBoxArgs("ID_COPY_MESSAGE_LOG_TO_USB", strText, MessageBoxExButtons.YesNo, MessageBoxExIcon.Question, 0, TimeoutResult.Timeout, new ResponseDelegate(this.ReplyCopyToUSB), false);
            Program.mMessageBoxControl.OnEventMessageBox(args);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FaultHistory));
            this.textBoxMsg = new TextBox();
            this.MenuLabel = new Label();
            this.bcBack = new bcBase();
            this.bcClear = new bcBase();
            base.SuspendLayout();
            this.textBoxMsg.BackColor = SystemColors.ActiveCaptionText;
            this.textBoxMsg.Font = new Font("Arial Unicode MS", 8f, FontStyle.Regular);
            this.textBoxMsg.Location = new Point(0, 0x23);
            this.textBoxMsg.Multiline = true;
            this.textBoxMsg.Name = "textBoxMsg";
            this.textBoxMsg.ScrollBars = ScrollBars.Vertical;
            this.textBoxMsg.Size = new Size(0x193, 0xea);
            this.textBoxMsg.TabIndex = 0x4a;
            this.textBoxMsg.TabStop = false;
            this.MenuLabel.Font = new Font("Arial Unicode MS", 18f, FontStyle.Regular);
            this.MenuLabel.Location = new Point(0, 0);
            this.MenuLabel.Name = "MenuLabel";
            this.MenuLabel.Size = new Size(0x1e0, 0x20);
            this.MenuLabel.Tag = "ID_MESSAGE_HISTORY";
            this.MenuLabel.TextAlign = ContentAlignment.TopCenter;
            this.bcBack.BackColor = System.Drawing.Color.FromArgb(0xc6, 0xde, 0xff);
            this.bcBack.DkButtonSize = bcBase.E_BUTTON_SIZE.NUMERAL_WITH_ICON;
            this.bcBack.DkL1Color = SystemColors.ControlText;
            this.bcBack.DkL1Font = new Font("Arial Unicode MS", 12f, FontStyle.Bold);
            this.bcBack.DkL1Location = new Point(6, 0x1a);
            this.bcBack.DkL1Size = new Size(0x3e, 0x1a);
            this.bcBack.DkL1Text = "More...";
            this.bcBack.DkL1TextAlign = ContentAlignment.TopCenter;
            this.bcBack.DkL1Visible = false;
            this.bcBack.DkL2Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.bcBack.DkL2Font = new Font("Arial Unicode MS", 12f, FontStyle.Bold);
            this.bcBack.DkL2Location = new Point(7, 0x4c);
            this.bcBack.DkL2Size = new Size(0x72, 0x27);
            this.bcBack.DkL2Text = "";
            this.bcBack.DkL2TextAlign = ContentAlignment.TopCenter;
            this.bcBack.DkL2Visible = false;
            this.bcBack.DkL3Color = SystemColors.ControlText;
            this.bcBack.DkL3Font = new Font("Tahoma", 10f, FontStyle.Regular);
            this.bcBack.DkL3Location = new Point(0x84, 0x4a);
            this.bcBack.DkL3Size = new Size(0x72, 0x27);
            this.bcBack.DkL3Text = "";
            this.bcBack.DkL3TextAlign = ContentAlignment.TopCenter;
            this.bcBack.DkL3Visible = true;
            this.bcBack.DkL4Color = SystemColors.ControlText;
            this.bcBack.DkL4Font = new Font("Arial Unicode MS", 12f, FontStyle.Bold);
            this.bcBack.DkL4Location = new Point(0x8b, 0x23);
            this.bcBack.DkL4Size = new Size(0x72, 0x27);
            this.bcBack.DkL4Text = "";
            this.bcBack.DkL4TextAlign = ContentAlignment.TopCenter;
            this.bcBack.DkL4Visible = true;
            this.bcBack.DkPB1Image = null;
            this.bcBack.DkPB1Location = new Point(6, 6);
            this.bcBack.DkPB1Size = new Size(0x3e, 0x3e);
            this.bcBack.DkPB1Visible = true;
            this.bcBack.DkPBGreyImage = null;
            this.bcBack.DkPBGreyLocation = new Point(6, 6);
            this.bcBack.DkPBGreySize = new Size(0x3e, 0x3e);
            this.bcBack.DkPBGreyVisible = false;
            this.bcBack.DKWindowID = E_DISPLAY_AREA.NULL;
            this.bcBack.Location = new Point(0x193, 0xc3);
            this.bcBack.Name = "bcBack";
            this.bcBack.Size = new Size(0x4a, 0x4a);
            this.bcBack.TabIndex = 0x68;
            this.bcBack.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.BackButton_Click);
            this.bcClear.BackColor = System.Drawing.Color.FromArgb(0xc6, 0xde, 0xff);
            this.bcClear.DkButtonSize = bcBase.E_BUTTON_SIZE.NUMERAL_WITH_ICON;
            this.bcClear.DkL1Color = SystemColors.ControlText;
            this.bcClear.DkL1Font = new Font("Arial Unicode MS", 12f, FontStyle.Bold);
            this.bcClear.DkL1Location = new Point(6, 0x1a);
            this.bcClear.DkL1Size = new Size(0x3e, 0x1a);
            this.bcClear.DkL1Text = "More...";
            this.bcClear.DkL1TextAlign = ContentAlignment.TopCenter;
            this.bcClear.DkL1Visible = false;
            this.bcClear.DkL2Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.bcClear.DkL2Font = new Font("Arial Unicode MS", 12f, FontStyle.Bold);
            this.bcClear.DkL2Location = new Point(7, 0x4c);
            this.bcClear.DkL2Size = new Size(0x72, 0x27);
            this.bcClear.DkL2Text = "";
            this.bcClear.DkL2TextAlign = ContentAlignment.TopCenter;
            this.bcClear.DkL2Visible = false;
            this.bcClear.DkL3Color = SystemColors.ControlText;
            this.bcClear.DkL3Font = new Font("Tahoma", 10f, FontStyle.Regular);
            this.bcClear.DkL3Location = new Point(0x84, 0x4a);
            this.bcClear.DkL3Size = new Size(0x72, 0x27);
            this.bcClear.DkL3Text = "";
            this.bcClear.DkL3TextAlign = ContentAlignment.TopCenter;
            this.bcClear.DkL3Visible = true;
            this.bcClear.DkL4Color = SystemColors.ControlText;
            this.bcClear.DkL4Font = new Font("Arial Unicode MS", 12f, FontStyle.Bold);
            this.bcClear.DkL4Location = new Point(0x8b, 0x23);
            this.bcClear.DkL4Size = new Size(0x72, 0x27);
            this.bcClear.DkL4Text = "";
            this.bcClear.DkL4TextAlign = ContentAlignment.TopCenter;
            this.bcClear.DkL4Visible = true;
            this.bcClear.DkPB1Image = null;
            this.bcClear.DkPB1Location = new Point(6, 6);
            this.bcClear.DkPB1Size = new Size(0x3e, 0x3e);
            this.bcClear.DkPB1Visible = true;
            this.bcClear.DkPBGreyImage = null;
            this.bcClear.DkPBGreyLocation = new Point(6, 6);
            this.bcClear.DkPBGreySize = new Size(0x3e, 0x3e);
            this.bcClear.DkPBGreyVisible = false;
            this.bcClear.DKWindowID = E_DISPLAY_AREA.NULL;
            this.bcClear.Location = new Point(0x193, 0x69);
            this.bcClear.Name = "bcClear";
            this.bcClear.Size = new Size(0x4a, 0x4a);
            this.bcClear.TabIndex = 0x6a;
            this.bcClear.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.bcCopy_ClickedItem);
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(0xc6, 0xde, 0xff);
            base.ClientSize = new Size(480, 0x110);
            base.Controls.Add(this.bcClear);
            base.Controls.Add(this.bcBack);
            base.Controls.Add(this.textBoxMsg);
            base.Controls.Add(this.MenuLabel);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "FaultHistory";
            base.Load += new EventHandler(this.FaultHistory_Load);
            base.ResumeLayout(false);
        }

        private void ReplyCopyToUSB(string reply)
        {
            if (reply == Program.mMainView.mGeneral.TEXT("ID_BUTTON_YES"))
            {
                MessageBoxArgs args;
                if (!Directory.Exists(@"\Hard Disk"))
                {
                    args = new MessageBoxArgs("ID_FILE_NOT_FOUND", "ID_PLEASE_ENSURE_USB_WITH_HISTORY_", MessageBoxExButtons.OK, MessageBoxExIcon.Hand, 0, TimeoutResult.Timeout, null, false);
                    Program.mMessageBoxControl.OnEventMessageBox(args);
                }
                else
                {
                    DirectoryInfo info = new DirectoryInfo(@"Hard Disk\History\");
                    if (!info.Exists)
                    {
                        // Refresh updates the cached Exists value after Create.
                        info.Create();
                        info.Refresh();
                    }
                    DirectoryInfo info2 = new DirectoryInfo(@"Intel\DPI\History\");
                    if (!info2.Exists)
                    {
                        // The source folder is also created if missing, so the File.Exists check
                        // below simply finds nothing.
                        info2.Create();
                    }
                    string destFileName = @"Hard Disk\History\" + this.sFile + ".txt";
                    string sourceFileName = @"Intel\DPI\History\" + this.sFile;
                    if (File.Exists(sourceFileName))
                    {
                        // The overwrite flag is true, so an earlier copy on the USB drive is
                        // replaced.
                        File.Copy(sourceFileName, destFileName, true);
                    }
                    // This runs whether or not the source existed; an exception from File.Copy
                    // leaves the method before reaching it.
                    DView.ShowMbFileCopyComplete();
                }
            }
        }
    }
}
