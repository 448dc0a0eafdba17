/*
 * A full-screen form that walks the user through a two- or three-point calibration of one sensor
 * channel. The constructor switches the main display to that channel, enters calibration mode in
 * the DLL, derives the entry limits, shows a wait message and turns percentage and tare off. On
 * load, the starting step is chosen from the sensor type. Each Measure click then moves mStrategy
 * one step forward, and UpdateTextBox acts on the new step: an apply step shows instructions, an
 * edit step asks for the applied value and sends it to the DLL as a calibration point, and the
 * EXIT step accepts the calibration and closes. Meanwhile, DoPressureReadingUpdate shows a
 * windowed average of the readings and their standard deviation.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using DPI.Controls;
using DPI.Controls.Buttons;
using DPI.Utilities;
using DPI.View;
using DPI.Task;

using System.Threading;

namespace DPI.GlobalSetup.Calibration.UserCalibration
{
	public class Correction : DView
	{
		//buttons texts
		private const int ACCEPT = 0;
		private const int ABORT = 1;

		/// <summary>
		/// Only PRESSURE chooses the point count by sensor type; VOLTAGE and CURRENT always use the
		/// two-point sequence.
		/// </summary>
		public enum E_CAL_PARAMETER { PRESSURE, VOLTAGE, CURRENT };

		//sensor
		private E_RANGE mCalChannel;
		//local variables
		private double dUpperLimit;
		private double dLowerLimit;
		private E_CAL_STRATEGY mStrategy;
		private string mRange;
		private string sTextBox;
		private E_CAL_PARAMETER mCalParameter;

		private string sUnits;
		private string sType;
		private E_SENSOR_TYPE eSensorType;
		/// <summary>
		/// True skips the NEG steps: the sequence starts at APPLY_ZERO and visits only the zero and
		/// positive points.
		/// </summary>
		private bool bTwoPointCal;
		/// <summary>
		/// Length of the averaging window: readings are summed until this much time has passed
		/// since Start, and then the average is displayed.
		/// </summary>
		private double CalibrationSamplePeriod = 2000;   // 2000ms show duration
		private DateTime Start;
		private DateTime End;
		/// <summary>
		/// Count and Value are the reading count and the running sum for the current window; both
		/// are reset to zero when the window closes.
		/// </summary>
		private double Count;
		private double Value;
		private bool FirstIterationFlag = true; // Flag to make displayed reading NOT average of the first set of readings
		protected DPI.Utilities.StandardDeviation standard_deviation;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox textBoxMsg;
		private System.Windows.Forms.Label labelTitle;
		private DPI.Controls.Buttons.bcBase bcBack;
		protected DPI.Controls.Buttons.bcBase bcRetry;
		private DPI.Controls.Buttons.bcDataEntry bcMeasure;

		/// <summary>
		/// The order matters: a Measure click adds 1 to move to the next step, so each APPLY step
		/// must sit directly before its EDIT_AND_KEEP step, and COMPLETE must sit directly before
		/// EXIT.
		/// </summary>
		private enum E_CAL_STRATEGY
		{
			APPLY_NEG, EDIT_AND_KEEP_NEG,
			APPLY_ZERO, EDIT_AND_KEEP_ZERO,
			APPLY_POS, EDIT_AND_KEEP_POS,
			COMPLETE, EXIT
		}

		public Correction(int iCalChannel, string sRange, E_CAL_PARAMETER CalParameter)
		{
			mCalChannel = (E_RANGE)iCalChannel;
			Program.mMainView.DPIChangeRange(E_DISPLAY_AREA.MAIN, mCalChannel);
			// Calibration mode is ended through DPIEndCalMode on a confirmed Back, or finished
			// with DPIAcceptCal at EXIT.
			DPI.View.DMainView.DLL.DPISetCalMode((int)mCalChannel);

			// Upper limit 
			dUpperLimit = Program.MyInstrument.GetSensorCurrentUnitsPosFS(mCalChannel) * 1.1;
			// The lower limit is extended by 10% of the negative full scale's size. For example, a
			// negative full scale of -1 gives -1 - |(-1.1) - (-1)| = -1.1, and a positive full
			// scale of 2 gives an upper limit of 2.2.
			dLowerLimit = Program.MyInstrument.GetSensorCurrentUnitsNegFS(mCalChannel) - Math.Abs(Program.MyInstrument.GetSensorCurrentUnitsNegFS(mCalChannel) * 1.1 -
				Program.MyInstrument.GetSensorCurrentUnitsNegFS(mCalChannel));

            Utils.MessageBoxExLib.MessageBoxArgs Message = new Utils.MessageBoxExLib.MessageBoxArgs("ID_PLEASE_WAIT", "ID_CALIBRATION_STARTING",
                Utils.MessageBoxExLib.MessageBoxExButtons.None, Utils.MessageBoxExLib.MessageBoxExIcon.Wait, 0,
                Utils.MessageBoxExLib.TimeoutResult.Timeout, null, false);
            Program.mMessageBoxControl.OnEventMessageBox(Message);

            // Pauses briefly and pumps the message queue after raising the wait box, before the
            // instrument calls that follow.
            Thread.Sleep(100);
            Application.DoEvents();
            // These act on the instrument's current range from GetRange, not on mCalChannel.
            Program.MyInstrument.SetPercentageCondition(Program.MyInstrument.GetRange(), 0);
            Program.MyInstrument.SetTareOffOn(Program.MyInstrument.GetRange(),0);
			//language
			mRange = sRange;
			mCalParameter = CalParameter;
			//initialise component
			InitializeComponent();
			//buttons
			bcBack.DkPB1Image = DPI.View.DMainView.mLoadImages.GetEscape2();
			bcRetry.DkPB1Image = DPI.View.DMainView.mLoadImages.GetRetry();
			Start = DateTime.UtcNow;
			Count = 0;
			Value = 0.0;
			FirstIterationFlag = true;
			//
			bcMeasure.DkL2Font = new Font("Arial Unicode MS", 11, FontStyle.Bold);
			Size s = new Size();
			Point p = new Point();
			s.Height = 30;
			s.Width = 110;
			bcMeasure.DkL3Size = s;
			p.X = 275;
			p.Y = 6;
			bcMeasure.DkL3Location = p;
			bcMeasure.DkL3BringToFront();
			bcMeasure.DkL3Visible = true;

            standard_deviation = new DPI.Utilities.StandardDeviation();

   
		}

        public DPI.View.E_RANGE GetCalChannel
        {
            get { return mCalChannel; }
        }
        /*********************************************************************************
         * 
         *********************************************************************************/
        public override void DoClose()
        {
            // Restores the main display: the altitude range for the airspeed, altitude and
            // aeronautical task views, and the instrument's range for any other view.
            if ((Program.mMainView.mTaskView.GetType() == typeof(DPI.Task.LKT.AirspeedLKTTaskView))
                || (Program.mMainView.mTaskView.GetType() == typeof(DPI.Task.LKT.AltitudeLKTTaskView))
                || (Program.mMainView.mTaskView.GetType() == typeof(DPI.Task.Aeronautical.AeronauticalTaskView)))
                Program.mMainView.DPIChangeRange(E_DISPLAY_AREA.MAIN, Program.MyInstrument.GetAltitudeRange());
            else
				Program.mMainView.DPIChangeRange(E_DISPLAY_AREA.MAIN, Program.MyInstrument.GetRange());
			Application.DoEvents();
			Thread.Sleep(10);
			//Guard condition
			while (DMainView.bLockUpdates) ;
			DMainView.bLockUpdates = true;
			Program.mMainView.mCorrection = null;
			//close form
			Close();
			DMainView.bLockUpdates = false;
		}
        /*********************************************************************************
         * 
         *********************************************************************************/
		private void SensorCorrection_Load(object sender, EventArgs e)
		{
            // Clears the deviation history and sends one zero reading through the update path
            // before the real readings arrive.
            standard_deviation.Reset();
            PressureReadingUpdate(mCalChannel, 0);
			labelTitle.Text = mRange;
			//sensor engineering units
			sUnits = Program.MyInstrument.mPressureUnits.GetUnitsString();
			// ColdStart becomes 1 only when all four interface pseudo hash tags equal 1; it
			// changes which sensor-type string is returned.
			int ColdStart = 0;
			if (Program.MyInstrument.GetIEEE488PseudoHashTag() == 1
				&& Program.MyInstrument.GetRS232PseudoHashTag() == 1
				&& Program.MyInstrument.GetEthernetPseudoHashTag() == 1
				&& Program.MyInstrument.GetUSBPseudoHashTag() == 1)
			{
				ColdStart = 1;
			}
			sType = Program.mMainView.mRange[(int)mCalChannel].GetSensorTypeString(ColdStart);
			eSensorType = Program.mMainView.mRange[(int)mCalChannel].GetSensorType();
			bcMeasure.DkL2TextAlign = ContentAlignment.TopLeft;
			bcMeasure.DkL2Text = (string)DMainView.CurrentLanguageTable["ID_MEASURE"] + " " + sUnits;
			//strategy

			if (mCalParameter == E_CAL_PARAMETER.PRESSURE)
			{
				// Absolute and barometric sensors use two points, starting at zero.
				if ((eSensorType == E_SENSOR_TYPE.ABSOLUTE) || (eSensorType == E_SENSOR_TYPE.BAROMETER))
				{
					mStrategy = E_CAL_STRATEGY.APPLY_ZERO;
					bTwoPointCal = true;
				}
				else
				{
					// Other pressure sensor types use three points, starting with the negative
					// point.
					mStrategy = E_CAL_STRATEGY.APPLY_NEG;
					bTwoPointCal = false;
				}
			}
			else
			{
				mStrategy = E_CAL_STRATEGY.APPLY_ZERO;
				bTwoPointCal = true;
			}
			//message
			UpdateTextBox();
            Program.mMessageBoxControl.CancelMessageBox();

		}

		/*********************************************************************************
		* button functions
		*********************************************************************************/
		private void bcMeasure_ClickedItem(object sender, EventArgs e)
		{
			//change action
			mStrategy = mStrategy + 1;
			//update
			UpdateTextBox();
		}
        /*********************************************************************************
         * 
         *********************************************************************************/
        public override void DoPressureReadingUpdate(E_RANGE Area, double d)
        {
            // Every reading feeds the standard deviation, whether or not the averaging window has
            // closed.
            standard_deviation.StoreReading(d);
            standard_deviation.Calculate();

            End = DateTime.UtcNow;
            // For example, with a 2000 ms window: readings 1, 2 and 3 arrive before 2000 ms (Count
            // 3, Value 6). A reading of 4 at 2000 ms makes Value 10 and Count 4, so 2.5 is
            // converted from base units and displayed, and the window restarts from that reading's
            // time.
            if (End.Subtract(Start).TotalMilliseconds >= CalibrationSamplePeriod)
            {
                Value += d;   // add last reading
                Count++;    // add an extra count to make up for lost read
                // calculate region average
                d = Value / Count;
                d = Program.MyInstrument.ConvertFromBaseUnits(d, true);
                bcMeasure.DkL1Text = d.ToString(Program.MyInstrument.FormatSpecCal(d));
                Start = End;
                Count = 0;
                Value = 0;
            }
            else
            {
                Count++;
                Value += d;
                // The first reading after construction or after an edit is shown at once, so the
                // display does not stay blank or stale for a whole window.
                if (FirstIterationFlag)
                {
                    d = Program.MyInstrument.ConvertFromBaseUnits(d, true);
                    bcMeasure.DkL1Text = d.ToString(Program.MyInstrument.FormatSpecCal(d));
                    FirstIterationFlag = false;
                }
            }

            // The σ value is formatted with FormatSpec(4), and its colour comes from the deviation
            // object.
            bcMeasure.DkL3Text = "(σ = " + standard_deviation.SD.ToString(Program.MyInstrument.FormatSpec(4)) + ")";
            bcMeasure.DkL3Color = standard_deviation.GetColor();

		}

		/*********************************************************************************
		* normal function
		*********************************************************************************/
		protected virtual void UpdateTextBox()
		{
			// The DLL point index is always 0 for NEG, 1 for ZERO and 2 for POS. bTwoPointCal
			// changes only the message keys, so a two-point calibration sets points 1 and 2.
			switch (mStrategy)
			{
				case E_CAL_STRATEGY.APPLY_NEG:
					Apply("ID_APPLY_FIRST_CALIBRATION_POINT");
					break;
				case E_CAL_STRATEGY.EDIT_AND_KEEP_NEG:
					EditAndKeep(0, "ID_KEEP_THE_FIRST_CAL_POINT");
					break;
				case E_CAL_STRATEGY.APPLY_ZERO:
					if (bTwoPointCal)
						Apply("ID_APPLY_FIRST_CALIBRATION_POINT_OF_2");
					else
						Apply("ID_APPLY_SECOND_CALIBRATION_POINT");
					break;
				case E_CAL_STRATEGY.EDIT_AND_KEEP_ZERO:
					if (bTwoPointCal)
						EditAndKeep(1, "ID_KEEP_THIS_CAL_POINT_1");
					else
						EditAndKeep(1, "ID_KEEP_THE_SECOND_CAL_POINT");
					break;
				case E_CAL_STRATEGY.APPLY_POS:
					if (bTwoPointCal)
						Apply("ID_APPLY_SECOND_CALIBRATION_POINT_OF_2");
					else
						Apply("ID_APPLY_THIRD_CALIBRATION_POINT");
					break;
				case E_CAL_STRATEGY.EDIT_AND_KEEP_POS:
					if (bTwoPointCal)
						EditAndKeep(2, "ID_KEEP_THIS_CAL_POINT_2");
					else
						EditAndKeep(2, "ID_KEEP_THE_THIRD_CAL_POINT");
					break;
				case E_CAL_STRATEGY.COMPLETE:
                    // Retry is hidden here; pressing Measure again moves to EXIT, which accepts
                    // the calibration.
                    bcRetry.Visible = false;
                    sTextBox = ((String)DMainView.CurrentLanguageTable["ID_CALIBRATION_COMPLETE"])
                        + " "
                        + ((String)DMainView.CurrentLanguageTable["ID_PRESS_OK_TO_ACCEPT_"])
                        + " "
                        + ((String)DMainView.CurrentLanguageTable["ID_EXIT_T0_REJECT__"]);
					break;
				case E_CAL_STRATEGY.EXIT:
                    // Accepts the calibration in the DLL, refreshes the channel's calibration date
                    // and closes the form; the text box is left unchanged because the form is
                    // closing.
                    DPI.View.DMainView.DLL.DPIAcceptCal();
					Program.MyInstrument.mUI.GetCaldate((int)mCalChannel);
                    bcRetry.Visible = false;
					DoClose();
					break;
			}
			//update
            if (mStrategy != E_CAL_STRATEGY.EXIT)
            { 
                textBoxMsg.Text = sTextBox;
            }
		}

		private void Apply(string s)
		{
            // Restarts the deviation so its value and colour reflect only readings taken at the
            // newly applied point.
            standard_deviation.Reset();

            bcRetry.Visible = false;
			sTextBox = (string)DMainView.CurrentLanguageTable[s]
				+ "\r\n"
				+ (string)DMainView.CurrentLanguageTable["ID_NOTE_APPLIED_VALUE"]
                + "\r\n"
				+ (string)DMainView.CurrentLanguageTable["ID_ACCEPT_WHEN_MEASURED_VALUE_IS_STABLE"];
		}

		private void EditAndKeep(byte CalPointIndex, string s)
		{
			int t = 0;
			// t receives a resolution value from the instrument and is passed to the entry dialog
			// after the field width of 8.
			Program.MyInstrument.GetResolution(ref t, true);
			// Prefills the dialog with the displayed averaged reading, bounded by the limits
			// worked out in the constructor.
			DialogResult result = Program.mMainView.mNumberEntry.Show(NumberEntry.E_EntryMode.DOUBLE, (string)DMainView.CurrentLanguageTable["ID_EDIT_IF_REQUIRED"],
				bcMeasure.DkL1Text,
				sUnits, dUpperLimit, dLowerLimit, 8, t, Instrument.E_PIN.NULL);
			//get result
			double d = 0.0;
            FirstIterationFlag = true;
			if (result == DialogResult.OK)
			{
				d = Program.mMainView.mNumberEntry.GetResultDouble();
				// The user's value is in display units; it is converted to base units before being
				// stored as calibration point CalPointIndex.
				double tmp = Program.MyInstrument.ConvertToBaseUnits(d,false);
				DPI.View.DMainView.DLL.DPISetCalpoint(CalPointIndex, tmp);
                // Retry is offered only after a point has been stored.
                bcRetry.Visible = true;
				sTextBox = "(" + Program.mMainView.mGeneral.TEXT("ID_CAL_POINT_JUST_ENTERED") +" = " +
					d.ToString(Program.MyInstrument.FormatSpecCal(d)) + ")\r\n"
					+ (string)DMainView.CurrentLanguageTable[s]
					+ " "
					+ (string)DMainView.CurrentLanguageTable["ID_PRESS_OK_TO_CONTINUE"]
					+ " "
					+ (string)DMainView.CurrentLanguageTable["ID_PRESS_RETRY_TO_RECALIBRATE"];
			}
			else if (result == DialogResult.Cancel)
			{
                // If cancel has been pressed, return the reading
                d = Instrument.DInstrument.ToDouble(bcMeasure.DkL1Text);

				// Steps back from the EDIT step to its APPLY step, so the next Measure click
				// reopens this same edit.
				mStrategy = mStrategy - 1;
			}
		}

		/*********************************************************************************
		* 
		*********************************************************************************/
		protected virtual void bcBack_ClickedItem(object sender, EventArgs e)
		{
			// Exiting midway needs confirmation; the reply arrives through ReplyCloseYesOrNo.
			Utils.MessageBoxExLib.MessageBoxArgs Message = new Utils.MessageBoxExLib.MessageBoxArgs("ID_CALIBRATION_NOT_COMPLETE",
				"ID_ARE_YOU_SURE__EXIT_CALIBRATION", Utils.MessageBoxExLib.MessageBoxExButtons.YesNo,
				Utils.MessageBoxExLib.MessageBoxExIcon.Question, 0, Utils.MessageBoxExLib.TimeoutResult.Timeout,
				new Utils.MessageBoxExLib.ResponseDelegate(ReplyCloseYesOrNo), false);
			Program.mMessageBoxControl.OnEventMessageBox(Message);
		}

		private void ReplyCloseYesOrNo(string reply)
		{
			// The reply is compared with the localised Yes text; any other reply leaves the
			// calibration running.
			if (reply == (string)DMainView.CurrentLanguageTable["ID_BUTTON_YES"])
			{
				// Ends calibration mode without DPIAcceptCal, which the EXIT step calls instead,
				// then closes.
				DPI.View.DMainView.DLL.DPIEndCalMode();
                DoClose();
			}
		}

        /*********************************************************************************
         * Retry button.
         *********************************************************************************/
		private void bcRetry_ClickedItem(object sender, EventArgs e)
		{
			// Returns to the APPLY step of the current point so it can be measured again. COMPLETE
			// and EXIT return to the positive point, which is the last point in both sequences.
			switch (mStrategy)
			{
				case E_CAL_STRATEGY.APPLY_NEG:
				case E_CAL_STRATEGY.EDIT_AND_KEEP_NEG:
					mStrategy = E_CAL_STRATEGY.APPLY_NEG;
					break;
				case E_CAL_STRATEGY.APPLY_ZERO:
				case E_CAL_STRATEGY.EDIT_AND_KEEP_ZERO:
					mStrategy = E_CAL_STRATEGY.APPLY_ZERO;
					break;
				case E_CAL_STRATEGY.APPLY_POS:
				case E_CAL_STRATEGY.EDIT_AND_KEEP_POS:
					mStrategy = E_CAL_STRATEGY.APPLY_POS;
					break;
				case E_CAL_STRATEGY.COMPLETE:
				case E_CAL_STRATEGY.EXIT:
					mStrategy = E_CAL_STRATEGY.APPLY_POS;
					break;
			}
			UpdateTextBox();
		}

		protected virtual void StartMessage()
		{
		}
        #region Designed Code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It wires Measure to step the sequence, Retry and Back to their
        /// handlers, and Load to the setup in SensorCorrection_Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Correction));
            this.textBoxMsg = new System.Windows.Forms.TextBox();
            this.labelTitle = new System.Windows.Forms.Label();
            this.bcMeasure = new DPI.Controls.Buttons.bcDataEntry();
            this.bcRetry = new DPI.Controls.Buttons.bcBase();
            this.bcBack = new DPI.Controls.Buttons.bcBase();
            this.SuspendLayout();
            // 
            // textBoxMsg
            // 
            this.textBoxMsg.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.textBoxMsg.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.textBoxMsg.Location = new System.Drawing.Point(0, 143);
            this.textBoxMsg.Multiline = true;
            this.textBoxMsg.Name = "textBoxMsg";
            this.textBoxMsg.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxMsg.Size = new System.Drawing.Size(396, 126);
            this.textBoxMsg.TabIndex = 74;
            this.textBoxMsg.TabStop = false;
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Arial Unicode MS", 18, System.Drawing.FontStyle.Regular);
            this.labelTitle.Location = new System.Drawing.Point(0, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(480, 32);
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // bcMeasure
            // 
            this.bcMeasure.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
            this.bcMeasure.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.MAIN_READING;
            this.bcMeasure.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcMeasure.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 60F, System.Drawing.FontStyle.Bold);
            this.bcMeasure.DkL1Location = new System.Drawing.Point(4, 16);
            this.bcMeasure.DkL1Size = new System.Drawing.Size(384, 90);
            this.bcMeasure.DkL1Text = "";
            this.bcMeasure.DkL1TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.bcMeasure.DkL1Visible = true;
            this.bcMeasure.DkL2Color = System.Drawing.SystemColors.ControlText;
            this.bcMeasure.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold);
            this.bcMeasure.DkL2Location = new System.Drawing.Point(6, 6);
            this.bcMeasure.DkL2Size = new System.Drawing.Size(358, 30);
            this.bcMeasure.DkL2Text = "";
            this.bcMeasure.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcMeasure.DkL2Visible = true;
            this.bcMeasure.DkL3Color = System.Drawing.SystemColors.ControlText;
            this.bcMeasure.DkL3Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcMeasure.DkL3Location = new System.Drawing.Point(132, 74);
            this.bcMeasure.DkL3Size = new System.Drawing.Size(114, 39);
            this.bcMeasure.DkL3Text = "";
            this.bcMeasure.DkL3Visible = true;
            this.bcMeasure.DkL4Color = System.Drawing.SystemColors.ControlText;
            this.bcMeasure.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcMeasure.DkL4Location = new System.Drawing.Point(139, 35);
            this.bcMeasure.DkL4Size = new System.Drawing.Size(114, 39);
            this.bcMeasure.DkL4Text = "";
            this.bcMeasure.DkL4TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcMeasure.DkL4Visible = true;
            this.bcMeasure.DkPB1Image = null;
            this.bcMeasure.DkPB1Location = new System.Drawing.Point(364, 6);
            this.bcMeasure.DkPB1Size = new System.Drawing.Size(26, 26);
            this.bcMeasure.DkPB1Visible = true;
            this.bcMeasure.DkPBGreyImage = null;
            this.bcMeasure.DkPBGreyLocation = new System.Drawing.Point(364, 6);
            this.bcMeasure.DkPBGreySize = new System.Drawing.Size(26, 26);
            this.bcMeasure.DkPBGreyVisible = true;
            this.bcMeasure.DKWindowID = DPI.View.E_DISPLAY_AREA.MAIN;
            this.bcMeasure.Location = new System.Drawing.Point(0, 32);
            this.bcMeasure.Name = "bcMeasure";
            this.bcMeasure.Size = new System.Drawing.Size(396, 111);
            this.bcMeasure.TabIndex = 110;
            this.bcMeasure.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.bcMeasure_ClickedItem);
            // 
            // bcRetry
            // 
            this.bcRetry.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
            this.bcRetry.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.NUMERAL_WITH_ICON;
            this.bcRetry.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcRetry.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcRetry.DkL1Location = new System.Drawing.Point(6, 26);
            this.bcRetry.DkL1Size = new System.Drawing.Size(62, 26);
            this.bcRetry.DkL1Text = "More...";
            this.bcRetry.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcRetry.DkL1Visible = false;
            this.bcRetry.DkL2Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.bcRetry.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcRetry.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcRetry.DkL2Size = new System.Drawing.Size(114, 39);
            this.bcRetry.DkL2Text = "";
            this.bcRetry.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcRetry.DkL2Visible = false;
            this.bcRetry.DkL3Color = System.Drawing.SystemColors.ControlText;
            this.bcRetry.DkL3Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcRetry.DkL3Location = new System.Drawing.Point(132, 74);
            this.bcRetry.DkL3Size = new System.Drawing.Size(114, 39);
            this.bcRetry.DkL3Text = "";
            this.bcRetry.DkL3TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcRetry.DkL3Visible = true;
            this.bcRetry.DkL4Color = System.Drawing.SystemColors.ControlText;
            this.bcRetry.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcRetry.DkL4Location = new System.Drawing.Point(139, 35);
            this.bcRetry.DkL4Size = new System.Drawing.Size(114, 39);
            this.bcRetry.DkL4Text = "";
            this.bcRetry.DkL4TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcRetry.DkL4Visible = true;
            this.bcRetry.DkPB1Image = null;
            this.bcRetry.DkPB1Location = new System.Drawing.Point(6, 6);
            this.bcRetry.DkPB1Size = new System.Drawing.Size(62, 62);
            this.bcRetry.DkPB1Visible = true;
            this.bcRetry.DkPBGreyImage = null;
            this.bcRetry.DkPBGreyLocation = new System.Drawing.Point(6, 6);
            this.bcRetry.DkPBGreySize = new System.Drawing.Size(62, 62);
            this.bcRetry.DkPBGreyVisible = false;
            this.bcRetry.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
            this.bcRetry.Location = new System.Drawing.Point(403, 116);
            this.bcRetry.Name = "bcRetry";
            this.bcRetry.Size = new System.Drawing.Size(74, 74);
            this.bcRetry.TabIndex = 106;
            this.bcRetry.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.bcRetry_ClickedItem);
            // 
            // bcBack
            // 
            this.bcBack.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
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
            this.bcBack.TabIndex = 104;
            this.bcBack.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.bcBack_ClickedItem);
            // 
            // Correction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
            this.ClientSize = new System.Drawing.Size(480, 272);
            this.Controls.Add(this.bcMeasure);
            this.Controls.Add(this.bcRetry);
            this.Controls.Add(this.bcBack);
            this.Controls.Add(this.textBoxMsg);
            this.Controls.Add(this.labelTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Correction";
            this.Load += new System.EventHandler(this.SensorCorrection_Load);
            this.ResumeLayout(false);
        }

        #endregion
	}
}
