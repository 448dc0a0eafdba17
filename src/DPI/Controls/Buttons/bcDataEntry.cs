/*
 * Extends the base button with a large hidden cursor label placed on top of its two text labels,
 * for data-entry display. Setup builds the data-entry layout: a 396 by 111 control with a big
 * right-aligned value line and a small centered caption above it. Callers then show, move and set
 * the cursor text through write-only properties.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DPI.Controls.Buttons
{
	public class bcDataEntry : bcBase
	{
		#region Member Variables
		private IContainer components;
		#endregion Member Variables

		#region Properties
		protected ClickLabel LCursor;
		#endregion Properties
		
		public bcDataEntry()
			:base()
		{
			InitializeComponent();
		}

		#region Component Disposer
		protected override void Dispose(bool disposing) {
			if (disposing && components!=null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
		
		#region Designer generated code
		private void InitializeComponent()
		{
			this.LCursor = new ClickLabel();
			this.SuspendLayout();
			// 
			// L1
			// 
			this.L1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
			this.L1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
			// 
			// L2
			// 
			this.L2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
			this.L2.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
			// 
			// PBFrame
			// 
			this.PBFrame.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
			// 
			// LCursor
			// 
			this.LCursor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
			this.LCursor.Blink = false;
			this.LCursor.DkBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
			this.LCursor.DkDefaultBackColor = System.Drawing.Color.Empty;
			this.LCursor.DkDefaultForeColor = System.Drawing.Color.Empty;
			this.LCursor.DkFont = new System.Drawing.Font("Arial Unicode MS", 60F, System.Drawing.FontStyle.Bold);
			this.LCursor.DkForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
			this.LCursor.DkSize = new System.Drawing.Size(44, 90);
			this.LCursor.DkTag = null;
			this.LCursor.DkText = "";
			this.LCursor.Font = new System.Drawing.Font("Arial Unicode MS", 60F, System.Drawing.FontStyle.Bold);
			this.LCursor.Location = new System.Drawing.Point(106, 13);
			this.LCursor.Name = "LCursor";
			this.LCursor.Size = new System.Drawing.Size(44, 90);
			this.LCursor.TabIndex = 39;
			this.LCursor.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.LCursor.Visible = false;
			this.LCursor.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DoMouseDown);
			this.LCursor.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DoMouseUp);
			// 
			// bcDataEntry
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.LCursor);
			this.Name = "bcDataEntry";
			this.Controls.SetChildIndex(this.L1, 0);
			this.Controls.SetChildIndex(this.L2, 0);
			this.Controls.SetChildIndex(this.PBFrame, 0);
			this.Controls.SetChildIndex(this.LCursor, 0);
			this.ResumeLayout(false);

		}
		#endregion
		
		#region Setup
		/// <summary>
		/// Only the DATA_ENTRY size gets this layout, and other sizes go straight to the base
		/// setup, which runs after the layout in every case.
		/// </summary>
		protected override void Setup()
		{
			switch(this.ButtonSize)
			{
				case E_BUTTON_SIZE.DATA_ENTRY:
					DataEntry();
					break;
			}

			base.Setup();
		}
		#endregion Setup

		#region Private Methods
		/// <summary>
		/// LCursor's mouse events are wired here, so pressing the cursor acts as pressing the
		/// button.
		/// </summary>
		protected override void DoMouseDown(object sender, MouseEventArgs e)
		{
			base.DoMouseDown (sender, e);
		}

		protected override void DoMouseUp(object sender, MouseEventArgs e)
		{
			base.DoMouseUp (sender, e);
		}

		private void DataEntry()
		{
			s.Height = 111;
			s.Width = 396;
			this.Size = s;

			// An exception from image loading is swallowed, so sizing and label layout still run.
			try
			{
				this.UpImage = DPI.View.DMainView.mLoadImages.GetSetpointEntryUp();
				this.DownImage = DPI.View.DMainView.mLoadImages.GetSetpointEntryDown();
			}
			catch{}

			s.Height = 90;
			s.Width = 384;
			this.DkL1Size = s;
			p.X = 4;
			p.Y = 16;
			this.DkL1Location = p;
			this.DkL1Font = Font60Bold;
			this.DkL1TextAlign = ContentAlignment.TopRight;
			this.DkL1BringToFront();
			this.DkL1Visible = true;

			s.Height = 30;
			s.Width = 384;
			this.DkL2Size = s;
			p.X = 6;
			p.Y = 4;
			this.DkL2Location = p;
			this.DkL2Font = Font16Bold;
			this.DkL2TextAlign = ContentAlignment.TopCenter;
			this.DkL2BringToFront();
			this.DkL2Visible = true;
			this.DkPB1Visible = false;
			this.Visible = true;
		}

		public void DkCursorBringToFront ()
		{
			LCursor.BringToFront();
		}
		#endregion Private Methods
		#region Property Gets/Sets
	
		public bool DkCursorVisible
		{
			set
			{
				LCursor.Visible = value;
			}
		}

			
		public Point DkCursorLocation
		{
			set
			{
				LCursor.Location = value;
			}
		}

		public string DkCursorText
		{
			set
			{
				LCursor.Text = value;
			}
		}
		#endregion Property Gets/Sets
	}
}
