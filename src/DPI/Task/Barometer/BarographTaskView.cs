/*
 * Shows the barometric pressure history as a bitmap graph that fills the form, with a live reading
 * line and a period legend below it. The constructor builds the controls. Load then creates the
 * BitMapGraph, hands its bitmap delegates to dataViewControl1, subscribes DisplayGraphReading to
 * the main view's UpdateGraphReading event, and calls SetGraphParameters and DoRemote.
 * SetGraphParameters resamples the shared Program.mDataseries buffer into at most NUMBER_OF_PIXELS
 * visible points for the chosen period, then calls UpdateGraph to set the vertical scale and axis
 * labels. The static BitMapGraph.UpdateGraph flag is held false while the series is rebuilt;
 * DoClose clears it again, unsubscribes the event and drops the graph.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DPI.Task.Barometer
{
    /// <summary>
    /// Summary description for BarographTaskView.
    /// </summary>
    public class BarographTaskView : BaseTaskView
    {
         #region EVENTS
   
        /// <summary>
        /// Parameterless signature used to subscribe DisplayGraphReading to the main view's
        /// UpdateGraphReading event in Load, and to remove it again in DoClose.
        /// </summary>
        public delegate void DisplayGraphReadingHandler();

        #endregion

        #region CLASS_DECLARATIONS
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #region CLASS_OBJECTS
        //Graph Declarations
        public GraphAppCE.DataViewControl dataViewControl1;

        #region GraphAppDataObatined Object
        //Timer
        private System.Windows.Forms.Timer timer1;
        #endregion GraphAppDataObatined Object

        /// <summary>
        /// Created in Load rather than in the constructor, and set to null by DoClose, so code that
        /// can run outside that window, such as DoRemote, checks it for null.
        /// </summary>
        public Graph.BitMapGraph m_BmGraph;

        #endregion CLASS_OBJECTS

        #region CLASS_VARIABLES

        /// <summary>
        /// Half-height of the default vertical window around the latest reading, in the buffer's
        /// units. UpdateGraph keeps d ± 10 for any scale mode its switch does not handle.
        /// </summary>
        private const double GRAPH_POS_FS = 10f;
        private const double GRAPH_NEG_FS = -10f;
        /// <summary>
        /// Horizontal point budget: SetGraphParameters caps MaxPoints at this count and divides the
        /// period in seconds by it to get the sampling step.
        /// </summary>
        private const double NUMBER_OF_PIXELS = 413;

        public DPI.Utilities.LowLevel.PerfTimer mPerfTimer = new DPI.Utilities.LowLevel.PerfTimer();

        #endregion CLASS_VARIABLES
        #endregion CLASS_DECLARATIONS

        #region CLASS_FUNCTIONS

        #region EVENT_FUNCTIONS
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components is disposed only on an explicit Dispose call; base.Dispose runs in both
            // cases.
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion EVENT_FUNCTIONS
        #region .NET generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            #region GraphAppCE Objects
            //
            // dataViewControl1
            //
            this.dataViewControl1 = new GraphAppCE.DataViewControl();
            //
            // timer1
            //
            timer1 = new Timer();
            this.SuspendLayout();
            //
            //processIconControl1 Customisation
            //
            processIconControl1.Enabled = false;
            processIconControl1.Font = new System.Drawing.Font("Arial", 10f, System.Drawing.FontStyle.Regular);
            processIconControl1.Visible = false;
            #endregion GraphAppCE Objects
            #region CommandButtons
            bcMeasure.Font = new System.Drawing.Font("Arial", 10f, System.Drawing.FontStyle.Regular);

            #endregion CommandButtons
            // 
            // BarographTaskView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(222)), ((System.Byte)(255)));
            this.ClientSize = new System.Drawing.Size(480, 272);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.dataViewControl1});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "BarographTaskView";
            this.Controls.SetChildIndex(bcMeasure, 0);
            this.Controls.SetChildIndex(processIconControl1, 0);
            this.Controls.SetChildIndex(dataViewControl1, 0);
            this.Load += new System.EventHandler(this.BarographTaskView_Load);
            #region GraphAppCE Control

            #region Initialise dataViewControl1
            //
            // dataViewControl1
            //
            this.dataViewControl1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(222)), ((System.Byte)(255)));
            this.dataViewControl1.BackGroundImage = null;
            //button size for the Barograph task
            this.dataViewControl1.DkButtonSize = GraphAppCE.DataViewControl.E_BUTTON_SIZE.BAROGRAPH;
            //legend customisation
            this.dataViewControl1.DkLegendColor = System.Drawing.SystemColors.ControlText;
            this.dataViewControl1.DkLegendFont = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.dataViewControl1.DkLegendLocation = new System.Drawing.Point(300, 220);
            this.dataViewControl1.DkLegendSize = new System.Drawing.Size(170, 24);
            this.dataViewControl1.DkLegendText = "5 Days";
            this.dataViewControl1.DkLegendTextAlign = System.Drawing.ContentAlignment.TopRight;
            this.dataViewControl1.DkLegendVisible = true;
            //Reading Customisation
            this.dataViewControl1.DkPB1Image = null;
            this.dataViewControl1.DkPB1Location = new System.Drawing.Point(5, 5);
            this.dataViewControl1.DkPB1Size = new System.Drawing.Size(465, 220);
            this.dataViewControl1.DkPB1Visible = true;
            //Readin customisation
            this.dataViewControl1.DkReadingColor = System.Drawing.SystemColors.ControlText;
            this.dataViewControl1.DkReadingFont = new System.Drawing.Font("Arial Unicode MS", 13F, System.Drawing.FontStyle.Bold);
            this.dataViewControl1.DkReadingLocation = new System.Drawing.Point(140, 240);
            this.dataViewControl1.DkReadingSize = new System.Drawing.Size(250, 26);
            this.dataViewControl1.DkReadingText = "1.07430 mbar a";
            this.dataViewControl1.DkReadingTextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.dataViewControl1.DkReadingVisible = true;
            //Size & Location Customisation
            this.dataViewControl1.Location = new System.Drawing.Point(0, 0);
            this.dataViewControl1.Name = "dataViewControl1";
            this.dataViewControl1.Size = new System.Drawing.Size(480, 272);
            this.dataViewControl1.TabIndex = 4;
            //Pressing on dataViewControl1 opens the measure setup menu
            this.dataViewControl1.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.DisplayMeasureSetupMenu);
            #endregion Initialise dataViewControl1
            #endregion GraphAppCE Control

            this.ResumeLayout(false);
        }
        #endregion .NET generated code
     
        #region CLASS_INIT_FUNCTIONS

        /// <summary>
        /// Builds the controls and, when the graph task is the airfield task, also calls
        /// GetAirfieldRange; the graph itself is not created until Load.
        /// </summary>
        public BarographTaskView()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            
            if (Program.MyInstrument.GetGraphTask() == Instrument.E_INSTRUMENT_TASK.AIRFIELD)
            {
                this.GetAirfieldRange();
            }
        }

        /// <summary>
        /// Order matters here: the graph must exist before its delegates go to dataViewControl1 and
        /// before SetGraphParameters and DoRemote touch m_BmGraph.
        /// </summary>
        private void BarographTaskView_Load(object sender, System.EventArgs e)
        {
            #region GraphAppCE
            //Create the bitmap graph sized to the graph area of dataViewControl1
            m_BmGraph = new Graph.BitMapGraph(dataViewControl1.DkPB1Size);

           
            //Assign Graph Delegate Functions
            dataViewControl1.GetBmpDel = new GraphAppCE.GetDataViewBitmap(m_BmGraph.GetBmp);
            dataViewControl1.ResizeBmpDel = new GraphAppCE.ResizeDataViewBitmap(m_BmGraph.Resize);
            // Paired with the removal in DoClose; delegates compare by target and method, so the
            // fresh delegate created there matches this one.
            Program.mMainView.UpdateGraphReading += new DisplayGraphReadingHandler(DisplayGraphReading);

            #endregion GraphAppCE

            #region InitSignalObject
            //Attach the data series to m_BmGraph
            m_BmGraph.AddDataSeries(Program.mDataseries);
            SetGraphParameters();
            //Disable the timer
            timer1.Enabled = false;
            // Applied last, so the graph's enabled state already reflects remote control on the
            // first paint.
            this.DoRemote();
            #endregion InitSignalObject
        }

        #endregion CLASS_INIT_FUNCTIONS

        #region CLASS_PROPERTY_FUNCTIONS

        #region DataseriesFunctions
        /// <summary>
        /// Sets Up the Data to be Displayed into the CE_Graph Control.
        /// </summary>
        public override void SetGraphParameters()
        {
            // Pos is the first raw index shown; it stays 0 unless the buffer holds more samples
            // than one period covers.
            int Pos = 0;
            string tString = string.Empty;

            int IntervalNumer = 0;
            // Held false for the whole rebuild and set back to true only after UpdateGraph has run
            // at the end of this method.
            Graph.BitMapGraph.UpdateGraph = false;

            //if statement to bypass dstart boundary
            if (Program.MyInstrument.GetBarographPeriod() < 3)
            {
                // Periods 0 to 2 are fixed day spans; any higher value is handled by the else
                // branch as a user-set interval.
                IntervalNumer = Program.MyInstrument.GetBarographPeriod();

                // Values 0, 1 and 2 select 1, 2 and 5 days along with the matching localized
                // legend text.
                switch (IntervalNumer)
                {
                    case 0:
                        Program.mDataseries.NoOfDays = 1;
                        tString = (string)View.DView.CurrentLanguageTable["ID_PERIOD_1DAY"];
                        break;
                    case 1:
                        Program.mDataseries.NoOfDays = 2;
                        tString = (string)View.DView.CurrentLanguageTable["ID_PERIOD_2DAYS"];
                        break;
                    case 2:
                        Program.mDataseries.NoOfDays = 5;
                        tString = (string)View.DView.CurrentLanguageTable["ID_PERIOD_5DAYS"];
                        break;
                    default:
                        Program.mDataseries.NoOfDays = 5;
                        break;
                }

                // The visible list is rebuilt from scratch below, while the full history in
                // m_TotalDataPoints is kept.
                Program.mDataseries.m_DataPoints.Clear();

                m_BmGraph.RemoveGridLines();

                // Adds NoOfDays + 1 vertical lines at whole-day offsets in seconds, marking both
                // ends of the span: for 2 days, at 0, 86400 and 172800.
                for (int i = 0; i <= Program.mDataseries.NoOfDays; i++)
                {
                    //Add the Vertical Day Grid Lines
                    m_BmGraph.AddGridLine((double)(i * 86400), false);
                }

                // For 5 days, NoOfSeconds = 432000, MaxPoints = min(432000, 413) = 413 and
                // dIncrement = 432000 / 413 ≈ 1046.0, so roughly every 1046th raw sample is
                // plotted.
                Program.mDataseries.NoOfSeconds = Program.mDataseries.NoOfDays * 86400;
                Program.mDataseries.MaxPoints = Convert.ToInt32(Program.mDataseries.NoOfSeconds < NUMBER_OF_PIXELS ? Program.mDataseries.NoOfSeconds : NUMBER_OF_PIXELS);
                Program.mDataseries.dIncrement = Program.mDataseries.NoOfSeconds / NUMBER_OF_PIXELS;
                // The step is clamped to at least 1, so a period shorter than 413 seconds plots
                // every raw point instead of rounding onto the same index twice.
                Program.mDataseries.dIncrement = Program.mDataseries.dIncrement < 1 ? 1 : Program.mDataseries.dIncrement;
                //Update the Legend on the graph
                dataViewControl1.DkLegendText = tString;
            }
            else
            {
                // Zero days marks user-interval mode; a single grid line is placed at the left
                // edge.
                Program.mDataseries.NoOfDays = 0;
                Program.mDataseries.m_DataPoints.Clear();

                m_BmGraph.RemoveGridLines();

                //Add the Vertical Day Grid Lines
                for (int i = 0; i < 1; i++)
                {
                    m_BmGraph.AddGridLine(((double)i), false);
                }
                Instrument.SYSTEMTIME Interval = Program.MyInstrument.GetBarographInterval();
                // The interval is scaled to milliseconds by the inherited ONE_SECOND factor and
                // divided back on the next line, so NoOfSeconds is the plain seconds count. For
                // example, 00:05:00 gives 300 seconds, MaxPoints 300 and a step of 300 / 413 ≈
                // 0.73, which is clamped to 1.
                int UserIntervalInMSecs = ((Interval.wHour * 60 * 60) + (Interval.wMinute * 60) + Interval.wSecond) * ONE_SECOND;

                Program.mDataseries.NoOfSeconds = UserIntervalInMSecs / ONE_SECOND;
                Program.mDataseries.MaxPoints = Convert.ToInt32(Program.mDataseries.NoOfSeconds < NUMBER_OF_PIXELS ? Program.mDataseries.NoOfSeconds : NUMBER_OF_PIXELS);
                Program.mDataseries.dIncrement = Program.mDataseries.NoOfSeconds / NUMBER_OF_PIXELS;
                Program.mDataseries.dIncrement = Program.mDataseries.dIncrement < 1 ? 1 : Program.mDataseries.dIncrement;
                // The legend shows the localized user label followed by the interval as hh:mm:ss,
                // each part padded to two digits.
                dataViewControl1.DkLegendText = ((string)View.DView.CurrentLanguageTable["ID_USER"]) + ": " + string.Format("{0:d2}:{1:d2}:{2:d2}", Interval.wHour, Interval.wMinute, Interval.wSecond);

            }

            // One buffered sample is treated as one second: the index offset becomes X and the
            // view spans NoOfSeconds, so rMax is the number of samples one period covers.
            int rMax = Convert.ToInt32(Program.mDataseries.NoOfSeconds);

            //Keep no more than 432000 points in the total buffer
            if (Program.mDataseries.m_TotalDataPoints.Count > 432000)
            {
                // 432000 equals 5 × 86400, the largest NoOfSeconds the day branch sets. Entries
                // are removed from the front, so the oldest go and the newest stay.
                Program.mDataseries.m_TotalDataPoints.RemoveRange(0, Program.mDataseries.m_TotalDataPoints.Count - 432000);

            }

            //We need to setup the graph here so that it only displays a max of rMax data points
            //or if we are in Day Intervals setf to < 5 days compress to NUMBER OF PIXELS points
            //based on fitting a max of DAYS * 24 hours of data into NUMBER_OF_PIXELS points

            if (Program.mDataseries.m_TotalDataPoints.Count > rMax)
            {
                // Starts the window rMax + 1 samples before the end. With 100000 samples and a
                // 1-day rMax of 86400, Pos = 13599, so indices 13599 to 99999 are eligible.
                Pos = Program.mDataseries.m_TotalDataPoints.Count - rMax - 1;
                Program.mDataseries.m_DataPoints.Clear();

            }
            Program.mDataseries.GraphPoints = 0;	//<None at Startup
            int Start = Pos;

            Graph.DataPoint dp = new Graph.DataPoint(0, 0);


            // rIndex holds the rounded integer position and dIndex the exact fractional one, so a
            // non-integer step does not drift. With a step of 209.2 from 13599, the next indices
            // are 13808 and 14017.
            Program.mDataseries.rIndex = Start;
            Program.mDataseries.dIndex = Start;
            //Make the correct Number of points visible by sampling every dIncrement points
            while (Program.mDataseries.rIndex < Program.mDataseries.m_TotalDataPoints.Count)
            {
                dp.Y = Program.mDataseries.m_TotalDataPoints[Program.mDataseries.rIndex];
                // X is measured from Start, matching the view area UpdateGraph sets from 0 to
                // NoOfSeconds.
                dp.X = Program.mDataseries.rIndex - Start;//update X-Axis Scale used for Cursor placement
                Program.mDataseries.m_DataPoints.Add(dp);

                Program.mDataseries.dIndex += Program.mDataseries.dIncrement;
                Program.mDataseries.rIndex = (int)(Program.mDataseries.dIndex + 0.5);
            }

            // Records where the visible window begins in the full buffer.
            Program.mDataseries.StartPoint = Start;

            UpdateGraph();

            Graph.BitMapGraph.UpdateGraph = true;
        }
        #endregion DataseriesFunctions

        #region GraphTasks

        /// <summary>
        /// Does nothing while the buffer is empty, so the view area and axis labels keep their
        /// previous values until the first sample arrives; otherwise the latest sample d anchors
        /// the scale.
        /// </summary>
        public override void UpdateGraph()
        {
            if (Program.mDataseries.m_TotalDataPoints.Count > 0)
            {
                double d = Program.mDataseries.m_TotalDataPoints[Program.mDataseries.m_TotalDataPoints.Count - 1];

                double m;
                double p;
                double delta;
                //Add some scaling factor to Graph to make it look better
                m = d + GRAPH_NEG_FS;
                p = d + GRAPH_POS_FS;
                delta = p - m;

                Instrument.E_GRAPH_SCALE GraphMode = Program.MyInstrument.GetGraphScale();

                DPI.View.E_RANGE Type = Program.MyInstrument.GetRange();
                DPI.View.Range Range;

                switch (GraphMode)
                {
                    case Instrument.E_GRAPH_SCALE.FULL_SCALE:
                        Range = Program.mMainView.mRange[(int)Type];
                        m = Range.GetNegFS();
                        p = Range.GetTruePosFS();
                        break;
                    case Instrument.E_GRAPH_SCALE.BEST_FIT:

                        // Best fit is seeded with d ± 1, and GetBestFitExtentsY returns the final
                        // limits through the same two variables.
                        m = d - 1.0f;
                        p = d + 1.0f;

                        Program.mDataseries.GetBestFitExtentsY(false, m, p,
                            out m, out p);

                        break;
                    case Instrument.E_GRAPH_SCALE.USER:
                        m = Program.MyInstrument.GetGraphLowUserScale(Type, true);
                        p = Program.MyInstrument.GetGraphHighUserScale(Type, true);
                        break;
                }

                //Invariant Culture does not match Unit so take care here with Aero Airfield mode
                string HighYAxis;
                string LowYAxis;
                string formatSpec = string.Empty;
                // In airfield aeronautical units the limits come from altitude settings instead:
                // full scale uses the instrument's altitude range, best fit widens each side by
                // 0.5, and user scale takes the aeronautical user limits. These values still go
                // through ConvertAirfieldFromBaseUnits below.
                if (Program.MyInstrument.GetGraphTask() == Instrument.E_INSTRUMENT_TASK.AIRFIELD)
                {
                    if (Program.MyInstrument.GetAirfieldUnit() == DPI.Process.Calculations.Barometer.eAirfieldUnit.AERONAUTICAL)
                    {
                        switch (GraphMode)
                        {
                            case Instrument.E_GRAPH_SCALE.FULL_SCALE:
                                p = Program.MyInstrument.DkAltitudeRange;
                                m = Program.MyInstrument.DkNegAltitudeRange;
                                break;
                            case Instrument.E_GRAPH_SCALE.BEST_FIT:
                                p = p + 0.5f;
                                m = m - 0.5f;
                                break;
                            case Instrument.E_GRAPH_SCALE.USER:
                                p = Program.MyInstrument.GetGraphHighAeroUserScale(true);
                                m = Program.MyInstrument.GetGraphLowAeroUserScale(true);
                                break;
                        }
                        formatSpec = Program.MyInstrument.FormatSpec(Instrument.E_AERONAUTICAL_MODE.ALT);
                    }
                    else
                    {
                        formatSpec = Program.MyInstrument.FormatSpec(DPI.View.E_DISPLAY_AREA.MAIN);
                    }
                }
                else
                {
                    formatSpec = Program.MyInstrument.FormatSpec(DPI.View.E_DISPLAY_AREA.MAIN); ;
                }
                
                // delta is recomputed after every override so the view height matches the final
                // limits. For example, m = 1003.25 and p = 1023.25 give a rectangle starting at y
                // 1003.25 with height 20, spanning x from 0 to NoOfSeconds.
                delta = p - m;
              
                m_BmGraph.ViewArea = new Graph.BitMapGraph.RectangleD(0, m,
                    Program.mDataseries.NoOfSeconds, delta);


                if (Program.MyInstrument.GetGraphTask() == Instrument.E_INSTRUMENT_TASK.AIRFIELD)
                {
                    // Axis labels are converted to display units and formatted with the spec
                    // chosen above, while the graph itself stays scaled in the values m and p.
                    HighYAxis = Program.MyInstrument.ConvertAirfieldFromBaseUnits(p, true).ToString(formatSpec);
                    LowYAxis = Program.MyInstrument.ConvertAirfieldFromBaseUnits(m, true).ToString(formatSpec);
                }
                else
                {
                    HighYAxis = Program.MyInstrument.ConvertFromBaseUnits(p, true).ToString(formatSpec);
                    LowYAxis = Program.MyInstrument.ConvertFromBaseUnits(m, true).ToString(formatSpec);
                }

                //set the new gridline to appear at the last reading position
                Graph.BitMapGraph.GridLine.m_Current = d;

                // Horizontal lines are replaced on each update, and the static current position
                // set just above places the reading line at d.
                m_BmGraph.RemoveHorizGridLines();
                m_BmGraph.AddExtentsGridLines(HighYAxis, LowYAxis);

                // Invalidate queues a repaint of the control, and the redraw flag set below marks
                // the graph for a fresh draw with the new scale.
                dataViewControl1.Invalidate();

                //We need a fresh repaint of the graph window

                m_BmGraph.m_bGraphRedraw = true;

            }
        }
        #endregion GraphTasks
        #endregion CLASS_PROPERTY_FUNCTIONS

        #region GUI_FUNCTIONS

        /// <summary>
        /// Raised by clicking dataViewControl1. The context is set before SetUpMenu so the measure
        /// setup menu is built for the main display area.
        /// </summary>
        protected override void DisplayMeasureSetupMenu(object sender, EventArgs e)
        {
            //Need to setup the context here and also preset so that it uses the correct
            //one when DisplayMenuCalledByMainGrpahics is called.
            Program.mMainView.mMenu.SetContext(View.E_DISPLAY_AREA.MAIN);
            Program.mMainView.mMenu.SetUpMenu(Program.mMainView.mMenu.mMEASURE_SETUP, 0);
            Program.mMainView.mMenu.Show();
        }
        /// <summary>
        /// Deactivates or activates the user inputs depending on whether a Remote
        /// user has control of the instrument. 
        /// </summary>
        public override void DoRemote()
        {
            // Under remote control, every entry dialog is hidden and each optional view that
            // currently exists is closed, ending with the active view. The graph control is then
            // disabled or re-enabled in either case.
            bool Remote = Program.MyInstrument.mUI.Remote;

            if (Remote)
            {
                Program.mMainView.mParameterEntry.Hide();

                Program.mMainView.mMenu.HideAll();

                Program.mMainView.mAlphaEntry.Hide();

                Program.mMainView.mNumberEntry.Hide();

                if (Program.mMainView.mCorrection != null)
                    Program.mMainView.mCorrection.DoClose();
                if (Program.mMainView.mANOPCorrection != null)
                    Program.mMainView.mANOPCorrection.DoClose();
                if (Program.mMainView.mANOPVerification != null)
                    Program.mMainView.mANOPVerification.DoClose();
                if (Program.mMainView.mZeroView != null)
                    Program.mMainView.mZeroView.DoClose();
                if (DPI.View.DMainView.mCANDiagnosticsView != null)
                    DPI.View.DMainView.mCANDiagnosticsView.DoClose();
                if (Program.mMainView.mFaultHistory != null)
                    Program.mMainView.mFaultHistory.DoClose();
                if (Program.mMainView.mUseLogHistory != null)
                    Program.mMainView.mUseLogHistory.DoClose();
                if (Program.mMainView.mZeroHistory != null)
                    Program.mMainView.mZeroHistory.DoClose();
                if (Program.mMainView.mCalHistory != null)
                    Program.mMainView.mCalHistory.DoClose();
                if (Program.mMainView.mAOCalHistory != null)
                    Program.mMainView.mAOCalHistory.DoClose();
                if (Program.mMainView.mGeneralDiagnostics != null)
                    Program.mMainView.mGeneralDiagnostics.DoClose();
                if (Program.mMainView.mEthernetHistory != null)
                    Program.mMainView.mEthernetHistory.DoClose();
    
                if (Program.mMainView.ActiveView != null)
                    Program.mMainView.ActiveView.DoClose();
            }

            // The type check is exact, so a control derived from DataViewControl would not match.
            foreach (Control o in this.Controls)
            {
                Type ot=o.GetType();
                if (ot==typeof(GraphAppCE.DataViewControl))
                {
                    GraphAppCE.DataViewControl o1=o as GraphAppCE.DataViewControl;
                    
                    o1.Enabled = !Remote;  //For a GUI test need to change enabled property

                    // m_BmGraph is null before Load and after DoClose; the redraw flag makes the
                    // new enabled state show on the next paint.
                    if (m_BmGraph != null)
                    {
                        m_BmGraph.bEnabled = !Remote;
                        m_BmGraph.m_bGraphRedraw = true;
                    }


                    o1.Invalidate();
                }
            }
        }

        /// <summary>
        /// Left empty: this view gets its reading text through DisplayGraphReading.
        /// </summary>
        public override void DoPressureReadingUpdate(View.E_DISPLAY_AREA eArea, DPI.View.E_RANGE Type, double d, double dMax, double dMin)
        {
        }

        /// <summary>
        /// Called through UpdateGraphReading. Builds a label of the form value, units, type, mode,
        /// and shows it only when the sensor on the current range reports connected; otherwise the
        /// previous text stays.
        /// </summary>
        public override void DisplayGraphReading()
        {
            // The processed reading is narrowed to float before widening back to double, so the
            // shown value carries only single precision.
            double dVal = (float)Program.MyInstrument.DkProcessedPressureReading;

            string sMode = string.Empty;
            string sType = string.Empty;
            string Label;
            if (Program.MyInstrument.GetGraphTask() == Instrument.E_INSTRUMENT_TASK.AIRFIELD)
            {
                // For the airfield task, the mode text is looked up from the current airfield
                // mode, the type suffix is always "a", and the value is recomputed from the base
                // pressure reading.
                sMode = (string)View.DView.CurrentLanguageTable[Process.Calculations.Barometer.BarometerModeTags[(int)(Program.MyInstrument.GetMainAirfieldMode())]];
                sType = "a";
                dVal = AirField.AirfieldTaskView.GetAirfieldReading(Program.MyInstrument.DkBasePressureReading, Program.MyInstrument.GetMainAirfieldMode());
            }
            else
            {
                int PseudoHash = 0; ;
                // PseudoHash becomes 1 only when all four interface tags equal 1; it is then
                // passed to GetSensorTypeString.
                if ((Program.MyInstrument.GetIEEE488PseudoHashTag() == 1)
                    && (Program.MyInstrument.GetRS232PseudoHashTag() == 1)
                    && (Program.MyInstrument.GetEthernetPseudoHashTag() == 1)
                    && (Program.MyInstrument.GetUSBPseudoHashTag() == 1))
                {
                    PseudoHash = 1;
                }

                // The barometer range always shows "a"; every other range asks its Range object
                // for the suffix.
                sType = Program.MyInstrument.GetRange() == View.Range.GetBarometerRange() ? "a" : Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()].GetSensorTypeString(PseudoHash);
            }
            // Aeronautical airfield units show an altitude with the airfield unit string and no
            // type suffix. Every other case uses pressure units, type and mode, and mode stays
            // empty outside the airfield task.
            if ((Program.MyInstrument.GetGraphTask() == Instrument.E_INSTRUMENT_TASK.AIRFIELD) &&
                (Program.MyInstrument.GetAirfieldUnit() == DPI.Process.Calculations.Barometer.eAirfieldUnit.AERONAUTICAL))
            {
                Label = dVal.ToString(Program.MyInstrument.FormatSpec(Instrument.E_AERONAUTICAL_MODE.ALT)) + " " +
                    Program.MyInstrument.mAirfieldUnits.GetUnitsString() + " " + sMode;

            }
            else
            {
                Label = dVal.ToString(Program.MyInstrument.FormatSpec()) + " " +
                    Program.MyInstrument.mPressureUnits.GetUnitsString() + " " + sType + " " + sMode;
            }

            if (Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()].GetSensorConnected())
            {
                dataViewControl1.DkReadingText = Label;

                // sMainReading always uses the general format spec, even when the label used the
                // altitude one.
                sMainReading = dVal.ToString(Program.MyInstrument.FormatSpec());
            }
        }

        /// <summary>
        /// May be called from a non-UI thread; Invoke re-enters this method on the form's thread,
        /// where the reading text is replaced only if eRange is the currently selected range.
        /// </summary>
        public override void SetMainButtonText(View.E_RANGE eRange, string sTitle, string sText)
        {
            if (InvokeRequired)
            {
                Invoke(new SetMainButtonTextHandler(SetMainButtonText), new object[] { eRange, sTitle, sText });
            }
            else
            {
                if (Program.MyInstrument.GetRange() == eRange)
                {
                    dataViewControl1.DkReadingText = Program.mMainView.mGeneral.TEXT(sTitle);
                }
            }
        }

        /// <summary>
        /// Reverses Load: unsubscribes the reading event, sets menu availability for leaving this
        /// task, stops graph updates and drops the graph before closing. Afterwards m_BmGraph is
        /// null, which DoRemote allows for.
        /// </summary>
        public override void DoClose()
        {
            Program.mMainView.UpdateGraphReading -= new DisplayGraphReadingHandler(DisplayGraphReading);
            Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.PERIOD, false);
            Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.PROCESS, true);
            Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.BAROMETER_MODE, false);
            Graph.BitMapGraph.UpdateGraph = false;
            m_BmGraph = null;
            this.Close();
        }

        #endregion GUI_FUNCTIONS

        #endregion CLASS_FUNCTIONS
    }
}
