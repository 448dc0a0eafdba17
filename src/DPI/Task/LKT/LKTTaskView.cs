/*
 * Runs a timed leak test on the instrument's current range as a small state machine that a Windows
 * Forms timer drives. The Run/Stop button starts the timer and sets the state to
 * START_TP1_MEASURE. Each tick calls FormatLabels, which runs the step for the current
 * mLKTStrategy, and each step moves on by incrementing the enum. The steps record the start
 * pressure and dwell, count down until the dwell has elapsed, then read the end pressure and show
 * the rate from RateCalculation. The complete step stops the timer, keeps the results on screen
 * and sets TriggerRelay; while a test runs, parameter and measure-setup entry show a please-wait
 * message instead.
 */
namespace DPI.Task.LKT
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Resources;
	using Utils.MessageBoxExLib;
	using DPI.Controls.Buttons;
	using DPI.Controls;
	using DPI.View;
	using Instrument;

	/// <summary>
	/// Summary description for LeakTestPage.
	/// </summary>	
	public class LKTTaskView : BaseTaskView
	{
		#region variables
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components;
		/// <summary>
		/// Each tick advances the test through FormatLabels; it is enabled only from a Run press
		/// until a stop or completion.
		/// </summary>
		private Timer LKTTimer;
		/// <summary>
		/// Run/Stop button whose images ToggleStopRun swaps between run and stop.
		/// </summary>
		private bcBase bcStopRun;
		protected internal bcLKT bcLKT;
		
		/// <summary>
		/// Current step of the test. Steps advance with ++, so the order of the enum below is the
		/// order the test runs in.
		/// </summary>
		protected E_LKT_STRATEGY mLKTStrategy;		
		
		/// <summary>
		/// Start tick count and interval length of the running dwell, always passed together to the
		/// instrument's interval helpers.
		/// </summary>
		protected int iMSStart;
		protected int iMSInterval;

		/// <summary>
		/// Dwell read when the test starts; RateCalculation uses it as the elapsed time, so
		/// StartTP1Measure must set it before EndTP1Measure runs.
		/// </summary>
		protected SYSTEMTIME tTime;		
		
		protected int iLeakRate;
		protected string sTimeUnits;
		protected string sUnit;
		/// <summary>
		/// Pressures at the start and end of the dwell; their difference is the pressure lost.
		/// </summary>
		protected double dStartReading;
		protected double dEndReading;

		protected enum E_LKT_STRATEGY
		{
			NO_DATA,
			START_TP1_MEASURE,
			RUNNING_TP1_MEASURE,
			END_TP1_MEASURE,
			COMPLETE
		}
		
		protected ResourceManager rmLKT;

		#endregion variables
		
		#region Windows Form Designer generated code
		/// <summary>
		///Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only when disposing is true; the base class handles
			// the rest in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            ComponentResourceManager resources;
			resources = new System.ComponentModel.ComponentResourceManager(typeof(LKTTaskView));
			this.LKTTimer = new System.Windows.Forms.Timer();
			this.bcLKT = new DPI.Controls.Buttons.bcLKT();
			this.bcStopRun = new DPI.Controls.Buttons.bcBase();
			this.SuspendLayout();
			// 
			// processIconControl1
			// 
			this.processIconControl1.Font = new System.Drawing.Font("Arial", 10F);
			// 
			// bcMeasure
			// 
			this.bcMeasure.Font = new System.Drawing.Font("Arial", 10F);
			// 
			// LKTTimer
			// 
			this.LKTTimer.Tick += new System.EventHandler(this.LKTTimer_Tick);
			// 
			// bcLKT
			// 
			this.bcLKT.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
			this.bcLKT.DkButtonSize = bcBase.E_BUTTON_SIZE.LEAK_TEST;
			this.bcLKT.DkColor10 = System.Drawing.SystemColors.ControlText;
			this.bcLKT.DkColor11 = System.Drawing.SystemColors.ControlText;
			this.bcLKT.DkColor12 = System.Drawing.SystemColors.ControlText;
			this.bcLKT.DkColor3 = System.Drawing.SystemColors.ControlText;
			this.bcLKT.DkColor4 = System.Drawing.SystemColors.ControlText;
			this.bcLKT.DkColor5 = System.Drawing.SystemColors.ControlText;
			this.bcLKT.DkColor6 = System.Drawing.SystemColors.ControlText;
			this.bcLKT.DkColor7 = System.Drawing.SystemColors.ControlText;
			this.bcLKT.DkColor8 = System.Drawing.SystemColors.ControlText;
			this.bcLKT.DkColor9 = System.Drawing.SystemColors.ControlText;
			this.bcLKT.DkFont10 = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Bold);
			this.bcLKT.DkFont11 = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Bold);
			this.bcLKT.DkFont12 = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Bold);
			this.bcLKT.DkFont3 = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Bold);
			this.bcLKT.DkFont4 = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Bold);
			this.bcLKT.DkFont5 = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Bold);
			this.bcLKT.DkFont6 = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Bold);
			this.bcLKT.DkFont7 = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Bold);
			this.bcLKT.DkFont8 = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Bold);
			this.bcLKT.DkFont9 = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Bold);
			this.bcLKT.DkL1Color = System.Drawing.SystemColors.ControlText;
			this.bcLKT.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Bold);
			this.bcLKT.DkL1Location = new System.Drawing.Point(6, 6);
			this.bcLKT.DkL1Size = new System.Drawing.Size(215, 24);
			this.bcLKT.DkL1Text = "";
			this.bcLKT.DkL1TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.bcLKT.DkL1Visible = true;
			this.bcLKT.DkL2Color = System.Drawing.SystemColors.ControlText;
			this.bcLKT.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Bold);
			this.bcLKT.DkL2Location = new System.Drawing.Point(6, 30);
			this.bcLKT.DkL2Size = new System.Drawing.Size(215, 24);
			this.bcLKT.DkL2Text = "";
			this.bcLKT.DkL2TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.bcLKT.DkL2Visible = true;
			this.bcLKT.DkLocation10 = new System.Drawing.Point(221, 78);
			this.bcLKT.DkLocation11 = new System.Drawing.Point(221, 102);
			this.bcLKT.DkLocation12 = new System.Drawing.Point(221, 126);
			this.bcLKT.DkLocation3 = new System.Drawing.Point(6, 54);
			this.bcLKT.DkLocation4 = new System.Drawing.Point(6, 78);
			this.bcLKT.DkLocation5 = new System.Drawing.Point(6, 102);
			this.bcLKT.DkLocation6 = new System.Drawing.Point(6, 126);
			this.bcLKT.DkLocation7 = new System.Drawing.Point(221, 6);
			this.bcLKT.DkLocation8 = new System.Drawing.Point(221, 30);
			this.bcLKT.DkLocation9 = new System.Drawing.Point(221, 54);
			this.bcLKT.DkPB1Image = null;
			this.bcLKT.DkPB1Location = new System.Drawing.Point(213, 12);
			this.bcLKT.DkPB1Size = new System.Drawing.Size(166, 65);
			this.bcLKT.DkPB1Visible = false;
			this.bcLKT.DkPBGreyImage = null;
			this.bcLKT.DkPBGreyLocation = new System.Drawing.Point(213, 12);
			this.bcLKT.DkPBGreySize = new System.Drawing.Size(166, 65);
			this.bcLKT.DkPBGreyVisible = false;
			this.bcLKT.DkSize10 = new System.Drawing.Size(165, 24);
			this.bcLKT.DkSize11 = new System.Drawing.Size(165, 24);
			this.bcLKT.DkSize12 = new System.Drawing.Size(165, 24);
			this.bcLKT.DkSize3 = new System.Drawing.Size(215, 24);
			this.bcLKT.DkSize4 = new System.Drawing.Size(215, 24);
			this.bcLKT.DkSize5 = new System.Drawing.Size(215, 24);
			this.bcLKT.DkSize6 = new System.Drawing.Size(215, 24);
			this.bcLKT.DkSize7 = new System.Drawing.Size(165, 24);
			this.bcLKT.DkSize8 = new System.Drawing.Size(165, 24);
			this.bcLKT.DkSize9 = new System.Drawing.Size(165, 24);
			this.bcLKT.DkText10 = "";
			this.bcLKT.DkText11 = "";
			this.bcLKT.DkText12 = "";
			this.bcLKT.DkText3 = "";
			this.bcLKT.DkText4 = "";
			this.bcLKT.DkText5 = "";
			this.bcLKT.DkText6 = "";
			this.bcLKT.DkText7 = "";
			this.bcLKT.DkText8 = "";
			this.bcLKT.DkText9 = "";
			this.bcLKT.DkVisible10 = true;
			this.bcLKT.DkVisible11 = true;
			this.bcLKT.DkVisible12 = true;
			this.bcLKT.DkVisible3 = true;
			this.bcLKT.DkVisible4 = true;
			this.bcLKT.DkVisible5 = true;
			this.bcLKT.DkVisible6 = true;
			this.bcLKT.DkVisible7 = true;
			this.bcLKT.DkVisible8 = true;
			this.bcLKT.DkVisible9 = true;
			this.bcLKT.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
			this.bcLKT.Location = new System.Drawing.Point(3, 115);
			this.bcLKT.Name = "bcLKT";
			this.bcLKT.Size = new System.Drawing.Size(396, 156);
			this.bcLKT.TabIndex = 12;
			this.bcLKT.ClickedItem += new BaseControl.ClickedItemHandler(this.DisplayParameterEntry);
			// 
			// bcStopRun
			// 
			this.bcStopRun.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
			this.bcStopRun.DkButtonSize = bcBase.E_BUTTON_SIZE.STOP_RUN;
			this.bcStopRun.DkL1Color = System.Drawing.SystemColors.ControlText;
			this.bcStopRun.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
			this.bcStopRun.DkL1Location = new System.Drawing.Point(7, 12);
			this.bcStopRun.DkL1Size = new System.Drawing.Size(62, 30);
			this.bcStopRun.DkL1Text = "";
			this.bcStopRun.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.bcStopRun.DkL1Visible = true;
			this.bcStopRun.DkL2Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.bcStopRun.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
			this.bcStopRun.DkL2Location = new System.Drawing.Point(7, 76);
			this.bcStopRun.DkL2Size = new System.Drawing.Size(62, 30);
			this.bcStopRun.DkL2Text = "";
			this.bcStopRun.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.bcStopRun.DkL2Visible = true;
			this.bcStopRun.DkPB1Image = null;
			this.bcStopRun.DkPB1Location = new System.Drawing.Point(5, 46);
			this.bcStopRun.DkPB1Size = new System.Drawing.Size(64, 64);
			this.bcStopRun.DkPB1Visible = true;
			this.bcStopRun.DkPBGreyImage = null;
			this.bcStopRun.DkPBGreyLocation = new System.Drawing.Point(5, 46);
			this.bcStopRun.DkPBGreySize = new System.Drawing.Size(64, 64);
			this.bcStopRun.DkPBGreyVisible = true;
			this.bcStopRun.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
			this.bcStopRun.Location = new System.Drawing.Point(404, 115);
			this.bcStopRun.Name = "bcStopRun";
			this.bcStopRun.Size = new System.Drawing.Size(74, 156);
			this.bcStopRun.TabIndex = 13;
			this.bcStopRun.ClickedItem += new BaseControl.ClickedItemHandler(this.buttonControlOnOff_Click);

			// 
			// LKTTaskView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
			this.ClientSize = new System.Drawing.Size(480, 272);
			this.Controls.Add(this.bcStopRun);
			this.Controls.Add(this.bcLKT);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "LKTTaskView";
			this.Controls.SetChildIndex(this.bcLKT, 0);
			this.Controls.SetChildIndex(this.bcStopRun, 0);
			this.Controls.SetChildIndex(this.bcMeasure, 0);
			this.Controls.SetChildIndex(this.processIconControl1, 0);
			this.ResumeLayout(false);
		}
		#endregion
		
		#region Constructor
		public LKTTaskView() : base()
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			
			this.ButtonsInitialise();

			// The button starts out showing the run images and enabled, so a test can be started
			// at once.
			this.bcStopRun.DkPB1Image = DMainView.mLoadImages.GetRun();
			this.bcStopRun.DkPBGreyImage = DMainView.mLoadImages.GetRunGrey();
			this.bcStopRun.SetEnable(true);

			// set the starting state		
			this.mLKTStrategy = LKTTaskView.E_LKT_STRATEGY.NO_DATA;
			// With the state NO_DATA this draws the idle layout.
			this.FormatLabels();
		}
		#endregion Constructor

		#region DoClose
		/// <summary>
		/// The timer is disposed before the base closes the view, so no further tick reaches
		/// FormatLabels.
		/// </summary>
		public override void DoClose()
		{
			//Timer
			this.LKTTimer.Dispose();
				
			//Let the BaseTaskView close itself
			base.DoClose();
		}
		#endregion DoClose



		#region buttonControlOnOff_Click
		private void buttonControlOnOff_Click(object sender, System.EventArgs e)
		{
			// A press passes true, so stopping a running test also returns it to NO_DATA and
			// clears its results.
			this.ToggleStopRun(true);
		}
		#endregion buttonControlOnOff_Click

		#region ToggleStopRun()
		private void ToggleStopRun(bool bClear)
		{
			// The button toggles on DkStopRun: STOP starts a test, anything else stops it.
			if (this.DkStopRun == E_STATUS.STOP)
			{
				this.DkStopRun = E_STATUS.RUN;
				this.LKTTimer.Enabled = true;
				// Setting START_TP1_MEASURE and calling FormatLabels at once runs StartTP1Measure
				// now, so the start pressure is taken at the press rather than one tick later.
				this.mLKTStrategy = LKTTaskView.E_LKT_STRATEGY.START_TP1_MEASURE;
				
				this.FormatLabels();
				
				this.bcStopRun.DkPB1Image = DMainView.mLoadImages.GetStop();
				this.bcStopRun.DkPBGreyImage = DMainView.mLoadImages.GetStopGrey();
			}
			else
			{
				this.DkStopRun = E_STATUS.STOP;
				this.LKTTimer.Enabled = false;
				
				// Complete passes false, which keeps the results and the COMPLETE state on screen.
				if (bClear)
				{
					this.mLKTStrategy = LKTTaskView.E_LKT_STRATEGY.NO_DATA;
					this.FormatLabels();
				}
				
				this.bcStopRun.DkPB1Image = DMainView.mLoadImages.GetRun();
				this.bcStopRun.DkPBGreyImage = DMainView.mLoadImages.GetRunGrey();
			}
		}
		#endregion ToggleStopRun()
		
		#region DisplayParameterEntry
		protected virtual void DisplayParameterEntry(object sender, System.EventArgs e) 
		{
			if (this.DkStopRun == E_STATUS.RUN) 
			{
				this.PleaseWaitmessage();
			}
			else
			{
				// Opens the leak-test parameters for the range now selected on the instrument.
				Program.mMainView.ShowParametersPage(new LKTParameters(0, Program.MyInstrument.GetRange()));
			}
		}
		#endregion DisplayParameterEntry

		#region DisplayMeasureSetupMenu
		protected override void DisplayMeasureSetupMenu(object sender, System.EventArgs e)
		{
			if (this.DkStopRun == E_STATUS.RUN)
			{
				this.PleaseWaitmessage();
			}
			else
			{
				base.DisplayMeasureSetupMenu(sender, e);
			}
		}
		#endregion DisplayMeasureSetupMenu


		#region DoDisplay
		public override void DoPressureReadingUpdate(E_DISPLAY_AREA eArea, E_RANGE Type, double dBaseReading, double dMax, double dMin)
		{
			// The graph data is cleared only when the previous task was neither leak test nor
			// barograph, so points carry over between those two; the task is then recorded as leak
			// test.
			if ((Program.mMainView.eLastTask != E_INSTRUMENT_TASK.LEAK_TEST) &&
				(Program.mMainView.eLastTask != E_INSTRUMENT_TASK.BAROGRAPH))
			{
				Program.mDataseries.ClearDataPoints();
			}
			Program.mMainView.eLastTask = E_INSTRUMENT_TASK.LEAK_TEST;

			// Call the base class
			if (eArea == E_DISPLAY_AREA.MAIN)
			{
				base.DoPressureReadingUpdate(eArea, Type, dBaseReading, dMax, dMin);
			}
		}
		#endregion DoDisplay




		#region FormatLabels
		protected void FormatLabels()
		{
			// There is no default case, so a state outside these five draws nothing.
			switch (this.mLKTStrategy)
			{
				case E_LKT_STRATEGY.NO_DATA:					
					this.NoData(null);
					break;

				case E_LKT_STRATEGY.START_TP1_MEASURE:					
					this.StartTP1Measure();
					break;

				case E_LKT_STRATEGY.RUNNING_TP1_MEASURE:					
					this.RunningTP1Measure();
					break;

				case E_LKT_STRATEGY.END_TP1_MEASURE:					
					this.EndTP1Measure();					
					break;
													
				case E_LKT_STRATEGY.COMPLETE:					
					this.Complete();
					break;																	
			}
		}
		#endregion FormatLabels

		#region NoData
		public virtual void NoData(string str)
		{
			int pos;
			
			this.TriggerRelay = false;						
			
			// Set all lines especial height
			Size spec = new Size();
			// Idle lines span 380 wide because the right-hand column is hidden below;
			// StartTP1Measure narrows them to 215 so they clear the column at x 221.
			spec.Height = 24;
			spec.Width = 380;
			this.bcLKT.DkL1Size = spec;
			this.bcLKT.DkL2Size = spec;
			this.bcLKT.DkSize3 = spec;
			this.bcLKT.DkSize4 = spec;
			this.bcLKT.DkSize5 = spec;
			this.bcLKT.DkSize6 = spec;

			// Without an instrument only the sizes are set.
			if (Program.MyInstrument == null) 
			{
				return;
			}
			
			this.bcLKT.DkVisible3 = false;
			this.tTime = MeasureDwell();
			// A dwell of 0 h 5 min 7 s shows as 00:05:07.
			this.bcLKT.DkL1Text = (string)DView.CurrentLanguageTable["ID_TEST_TIME"] + " = " + string.Format("{0:d2}:{1:d2}:{2:d2}", tTime.wHour, tTime.wMinute, tTime.wSecond);
			this.bcLKT.DkL1Color = this.InActive;
			this.bcLKT.DkL1Visible = true;
		
			pos = Program.MyInstrument.GetLeakRateUnits(Program.MyInstrument.GetRange());
			// A units value of 0 means per second; any other value means per minute.
			if (pos == 0)
			{
				this.sTimeUnits = (string)DView.CurrentLanguageTable["ID_PER_SECOND"];
			}
			else
			{
				this.sTimeUnits = (string)DView.CurrentLanguageTable["ID_PER_MINUTE"];
			}
			this.bcLKT.DkL2Text = (string)DView.CurrentLanguageTable["ID_LEAK_RATE"] + " = " + this.sTimeUnits;
			
			this.bcLKT.DkL2Color = this.InActive;
			this.bcLKT.DkL2Visible = true;
			
			this.bcLKT.DkVisible7 = false;
			this.bcLKT.DkVisible8 = false;

			this.bcLKT.DkVisible9 = false;
			this.bcLKT.DkVisible10 = false;
			this.bcLKT.DkVisible11 = false;
			this.bcLKT.DkVisible12 = false;
		}
		#endregion NoData

		/// <summary>
		/// The test time of this leak test, as its parameters page stores it.
		/// </summary>
		protected virtual SYSTEMTIME MeasureDwell()
		{
			return Program.MyInstrument.GetLKTMeasureDwell(Program.MyInstrument.GetRange());
		}

		#region StartTP1Measure
		protected virtual void StartTP1Measure()
		{		
			this.TriggerRelay = false;
			
			//Adjust the heights
			Size spec = new Size();
			spec.Height = 24;
			spec.Width = 215;
			this.bcLKT.DkL1Size = spec;
			this.bcLKT.DkL2Size = spec;
			this.bcLKT.DkSize3 = spec;
			this.bcLKT.DkSize4 = spec;
			this.bcLKT.DkSize5 = spec;
			this.bcLKT.DkSize6 = spec;
			this.bcLKT.DkVisible3 = false;
			this.bcLKT.DkVisible4 = false;
			this.bcLKT.DkVisible5 = false;
			this.bcLKT.DkVisible6 = false;

			this.bcLKT.DkVisible8 = false;

			this.bcLKT.DkVisible9 = false;
			this.bcLKT.DkVisible10 = false;
			this.bcLKT.DkVisible11 = false;
			this.bcLKT.DkVisible12 = false;

			this.iMSStart = Program.MyInstrument.GetStartMSTickCount();
			this.tTime = MeasureDwell();				
			// A dwell of 1 h 2 min 3 s gives 3600 + 120 + 3 = 3723 seconds, multiplied by
			// ONE_SECOND.
			this.iMSInterval = ((tTime.wHour*60*60) + (tTime.wMinute*60) + tTime.wSecond)*ONE_SECOND;

			this.bcLKT.DkL1Text = (string)DView.CurrentLanguageTable["ID_START_PRESSURE"];
			this.bcLKT.DkL1Color = this.InActive;
			this.bcLKT.DkL1Visible = true;

			// The start pressure is the processed reading at the moment the test starts.
			this.dStartReading = Program.MyInstrument.DkProcessedPressureReading;
			this.bcLKT.DkText7 = dStartReading.ToString(Program.MyInstrument.FormatSpec());
			this.bcLKT.DkColor7 = this.InActive;
			this.bcLKT.DkVisible7 = true;

			this.bcLKT.DkL2Text = (string)DView.CurrentLanguageTable["ID_TEST_TIME"];
			this.bcLKT.DkL2Color = this.Active;
			this.bcLKT.DkL2Visible = true;

			//Next
			this.mLKTStrategy++;			
		}
		#endregion StartTP1Measure

		#region RunningTP1Measure
		private void RunningTP1Measure()
		{
			string strMinusTime = null;
						
			// The remaining time goes in the right-hand column beside the test-time line.
			Program.MyInstrument.GetMSIntervalLeftString(iMSStart, iMSInterval, ref strMinusTime);			
			this.bcLKT.DkText8 = strMinusTime;
			this.bcLKT.DkColor8 = this.Active;
			this.bcLKT.DkVisible8 = true;

			// Once the dwell has elapsed, the state advances and FormatLabels runs again in the
			// same tick, so the end pressure is read now rather than one tick later.
			if (Program.MyInstrument.HasMSIntervalElapsed(iMSStart, iMSInterval))
			{
				//Next
				this.mLKTStrategy++;
				this.FormatLabels();   
			}
		}
		#endregion RunningTP1Measure

		#region EndTP1Measure
		protected virtual void EndTP1Measure()
		{
			// Pressure Disply
			this.bcLKT.DkL2Text = (string)DView.CurrentLanguageTable["ID_END_PRESSURE"];
			this.bcLKT.DkL2Color = this.InActive;
			this.bcLKT.DkL2Visible = true;			
						
			this.dEndReading = Program.MyInstrument.DkProcessedPressureReading;
			this.bcLKT.DkText8 = dEndReading.ToString(Program.MyInstrument.FormatSpec());
			this.bcLKT.DkColor8 = this.InActive;
			this.bcLKT.DkVisible8 = true;

			this.bcLKT.DkText3 = (string)DView.CurrentLanguageTable["ID_LEAK_RATE"];
			this.bcLKT.DkColor3 = this.Result;
			this.bcLKT.DkVisible3 = true;

			this.bcLKT.DkText9 = RateCalculation();
			this.bcLKT.DkColor9 = this.Result;
			this.bcLKT.DkVisible9 = true;

			//Next
			this.mLKTStrategy++;
		}
		#endregion EndTP1Measure

		#region DwellTP2Control
		/// <summary>
		/// The interval is taken from the control dwell only while the process is within limits;
		/// otherwise the state stays as it was.
		/// </summary>
		private void DwellTP2Control()
		{
			//Only dwell if pressure is still within limits
			if (Program.MyInstrument.mProcess.InLimits())
			{
				this.iMSStart = Program.MyInstrument.GetStartMSTickCount();
			
				SYSTEMTIME timeTP2;

				timeTP2 = new SYSTEMTIME();
				Program.MyInstrument.GetLKTControlDwell(ref timeTP2);
				this.iMSInterval = ((timeTP2.wHour*60*60) + (timeTP2.wMinute*60) + timeTP2.wSecond)*ONE_SECOND;

				this.bcLKT.DkText4 = (string)DView.CurrentLanguageTable["ID_CONTROL_DWELL"];
				this.bcLKT.DkColor4 = this.Active;
				this.bcLKT.DkVisible4 = true;

				//Next
				this.mLKTStrategy++;
			}
		}
		#endregion DwellTP2Control

		#region RunningTP2Control
		/// <summary>
		/// Counts down the control dwell in column 10, advancing and redrawing in the same tick
		/// when it elapses, as RunningTP1Measure does.
		/// </summary>
		private void RunningTP2Control()
		{
			string strMinusTime = null;
						
			Program.MyInstrument.GetMSIntervalLeftString(iMSStart, iMSInterval, ref strMinusTime);			
			this.bcLKT.DkText10 = strMinusTime;
			this.bcLKT.DkColor10 = this.Active;
			this.bcLKT.DkVisible10 = true;

			if (Program.MyInstrument.HasMSIntervalElapsed(iMSStart, iMSInterval))
			{
				this.mLKTStrategy++;
				this.FormatLabels();   
			}
		}
		#endregion RunningTP2Control

		#region EndTP2Control
		private void EndTP2Control()
		{
			//Next
			this.mLKTStrategy++;
		}
		#endregion EndTP2Control

		#region StartEndControl
		private void StartEndControl()
		{
			double dEndPressure = 0.0;

			// The end pressure is read into a local, and the state advances.
			Program.MyInstrument.GetLKTEndPressure(ref dEndPressure);
			this.mLKTStrategy++;
		}
		#endregion StartEndControl

		#region RunningEndControl
		private void RunningEndControl()
		{			
			// The state advances only once the process is within limits, so repeated calls wait
			// here until then.
			if (Program.MyInstrument.mProcess.InLimits())
			{
				this.mLKTStrategy++;					
			}
		}
		#endregion RunningEndControl
					
		#region EndEndControl
		private void EndEndControl()
		{			
			//Next
			this.mLKTStrategy++;
		}
		#endregion EndEndControl

		#region Complete
		private void Complete()
		{
			// The state is RUN here, so ToggleStopRun stops the test and disables the timer; false
			// leaves the results and the COMPLETE state in place, and no further tick calls
			// Complete again.
			this.ToggleStopRun(false);
			this.TriggerRelay = true;
		}
		#endregion Complete




		#region LKTTimer
		private void LKTTimer_Tick(object sender, System.EventArgs e)
		{		
			this.FormatLabels();   
		}
		#endregion LKTTimer




		#region RateCalculation
		protected virtual string RateCalculation()
		{
			string str		= null;

			// Calculate leakage
			double dSeconds = (double)(this.tTime.wHour*60*60) + (double)(this.tTime.wMinute*60) + (double)this.tTime.wSecond;		
			int eRate = Program.MyInstrument.GetLeakRateUnits(Program.MyInstrument.GetRange());
			
			if (eRate == 0)  /*"/sec"*/
			{
				this.sTimeUnits = (string)DView.CurrentLanguageTable["ID_PER_SEC"];
			}
			else  /*"/min"*/
			{
				this.sTimeUnits = (string)DView.CurrentLanguageTable["ID_PER_MIN"];
				// For a per-minute rate the dwell is turned into minutes, e.g. 120 s becomes 2.
				dSeconds = dSeconds/60.0;
			}

			// Start 10.5 and end 10.2 over 120 s give 0.0025 per second, or 0.15 per minute.
			double dLeakRate	= (this.dStartReading - this.dEndReading) / dSeconds;
			str =  dLeakRate.ToString(Program.MyInstrument.FormatSpec(true)) + this.sTimeUnits;

			return str;
		}
		#endregion RateCalculation

		#region SetUnitsLabelTag
		/// <summary>
		/// Change the the Y value and Pressure
		/// </summary>
		public override void SetUnitsLabelTag()
		{
			string	str1	= string.Empty;
			string	str2	= string.Empty;

			// Called off the UI thread, the method re-runs itself on it through Invoke and
			// returns.
			if (this.InvokeRequired) 
			{
				SetUnitsLabelTagHandler d = new SetUnitsLabelTagHandler(this.SetUnitsLabelTag);			        
				this.Invoke(d, new object[] {});			       
				return;			       
			}

			// Button Control
			string sMeas = null;
			sMeas = (string)DView.CurrentLanguageTable["ID_MEASURE"];

			this.bcMeasure.MyForeColor = DInstrument.COLOR_MEASURE;

			//Range is fill display						
			str1 = Program.MyInstrument.mPressureUnits.GetUnitsString();
				
			str2 = string.Empty;			
			// The full-scale value is shown only when the percentage condition for the range is 0.
			if (Program.MyInstrument.GetPercentageCondition(Program.MyInstrument.GetRange()) == 0)
			{				
				str2 = Program.MyInstrument.GetSensorCurrentUnitsPosFS(Program.MyInstrument.GetRange()).ToString(Program.MyInstrument.FormatSpec());
			}

			int bOn = 0;					
			if (Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()].GetSensorConnected() == true) 
			{			
				// On the barometer range the text shows the barometer index in place of full scale
				// and sensor type.
				if (Program.MyInstrument.GetRange() == Range.GetBarometerRange()) 
				{
					this.bcMeasure.MyText2 = sMeas + " " +
											 (string)DView.CurrentLanguageTable["ID_BAROMETER"] + 
											 " (" + Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()].GetBarometerIndexString() + ") " + str1;
				}
				else 
				{
					bOn = 0;
					// The sensor type is asked for with 1 only when all four interface pseudo-hash
					// tags are 1.
					if (Program.MyInstrument.GetIEEE488PseudoHashTag() == 1 && 
						Program.MyInstrument.GetRS232PseudoHashTag() == 1 &&
						Program.MyInstrument.GetEthernetPseudoHashTag() == 1 &&
						Program.MyInstrument.GetUSBPseudoHashTag() == 1)
					{
						bOn = 1;
					}

					this.bcMeasure.MyText2 = sMeas + " " + str2 + " " + str1 + " " + Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()].GetSensorTypeString(bOn);
				}
			}

			this.DoStatusAreaUpdate();
			// Repaints the idle labels in the new units; mLKTStrategy is left unchanged.
			this.NoData(string.Empty);
		}
		#endregion SetUnitsLabelTag

		#region PleaseWaitmessage
		protected void PleaseWaitmessage()
		{
			MessageBoxArgs mbArgs = 
						new MessageBoxArgs("ID_PLEASE_WAIT", 
											"ID_LEAK_TEST_RUNNING",
											MessageBoxExButtons.OK,
											MessageBoxExIcon.Wait,
											0,
											TimeoutResult.Timeout,
											null,
											false);
			// The message uses language-table keys for its title and text, with an OK button and a
			// wait icon.
			Program.mMessageBoxControl.OnEventMessageBox(mbArgs);
		}
		#endregion PleaseWaitmessage

	}
}
