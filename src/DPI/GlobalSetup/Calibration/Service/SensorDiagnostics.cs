/*
 * Shows a diagnostics screen for one pressure range. A background thread polls the instrument DLL
 * every 500 ms and fills whichever tab is selected: the live pressure on tab 0, calibration
 * coefficients on tab 1, and bridge and diode counts and values on tab 2. The UI thread writes the
 * selected tab into a shared field, and the loop reads that field on each pass. Each result goes
 * through an Invoke wrapper so that its matching Do method updates labels on the UI thread. Static
 * sensor details are filled once on Load. The back button aborts the thread, waits for
 * DMainView.bLockUpdates to clear, and holds that flag while the form closes.
 */
namespace DPI.GlobalSetup.Calibration.Service
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using DPI.Controls;
    using DPI.Controls.Buttons;
    using DPI.Sounds;
    using DPI.View;
    using DPI;

    public class SensorDiagnostics : DPI.View.DView
    {
        /// <summary>
        /// Polling thread. It is created on the first tab-change call (from the constructor) and
        /// set back to null by the back button.
        /// </summary>
        private Thread tUpdates = null;
        /// <summary>
        /// When true, the next calibration or ADC pass calls the DLL's prepare function before
        /// reading. It is set only when the range's enum value is 4 or more.
        /// </summary>
        private bool bPrepareReading;

        /// <summary>
        /// Switches the ADC tab to frequency and Hz wording and enables the reference and interval
        /// lines.
        /// </summary>
        private bool bRPT;
        private DPI.View.E_RANGE eDiagnosticRange;
        private string sTitle;

        /// <summary>
        /// Written on the UI thread and read by the polling thread on each pass. Indexes 3 and 4
        /// (Header, Characterisation Matrix) match no case in the loop, so nothing is read for
        /// them.
        /// </summary>
        private int tab_index;

        /// <summary>
        /// Filled by reference on the polling thread, then read on the UI thread by
        /// DoCalibrationValues through the blocking Invoke.
        /// </summary>
        private CalibrationStruct sCalibrationData;

        /// <summary>
        /// Delegate types that let each update method re-invoke itself on the UI thread.
        /// </summary>
        private delegate void UH_PressureReading(double d);

        public delegate void hCalibrationValuesHandler();
        public delegate void hADCCountsHandler(byte bValue, int lValue);
        public delegate void hADCValuesHandler(byte bValue, double dValue);

        private IContainer components = null;
        private bcBase bcBack;
        private Label lTitle;
        private TabPage tabPage3;
    private Label lCommonModeValue;
    private Label lBridgeValue;
    private Label lCommonModeCounts;
    private Label lBridgeCounts;
        private TabPage tabPage2;
        private TabPage tabPage1;
        private Label label8;
        private Label lControlTemperature;
        private Label lRateAim;
        private Label lVolumeEstimate;
        private Label lReleaseBias;
        private Label lApplyBias;
        private Label lPPM;
        private Label lSetPoint;
    private Label lPressure;
        private TabControl tabControl1;
    private Label lZero;
    private Label lOffset2;
    private Label lGain2;
    private Label lOffset1;
    private Label lGain1;
        private TabPage tabPage4;
        private TabPage tabPage5;
        private Label lReadInterval;
        private Label lRefCounts;

        public SensorDiagnostics(DPI.View.E_RANGE eRange, string sRange)
        {
            InitializeComponent();

            bcBack.DkPB1Image = DPI.View.DMainView.mLoadImages.GetEscape2();

            this.eDiagnosticRange = eRange;
            this.sTitle = sRange;
            this.bRPT = Program.mMainView.mRange[(int)eRange].IsRPT();

            // For example, a range cast to 3 gives false and one cast to 5 gives true.
            bPrepareReading = ((int)eRange < 4) ? false : true;

            // Called directly so that the polling thread starts as soon as the form is built, with
            // tab_index 0.
            tabControl1_SelectedIndexChanged(this, new EventArgs());
        }


        #region Handlers
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            tab_index = tabControl1.SelectedIndex;

            // Re-armed on every tab change, so returning to a tab for a range of 4 or more repeats
            // its prepare call.
            bPrepareReading = ((int)eDiagnosticRange < 4) ? false : true;

            // The thread is started only once. Later tab changes just update tab_index and the
            // prepare flag for the running loop.
            if (tUpdates == null)
            {
                tUpdates = new Thread(new ThreadStart(GetDiagnosticUpdates));
                tUpdates.Priority = ThreadPriority.Normal;
                tUpdates.Start();
            }

            if (Program.MyInstrument.DkKeyClickOffOn == 1)
            {
                Sound.PlaySound(DPI.View.DMainView.TchLoudWav);
            }
        }
        #endregion

        #region Original
        /// <summary>
        /// Loops forever with a 500 ms pause. It ends only when BackButton_Click aborts the thread.
        /// Each pass handles just the tab current at that moment.
        /// </summary>
        private void GetDiagnosticUpdates()
        {
            double lADCCount_Bridge = 0;
            double lADCCount_BridgeMV = 0;
            double dADCValue_Bridge = 0;
            double dADCValue_BridgeMV = 0;

            uint lADCCount_Diodes = 0;
            uint lADCCount_DiodesMV = 0;
            double mPressure = 0;

            while (true)
            {
                switch (tab_index)
                {
                    case 0:
                        DMainView.DLL.DPIGetImmediateReading((int)eDiagnosticRange, 0, ref mPressure);
                        PressureReadingUpdate(mPressure);
                        break;

                    case 1:
                        if (bPrepareReading)
                        {
                            // The flag is cleared after one prepare call, so later passes on this
                            // tab only fetch data.
                            DMainView.DLL.DPIPrepareCalibrationData((int)eDiagnosticRange);
                            bPrepareReading = false;
                        }
                        DMainView.DLL.DPIGetCalibrationData((int)eDiagnosticRange, ref sCalibrationData);
                        CalibrationValues();
                        break;

                    case 2:
                        // START READING
                        if (bPrepareReading)
                        {
                            DMainView.DLL.DPIPrepareBridgeAndDiodeCountsAndMV((int)eDiagnosticRange);
                        }
                        // UPDATE READING
                        DMainView.DLL.DPIGetBridgeAndDiodeCountsAndMV(
                            (int)eDiagnosticRange, ref lADCCount_Bridge, ref lADCCount_BridgeMV,
                            ref dADCValue_Bridge, ref dADCValue_BridgeMV,
                            ref lADCCount_Diodes, ref lADCCount_DiodesMV);

                        // Convert.ToInt32 on a double rounds to the nearest even integer (2.5
                        // gives 2, 3.5 gives 4) and throws OverflowException outside the int
                        // range.
                        ADCCounts(0, Convert.ToInt32(lADCCount_Bridge));
                        ADCCounts(1, Convert.ToInt32(lADCCount_BridgeMV));
                        ADCValues(0, dADCValue_Bridge);
                        ADCValues(1, dADCValue_BridgeMV);

                        ADCCounts(2, Convert.ToInt32(lADCCount_Diodes));
                        // The uint millivolt diode value widens implicitly to double for
                        // ADCValues.
                        ADCValues(2, lADCCount_DiodesMV);
                        break;
                }

                Thread.Sleep(500);
            }
        }
        #endregion

        #region Event Handlers
        private void BackButton_Click(object sender, EventArgs e)
        {
            // Aborting first stops the loop before the form closes, so it does not Invoke onto a
            // closed form.
            if (tUpdates != null)
            {
                tUpdates.Abort();
                tUpdates = null;
            }

            // Pumps messages at least once, then keeps waiting in 10 ms steps while another part
            // of the program holds bLockUpdates.
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            while (DMainView.bLockUpdates);

            // The flag is held while Close runs, so code that checks it waits until this form is
            // gone.
            DMainView.bLockUpdates = true;

            this.Close();

            DMainView.bLockUpdates = false;
        }
        #endregion

        #region PressureReadingUpdate

        /// <summary>
        /// Invoke blocks the polling thread until the label is updated, so one pass never overlaps
        /// the previous update.
        /// </summary>
        public void PressureReadingUpdate(double d)
        {
            if (InvokeRequired)
            {
                UH_PressureReading uh = new UH_PressureReading(PressureReadingUpdate);
                Invoke(uh, new object[] { d });
            }
            else
                DoPressureReadingUpdate(d);
        }

        public void DoPressureReadingUpdate(double d)
        {
            string s1 = (string)CurrentLanguageTable["ID_PRESSURE_READING"];
            string s2 = Program.mMainView.mGeneral.TEXT("ID_UNITS_MBAR");

            // The unit text always comes from the mbar resource, whatever value FormatSpec
            // produces.
            lPressure.Text = s1 + ": " + d.ToString(Program.MyInstrument.FormatSpec()) + " " + s2;
        }
        #endregion

        /// <summary>
        /// Fills the General tab once from range data. The labels used carry unrelated names:
        /// lSetPoint shows the serial number, lPPM the positive full scale, lApplyBias the negative
        /// full scale, lReleaseBias the calibration date and lVolumeEstimate the grade.
        /// </summary>
        private void GeneralDiagnosticsTab(E_RANGE this_sensor)
        {
            // SERIAL NUMBER
            uint serial = (uint)Program.mMainView.mRange[(int)this_sensor].GetSerialNumber();
            // Zero-padded to eight digits, for example 1234 becomes "00001234".
            lSetPoint.Text = ((string)CurrentLanguageTable["ID_SERIAL_NUMBER"]) + ":  " + serial.ToString("00000000");

            string posFS = (string)CurrentLanguageTable["ID_POSITIVE_FS"];
            string negFS = (string)CurrentLanguageTable["ID_NEGATIVE_FS"];
            string sUnits = Program.mMainView.mGeneral.TEXT("ID_UNITS_MBAR");

            // FULL SCALE PRESSURE
            double mPositiveFS_InUnits = (double)Program.mMainView.mRange[(int)this_sensor].GetTruePosFS();
            lPPM.Text = posFS + ": " + mPositiveFS_InUnits.ToString(Program.MyInstrument.FormatSpec(false)) + " " + sUnits;

            // NEGATIVE FULL SCALE
            double mNegativeFS_InUnits = (double)Program.mMainView.mRange[(int)this_sensor].GetNegFS();
            lApplyBias.Text = negFS + ": " + mNegativeFS_InUnits.ToString(Program.MyInstrument.FormatSpec(false)) + " " + sUnits;

            // CALIBRATION DATE
            string sCalDate = Program.MyInstrument.mUI.GetsCalDate((byte)this_sensor);
            string sLastCal = (string)CurrentLanguageTable["ID_LAST_CALIBRATION"];
            lReleaseBias.Text = sLastCal + ": " + sCalDate;

            // MANUFACTURING GRADE
            string sManufGrade = Program.mMainView.mRange[(int)this_sensor].GetManufGrade();
            lVolumeEstimate.Text = ((string)CurrentLanguageTable["ID_GRADE"]) + ": " + sManufGrade;
        }

        #region CalibrationValues
        public void CalibrationValues()
        {
            if (InvokeRequired)
            {
                hCalibrationValuesHandler eh = new hCalibrationValuesHandler(CalibrationValues);
                Invoke(eh, new object[] { });
            }
            else
            {
                DoCalibrationValues();
            }
        }

        /// <summary>
        /// Each gain line shows the R ratio when it differs from the plain ratio. When they are
        /// equal, either gives the same text. For example, SpanRatio1 1.0 and SpanRatio1R 1.0002
        /// display "1.0002000000". Gains use ten decimals, offsets and zero six.
        /// </summary>
        public void DoCalibrationValues()
        {
            string s = (string)CurrentLanguageTable["ID_GAIN_VALUE_1"];
            if (sCalibrationData.SpanRatio1 != sCalibrationData.SpanRatio1R)
            {
                lGain1.Text = s + ": " + sCalibrationData.SpanRatio1R.ToString("0.0000000000");
            }
            else
            {
                lGain1.Text = s + ": " + sCalibrationData.SpanRatio1.ToString("0.0000000000");
            }
            s = (string)CurrentLanguageTable["ID_OFFSET_VALUE_1"];
            lOffset1.Text = s + ": " + sCalibrationData.SpanZero1.ToString("0.000000");

            s = (string)CurrentLanguageTable["ID_GAIN_VALUE_2"];
            if (sCalibrationData.SpanRatio2 != sCalibrationData.SpanRatio2R)
            {
                lGain2.Text = s + ": " + sCalibrationData.SpanRatio2R.ToString("0.0000000000");
            }
            else
            {
                lGain2.Text = s + ": " + sCalibrationData.SpanRatio2.ToString("0.0000000000");
            }
            s = (string)CurrentLanguageTable["ID_OFFSET_VALUE_2"];
            lOffset2.Text = s + ": " + sCalibrationData.SpanZero2.ToString("0.000000");

            s = (string)CurrentLanguageTable["ID_ZERO_OFFSET"];
            lZero.Text = s + ": " + sCalibrationData.ZeroOffset.ToString("0.000000");
        }
        #endregion

        #region ADCCounts
        public void ADCCounts(byte bValue, int lValue)
        {
            if (InvokeRequired)
            {
                hADCCountsHandler eh = new hADCCountsHandler(ADCCounts);
                Invoke(eh, new object[] { bValue, lValue });
            }
            else
            {
                DoADCCounts(bValue, lValue);
            }
        }

        /// <summary>
        /// bValue picks the label: 0 is bridge or frequency counts, 1 is common-mode counts, and 2
        /// is reference counts shown only for RPT ranges. Any other value changes nothing.
        /// </summary>
        public void DoADCCounts(byte bValue, int lValue)
        {
            switch (bValue)
            {
                case 0:
                    string s1 = (string)CurrentLanguageTable[bRPT ? "ID_FREQUENCY_COUNTS" : "ID_BRIDGE_ADC_COUNTS"];
                    lBridgeCounts.Text = s1 + ": " + lValue.ToString(Program.MyInstrument.FormatSpec(0) + " ");
                    break;

                case 1:
                    string s2 = (string)CurrentLanguageTable["ID_COMMON_MODE_ADC_COUNTS"];
                    lCommonModeCounts.Text = s2 + ": " + lValue.ToString(Program.MyInstrument.FormatSpec(0));
                    break;

                case 2:
                    if (bRPT)
                    {
                        string s3 = (string)CurrentLanguageTable["ID_REFERENCE"];
                        lRefCounts.Text = s3 + ": " + lValue.ToString(Program.MyInstrument.FormatSpec(0) + " ");
                    }
                    break;
            }
        }
        #endregion

        #region ADCValues
        public void ADCValues(byte bValue, double dValue)
        {
            if (InvokeRequired)
            {
                hADCValuesHandler eh = new hADCValuesHandler(ADCValues);
                Invoke(eh, new object[] { bValue, dValue });
            }
            else
            {
                DoADCValues(bValue, dValue);
            }
        }

        /// <summary>
        /// Same slot numbering as DoADCCounts. The bridge value's unit is Hz for RPT ranges and mV
        /// otherwise, while common mode always uses mV.
        /// </summary>
        public void DoADCValues(byte bValue, double dValue)
        {
            string mv = (string)CurrentLanguageTable["ID_MV"];
            string ms = (string)CurrentLanguageTable["ID_MS"];

            string sBridgeCode = (string)CurrentLanguageTable[bRPT ? "ID_HZ" : "ID_MV"];

            switch (bValue)
            {
                case 0:
                    string s1 = (string)CurrentLanguageTable[bRPT ? "ID_FREQUENCY" : "ID_BRIDGE_ADC_VALUE"];
                    lBridgeValue.Text = s1 + ": " + dValue.ToString(Program.MyInstrument.FormatSpec(4)) + " " + sBridgeCode;
                    break;

                case 1:
                    string s2 = (string)CurrentLanguageTable["ID_COMMON_MODE_ADC_VALUE"];
                    lCommonModeValue.Text = s2 + ": " + dValue.ToString(Program.MyInstrument.FormatSpec(4)) + " " + mv;
                    break;

                case 2:
                    // Slot 2 carries the diode millivolt value, which is shown as the read
                    // interval in ms only on RPT ranges and otherwise dropped.
                    if (bRPT)
                    {
                        string s3 = (string)CurrentLanguageTable["ID_INTERVAL"];
                        lReadInterval.Text = s3 + ": " + dValue.ToString(Program.MyInstrument.FormatSpec(0) + " " + ms);
                    }
                    break;
            }
        }
        #endregion

        #region SensorDiagnostics_Load
        /// <summary>
        /// Runs once when the form loads. The polling loop never refreshes these General tab fields
        /// or the title.
        /// </summary>
        private void SensorDiagnostics_Load(object sender, EventArgs e)
        {
            // Update Titles //
            GeneralDiagnosticsTab(eDiagnosticRange);
            lTitle.Text = this.sTitle;
        }
        #endregion

        #region Disposal
        /// <summary>
        /// Disposes the designer container, if one exists, before the base view.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Builds five tabs in the order General, Calibration, ADC, Header, Characterisation
        /// Matrix. Indexes 0 to 2 match the polling switch, and the last two pages hold no
        /// controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.lTitle = new System.Windows.Forms.Label();
            this.bcBack = new DPI.Controls.Buttons.bcBase();
            this.tabPage3 = new System.Windows.Forms.TabPage();
        this.lCommonModeValue = new System.Windows.Forms.Label();
        this.lBridgeValue = new System.Windows.Forms.Label();
        this.lCommonModeCounts = new System.Windows.Forms.Label();
        this.lBridgeCounts = new System.Windows.Forms.Label();
        this.tabPage2 = new System.Windows.Forms.TabPage();
        this.lZero = new System.Windows.Forms.Label();
        this.lOffset2 = new System.Windows.Forms.Label();
        this.lGain2 = new System.Windows.Forms.Label();
        this.lOffset1 = new System.Windows.Forms.Label();
        this.lGain1 = new System.Windows.Forms.Label();
        this.tabPage1 = new System.Windows.Forms.TabPage();
        this.label8 = new System.Windows.Forms.Label();
        this.lControlTemperature = new System.Windows.Forms.Label();
        this.lRateAim = new System.Windows.Forms.Label();
        this.lVolumeEstimate = new System.Windows.Forms.Label();
        this.lReleaseBias = new System.Windows.Forms.Label();
        this.lApplyBias = new System.Windows.Forms.Label();
        this.lPPM = new System.Windows.Forms.Label();
        this.lSetPoint = new System.Windows.Forms.Label();
        this.lPressure = new System.Windows.Forms.Label();
        this.tabControl1 = new System.Windows.Forms.TabControl();
        this.tabPage4 = new System.Windows.Forms.TabPage();
        this.tabPage5 = new System.Windows.Forms.TabPage();
        this.lRefCounts = new System.Windows.Forms.Label();
        this.lReadInterval = new System.Windows.Forms.Label();
        this.tabPage3.SuspendLayout();
        this.tabPage2.SuspendLayout();
        this.tabPage1.SuspendLayout();
        this.tabControl1.SuspendLayout();
        this.SuspendLayout();
        // 
        // lTitle
        // 
        this.lTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
        this.lTitle.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Regular);
        this.lTitle.Location = new System.Drawing.Point(0, 1);
        this.lTitle.Name = "lTitle";
        this.lTitle.Size = new System.Drawing.Size(480, 32);
        this.lTitle.Tag = "";
        this.lTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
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
        this.bcBack.DkL2AlwaysShowColour = false;
        this.bcBack.DkL2Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
        this.bcBack.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
        this.bcBack.DkL2Location = new System.Drawing.Point(7, 76);
        this.bcBack.DkL2Size = new System.Drawing.Size(114, 39);
        this.bcBack.DkL2Text = "";
        this.bcBack.DkL2Visible = false;
        this.bcBack.DkL3Color = System.Drawing.SystemColors.ControlText;
        this.bcBack.DkL3Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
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
        this.bcBack.Location = new System.Drawing.Point(403, 198);
        this.bcBack.Name = "bcBack";
        this.bcBack.Size = new System.Drawing.Size(74, 74);
        this.bcBack.TabIndex = 114;
        this.bcBack.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.BackButton_Click);
        // 
        // tabPage3
        // 
        this.tabPage3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
        this.tabPage3.Controls.Add(this.lReadInterval);
        this.tabPage3.Controls.Add(this.lRefCounts);
        this.tabPage3.Controls.Add(this.lCommonModeValue);
        this.tabPage3.Controls.Add(this.lBridgeValue);
        this.tabPage3.Controls.Add(this.lCommonModeCounts);
        this.tabPage3.Controls.Add(this.lBridgeCounts);
        this.tabPage3.Location = new System.Drawing.Point(4, 27);
        this.tabPage3.Name = "tabPage3";
        this.tabPage3.Size = new System.Drawing.Size(395, 203);
        this.tabPage3.Text = "ADC";
        // 
        // lCommonModeValue
        // 
        this.lCommonModeValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
        this.lCommonModeValue.Font = new System.Drawing.Font("Arial Unicode MS", 10F, System.Drawing.FontStyle.Bold);
        this.lCommonModeValue.Location = new System.Drawing.Point(3, 119);
        this.lCommonModeValue.Name = "lCommonModeValue";
        this.lCommonModeValue.Size = new System.Drawing.Size(390, 16);
        this.lCommonModeValue.Tag = "ID_APPLY";
        // 
        // lBridgeValue
        // 
        this.lBridgeValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
        this.lBridgeValue.Font = new System.Drawing.Font("Arial Unicode MS", 10F, System.Drawing.FontStyle.Bold);
        this.lBridgeValue.Location = new System.Drawing.Point(3, 97);
        this.lBridgeValue.Name = "lBridgeValue";
        this.lBridgeValue.Size = new System.Drawing.Size(390, 16);
        // 
        // lCommonModeCounts
        // 
        this.lCommonModeCounts.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
        this.lCommonModeCounts.Font = new System.Drawing.Font("Arial Unicode MS", 10F, System.Drawing.FontStyle.Bold);
        this.lCommonModeCounts.Location = new System.Drawing.Point(3, 75);
        this.lCommonModeCounts.Name = "lCommonModeCounts";
        this.lCommonModeCounts.Size = new System.Drawing.Size(390, 16);
        this.lCommonModeCounts.Tag = "ID_APPLY";
        // 
        // lBridgeCounts
        // 
        this.lBridgeCounts.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
        this.lBridgeCounts.Font = new System.Drawing.Font("Arial Unicode MS", 10F, System.Drawing.FontStyle.Bold);
        this.lBridgeCounts.Location = new System.Drawing.Point(3, 53);
        this.lBridgeCounts.Name = "lBridgeCounts";
        this.lBridgeCounts.Size = new System.Drawing.Size(390, 16);
        this.lBridgeCounts.Tag = "ID_APPLY";
        // 
        // tabPage2
        // 
        this.tabPage2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
        this.tabPage2.Controls.Add(this.lZero);
        this.tabPage2.Controls.Add(this.lOffset2);
        this.tabPage2.Controls.Add(this.lGain2);
        this.tabPage2.Controls.Add(this.lOffset1);
        this.tabPage2.Controls.Add(this.lGain1);
        this.tabPage2.Location = new System.Drawing.Point(4, 27);
        this.tabPage2.Name = "tabPage2";
        this.tabPage2.Size = new System.Drawing.Size(395, 203);
        this.tabPage2.Text = "Calibration";
        // 
        // lZero
        // 
        this.lZero.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
        this.lZero.Font = new System.Drawing.Font("Arial Unicode MS", 10F, System.Drawing.FontStyle.Bold);
        this.lZero.Location = new System.Drawing.Point(3, 93);
        this.lZero.Name = "lZero";
        this.lZero.Size = new System.Drawing.Size(390, 16);
        // 
        // lOffset2
        // 
        this.lOffset2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
        this.lOffset2.Font = new System.Drawing.Font("Arial Unicode MS", 10F, System.Drawing.FontStyle.Bold);
        this.lOffset2.Location = new System.Drawing.Point(3, 71);
        this.lOffset2.Name = "lOffset2";
        this.lOffset2.Size = new System.Drawing.Size(390, 16);
        // 
        // lGain2
        // 
        this.lGain2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
        this.lGain2.Font = new System.Drawing.Font("Arial Unicode MS", 10F, System.Drawing.FontStyle.Bold);
        this.lGain2.Location = new System.Drawing.Point(3, 49);
        this.lGain2.Name = "lGain2";
        this.lGain2.Size = new System.Drawing.Size(390, 16);
        // 
        // lOffset1
        // 
        this.lOffset1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
        this.lOffset1.Font = new System.Drawing.Font("Arial Unicode MS", 10F, System.Drawing.FontStyle.Bold);
        this.lOffset1.Location = new System.Drawing.Point(3, 27);
        this.lOffset1.Name = "lOffset1";
        this.lOffset1.Size = new System.Drawing.Size(390, 16);
        // 
        // lGain1
        // 
        this.lGain1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
        this.lGain1.Font = new System.Drawing.Font("Arial Unicode MS", 10F, System.Drawing.FontStyle.Bold);
        this.lGain1.Location = new System.Drawing.Point(3, 5);
        this.lGain1.Name = "lGain1";
        this.lGain1.Size = new System.Drawing.Size(390, 16);
        // 
        // tabPage1
        // 
        this.tabPage1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
        this.tabPage1.Controls.Add(this.label8);
        this.tabPage1.Controls.Add(this.lControlTemperature);
        this.tabPage1.Controls.Add(this.lRateAim);
        this.tabPage1.Controls.Add(this.lVolumeEstimate);
        this.tabPage1.Controls.Add(this.lReleaseBias);
        this.tabPage1.Controls.Add(this.lApplyBias);
        this.tabPage1.Controls.Add(this.lPPM);
        this.tabPage1.Controls.Add(this.lSetPoint);
        this.tabPage1.Controls.Add(this.lPressure);
        this.tabPage1.Location = new System.Drawing.Point(4, 27);
        this.tabPage1.Name = "tabPage1";
        this.tabPage1.Size = new System.Drawing.Size(395, 203);
        this.tabPage1.Text = "General";
        // 
        // label8
        // 
        this.label8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
        this.label8.Font = new System.Drawing.Font("Arial Unicode MS", 10F, System.Drawing.FontStyle.Bold);
        this.label8.Location = new System.Drawing.Point(3, 181);
        this.label8.Name = "label8";
        this.label8.Size = new System.Drawing.Size(390, 16);
        // 
        // lControlTemperature
        // 
        this.lControlTemperature.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
        this.lControlTemperature.Font = new System.Drawing.Font("Arial Unicode MS", 10F, System.Drawing.FontStyle.Bold);
        this.lControlTemperature.Location = new System.Drawing.Point(3, 159);
        this.lControlTemperature.Name = "lControlTemperature";
        this.lControlTemperature.Size = new System.Drawing.Size(390, 16);
        // 
        // lRateAim
        // 
        this.lRateAim.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
        this.lRateAim.Font = new System.Drawing.Font("Arial Unicode MS", 10F, System.Drawing.FontStyle.Bold);
        this.lRateAim.Location = new System.Drawing.Point(3, 137);
        this.lRateAim.Name = "lRateAim";
        this.lRateAim.Size = new System.Drawing.Size(390, 16);
        // 
        // lVolumeEstimate
        // 
        this.lVolumeEstimate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
        this.lVolumeEstimate.Font = new System.Drawing.Font("Arial Unicode MS", 10F, System.Drawing.FontStyle.Bold);
        this.lVolumeEstimate.Location = new System.Drawing.Point(3, 115);
        this.lVolumeEstimate.Name = "lVolumeEstimate";
        this.lVolumeEstimate.Size = new System.Drawing.Size(390, 16);
        // 
        // lReleaseBias
        // 
        this.lReleaseBias.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
        this.lReleaseBias.Font = new System.Drawing.Font("Arial Unicode MS", 10F, System.Drawing.FontStyle.Bold);
        this.lReleaseBias.Location = new System.Drawing.Point(3, 93);
        this.lReleaseBias.Name = "lReleaseBias";
        this.lReleaseBias.Size = new System.Drawing.Size(390, 16);
        // 
        // lApplyBias
        // 
        this.lApplyBias.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
        this.lApplyBias.Font = new System.Drawing.Font("Arial Unicode MS", 10F, System.Drawing.FontStyle.Bold);
        this.lApplyBias.Location = new System.Drawing.Point(3, 71);
        this.lApplyBias.Name = "lApplyBias";
        this.lApplyBias.Size = new System.Drawing.Size(390, 16);
        // 
        // lPPM
        // 
        this.lPPM.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
        this.lPPM.Font = new System.Drawing.Font("Arial Unicode MS", 10F, System.Drawing.FontStyle.Bold);
        this.lPPM.Location = new System.Drawing.Point(3, 49);
        this.lPPM.Name = "lPPM";
        this.lPPM.Size = new System.Drawing.Size(390, 16);
        // 
        // lSetPoint
        // 
        this.lSetPoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
        this.lSetPoint.Font = new System.Drawing.Font("Arial Unicode MS", 10F, System.Drawing.FontStyle.Bold);
        this.lSetPoint.Location = new System.Drawing.Point(3, 27);
        this.lSetPoint.Name = "lSetPoint";
        this.lSetPoint.Size = new System.Drawing.Size(390, 16);
        // 
        // lPressure
        // 
        this.lPressure.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
        this.lPressure.Font = new System.Drawing.Font("Arial Unicode MS", 10F, System.Drawing.FontStyle.Bold);
        this.lPressure.Location = new System.Drawing.Point(3, 5);
        this.lPressure.Name = "lPressure";
        this.lPressure.Size = new System.Drawing.Size(390, 16);
        // 
        // tabControl1
        // 
        this.tabControl1.Controls.Add(this.tabPage1);
        this.tabControl1.Controls.Add(this.tabPage2);
        this.tabControl1.Controls.Add(this.tabPage3);
        this.tabControl1.Controls.Add(this.tabPage4);
        this.tabControl1.Controls.Add(this.tabPage5);
        this.tabControl1.Font = new System.Drawing.Font("Arial Unicode MS", 10F, System.Drawing.FontStyle.Regular);
        this.tabControl1.Location = new System.Drawing.Point(0, 36);
        this.tabControl1.Name = "tabControl1";
        this.tabControl1.SelectedIndex = 0;
        this.tabControl1.Size = new System.Drawing.Size(403, 234);
        this.tabControl1.TabIndex = 115;
        this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
        // 
        // tabPage4
        // 
        this.tabPage4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
        this.tabPage4.Location = new System.Drawing.Point(4, 27);
        this.tabPage4.Name = "tabPage4";
        this.tabPage4.Size = new System.Drawing.Size(395, 203);
        this.tabPage4.Text = "Header";
        // 
        // tabPage5
        // 
        this.tabPage5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
        this.tabPage5.Location = new System.Drawing.Point(4, 27);
        this.tabPage5.Name = "tabPage5";
        this.tabPage5.Size = new System.Drawing.Size(395, 203);
        this.tabPage5.Text = "Characterisation Matrix";
        // 
        // lRefCounts
        // 
        this.lRefCounts.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
        this.lRefCounts.Font = new System.Drawing.Font("Arial Unicode MS", 10F, System.Drawing.FontStyle.Bold);
        this.lRefCounts.Location = new System.Drawing.Point(2, 9);
        this.lRefCounts.Name = "lRefCounts";
        this.lRefCounts.Size = new System.Drawing.Size(390, 16);
        this.lRefCounts.Tag = "ID_APPLY";
        // 
        // lReadInterval
        // 
        this.lReadInterval.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
        this.lReadInterval.Font = new System.Drawing.Font("Arial Unicode MS", 10F, System.Drawing.FontStyle.Bold);
        this.lReadInterval.Location = new System.Drawing.Point(2, 31);
        this.lReadInterval.Name = "lReadInterval";
        this.lReadInterval.Size = new System.Drawing.Size(390, 16);
        this.lReadInterval.Tag = "ID_APPLY";
        // 
        // SensorDiagnostics
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
        this.ClientSize = new System.Drawing.Size(480, 272);
        this.Controls.Add(this.tabControl1);
        this.Controls.Add(this.bcBack);
        this.Controls.Add(this.lTitle);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.Name = "SensorDiagnostics";
        this.Load += new System.EventHandler(this.SensorDiagnostics_Load);
        this.tabPage3.ResumeLayout(false);
        this.tabPage2.ResumeLayout(false);
        this.tabPage1.ResumeLayout(false);
        this.tabControl1.ResumeLayout(false);
        this.ResumeLayout(false);

        }
        #endregion
    }
}
