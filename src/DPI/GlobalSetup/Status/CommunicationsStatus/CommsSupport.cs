/*
 * A borderless DView screen that shows the name of one support file with a localized prompt, and
 * offers Back and copy buttons. The copy button calls DoCopyToUsb. That method only asks a Yes/No
 * question through Program.mMessageBoxControl and passes ReplyCopyToUSB as the callback. On a Yes
 * reply, the callback copies the file from Intel\DPI\ to Hard Disk\ and reports the result in
 * another message box.
 */
namespace DPI.GlobalSetup.Status.CommunicationsStatus
{
    using DPI;
    using DPI.Controls.Buttons;
    using DPI.View;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using Utils.MessageBoxExLib;

    public class CommsSupport : DView
    {
        /// <summary>
        /// The same name is used for the source and destination paths, and labelLink displays it.
        /// </summary>
        public const string comms_support = "PACE Labview drivers.txt";
        private IContainer components;
        private Label MenuLabel;
        private bcBase bcBack;
        private bcBase bcBase1;
        private Label labelLink;
        private Label labelwww;
        /// <summary>
        /// Set only inside ReplyCopyToUSB, just before the copy, and always to comms_support.
        /// </summary>
        private string sFile;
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
            ComponentResourceManager manager = new ComponentResourceManager(typeof(USBStatus));
            this.MenuLabel = new Label();
            this.bcBack = new bcBase();
            this.bcBase1 = new bcBase();
            this.labelLink = new Label();
            this.labelwww = new Label();
            base.SuspendLayout();
            this.MenuLabel.Font = new Font("Arial Unicode MS", 18f, FontStyle.Regular);
            this.MenuLabel.Location = new Point(0, 0);
            this.MenuLabel.Name = "MenuLabel";
            this.MenuLabel.Size = new Size(0x1e0, 0x20);
            this.MenuLabel.Tag = "ID_SUPPORT";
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
            this.bcBack.DkPB1Image = null;
            this.bcBack.DkPB1Location = new Point(6, 6);
            this.bcBack.DkPB1Size = new Size(0x3e, 0x3e);
            this.bcBack.DkPB1Visible = true;
            this.bcBack.DkPBGreyImage = null;
            this.bcBack.DkPBGreyLocation = new Point(6, 6);
            this.bcBack.DkPBGreySize = new Size(0x3e, 0x3e);
            this.bcBack.DkPBGreyVisible = false;
            this.bcBack.Location = new Point(0x193, 0xc2);
            this.bcBack.Name = "bcBack";
            this.bcBack.Size = new Size(0x4a, 0x4a);
            this.bcBack.TabIndex = 0x6b;
            this.bcBack.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.BackButton_Click);
            this.bcBase1.BackColor = System.Drawing.Color.FromArgb(0xc6, 0xde, 0xff);
            this.bcBase1.DkButtonSize = bcBase.E_BUTTON_SIZE.NUMERAL_WITH_ICON;
            this.bcBase1.DkL1Color = SystemColors.ControlText;
            this.bcBase1.DkL1Font = new Font("Arial Unicode MS", 12f, FontStyle.Bold);
            this.bcBase1.DkL1Location = new Point(6, 0x1a);
            this.bcBase1.DkL1Size = new Size(0x3e, 0x1a);
            this.bcBase1.DkL1Text = "More...";
            this.bcBase1.DkL1TextAlign = ContentAlignment.TopCenter;
            this.bcBase1.DkL1Visible = false;
            this.bcBase1.DkL2Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.bcBase1.DkL2Font = new Font("Arial Unicode MS", 12f, FontStyle.Bold);
            this.bcBase1.DkL2Location = new Point(7, 0x4c);
            this.bcBase1.DkL2Size = new Size(0x72, 0x27);
            this.bcBase1.DkL2Text = "";
            this.bcBase1.DkL2TextAlign = ContentAlignment.TopCenter;
            this.bcBase1.DkL2Visible = false;
            this.bcBase1.DkPB1Image = null;
            this.bcBase1.DkPB1Location = new Point(6, 6);
            this.bcBase1.DkPB1Size = new Size(0x3e, 0x3e);
            this.bcBase1.DkPB1Visible = true;
            this.bcBase1.DkPBGreyImage = null;
            this.bcBase1.DkPBGreyLocation = new Point(6, 6);
            this.bcBase1.DkPBGreySize = new Size(0x3e, 0x3e);
            this.bcBase1.DkPBGreyVisible = false;
            this.bcBase1.Location = new Point(0x193, 0x79);
            this.bcBase1.Name = "bcBase1";
            this.bcBase1.Size = new Size(0x4a, 0x4a);
            this.bcBase1.TabIndex = 0x6a;
            this.bcBase1.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.bcBase1_ClickedItem);
            this.labelLink.BackColor = System.Drawing.Color.FromArgb(0xc6, 0xde, 0xff);
            this.labelLink.Font = new Font("Arial Unicode MS", 14f, FontStyle.Regular);
            this.labelLink.Location = new Point(8, 40);
            this.labelLink.Name = "labelProtocol";
            this.labelLink.Size = new Size(0x185, 0x18);
            this.labelLink.Tag = "ID_PROTOCOL";
            this.labelwww.BackColor = System.Drawing.Color.FromArgb(0xc6, 0xde, 0xff);
            this.labelwww.Font = new Font("Arial Unicode MS", 13f, FontStyle.Regular);
            this.labelwww.Location = new Point(8, 0x4a);
            this.labelwww.Name = "labelTerminator";
            this.labelwww.Size = new Size(450, 0x18);
            this.labelwww.ForeColor = Color.Blue;
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(0xc6, 0xde, 0xff);
            base.ClientSize = new Size(480, 0x110);
            base.Controls.Add(this.bcBack);
            base.Controls.Add(this.bcBase1);
            base.Controls.Add(this.labelwww);
            base.Controls.Add(this.labelLink);
            base.Controls.Add(this.MenuLabel);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "USBStatus";
            base.Load += new EventHandler(this.USBStatus_Load);
            base.ResumeLayout(false);
        }

        public CommsSupport()
        {
            this.InitializeComponent();
            // The images are assigned here because InitializeComponent has just created the
            // buttons with DkPB1Image set to null.
            this.bcBack.DkPB1Image = DMainView.mLoadImages.GetEscape2();
            this.bcBase1.DkPB1Image = DMainView.mLoadImages.GetClear();
        }

        private void BackButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void USBStatus_Load(object sender, EventArgs e)
        {
            // Text is looked up through mGeneral.TEXT when the form loads, not at construction.
            this.MenuLabel.Text = Program.mMainView.mGeneral.TEXT("ID_COMMS_SUPPORT");
            this.MenuLabel.BackColor = System.Drawing.Color.FromArgb(0xc0, 0xde, 0xff);
            this.labelLink.Text = comms_support;
            this.labelwww.Text = Program.mMainView.mGeneral.TEXT("ID_PRESS_SAVE_TO_COPY_URL_");
        }
        private void bcBase1_ClickedItem(object sender, EventArgs e)
        {
            this.DoCopyToUsb();
        }
        /// <summary>
        /// No copy happens here; the copy runs only when the message box later delivers a reply to
        /// ReplyCopyToUSB.
        /// </summary>
        public void DoCopyToUsb()
        {
            string strText = (Program.mMainView.mGeneral.TEXT("ID_ARE_YOU_SURE__COPY_FILE_TO_USB") + "\r\n") + Program.mMainView.mGeneral.TEXT("ID_ANY_FILES_WITH_SAME_NAME_");
            MessageBoxArgs args = new MessageBoxArgs("ID_COPY_FILE_TO_USB", strText, MessageBoxExButtons.YesNo, MessageBoxExIcon.Question, 0, TimeoutResult.Timeout, new ResponseDelegate(this.ReplyCopyToUSB), false);
            Program.mMessageBoxControl.OnEventMessageBox(args);
        }

        private void ReplyCopyToUSB(string reply)
        {
             // The reply is the localized button text, so it is compared with
             // TEXT("ID_BUTTON_YES"); any other reply, including No, returns without doing
             // anything.
             if (reply == Program.mMainView.mGeneral.TEXT("ID_BUTTON_YES"))
            {
               
                MessageBoxArgs args;
                // If the \Hard Disk directory is absent, nothing is copied and a prompt keyed
                // ID_PLEASE_ENSURE_USB_URL is shown instead.
                if (!Directory.Exists(@"\Hard Disk"))
                {
                    args = new MessageBoxArgs("ID_FILE_NOT_FOUND", "ID_PLEASE_ENSURE_USB_URL", MessageBoxExButtons.OK, MessageBoxExIcon.Hand, 0, TimeoutResult.Default, null, false);
                    Program.mMessageBoxControl.OnEventMessageBox(args);
                }
                else
                {
                    this.sFile = comms_support;
                    string lFile = @"Hard Disk\" + this.sFile;
                    string sSource = @"Intel\DPI\" + this.sFile;
                    bool Success = true;
                    if (File.Exists(sSource))
                    {
                        // Any exception from File.Copy is caught and only turns Success to false,
                        // so the user sees the failure box rather than an unhandled error.
                        try
                        {
                            // The overwrite flag is true, so an existing file of the same name is
                            // replaced; the confirmation text warns about this.
                            File.Copy(sSource, lFile, true);
                        }
                        catch 
                        {
                            Success = false;
                        }
                        if (Success)
                        {
                            // Only the success message closes by itself, after 3 seconds.
                            args = new MessageBoxArgs("ID_FILE_COPY_COMPLETE", "ID_FILE_COPIED_TO_USB", MessageBoxExButtons.OK, MessageBoxExIcon.Information, 3000, TimeoutResult.Default, null, false);
                            Program.mMessageBoxControl.OnEventMessageBox(args);
                        }
                        else
                        {
                            args = new MessageBoxArgs("ID_FILE_COPY_FAILED", "ID_FILES_COULD_NOT_BE_COPIED_TO_USB", MessageBoxExButtons.OK, MessageBoxExIcon.Error, 0, TimeoutResult.Default, null, false);
                            Program.mMessageBoxControl.OnEventMessageBox(args);
                        }
                    }
                    else
                    {
                        
                        // The source file is missing, so nothing is copied.
                        args = new MessageBoxArgs("ID_FILE_NOT_FOUND", "ID_FILES_COULD_NOT_BE_COPIED_TO_USB", MessageBoxExButtons.OK, MessageBoxExIcon.Error, 0, TimeoutResult.Default, null, false);
                        Program.mMessageBoxControl.OnEventMessageBox(args);
                    }
                }
            }
        }
    }
}
