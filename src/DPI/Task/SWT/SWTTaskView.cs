/*
 * Runs a switch test on one instrument switch input and shows pressure statistics for its open and
 * closed states. The mSWTStrategy state drives FormatLabels. The constructor and parameter entry
 * give NO_DATA. The Run button gives START_START_CONTROL, which resets the statistics and moves
 * straight on to DWELL_START_CONTROL. Stopping gives COMPLETE, which lays out the results grid.
 * While running, the timer keeps calling FormatLabels, and DoSWTUpdate folds each matching reading
 * into the open or closed min, max and running total. Opening the parameters page or the measure
 * setup menu is refused with a wait message while the test runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DPI;
using DPI.Controls;
using DPI.Controls.Buttons;

using Instrument;

using DPI.View;

namespace DPI.Task.SWT
{
    public partial class SWTTaskView : BaseTaskView
    {

        #region Constants

        /// <summary>
        /// These are sentinel starting values for the extremes. A max starts at MAX_NEG so the
        /// first real reading always exceeds it, and a min starts at MAX_POS. If an extreme still
        /// equals its sentinel, no reading arrived, and Complete shows "-".
        /// </summary>
        private const double MAX_POS = 9.9999e+99;
        private const double MAX_NEG = (-9.9999e+99);

        #endregion

        #region Enumerations

        /// <summary>
        /// FormatLabels picks the layout and action from this value. START_START_CONTROL lasts only
        /// one FormatLabels pass before it becomes DWELL_START_CONTROL.
        /// </summary>
        private enum E_SWT_STRATEGY
        {
            NO_DATA,
            START_START_CONTROL,
            DWELL_START_CONTROL,
            COMPLETE,
        }

        #endregion

        #region Data

        /// <summary>
        /// This is set by the constructor, ToggleStopRun and DisplayParameterEntry, and advanced by
        /// StartStartControl. DoSWTUpdate stops accumulating once it reaches COMPLETE.
        /// </summary>
        private E_SWT_STRATEGY mSWTStrategy;

        /// <summary>
        /// The open-state statistics are fed by readings with switch_state 0. StartLogging resets
        /// them, and Complete turns them into max, min and total divided by count.
        /// </summary>
        private double dMaxOpenPressure;
        private double dMinOpenPressure;
        private double dRunningTotalOpenPressure;
        private int iOpenPressureCount;
        /// <summary>
        /// The closed-state statistics are fed by readings with any nonzero switch_state and are
        /// handled the same way as the open set.
        /// </summary>
        private double dMaxClosedPressure;
        private double dMinClosedPressure;
        private double dRunningTotalClosedPressure;
        private int iClosedPressureCount;

        #endregion

        #region Public Methods

        public SWTTaskView()
        {
            // The designer controls must exist before the images and state below are applied to
            // them.
            InitializeComponent();

            ButtonsInitialise();;

            bcStopRun.DkPB1Image = DMainView.mLoadImages.GetRun();
            bcStopRun.DkPBGreyImage = DMainView.mLoadImages.GetRunGrey();
            bcStopRun.SetEnable(true);

            // Starting in NO_DATA makes FormatLabels draw the empty label layout and the input
            // name.
            mSWTStrategy = E_SWT_STRATEGY.NO_DATA;
            FormatLabels();
        }

        /// <summary>
        /// Both switch images start in their light form, so neither state is highlighted until
        /// DoSWTUpdate darkens one.
        /// </summary>
        private void SWTTaskView_Load(object sender, EventArgs e)
        {
            bcSWT.DkImagePBOpen = DMainView.mLoadImages.GetSwitchOpenLight();
            bcSWT.DkImagePBClosed = DMainView.mLoadImages.GetSwitchClosedLight();
        }

        public override void DoClose()
        {
            // Disposing the timer stops its ticks, so FormatLabels is no longer driven once the
            // view closes.
            SWTTimer.Dispose();
            base.DoClose();
        }

        private void buttonControlOnOff_Click(Object sender, EventArgs e)
        {
            // The Stop/Run button always passes true, so stopping from here always builds the
            // results display.
            ToggleStopRun(true);
        }

        /// <summary>
        /// This toggles between RUN and STOP. Starting enables the timer, blanks the display and
        /// enters START_START_CONTROL. Its FormatLabels pass resets the statistics, so each run
        /// begins from the sentinels. Stopping disables the timer first, so no tick redraws after
        /// the change. When bClear is true, the display is rebuilt as the COMPLETE results; when
        /// false, the labels stay as they are. The button image always switches to the opposite
        /// action.
        /// </summary>
        private void ToggleStopRun(bool bClear)
        {
            if (DkStopRun == E_STATUS.STOP)
            {
                DkStopRun = E_STATUS.RUN;
                SWTTimer.Enabled = true;
                // Clear hides the slots before FormatLabels lays them out again for the new state.
                Clear();
                mSWTStrategy = E_SWT_STRATEGY.START_START_CONTROL;
                FormatLabels();
                bcStopRun.DkPB1Image = DMainView.mLoadImages.GetStop();
                bcStopRun.DkPBGreyImage = DMainView.mLoadImages.GetStopGrey();
            }
            else
            {
                DkStopRun = E_STATUS.STOP;
                SWTTimer.Enabled = false;
                if (bClear == true)
                {
                    Clear();
                    // Clear runs before COMPLETE so the live labels are blanked before Complete
                    // reuses them for the results grid.
                    mSWTStrategy = E_SWT_STRATEGY.COMPLETE;
                    FormatLabels();
                }
                bcStopRun.DkPB1Image = DMainView.mLoadImages.GetRun();
                bcStopRun.DkPBGreyImage = DMainView.mLoadImages.GetRunGrey();
            }
        }

        /// <summary>
        /// The parameters page may only open while stopped. Opening it resets the strategy to
        /// NO_DATA without calling FormatLabels, so the display is not redrawn here.
        /// </summary>
        private void DisplayParameterEntry(Object sender, EventArgs e)
        {
            if (DkStopRun == E_STATUS.RUN)
            {
                PleaseWaitmessage();
            }
            else
            {
                mSWTStrategy = E_SWT_STRATEGY.NO_DATA;
                Program.mMainView.ShowParametersPage(new SWTStartParameters(0));
            }
        }

        /// <summary>
        /// This applies the same running guard as parameter entry before the base menu is allowed.
        /// </summary>
        protected override void DisplayMeasureSetupMenu(Object sender, EventArgs e)
        {
            if (DkStopRun == E_STATUS.RUN)
            {
                PleaseWaitmessage();
            }
            else
            {
                base.DisplayMeasureSetupMenu(sender, e);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Clear blanks and hides L1, L2 and slots 3 to 11. Slot 12, which holds the input name,
        /// and both switch images are left untouched.
        /// </summary>
        private void Clear()
        {
            bcSWT.DkL1Text = "";
            bcSWT.DkL2Text = "";
            bcSWT.DkText3 = "";
            bcSWT.DkText4 = "";
            bcSWT.DkText5 = "";
            bcSWT.DkText6 = "";
            bcSWT.DkText7 = "";
            bcSWT.DkText8 = "";
            bcSWT.DkText9 = "";
            bcSWT.DkText10 = "";
            bcSWT.DkText11 = "";
            bcSWT.DkL1Visible = false;
            bcSWT.DkL2Visible = false;
            bcSWT.DkVisible3 = false;
            bcSWT.DkVisible4 = false;
            bcSWT.DkVisible5 = false;
            bcSWT.DkVisible6 = false;
            bcSWT.DkVisible7 = false;
            bcSWT.DkVisible8 = false;
            bcSWT.DkVisible9 = false;
            bcSWT.DkVisible10 = false;
            bcSWT.DkVisible11 = false;
        }

        /// <summary>
        /// This is the live layout. The open and closed icons sit at x=6 with y=46 and y=96, and
        /// the L1 and L2 readings sit beside them at x=54 on the same rows, so each reading lines
        /// up with its icon. Slots 3 to 7 are stacked at x=166 in 28-pixel rows from y=6 to y=118
        /// but left hidden, and slots 8 to 11 are hidden too.
        /// </summary>
        private void PositionAndSizeLabels()
        {
            System.Drawing.Size tSize = new System.Drawing.Size();
            Point tLoc = new Point();

            tSize.Height = 24;
            tSize.Width = 48;
            bcSWT.DkSizePBOpen = tSize;
            tLoc.X = 6;
            tLoc.Y = 46;
            bcSWT.DkLocationPBOpen = tLoc;
            bcSWT.DkVisiblePBOpen = true;

            tSize.Height = 24;
            tSize.Width = 48;
            bcSWT.DkSizePBClosed = tSize;
            tLoc.X = 6;
            tLoc.Y = 96;
            bcSWT.DkLocationPBClosed = tLoc;
            bcSWT.DkVisiblePBClosed = true;

            tSize.Height = 24;
            tSize.Width = 112;
            bcSWT.DkL1Size = tSize;
            tLoc.X = 54;
            tLoc.Y = 46;
            bcSWT.DkL1Location = tLoc;
            bcSWT.DkL1TextAlign = ContentAlignment.TopCenter;
            bcSWT.DkL1Font = bcBase.Font14Bold;
            bcSWT.DkL1Visible = true;

            tSize.Height = 24;
            tSize.Width = 112;
            bcSWT.DkL2Size = tSize;
            tLoc.X = 54;
            tLoc.Y = 96;
            bcSWT.DkL2Location = tLoc;
            bcSWT.DkL2TextAlign = ContentAlignment.TopCenter;
            bcSWT.DkL2Font = bcBase.Font14Bold;
            bcSWT.DkL2Visible = true;

            tSize.Height = 28;
            tSize.Width = 224;
            bcSWT.DkSize3 = tSize;
            tLoc.X = 166;
            tLoc.Y = 6;
            bcSWT.DkLocation3 = tLoc;
            bcSWT.DkFont3 = bcBase.Font12Bold;
            bcSWT.DkVisible3 = false;

            tSize.Height = 28;
            tSize.Width = 224;
            bcSWT.DkSize4 = tSize;
            tLoc.X = 166;
            tLoc.Y = 34;
            bcSWT.DkLocation4 = tLoc;
            bcSWT.DkFont4 = bcBase.Font12Bold;
            bcSWT.DkVisible4 = false;

            tSize.Height = 28;
            tSize.Width = 224;
            bcSWT.DkSize5 = tSize;
            tLoc.X = 166;
            tLoc.Y = 62;
            bcSWT.DkLocation5 = tLoc;
            bcSWT.DkFont5 = bcBase.Font12Bold;
            bcSWT.DkVisible5 = false;

            tSize.Height = 28;
            tSize.Width = 224;
            bcSWT.DkSize6 = tSize;
            tLoc.X = 166;
            tLoc.Y = 90;
            bcSWT.DkLocation6 = tLoc;
            bcSWT.DkFont6 = bcBase.Font12Bold;
            bcSWT.DkVisible6 = false;

            tSize.Height = 28;
            tSize.Width = 224;
            bcSWT.DkSize7 = tSize;
            tLoc.X = 166;
            tLoc.Y = 118;
            bcSWT.DkLocation7 = tLoc;
            bcSWT.DkFont7 = bcBase.Font12Bold;
            bcSWT.DkVisible7 = false;

            bcSWT.DkVisible8 = false;
            bcSWT.DkVisible9 = false;
            bcSWT.DkVisible10 = false;
            bcSWT.DkVisible11 = false;
        }

        /// <summary>
        /// This is the results grid. The icons are hidden. The header row is y=6, with slot 12 at
        /// x=6, slot 4 at x=132 and slot 5 at x=258. The row labels L1, L2 and slot 3 sit at x=6 on
        /// y=44, 74 and 104. The values follow: open values 6, 7 and 8 at x=132, and closed values
        /// 9, 10 and 11 at x=258, on the same three rows.
        /// </summary>
        private void PositionAndSizeResults()
        {
            System.Drawing.Size tSize = new System.Drawing.Size();
            Point tLoc = new Point();

            bcSWT.DkVisiblePBOpen = false;
            bcSWT.DkVisiblePBClosed = false;

            tSize.Height = 24;
            tSize.Width = 126;
            bcSWT.DkL1Size = tSize;
            tLoc.X = 6;
            tLoc.Y = 44;
            bcSWT.DkL1Location = tLoc;
            bcSWT.DkL1TextAlign = ContentAlignment.TopLeft;
            bcSWT.DkL1Font = bcBase.Font12Bold;
            bcSWT.DkL1Visible = true;

            tSize.Height = 24;
            tSize.Width = 126;
            bcSWT.DkL2Size = tSize;
            tLoc.X = 6;
            tLoc.Y = 74;
            bcSWT.DkL2Location = tLoc;
            bcSWT.DkL2TextAlign = ContentAlignment.TopLeft;
            bcSWT.DkL2Font = bcBase.Font12Bold;
            bcSWT.DkL2Visible = true;

            tSize.Height = 28;
            tSize.Width = 126;
            bcSWT.DkSize3 = tSize;
            tLoc.X = 6;
            tLoc.Y = 104;
            bcSWT.DkLocation3 = tLoc;
            bcSWT.DkVisible3 = true;

            tSize.Height = 24;
            tSize.Width = 126;
            bcSWT.DkSize4 = tSize;
            tLoc.X = 132;
            tLoc.Y = 6;
            bcSWT.DkLocation4= tLoc;
            bcSWT.DkVisible4 = true;

            tSize.Height = 24;
            tSize.Width = 126;
            bcSWT.DkSize5 = tSize;
            tLoc.X = 258;
            tLoc.Y = 6;
            bcSWT.DkLocation5 = tLoc;
            bcSWT.DkVisible5 = true;

            tSize.Height = 24;
            tSize.Width = 126;
            bcSWT.DkSize6 = tSize;
            tLoc.X = 132;
            tLoc.Y = 44;
            bcSWT.DkLocation6 = tLoc;
            bcSWT.DkFont6 = bcBase.Font14Bold;
            bcSWT.DkVisible6 = true;

            tSize.Height = 24;
            tSize.Width = 126;
            bcSWT.DkSize7 = tSize;
            tLoc.X = 132;
            tLoc.Y = 74;
            bcSWT.DkLocation7 = tLoc;
            bcSWT.DkFont7 = bcBase.Font14Bold;
            bcSWT.DkVisible7 = true;

            tSize.Height = 24;
            tSize.Width = 126;
            bcSWT.DkSize8 = tSize;
            tLoc.X = 132;
            tLoc.Y = 104;
            bcSWT.DkLocation8 = tLoc;
            bcSWT.DkFont8 = bcBase.Font14Bold;
            bcSWT.DkVisible8 = true;

            tSize.Height = 24;
            tSize.Width = 126;
            bcSWT.DkSize9 = tSize;
            tLoc.X = 258;
            tLoc.Y = 44;
            bcSWT.DkLocation9 = tLoc;
            bcSWT.DkFont9 = bcBase.Font14Bold;
            bcSWT.DkVisible9 = true;

            tSize.Height = 24;
            tSize.Width = 126;
            bcSWT.DkSize10 = tSize;
            tLoc.X = 258;
            tLoc.Y = 74;
            bcSWT.DkLocation10 = tLoc;
            bcSWT.DkFont10 = bcBase.Font14Bold;
            bcSWT.DkVisible10 = true;

            tSize.Height = 24;
            tSize.Width = 126;
            bcSWT.DkSize11 = tSize;
            tLoc.X = 258;
            tLoc.Y = 104;
            bcSWT.DkLocation11 = tLoc;
            bcSWT.DkFont11 = bcBase.Font14Bold;
            bcSWT.DkVisible11 = true;

            tSize.Height = 24;
            tSize.Width = 126;
            bcSWT.DkSize12 = tSize;
            tLoc.X = 6;
            tLoc.Y = 6;
            bcSWT.DkLocation12 = tLoc;
            bcSWT.DkVisible12 = true;
        }

        /// <summary>
        /// The timer's tick handler reaches this method only while running. In DWELL_START_CONTROL
        /// each pass calls DwellStartControl, which has no body.
        /// </summary>
        private void FormatLabels()
        {
            switch (mSWTStrategy)
            {
                case E_SWT_STRATEGY.NO_DATA:
                    NoData();
                    break;
                case E_SWT_STRATEGY.START_START_CONTROL:
                    StartStartControl();
                    break;
                case E_SWT_STRATEGY.DWELL_START_CONTROL:
                    DwellStartControl();
                    break;
                case E_SWT_STRATEGY.COMPLETE:
                    Complete(false);
                    break;
            }
        }

        /// <summary>
        /// The update is ignored unless device_type and device_index match the instrument's
        /// configured switch input. The value argument is replaced by the instrument's processed
        /// pressure reading. Readings are accumulated in every state except COMPLETE. Example: open
        /// readings of 1.2 then 1.5 leave a max of 1.5, a min of 1.2 and a total of 2.7 over a
        /// count of 2.
        /// </summary>
        public override void DoSWTUpdate(Instrument.E_INSTRUMENT_TYPE device_type,
                                          int device_index,
                                          byte switch_state,
                                          double value)
        {
            Instrument.DInstrument.SWT_INPUT_STRUCT tSWTInput = Program.MyInstrument.GetSWTInput();

            if ((tSWTInput.device_type == device_type) && (tSWTInput.device_index == device_index))
            {
                value = Program.MyInstrument.DkProcessedPressureReading;

                if (mSWTStrategy != E_SWT_STRATEGY.COMPLETE)
                {
                    // A switch_state of 0 counts as open, and any other value counts as closed.
                    // The active state's icon is darkened and the other is lightened.
                    if (switch_state == 0)
                    {
                        bcSWT.DkImagePBOpen = DMainView.mLoadImages.GetSwitchOpenDark();
                        bcSWT.DkImagePBClosed = DMainView.mLoadImages.GetSwitchClosedLight();

                        bcSWT.DkL1Text = value.ToString(Program.MyInstrument.FormatSpec());

                        if (value > dMaxOpenPressure)
                        {
                            dMaxOpenPressure = value;
                        }

                        if (value < dMinOpenPressure)
                        {
                            dMinOpenPressure = value;
                        }

                        dRunningTotalOpenPressure += value;
                        ++iOpenPressureCount;
                    }
                    else
                    {
                        bcSWT.DkImagePBOpen = DMainView.mLoadImages.GetSwitchOpenLight();
                        bcSWT.DkImagePBClosed = DMainView.mLoadImages.GetSwitchClosedDark();

                        bcSWT.DkL2Text = value.ToString(Program.MyInstrument.FormatSpec());

                        if (value > dMaxClosedPressure)
                        {
                            dMaxClosedPressure = value;
                        }

                        if (value < dMinClosedPressure)
                        {
                            dMinClosedPressure = value;
                        }

                        dRunningTotalClosedPressure += value;
                        ++iClosedPressureCount;
                    }
                }
            }
        }

        /// <summary>
        /// The extremes are set to opposite sentinels so the first reading in each state becomes
        /// both max and min. This must run before a new run's readings arrive, or earlier values
        /// would mix in.
        /// </summary>
        private void StartLogging()
        {
            dMaxOpenPressure = MAX_NEG;
            dMinOpenPressure = MAX_POS;
            dRunningTotalOpenPressure = 0.0;
            iOpenPressureCount = 0;

            dMaxClosedPressure = MAX_NEG;
            dMinClosedPressure = MAX_POS;
            dRunningTotalClosedPressure = 0.0;
            iClosedPressureCount = 0;
        }

        /// <summary>
        /// This resets to the live layout and blanks every text. It shows slots 3 to 7 and 12 in
        /// the InActive colour, with slot 12 naming the configured input.
        /// </summary>
        private void NoData()
        {
            PositionAndSizeLabels();

            bcSWT.DkL1Text = "";
            bcSWT.DkL2Text = "";
            bcSWT.DkText3 = "";
            bcSWT.DkColor3 = InActive;
            bcSWT.DkVisible3 = true;
            bcSWT.DkText4 = "";
            bcSWT.DkColor4 = InActive;
            bcSWT.DkVisible4 = true;
            bcSWT.DkText5 = "";
            bcSWT.DkColor5 = InActive;
            bcSWT.DkVisible5 = true;
            bcSWT.DkText6 = "";
            bcSWT.DkColor6 = InActive;
            bcSWT.DkVisible6 = true;
            bcSWT.DkText7 = "";
            bcSWT.DkColor7 = InActive;
            bcSWT.DkVisible7 = true;

            bcSWT.DkText12 = GetSWTInputString();
            bcSWT.DkColor12 = InActive;
            bcSWT.DkVisible12 = true;
        }

        /// <summary>
        /// A single pass resets the statistics and then moves to DWELL_START_CONTROL, so later
        /// timer ticks do not reset the statistics again.
        /// </summary>
        private void StartStartControl()
        {
            PositionAndSizeLabels();
            StartLogging();
            mSWTStrategy = E_SWT_STRATEGY.DWELL_START_CONTROL;
        }

        private void DwellStartControl()
        {

        }

        /// <summary>
        /// This fills the results grid with localised headings in InActive and values in Result.
        /// Each max, min and average shows "-" when its state saw no reading: a max still at
        /// MAX_NEG, a min still at MAX_POS, or a count of 0. The count check also keeps the average
        /// from dividing by zero.
        /// </summary>
        private void Complete(bool bRefresh)
        {
            double dAverage = 0.0;

            PositionAndSizeResults();

            bcSWT.DkL1Text = (string)View.DView.CurrentLanguageTable["ID_MAXIMUM"];
            bcSWT.DkL1Color  = InActive;
            bcSWT.DkL2Text = (string)View.DView.CurrentLanguageTable["ID_MINIMUM"];
            bcSWT.DkL2Color = InActive;
            bcSWT.DkText3 = (string)View.DView.CurrentLanguageTable["ID_AVERAGE"];
            bcSWT.DkColor3 = InActive;
            bcSWT.DkText4 = (string)View.DView.CurrentLanguageTable["ID_OPEN"];
            bcSWT.DkColor4 = InActive;
            bcSWT.DkText5 = (string)View.DView.CurrentLanguageTable["ID_CLOSED"];
            bcSWT.DkColor5 = InActive;

            if (dMaxOpenPressure > MAX_NEG)
            {
                bcSWT.DkText6 = dMaxOpenPressure.ToString(Program.MyInstrument.FormatSpec());
            }
            else
            {
                bcSWT.DkText6 = "-";
            }
            bcSWT.DkColor6 = Result;

            if (dMinOpenPressure < MAX_POS)
            {
                bcSWT.DkText7 = dMinOpenPressure.ToString(Program.MyInstrument.FormatSpec());
            }
            else
            {
                bcSWT.DkText7 = "-";
            }
            bcSWT.DkColor7 = Result;

            // The average is the running total over the count. For example, 2.7 over 2 readings
            // gives 1.35.
            dAverage = 0.0;
            if (iOpenPressureCount > 0)
            {
                dAverage = dRunningTotalOpenPressure / iOpenPressureCount;
                bcSWT.DkText8 = dAverage.ToString(Program.MyInstrument.FormatSpec());
            }
            else
            {
                bcSWT.DkText8 = "-";
            }
            bcSWT.DkColor8 = Result;

            if (dMaxClosedPressure > MAX_NEG)
            {
                bcSWT.DkText9 = dMaxClosedPressure.ToString(Program.MyInstrument.FormatSpec());
            }
            else
            {
                bcSWT.DkText9 = "-";
            }
            bcSWT.DkColor9 = Result;

            if (dMinClosedPressure < MAX_POS)
            {
                bcSWT.DkText10 = dMinClosedPressure.ToString(Program.MyInstrument.FormatSpec());
            }
            else
            {
                bcSWT.DkText10 = "-";
            }
            bcSWT.DkColor10 = Result;

            dAverage = 0.0;
            if (iClosedPressureCount > 0)
            {
                dAverage = dRunningTotalClosedPressure / iClosedPressureCount;
                bcSWT.DkText11 = dAverage.ToString(Program.MyInstrument.FormatSpec());
            }
            else
            {
                bcSWT.DkText11 = "-";
            }
            bcSWT.DkColor11 = Result;
        }

        /// <summary>
        /// The index is zero-based but shown one-based, so index 0 appears as "1" after the
        /// localised prefix. Device types other than analogue output and volt-free contact give an
        /// empty string.
        /// </summary>
        private string GetSWTInputString()
        {
            string sOutput = string.Empty;
            int iIndex = Program.MyInstrument.GetSWTInput().device_index;

            switch (Program.MyInstrument.GetSWTInput().device_type)
            {
                case Instrument.E_INSTRUMENT_TYPE.TYPE_ANALOGUE_OUTPUT:
                    // The int cast is redundant here because iIndex + 1 is already an int.
                    sOutput = Program.mMainView.mGeneral.TEXT("ID_ANALOGUE") + " " + ((int)(iIndex + 1)).ToString();   
                    break;
                case Instrument.E_INSTRUMENT_TYPE.TYPE_VOLT_FREE_CONTACT:
                    sOutput = Program.mMainView.mGeneral.TEXT("ID_VFC_ABV") + " " + ((int)(iIndex + 1)).ToString(); 
                    break;
            }

            return sOutput;
        }

        private void SWTTimer_Tick(object sender, EventArgs e)
        {
            FormatLabels();
        }

        /// <summary>
        /// This shows a wait-style message with a single OK button to explain that the switch test
        /// is running. It is the shared refusal for parameter entry and the measure setup menu.
        /// </summary>
        private void PleaseWaitmessage()
        {
            Utils.MessageBoxExLib.MessageBoxArgs tArgs = new Utils.MessageBoxExLib.MessageBoxArgs("ID_PLEASE_WAIT",
                                                                                                  "ID_SWITCH_TEST_RUNNING",
                                                                                                  Utils.MessageBoxExLib.MessageBoxExButtons.OK,
                                                                                                  Utils.MessageBoxExLib.MessageBoxExIcon.Wait,
                                                                                                  0,
                                                                                                  Utils.MessageBoxExLib.TimeoutResult.Timeout,
                                                                                                  null,
                                                                                                  false);
            Program.mMessageBoxControl.OnEventMessageBox(tArgs);
        }

        /// <summary>
        /// The method may be called from another thread. It then re-invokes itself on the UI thread
        /// before touching any control.
        /// </summary>
        public override void SetUnitsLabelTag()
        {
            string sPressureUnits = string.Empty;
            string sCurrentPressure = string.Empty;
            SetUnitsLabelTagHandler dEventHandler;

            if (this.InvokeRequired)
            {
                dEventHandler = new SetUnitsLabelTagHandler(this.SetUnitsLabelTag);
                this.Invoke(dEventHandler);
            }
            else
            {
                string sMeasure;

                sMeasure = (string)View.DView.CurrentLanguageTable["ID_MEASURE"];

                bcMeasure.MyForeColor = DInstrument.COLOR_MEASURE;

                // *** Gets the Units and the Pressure ***

                sPressureUnits = Program.MyInstrument.mPressureUnits.GetUnitsString();

                sCurrentPressure = string.Empty;

                // The pressure figure is filled in only when the percentage condition is 0, and
                // otherwise stays empty in the label.
                int iPercentageCondition = Program.MyInstrument.GetPercentageCondition(Program.MyInstrument.GetRange());

                if (iPercentageCondition == 0)
                {
                    sCurrentPressure = Program.MyInstrument.GetSensorCurrentUnitsPosFS(Program.MyInstrument.GetRange()).ToString(Program.MyInstrument.FormatSpec());
                }

                // *** Sets the Measure Label with the Units and the Pressure ***

                if (Program.MyInstrument.GetRange() == Range.GetBarometerRange())
                {
                    // On the barometer range, the label shows the barometer index string instead
                    // of a pressure value.
                    bcMeasure.MyText2 = sMeasure + " " + (string)View.DView.CurrentLanguageTable["ID_BAROMETER"] + " (" + Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()].GetBarometerIndexString() + ") " + sPressureUnits;
                }
                else
                {
                    int iHashTag;

                    iHashTag = 0;

                    // The sensor type string gets 1 only when all four interface pseudo hash tags
                    // are 1, and 0 otherwise.
                    if ((Program.MyInstrument.GetIEEE488PseudoHashTag() == 1) &&
                        (Program.MyInstrument.GetRS232PseudoHashTag() == 1) &&
                        (Program.MyInstrument.GetEthernetPseudoHashTag() == 1) &&
                        (Program.MyInstrument.GetUSBPseudoHashTag() == 1))
                    {
                        iHashTag = 1;
                    }

                    bcMeasure.MyText2 = sMeasure + " " + sCurrentPressure + " " + sPressureUnits + " " +
                                       Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()].GetSensorTypeString(iHashTag);
                }

                // After the measure label is rebuilt, the status area is refreshed, and slot 12 is
                // rewritten so the input name follows the current language.
                DoStatusAreaUpdate();

                bcSWT.DkText12 = GetSWTInputString();
            }
        }

        #endregion
    }
}
