/*
 * Shows a product-support screen that names a support file and offers to copy it onto a removable
 * drive. Pressing bcClear asks a Yes/No question through the shared message-box control. The copy
 * runs later, in the reply callback, only if the answer is Yes. The callback checks that the drive
 * folder exists and that the source file exists, copies with overwrite, and reports the result in
 * another message box. bcBack closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Utils.MessageBoxExLib;

namespace DPI.GlobalSetup.Status
{ 
	public class Support : DPI.View.DView
	{
		/// <summary>
		/// Serves both as the text shown in label1 and as the file name used at both ends of the
		/// copy.
		/// </summary>
		public const String comms_support = "Northwind Product Support link.txt";

		#region Private Fields

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label MenuLabel;
		private DPI.Controls.Buttons.bcBase bcBack;
		private DPI.Controls.Buttons.bcBase bcClear;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lNS;
		private System.Windows.Forms.Label lPB;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;

		private System.Text.StringBuilder m_StrB = new System.Text.StringBuilder();
		private String sFile;

		public Support() // Constructor
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Load images
			this.bcBack.DkPB1Image = DPI.View.DMainView.mLoadImages.GetEscape2(); 
			// Must come after InitializeComponent, because the buttons are created there.
			this.bcClear.DkPB1Image = DPI.View.DMainView.mLoadImages.GetClear(); 
		}

		private void BackButton_Click(object sender, System.EventArgs e) 
		{
			Close();
		}

		private void CurrentSetup_Load(object sender, System.EventArgs e) 
		{
			this.MenuLabel.Text = Program.mMainView.mGeneral.TEXT("ID_PRODUCT_SUPPORT");
			MenuLabel.BackColor = Color.FromArgb(192, 222, 255);

			// label1 shows the file name.
			this.label1.Text = comms_support;
			this.label2.Text = Program.mMainView.mGeneral.TEXT("ID_PRESS_SAVE_TO_COPY_URL_");
		}

		private void bcClear_Click(object sender, System.EventArgs e) 
		{
			DoCopyToUsb();
		}

		/// <summary>
		/// Only raises the confirmation prompt and returns at once; ReplyCopyToUSB receives the
		/// answer and does the work.
		/// </summary>
		public void DoCopyToUsb()
		{
			string s = Program.mMainView.mGeneral.TEXT("ID_ARE_YOU_SURE__COPY_FILE_TO_USB")+"\r\n"+Program.mMainView.mGeneral.TEXT("ID_ANY_FILES_WITH_SAME_NAME_");
			MessageBoxArgs mba = new MessageBoxArgs("ID_COPY_FILE_TO_USB", s, MessageBoxExButtons.YesNo, MessageBoxExIcon.Question,
				0, TimeoutResult.Timeout, new ResponseDelegate(this.ReplyCopyToUSB), false);
			Program.mMessageBoxControl.OnEventMessageBox(mba);
		}

		private void ReplyCopyToUSB(string reply)
		{
			// The reply is compared against the localized Yes text, so any other reply, including
			// a timeout result, copies nothing.
			if (reply == Program.mMainView.mGeneral.TEXT("ID_BUTTON_YES"))
			{
				// Is the USB memory stick present
				if (!System.IO.Directory.Exists("\\Hard Disk"))
				{
					MessageBoxArgs mba = new MessageBoxArgs("ID_FILE_NOT_FOUND", "ID_PLEASE_ENSURE_USB_URL",
						MessageBoxExButtons.OK, MessageBoxExIcon.Hand, 0, TimeoutResult.Timeout, null, false);
					Program.mMessageBoxControl.OnEventMessageBox(mba);
					return;
				}

				sFile = comms_support;

				// The source and destination share the same file name and differ only in their
				// folder prefix.
				String destPath = @"Hard Disk\" + sFile;

				// Actually copy the file
				String sourcePath = @"Intel\DPI\"+sFile;
				bool bCopy = true;

				if (System.IO.File.Exists(sourcePath))
				{
					// Overwrite is true, so a file with the same name on the drive is replaced, as
					// the prompt warns. Any exception is reported as a copy failure rather than
					// thrown.
					try {System.IO.File.Copy(sourcePath, destPath, true);}
					catch {bCopy = false;}

					if (bCopy)
					{
						// This is the only box in this flow given a nonzero timeout argument
						// (3000).
						MessageBoxArgs mba = new MessageBoxArgs("ID_FILE_COPY_COMPLETE", "ID_FILE_COPIED_TO_USB",
							MessageBoxExButtons.OK, MessageBoxExIcon.Information, 3000, TimeoutResult.Default, null, false);
						Program.mMessageBoxControl.OnEventMessageBox(mba);
					}
					else
					{
						MessageBoxArgs mba = new MessageBoxArgs("ID_FILE_COPY_FAILED", "ID_FILES_COULD_NOT_BE_COPIED_TO_USB", MessageBoxExButtons.OK, MessageBoxExIcon.Error, 0, TimeoutResult.Default, null, false);
						Program.mMessageBoxControl.OnEventMessageBox(mba);
					}
				}
				else
				{
					MessageBoxArgs mba = new MessageBoxArgs("ID_FILE_NOT_FOUND", "ID_FILES_COULD_NOT_BE_COPIED_TO_USB",
						MessageBoxExButtons.OK, MessageBoxExIcon.Error, 0, TimeoutResult.Default, null, false);
					Program.mMessageBoxControl.OnEventMessageBox(mba);
				}
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#endregion

		/// <summary>
		/// Wires bcBack to Close, bcClear to the copy prompt, and the form's Load event to the text
		/// setup.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Support));
			this.MenuLabel = new System.Windows.Forms.Label();
			this.bcBack = new DPI.Controls.Buttons.bcBase();
			this.bcClear = new DPI.Controls.Buttons.bcBase();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lNS = new System.Windows.Forms.Label();
			this.lPB = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// MenuLabel
			// 
			this.MenuLabel.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Regular);
			this.MenuLabel.Location = new System.Drawing.Point(0, 0);
			this.MenuLabel.Name = "MenuLabel";
			this.MenuLabel.Size = new System.Drawing.Size(480, 32);
			this.MenuLabel.Tag = "ID_PRODUCT_SUPPORT";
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
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(222)), ((System.Byte)(255)));
			this.label5.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
			this.label5.Location = new System.Drawing.Point(8, 244);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(389, 24);
			this.label5.Visible = false;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(222)), ((System.Byte)(255)));
			this.label4.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
			this.label4.Location = new System.Drawing.Point(8, 215);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(389, 24);
			this.label4.Visible = false;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(222)), ((System.Byte)(255)));
			this.label3.Font = new System.Drawing.Font("Arial Unicode MS", 13F, System.Drawing.FontStyle.Regular);
			this.label3.Location = new System.Drawing.Point(8, 186);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(389, 24);
			// 
			// lNS
			// 
			this.lNS.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(222)), ((System.Byte)(255)));
			this.lNS.Font = new System.Drawing.Font("Arial Unicode MS", 13F, System.Drawing.FontStyle.Bold);
			this.lNS.Location = new System.Drawing.Point(8, 128);
			this.lNS.Name = "lNS";
			this.lNS.Size = new System.Drawing.Size(389, 24);
			// 
			// lPB
			// 
			this.lPB.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(222)), ((System.Byte)(255)));
			this.lPB.Font = new System.Drawing.Font("Arial Unicode MS", 13F, System.Drawing.FontStyle.Regular);
			this.lPB.Location = new System.Drawing.Point(8, 99);
			this.lPB.Name = "lPB";
			this.lPB.Size = new System.Drawing.Size(389, 24);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(222)), ((System.Byte)(255)));
			this.label2.Font = new System.Drawing.Font("Arial Unicode MS", 13F, System.Drawing.FontStyle.Bold);
			this.label2.Location = new System.Drawing.Point(8, 70);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(389, 24);
            this.label2.ForeColor = System.Drawing.Color.Blue;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(222)), ((System.Byte)(255)));
			this.label1.Font = new System.Drawing.Font("Arial Unicode MS", 13F, System.Drawing.FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(8, 41);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(389, 24);
			// 
			// bcClear
			// 
			this.bcClear.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(222)), ((System.Byte)(255)));
			this.bcClear.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.NUMERAL_WITH_ICON;
			this.bcClear.DkL1Color = System.Drawing.SystemColors.ControlText;
			this.bcClear.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
			this.bcClear.DkL1Location = new System.Drawing.Point(6, 26);
			this.bcClear.DkL1Size = new System.Drawing.Size(62, 26);
			this.bcClear.DkL1Text = "More...";
			this.bcClear.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.bcClear.DkL1Visible = false;
			this.bcClear.DkL2Color = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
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
			this.bcClear.Location = new System.Drawing.Point(402, 115);
			this.bcClear.Name = "bcClear";
			this.bcClear.Size = new System.Drawing.Size(74, 74);
			this.bcClear.TabIndex = 106;
			this.bcClear.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.bcClear_Click);
			// 
			// Support
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(222)), ((System.Byte)(255)));
			this.ClientSize = new System.Drawing.Size(480, 300);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.lNS);
			this.Controls.Add(this.lPB);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.bcBack);
			this.Controls.Add(this.bcClear);
			this.Controls.Add(this.MenuLabel);
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "Support";
			this.Load += new System.EventHandler(this.CurrentSetup_Load);
			this.ResumeLayout(false);

		}
	}
}
