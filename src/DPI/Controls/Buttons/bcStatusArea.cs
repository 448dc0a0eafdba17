/*
 * A WinForms status-area button that shows one of several instrument readouts on labels it
 * inherits and on labels it adds itself. Setup picks one of two fixed sizes from ButtonSize before
 * the base setup runs. Format reads the instrument's status-area condition, then clears, places
 * and titles the labels for that condition. UpdateTitle refreshes only the title for the same
 * condition, and Updates writes the live values. Format should run before UpdateTitle and Updates,
 * because those two set text without moving or showing any label. StartUpdates and StopUpdates
 * start or stop the main view's STATUS and BAROGRAPH data feeds, and the log methods save and
 * restore the label state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DPI.Controls.Buttons
{
    public class bcStatusArea : bcBase
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code - DESIGNER generated code.
        /// <summary>
        /// Hidden by default and sized 44x90 with a 60-point font. Only the DkCursor* setters
        /// change it after construction.
        /// </summary>
        protected ClickLabel lCursor;
        /// <summary>
        /// lTopLeft spans x 4 to 197 (4 + 193), and lTopRight starts at 197. Together they form two
        /// top captions that meet edge to edge, used for the POS_NEG_FS headings.
        /// </summary>
        public Label lTopLeft;
        public Label lTopRight;
        protected PictureBox pbIcon;
        /// <summary>
        /// Set true before the base mouse-down handler runs and cleared only after the base
        /// mouse-up handler returns, so both base handlers see it as true.
        /// </summary>
        public Boolean bMouseDown;
        /// <summary>
        /// Designer layout. Each SetChildIndex(x, 0) near the end moves x to the front, so the last
        /// call wins. The final z-order from front to back is pbIcon, lTopRight, lTopLeft, lCursor,
        /// L2, L1, PBFrame.
        /// </summary>
        private void InitializeComponent()
        {
   
            this.lCursor = new DPI.Controls.ClickLabel();
            this.lTopLeft = new System.Windows.Forms.Label();
            this.lTopRight = new System.Windows.Forms.Label();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // L1
            // 
            this.L1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.L1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // L2
            // 
            this.L2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.L2.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // PBFrame
            // 
            this.PBFrame.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            // 
            // lCursor
            // 
            this.lCursor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.lCursor.Blink = false;
            this.lCursor.DkBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.lCursor.DkDefaultBackColor = System.Drawing.Color.Empty;
            this.lCursor.DkDefaultForeColor = System.Drawing.Color.Empty;
            this.lCursor.DkFont = new System.Drawing.Font("Arial Unicode MS", 60F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lCursor.DkForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.lCursor.DkSize = new System.Drawing.Size(44, 90);
            this.lCursor.DkTag = null;
            this.lCursor.DkText = "";
            this.lCursor.Font = new System.Drawing.Font("Arial Unicode MS", 60F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lCursor.Location = new System.Drawing.Point(163, 12);
            this.lCursor.Name = "lCursor";
            this.lCursor.Size = new System.Drawing.Size(44, 90);
            this.lCursor.TabIndex = 39;
            this.lCursor.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lCursor.Visible = false;
            // 
            // lTopLeft
            // 
            this.lTopLeft.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lTopLeft.Location = new System.Drawing.Point(4, 6);
            this.lTopLeft.Name = "lTopLeft";
            this.lTopLeft.Size = new System.Drawing.Size(193, 33);
            this.lTopLeft.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lTopRight
            // 
            this.lTopRight.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lTopRight.Location = new System.Drawing.Point(197, 6);
            this.lTopRight.Name = "lTopRight";
            this.lTopRight.Size = new System.Drawing.Size(193, 33);
            this.lTopRight.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pbIcon
            // 
            this.pbIcon.Location = new System.Drawing.Point(52, 12);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new System.Drawing.Size(64, 64);
            this.pbIcon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DoMouseDown);
            this.pbIcon.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DoMouseUp);
            // 
            // bcStatusArea
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pbIcon);
            this.Controls.Add(this.lTopRight);
            this.Controls.Add(this.lTopLeft);
            this.Controls.Add(this.lCursor);
            this.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DkPB1Visible = true;
            this.DkPBGreyVisible = true;
            this.Name = "bcStatusArea";
            this.Controls.SetChildIndex(this.PBFrame, 0);
            this.Controls.SetChildIndex(this.L1, 0);
            this.Controls.SetChildIndex(this.L2, 0);
            this.Controls.SetChildIndex(this.lCursor, 0);
            this.Controls.SetChildIndex(this.lTopLeft, 0);
            this.Controls.SetChildIndex(this.lTopRight, 0);
            this.Controls.SetChildIndex(this.pbIcon, 0);
            this.ResumeLayout(false);
        }
        #endregion

        public bcStatusArea()
        {
            InitializeComponent();
        }    
        #region DoMouseDown
        /// <summary>
        /// Raises the flag first so that anything the base handler triggers can already tell that a
        /// press is under way.
        /// </summary>
        protected override void DoMouseDown(object sender, MouseEventArgs e)
        {
            bMouseDown = true;
            base.DoMouseDown(sender, e);
        }
        #endregion 
        #region DoMouseUp
        /// <summary>
        /// Calls the base handler before clearing the flag, which is the reverse of the order in
        /// DoMouseDown, so the release is handled while the flag still reads true.
        /// </summary>
        protected override void DoMouseUp(object sender, MouseEventArgs e)
        {
            base.DoMouseUp(sender, e);
            bMouseDown = false;
        }
        #endregion 
        /// <summary>
        /// Full-width profile (395x74) with effort up/down images. If loading an image throws, the
        /// exception is swallowed and the control is still sized and shown with whatever images it
        /// already had. It then places two 26x26 boxes side by side at x 6 and x 32 (6 + 26 = 32),
        /// both at y 6, and brings them to the front.
        /// </summary>
        private void StatusArea()
        {
            DkCursorVisible = false;
            lCursor.Visible = false;
            s.Height = 74;
            s.Width = 395;
            Size = s;
            try
            {
                UpImage = DPI.View.DMainView.mLoadImages.GetEffortUp();
                DownImage = DPI.View.DMainView.mLoadImages.GetEffortDown();
            }
            catch
            {
            }

            s.Height = 26;
            s.Width = 26;
            DkPB2Size = s;
            p.X = 6;
            p.Y = 6;
            DkPB2Location = p;
            DkPB2BringToFront();
            DkPB3Size = s;
            p.X = 32;
            p.Y = 6;
            DkPB3Location = p;
            DkPB3BringToFront();

            Visible = true;
        }
        /// <summary>
        /// Narrower profile (318x74) with setpoint images. Unlike StatusArea, it does not place the
        /// two small boxes.
        /// </summary>
        private void SmallStatusArea()
        {
            DkCursorVisible = false;
            lCursor.Visible = false;
            s.Height = 74;
            s.Width = 318;
            Size = s;
            try
            {
                UpImage = DPI.View.DMainView.mLoadImages.GetSetpointUp();
                DownImage = DPI.View.DMainView.mLoadImages.GetSetpointDown();
            }
            catch
            {
            }

            Visible = true;
        }        protected override void Setup()
        {
            switch (ButtonSize)
            {
                case E_BUTTON_SIZE.STATUS_AREA:
                    StatusArea();
                    break;
                case E_BUTTON_SIZE.SMALL_STATUS_AREA:
                    SmallStatusArea();
                    break;
            }
            base.Setup();
        }
        /// <summary>
        /// Full re-layout for the current status-area condition. It first hides the third label and
        /// blanks every text field and both top captions, so nothing is left over from the previous
        /// condition. A condition that no case handles leaves every label blank, but leaves
        /// visibility as it was.
        /// </summary>
        public void Format()
        {
            Instrument.E_STATUS_AREA condition = (Instrument.E_STATUS_AREA)(Int32)Program.MyInstrument.GetStatusAreaCondition();
            DkL3Visible = false;
            DkL1Text = String.Empty;
            DkL2Text = String.Empty;
            DkL3Text = String.Empty;
            DkL4Text = String.Empty;
            DkL5Text = String.Empty;
            DkL6Text = String.Empty;
            lTopLeft.Text = String.Empty;
            lTopRight.Text = String.Empty;
            // Colour is forced on the second label only in SECOND_RANGE mode. Updates sets that
            // colour from the secondary reading.
            DkL2AlwaysShowColour = (condition == Instrument.E_STATUS_AREA.SECOND_RANGE) ? true : false;

            String rangestring;
            // Despite its name, this holds an integer flag. It is 1 only when all four interface
            // getters return 1, otherwise 0, and it is passed to GetSensorTypeString to choose its
            // variant.
            Int32 sensortypestring;
            switch (condition)
            {
                // Two columns under the captions. The negative full-scale value goes on the left
                // at x 4 and the positive value on the right at x 197, both 193 wide and at y 34.
                // Updates fills in the numbers.
                case Instrument.E_STATUS_AREA.POS_NEG_FS:
                    DkIconVisible = false;
                    s.Height = 33;
                    s.Width = 193;
                    DkL1Size = s;
                    p.X = 4;
                    p.Y = 34;
                    DkL1Location = p;
                    DkL1Font = Font14Regular;
                    DkL1Visible = true;
                    DkL1TextAlign = ContentAlignment.TopCenter;

                    s.Height = 33;
                    s.Width = 193;
                    DkL2Size = s;
                    p.X = 197;
                    p.Y = 34;
                    DkL2Location = p;
                    DkL2Font = Font14Regular;
                    DkL2TextAlign = ContentAlignment.TopCenter;
                    DkL2Visible = true;

                    s.Height = 33;
                    s.Width = 193;
                    lTopLeft.Size = s;
                    p.X = 4;
                    p.Y = 6;
                    lTopLeft.Location = p;
                    lTopLeft.Visible = true;
                    lTopLeft.Text = (String)DPI.View.DView.CurrentLanguageTable["ID_NEGATIVE_FS"];

                    s.Height = 33;
                    s.Width = 193;
                    lTopRight.Size = s;
                    p.X = 197;
                    p.Y = 6;
                    lTopRight.Location = p;
                    lTopRight.Visible = true;
                    lTopRight.Text = (String)DPI.View.DView.CurrentLanguageTable["ID_POSITIVE_FS"];
                    break;
                // One wide title line (384x33 at 7,7) describing the secondary range, with the
                // live reading below it in a 115-wide label at x 140.
                case Instrument.E_STATUS_AREA.SECOND_RANGE:
                    DKWindowID = DPI.View.E_DISPLAY_AREA.STATUS;
                    DkIconVisible = false;
                    lTopLeft.Visible = false;

                    s.Height = 30;
                    s.Width = 115;
                    DkL2Size = s;
                    p.X = 140;
                    p.Y = 34;
                    DkL2Location = p;
                    DkL2Font = Font14Regular;
                    DkL2TextAlign = ContentAlignment.TopCenter;
                    DkL2Visible = true;


                    s.Height = 33;
                    s.Width = 384;
                    DkL1Size = s;
                    p.X = 7;
                    p.Y = 7;
                    DkL1Font = Font14Regular;
                    DkL1TextAlign = ContentAlignment.TopCenter;
                    DkL1Location = p;
                    DkL1Visible = true;
                    // Built before the range checks and used only in the BAROMETER1300,
                    // BAROMETER2600 and connected branches. It is the positive full scale of the
                    // status range, formatted with the STATUS display's format specification.
                    String sSecondaryValue = Program.MyInstrument.GetSensorCurrentUnitsPosFS(Program.MyInstrument.GetStatusRange(), DPI.View.E_DISPLAY_AREA.STATUS).ToString(Program.MyInstrument.FormatSpec(DPI.View.E_DISPLAY_AREA.STATUS));
                    String sSecondaryUnits = Program.MyInstrument.mPressureUnits.GetBaseUnitsString(DPI.View.E_DISPLAY_AREA.STATUS);
                    rangestring = Program.MyInstrument.GetRangeAlias(Program.MyInstrument.GetStatusRange());
                    sensortypestring = 0;
                    if (Program.MyInstrument.GetIEEE488PseudoHashTag() == 1
                        && Program.MyInstrument.GetRS232PseudoHashTag() == 1
                        && Program.MyInstrument.GetEthernetPseudoHashTag() == 1
                        && Program.MyInstrument.GetUSBPseudoHashTag() == 1)
                    {
                        sensortypestring = 1;
                    }

                    // The branch order matters. Range 0 means no range is selected and is tested
                    // before indexing mRange. A plain barometer shows its index string in place of
                    // a full-scale value. The two fixed barometer types show their value even when
                    // the sensor is not connected. Any other range shows its value only when its
                    // sensor is connected, otherwise it shows the disconnected text.
                    if ((Int32)Program.MyInstrument.GetStatusRange() == 0)
                    {
                        DkL1Text = Program.mMainView.mGeneral.TEXT("ID_NO_RANGE");
                    }
                    else if (Program.mMainView.mRange[(Int32)Program.MyInstrument.GetStatusRange()].GetSensorType() == DPI.View.E_SENSOR_TYPE.BAROMETER)
                    {
                        DkL1Text = rangestring + " " + (String)DPI.View.DView.CurrentLanguageTable["ID_BAROMETER"] + " (" + Program.mMainView.mRange[(Int32)Program.MyInstrument.GetStatusRange()].GetBarometerIndexString() + ") " + sSecondaryUnits;
                    }
                    else if (Program.mMainView.mRange[(Int32)Program.MyInstrument.GetStatusRange()].GetSensorType() == DPI.View.E_SENSOR_TYPE.BAROMETER1300)
                    {
                        DkL1Text = rangestring + " " + sSecondaryValue + " " + sSecondaryUnits + " " + Program.mMainView.mRange[(Int32)Program.MyInstrument.GetStatusRange()].GetSensorTypeString(sensortypestring);
                    }
                    else if (Program.mMainView.mRange[(Int32)Program.MyInstrument.GetStatusRange()].GetSensorType() == DPI.View.E_SENSOR_TYPE.BAROMETER2600)
                    {
                        DkL1Text = rangestring + " " + sSecondaryValue + " " + sSecondaryUnits + " " + Program.mMainView.mRange[(Int32)Program.MyInstrument.GetStatusRange()].GetSensorTypeString(sensortypestring);
                    }
                    else if (Program.mMainView.mRange[(Int32)Program.MyInstrument.GetStatusRange()].GetSensorConnected())
                    {
                        DkL1Text = rangestring + " " + sSecondaryValue + " " + sSecondaryUnits + " " + Program.mMainView.mRange[(Int32)Program.MyInstrument.GetStatusRange()].GetSensorTypeString(sensortypestring);
                    }
                    else
                    {
                        DkL1Text = Program.mMainView.mGeneral.TEXT("ID_DISCONNECTED");
                    }
                    lTopRight.Visible = false;
                    break;

                // The caption "tare" sits centred at (140,4) above the value label at (140,34).
                // Both are 115x30, so they are stacked in the same column.
                case Instrument.E_STATUS_AREA.TARE_VALUE:
                    DkIconVisible = false;
                    DkL1Visible = false;

                    s.Height = 30;
                    s.Width = 115;
                    DkL2Size = s;
                    p.X = 140;
                    p.Y = 34;
                    DkL2Location = p;
                    DkL2Font = Font14Regular;
                    DkL2TextAlign = ContentAlignment.TopCenter;
                    DkL2Visible = true;



                    s.Height = 30;
                    s.Width = 115;
                    DkL1Size = s;
                    p.X = 140;
                    p.Y = 4;
                    DkL1Location = p;
                    DkL1Visible = true;
                    DkL1TextAlign = ContentAlignment.TopCenter;
                    DkL1Text = (String)DPI.View.DView.CurrentLanguageTable["ID_TARE"];
                    lTopRight.Visible = false;
                    lTopLeft.Visible = false;
                    break;
                // The rate number is right-aligned in a box spanning x 50 to 180 (50 + 130). The
                // units label is left-aligned starting at x 180, so the number and its units meet
                // at x 180 and read as one phrase.
                case Instrument.E_STATUS_AREA.RATE_OF_CHANGE:
                    DkIconVisible = false;
                    DkL2Visible = true;
                    DkL2BringToFront();

                    s.Height = 30;
                    s.Width = 130;
                    DkL2Size = s;
                    p.X = 50;
                    p.Y = 34;
                    DkL2Location = p;
                    DkL2Font = Font14Regular;
                    DkL2TextAlign = ContentAlignment.TopRight;
                    DkL3Visible = true;
                    DkL3BringToFront();

                    s.Height = 30;
                    s.Width = 200;
                    DkL3Size = s;
                    p.X = 180;
                    p.Y = 34;
                    DkL3Location = p;
                    DkL3Font = Font14Regular;
                    DkL3TextAlign = ContentAlignment.TopLeft;
                    DkL3Visible = true;


                    s.Height = 30;
                    s.Width = 115;
                    DkL1Size = s;
                    p.X = 140;
                    p.Y = 4;
                    DkL1TextAlign = ContentAlignment.TopCenter;
                    DkL1Location = p;
                    DkL1Visible = true;
                    DkL1Text = (String)DPI.View.DView.CurrentLanguageTable["ID_RATE"];
                    lTopLeft.Visible = false;
                    lTopRight.Visible = false;
                    lTopRight.Text = String.Empty;
                    break;

                // Same wide title geometry as SECOND_RANGE, but it shows only the no-range text.
                // No value label is made visible.
                case Instrument.E_STATUS_AREA.DISABLED:
                    DKWindowID = DPI.View.E_DISPLAY_AREA.STATUS;
                    DkIconVisible = false;
                    lTopLeft.Visible = false;

                    s.Height = 33;
                    s.Width = 384;
                    DkL1Size = s;
                    p.X = 7;
                    p.Y = 7;
                    DkL1Font = Font14Regular;
                    DkL1TextAlign = ContentAlignment.TopCenter;
                    DkL1Location = p;
                    DkL1Visible = true;
                    DkL1Text = Program.mMainView.mGeneral.TEXT("ID_NO_RANGE");
                    lTopRight.Visible = false;
                    break;
            }
        }
        /// <summary>
        /// Rewrites only the title text in DkL1Text, using the same rules as Format. It does not
        /// change layout or visibility. In SECOND_RANGE mode a range whose sensor is not connected
        /// leaves the title as it was, whereas Format writes the disconnected text. POS_NEG_FS,
        /// DISABLED and any other condition change nothing.
        /// </summary>
        public void UpdateTitle()
        {
            Instrument.E_STATUS_AREA condition = (Instrument.E_STATUS_AREA)(Int32)Program.MyInstrument.GetStatusAreaCondition();
            switch (condition)
            {
                case Instrument.E_STATUS_AREA.POS_NEG_FS:
                    break;
                case Instrument.E_STATUS_AREA.SECOND_RANGE:
                    Int32 sensortypestring = 0;
                    if (Program.MyInstrument.GetIEEE488PseudoHashTag() == 1
                        && Program.MyInstrument.GetRS232PseudoHashTag() == 1
                        && Program.MyInstrument.GetEthernetPseudoHashTag() == 1
                        && Program.MyInstrument.GetUSBPseudoHashTag() == 1)
                    {
                        sensortypestring = 1;
                    }
                    String sSecondaryValue = Program.MyInstrument.GetSensorCurrentUnitsPosFS(Program.MyInstrument.GetStatusRange(), DPI.View.E_DISPLAY_AREA.STATUS).ToString(Program.MyInstrument.FormatSpec(DPI.View.E_DISPLAY_AREA.STATUS));
                    String sSecondaryUnits = Program.MyInstrument.mPressureUnits.GetBaseUnitsString(DPI.View.E_DISPLAY_AREA.STATUS);
                    String rangestring = Program.MyInstrument.GetRangeAlias(Program.MyInstrument.GetStatusRange());


                    if ((Int32)Program.MyInstrument.GetStatusRange() == 0)
                    {
                        DkL1Text = Program.mMainView.mGeneral.TEXT("ID_NO_RANGE");
                    }
                    else if (Program.mMainView.mRange[(Int32)Program.MyInstrument.GetStatusRange()].GetSensorType() == DPI.View.E_SENSOR_TYPE.BAROMETER)
                    {
                        DkL1Text = rangestring + " " + (String)DPI.View.DView.CurrentLanguageTable["ID_BAROMETER"] + " (" + Program.mMainView.mRange[(Int32)Program.MyInstrument.GetStatusRange()].GetBarometerIndexString() + ") " + sSecondaryUnits;
                    }
                    else if (Program.mMainView.mRange[(Int32)Program.MyInstrument.GetStatusRange()].GetSensorType() == DPI.View.E_SENSOR_TYPE.BAROMETER1300)
                    {
                        DkL1Text = rangestring + " " + sSecondaryValue + " " + sSecondaryUnits + " " + Program.mMainView.mRange[(Int32)Program.MyInstrument.GetStatusRange()].GetSensorTypeString(sensortypestring);
                    }
                    else if (Program.mMainView.mRange[(Int32)Program.MyInstrument.GetStatusRange()].GetSensorType() == DPI.View.E_SENSOR_TYPE.BAROMETER2600)
                    {
                        DkL1Text = rangestring + " " + sSecondaryValue + " " + sSecondaryUnits + " " + Program.mMainView.mRange[(Int32)Program.MyInstrument.GetStatusRange()].GetSensorTypeString(sensortypestring);
                    }
                    else if (Program.mMainView.mRange[(Int32)Program.MyInstrument.GetStatusRange()].GetSensorConnected())
                    {
                        DkL1Text = rangestring + " " + sSecondaryValue + " " + sSecondaryUnits + " " + Program.mMainView.mRange[(Int32)Program.MyInstrument.GetStatusRange()].GetSensorTypeString(sensortypestring);
                    }
                    break;
                case Instrument.E_STATUS_AREA.TARE_VALUE:
                    DkL1Text = (String)DPI.View.DView.CurrentLanguageTable["ID_TARE"];
                    break;
                case Instrument.E_STATUS_AREA.RATE_OF_CHANGE:
                    DkL1Text = (String)DPI.View.DView.CurrentLanguageTable["ID_RATE"];
                    break;
            }
        }
        /// <summary>
        /// Writes the live values into the labels that Format laid out for the current condition.
        /// Every handled case except SECOND_RANGE clears the task view's status reading.
        /// SECOND_RANGE sets the status reading to the displayed value, but only while the sensor
        /// is connected.
        /// </summary>
        public void Updates()
        {
            Double dValue = 0;

            Instrument.E_STATUS_AREA condition = (Instrument.E_STATUS_AREA)(Int32)Program.MyInstrument.GetStatusAreaCondition();
            switch (condition)
            {
                case Instrument.E_STATUS_AREA.POS_NEG_FS:
                    // In the AIRFIELD task the full-scale pair comes from the barometer range. In
                    // any other task it comes from the instrument's current range, not from the
                    // status range.
                    if (Program.MyInstrument.GetTask() == Instrument.E_INSTRUMENT_TASK.AIRFIELD)
                    {
                        DkL1Text = Program.MyInstrument.GetSensorCurrentUnitsNegFS(DPI.View.Range.GetBarometerRange()).ToString(Program.MyInstrument.FormatSpec(false));
                        DkL2Text = Program.MyInstrument.GetSensorCurrentUnitsPosFS(DPI.View.Range.GetBarometerRange()).ToString(Program.MyInstrument.FormatSpec(false));
                    }
                    else
                    {
                        DkL1Text = Program.MyInstrument.GetSensorCurrentUnitsNegFS(Program.MyInstrument.GetRange()).ToString(Program.MyInstrument.FormatSpec(false));
                        DkL2Text = Program.MyInstrument.GetSensorCurrentUnitsPosFS(Program.MyInstrument.GetRange()).ToString(Program.MyInstrument.FormatSpec(false));
                    }
                    Program.mMainView.mTaskView.sStatusReading = String.Empty;

                    break;
                case Instrument.E_STATUS_AREA.SECOND_RANGE:
                    // When the sensor is not connected, nothing is written, so the last value and
                    // colour stay on screen.
                    if (Program.mMainView.mRange[(Int32)Program.MyInstrument.GetStatusRange()].GetSensorConnected())
                    {
                        dValue = Program.MyInstrument.DkCurrentUnitsSecondaryPressure;
                        Double dValueBase = Program.MyInstrument.DkBaseSecondaryPressureReading;
                        DkL2Text = dValue.ToString(Program.MyInstrument.FormatSpec(DPI.View.E_DISPLAY_AREA.STATUS));
                        Program.mMainView.mTaskView.sStatusReading = DkL2Text;

                        // The text uses the current-units reading, but the colour is chosen from
                        // the base-unit reading of the same sample, together with the status
                        // range.
                        DkL2Color = Program.MyInstrument.mProcess.GetColor(dValueBase, Program.MyInstrument.GetStatusRange());
                    }
                    break;
                case Instrument.E_STATUS_AREA.TARE_VALUE:
                    // A tare flag of 0 for the current range shows the disabled text. Any other
                    // value shows that range's tare value in the default format.
                    if (Program.MyInstrument.GetTareOffOn(Program.MyInstrument.GetRange()) == 0)
                    {
                        DkL2Text = (String)DPI.View.DView.CurrentLanguageTable["ID_DISABLED"];

                    }
                    else
                    {
                        dValue = Program.MyInstrument.GetTareValue(Program.MyInstrument.GetRange());
                        DkL2Text = dValue.ToString(Program.MyInstrument.FormatSpec());
                    }
                    Program.mMainView.mTaskView.sStatusReading = String.Empty;

                    break;
                case Instrument.E_STATUS_AREA.RATE_OF_CHANGE:
                    // The rate text goes through DisplayCheck before it is shown. The units label
                    // starts with a space and ends with the per-second text when GetPressureRate()
                    // returns 0, or the per-minute text for any other value. For example, with
                    // units "bar" it reads " bar" followed by the per-second text.
                    String sd = Program.mMainView.mTaskView.dRateOfChange.ToString(Program.MyInstrument.FormatSpec());
                    DkL2Text = Program.mMainView.mTaskView.DisplayCheck(true, sd);
                    String sUnits = Program.MyInstrument.mPressureUnits.GetUnitsString();

                    String sOfTime = (String)(Program.MyInstrument.GetPressureRate() == 0 ? DPI.View.DView.CurrentLanguageTable["ID_PER_SEC"] : DPI.View.DView.CurrentLanguageTable["ID_PER_MIN"]);
                    DkL3Text = " " + sUnits + sOfTime;
                    Program.mMainView.mTaskView.sStatusReading = String.Empty;
                    break;
            }
        }        private int GetResolution()
        {
            int iResolution = 0;
            int iMaxDP = 7;
            double d = Program.MyInstrument.ConvertFromBaseUnits(1E7, false);
            String s = d.ToString("0.0000000");
            Int32 whereDP = s.IndexOf('.');

            if (iMaxDP > whereDP)
            {
                iResolution = (iMaxDP - whereDP);
            }
            else
            {
                iResolution = 0;
            }
            return iResolution;
        }
        /// <summary>
        /// Acts only in the BASIC task, where any other task leaves the feeds as they are.
        /// SECOND_RANGE starts the STATUS display area on the status range. Every other condition
        /// stops the feeds through StopUpdates.
        /// </summary>
        public void StartUpdates()
        {
            Instrument.E_INSTRUMENT_TASK task = Program.MyInstrument.GetTask();
            switch (task)
            {
                case Instrument.E_INSTRUMENT_TASK.BASIC:
                    Instrument.E_STATUS_AREA condition = (Instrument.E_STATUS_AREA)(Int32)Program.MyInstrument.GetStatusAreaCondition();

                    switch (condition)
                    {
                        case Instrument.E_STATUS_AREA.SECOND_RANGE:
                            Program.mMainView.DPIChangeRange(DPI.View.E_DISPLAY_AREA.STATUS, Program.MyInstrument.GetStatusRange());
                            break;

                        default:
                            StopUpdates();
                            break;
                    }
                    break;
            }
        }
        /// <summary>
        /// Stops both the STATUS and BAROGRAPH display areas, whichever condition is active.
        /// </summary>
        public void StopUpdates()
        {
            Program.mMainView.DPIStopUpdates(DPI.View.E_DISPLAY_AREA.STATUS);
            Program.mMainView.DPIStopUpdates(DPI.View.E_DISPLAY_AREA.BAROGRAPH);
        }
        /// <summary>
        /// The Dk* properties below expose the icon box and the cursor label to callers. The cursor
        /// ones are write-only.
        /// </summary>
        public Image DkIconImage
        {
            get { return pbIcon.Image; }
            set { pbIcon.Image = value; }
        }
        protected Point DkIconLocation
        {
            get { return pbIcon.Location; }
            set { pbIcon.Location = value; }
        }

        Size DkIconSize
        {
            get { return pbIcon.Size; }
            set { pbIcon.Size = value; }
        }
        public Boolean DkIconVisible
        {
            get { return pbIcon.Visible; }
            set { pbIcon.Visible = value; }
        }
        public Boolean DkCursorVisible
        {
            set { lCursor.Visible = value; }
        }
        public Point DkCursorLocation
        {
            set { lCursor.Location = value; }
        }
        public String DkCursorText
        {
            set { lCursor.Text = value; }
        }

        /// <summary>
        /// Logs exactly what the base class logs and adds no entries of its own. The result is
        /// copied into a new array through a list.
        /// </summary>
        public override string[] GetDataForLog()
        {
            List<string> xr = new List<string>();

            xr.AddRange(base.GetDataForLog());
            return xr.ToArray();
        }
        /// <summary>
        /// After the base class has consumed its entries, the next two entries, if present, become
        /// the left and right caption texts. A short array makes the access throw, and the
        /// exception is swallowed, so the captions keep their current text. The returned index is
        /// where any further reader should continue.
        /// </summary>
        public override int SetDataFromLog(string[] strArr)
        {
            int i = base.SetDataFromLog(strArr);
            try
            {
                lTopLeft.Text = strArr[i++];
                lTopRight.Text = strArr[i++];
            }
            catch (Exception)
            {
            }
            return i;
        }
        /// <summary>
        /// Overridden with an empty body, so the base implementation is not run for this control.
        /// </summary>
        public override void ShowMeTheLabels()
        {
        }

    }
}
