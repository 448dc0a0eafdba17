/*
 * Builds a task screen with a main reading, a status area and a function area, and adds
 * data-logging and playback controls to the layout it inherits from BaseTaskView. The constructor
 * runs in a fixed order: designer layout, logging buttons, zero-button visibility for the current
 * task, then the function-area layout, and only then registers itself with the base class. The
 * instrument's function-area and status-area conditions, read through Program.MyInstrument, decide
 * what bcPeak shows and which column titles and fields are written when logging. A zero request
 * goes from the zero button through a Yes/No message box to a Reply method, which either opens a
 * ZeroView for the chosen range or, in QC mode, applies an offset directly. Methods that other
 * threads may call, such as setting titles or reading back displayed values, re-enter themselves
 * on the UI thread through Invoke.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DPI.Controls.Buttons;
using DPI.View;
using DPI.Menu;
using DPI.Utilities;
using Instrument;
using Keys = DPI.Controls.Keypad.Keys;
using Utils;
using DPI.Controls.Keypad;
using DPI.Controls;
using Utils.MessageBoxExLib;
using System.Threading;

// SPR507-2023
using System.Xml.Serialization;



#endregion Using Directives

namespace DPI.Task
{
    public partial class Base2TaskView : BaseTaskView//KeypadTaskView
    {
        /// <summary>
        /// Label height in the max/min grid and in the right-hand column of the third-range
        /// sub-function layout, both set by DisplayStatus.
        /// </summary>
        protected const int TARGET_MAX = 25;

        /// <summary>
        /// Designer size and size type of bcZero, captured in InitLoggingUI before any logging
        /// layout changes them, so that ResizeZeroButton(false) can restore them.
        /// </summary>
        private Size bcZeroSz;
        private bcBase.E_BUTTON_SIZE bcZeroSzType;
        private System.Windows.Forms.Label lblStatus;
        private bcBase bcLogFn1;
        private bcBase bcLogFn2;
        /// <summary>
        /// Visibility of bcZero saved when the logging UI is set up. RestoreUI reapplies it through
        /// ResizeZeroButton(false), so the zero button returns to whatever TaskInitialise decided
        /// rather than simply becoming visible.
        /// </summary>
        private bool bZeroVisState;

        /// <summary>
        /// Full-width status area. Its click opens the status setup menu, its GetDataForLog
        /// supplies the second logged field group, and in SECOND_RANGE its DkL2Text is the value
        /// GetStatusReading returns.
        /// </summary>
        protected internal DPI.Controls.Buttons.bcStatusArea bcStatusArea;
        protected DPI.Controls.Buttons.bcStatusArea bcSmallStatusArea;
        /// <summary>
        /// Function area. DisplayStatus re-lays out its six labels for each function-area
        /// condition, and GetFunctionReading and GetDataForLogging read values back from them.
        /// </summary>
        protected DPI.Controls.Buttons.bcBase bcPeak;
        protected DPI.Controls.Buttons.bcBase bcVentOrZero;
        /// <summary>
        /// Tall zero button in the right column (74x156 at x=403, y=116). It shrinks or hides while
        /// logging, and its left edge is the column where the logging buttons and the playback
        /// label are placed.
        /// </summary>
        private DPI.Controls.Buttons.bcBase bcZero;
        protected DPI.Controls.RangeBarControl rangeBarControl1;

        /// <summary>
        /// The QC branches of the Reply zero methods call this view to read and offset the QC
        /// reading, so it must be assigned before one of those replies runs in QC mode.
        /// </summary>
        public DPI.Task.Aeronautical.AeronauticalTaskView AeronauticalTask;

        protected double[] TargetValues = new double[25];

        /// <summary>
        /// Signature the string-returning reading getters use to call themselves again on the UI
        /// thread through Control.Invoke.
        /// </summary>
        public delegate string h_string_handler();

        /// <summary>
        /// Builds the layout and brings the zero button and the function area into line with the
        /// instrument's current task and function-area condition.
        /// </summary>
        public Base2TaskView()
        {
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Must follow InitializeComponent, because it copies bcZero's size and places the
            // logging buttons relative to bcZero, bcPeak and bcStatusArea.
            InitLoggingUI();

            bcZero.DkPB1Image = DMainView.mLoadImages.GetZero();
            bcZero.DkPBGreyImage = DMainView.mLoadImages.GetZeroGrey();
            bcZero.SetEnable(true);
            bcMeasure.MyText = string.Empty;
            // Sets bcZero visibility from the current task. SetupUiForLogging later saves that
            // visibility so that RestoreUI can return to it.
            TaskInitialise();
            // Lays out bcPeak for the current function-area condition and stores that condition in
            // FunctionAreaDisplay, which SetFunctionAreaTitle and DoPressureReadingUpdate read
            // later.
            DisplayStatus(Program.MyInstrument.GetFunctionAreaCondition());
            // Registers this view with the base class as the last step, after the layout and the
            // zero-button state are complete.
            base.Base2Task = this;
        }

        /// <summary>
        /// Fills every TextBox that sits directly on the form with its own Name. The exact type
        /// comparison skips TextBox subclasses, and controls nested inside other containers are not
        /// visited.
        /// </summary>
        private void ShowLabels()
        {
            foreach (Control ctrl in this.Controls)
            {
                if (ctrl.GetType() == typeof(TextBox))
                {
                    TextBox tb = (TextBox)ctrl;
                    tb.Text = tb.Name;
                }
            }
        }

        /// <summary>
        /// Designer layout for a 480x272 borderless view. The status area and the small status area
        /// share the row at y=116, with the small one overlapping the right part of the large one;
        /// the function area sits at y=194, the zero button fills the right column at x=403, and
        /// the range bar sits inside the function area. Each SetChildIndex call moves a control to
        /// the front, so the last one moved, rangeBarControl1, ends on top and bcPeak ends behind
        /// every other control moved here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Base2TaskView));
            StringFormat format1 = new System.Drawing.StringFormat();
            this.bcStatusArea = new DPI.Controls.Buttons.bcStatusArea();
            this.bcPeak = new DPI.Controls.Buttons.bcBase();
            this.bcSmallStatusArea = new DPI.Controls.Buttons.bcStatusArea();
            this.bcVentOrZero = new DPI.Controls.Buttons.bcBase();
            this.bcZero = new DPI.Controls.Buttons.bcBase();
            this.rangeBarControl1 = new DPI.Controls.RangeBarControl();
            this.SuspendLayout();
            // 
            // processIconControl1
            // 
            this.processIconControl1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            // 
            // bcMeasure
            // 
            this.bcMeasure.DKWindowID = DPI.View.E_DISPLAY_AREA.MAIN;
            this.bcMeasure.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.bcMeasure.MyFont = new System.Drawing.Font("Arial Unicode MS", 60F, System.Drawing.FontStyle.Bold);
            this.bcMeasure.MyFont2 = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            // 
            // bcStatusArea
            // 
            this.bcStatusArea.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.bcStatusArea.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.STATUS_AREA;
            this.bcStatusArea.DkIconImage = null;
            this.bcStatusArea.DkIconVisible = true;
            this.bcStatusArea.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcStatusArea.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.bcStatusArea.DkL1Location = new System.Drawing.Point(7, 12);
            this.bcStatusArea.DkL1Size = new System.Drawing.Size(114, 39);
            this.bcStatusArea.DkL1Text = "0.00";
            this.bcStatusArea.DkL1TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.bcStatusArea.DkL1Visible = true;
            this.bcStatusArea.DkL2Color = System.Drawing.SystemColors.ControlText;
            this.bcStatusArea.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.bcStatusArea.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcStatusArea.DkL2Size = new System.Drawing.Size(114, 39);
            this.bcStatusArea.DkL2Text = "";
            this.bcStatusArea.DkL2TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.bcStatusArea.DkL2Visible = true;
            this.bcStatusArea.DkL3Color = System.Drawing.SystemColors.ControlText;
            this.bcStatusArea.DkL3Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.bcStatusArea.DkL3Location = new System.Drawing.Point(7, 76);
            this.bcStatusArea.DkL3Size = new System.Drawing.Size(114, 39);
            this.bcStatusArea.DkL3Text = "";
            this.bcStatusArea.DkL3TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcStatusArea.DkL3Visible = true;
            this.bcStatusArea.DkL4Color = System.Drawing.SystemColors.ControlText;
            this.bcStatusArea.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcStatusArea.DkL4Location = new System.Drawing.Point(139, 35);
            this.bcStatusArea.DkL4Size = new System.Drawing.Size(114, 39);
            this.bcStatusArea.DkL4Text = "";
            this.bcStatusArea.DkL4TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcStatusArea.DkL4Visible = true;
            this.bcStatusArea.DkPB1Image = null;
            this.bcStatusArea.DkPB1Location = new System.Drawing.Point(213, 12);
            this.bcStatusArea.DkPB1Size = new System.Drawing.Size(1138, 0);
            this.bcStatusArea.DkPB1Visible = true;
            this.bcStatusArea.DkPBGreyImage = null;
            this.bcStatusArea.DkPBGreyLocation = new System.Drawing.Point(213, 12);
            this.bcStatusArea.DkPBGreySize = new System.Drawing.Size(165, 0);
            this.bcStatusArea.DkPBGreyVisible = false;
            this.bcStatusArea.DKWindowID = DPI.View.E_DISPLAY_AREA.STATUS;
            this.bcStatusArea.Location = new System.Drawing.Point(3, 116);
            this.bcStatusArea.Name = "bcStatusArea";
            this.bcStatusArea.Size = new System.Drawing.Size(395, 74);
            this.bcStatusArea.TabIndex = 36;
            this.bcStatusArea.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.DisplaySecondaryDisplaySetupMenu);
            // 
            // bcPeak
            // 
            this.bcPeak.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.bcPeak.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.PEAK;
            this.bcPeak.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcPeak.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.bcPeak.DkL1Location = new System.Drawing.Point(10, 10);
            this.bcPeak.DkL1Size = new System.Drawing.Size(90, 50);
            this.bcPeak.DkL1Text = "";
            this.bcPeak.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcPeak.DkL1Visible = true;
            this.bcPeak.DkL2Color = System.Drawing.SystemColors.ControlText;
            this.bcPeak.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.bcPeak.DkL2Location = new System.Drawing.Point(300, 10);
            this.bcPeak.DkL2Size = new System.Drawing.Size(90, 50);
            this.bcPeak.DkL2Text = "";
            this.bcPeak.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcPeak.DkL2Visible = true;
            this.bcPeak.DkL3Color = System.Drawing.SystemColors.ControlText;
            this.bcPeak.DkL3Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.bcPeak.DkL3Location = new System.Drawing.Point(160, 10);
            this.bcPeak.DkL3Size = new System.Drawing.Size(90, 50);
            this.bcPeak.DkL3Text = "";
            this.bcPeak.DkL3TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.bcPeak.DkL3Visible = true;
            this.bcPeak.DkL4Color = System.Drawing.SystemColors.ControlText;
            this.bcPeak.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.bcPeak.DkL4Location = new System.Drawing.Point(95, 40);
            this.bcPeak.DkL4Size = new System.Drawing.Size(100, 30);
            this.bcPeak.DkL4Text = "";
            this.bcPeak.DkL4TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.bcPeak.DkL4Visible = true;
            this.bcPeak.DkL5Color = System.Drawing.SystemColors.ControlText;
            this.bcPeak.DkL5Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcPeak.DkL5Location = new System.Drawing.Point(200, 40);
            this.bcPeak.DkL5Size = new System.Drawing.Size(160, 30);
            this.bcPeak.DkL5Text = "";
            this.bcPeak.DkL5TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.bcPeak.DkL5Visible = true;
            this.bcPeak.DkPB1Image = null;
            this.bcPeak.DkPB1Location = new System.Drawing.Point(4, 194);
            this.bcPeak.DkPB1Size = new System.Drawing.Size(518, 0);
            this.bcPeak.DkPB1Visible = false;
            this.bcPeak.DkPBGreyImage = null;
            this.bcPeak.DkPBGreyLocation = new System.Drawing.Point(4, 194);
            this.bcPeak.DkPBGreySize = new System.Drawing.Size(518, 0);
            this.bcPeak.DkPBGreyVisible = false;
            this.bcPeak.DKWindowID = DPI.View.E_DISPLAY_AREA.FUNCTION;
            this.bcPeak.Location = new System.Drawing.Point(4, 194);
            this.bcPeak.Name = "bcPeak";
            this.bcPeak.Size = new System.Drawing.Size(395, 74);
            this.bcPeak.TabIndex = 37;
            this.bcPeak.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.bcPeak_Click);
            // 
            // bcSmallStatusArea
            // 
            this.bcSmallStatusArea.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.bcSmallStatusArea.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.SMALL_STATUS_AREA;
            this.bcSmallStatusArea.DkIconImage = null;
            this.bcSmallStatusArea.DkIconVisible = true;
            this.bcSmallStatusArea.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcSmallStatusArea.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcSmallStatusArea.DkL1Location = new System.Drawing.Point(7, 12);
            this.bcSmallStatusArea.DkL1Size = new System.Drawing.Size(114, 39);
            this.bcSmallStatusArea.DkL1Text = "";
            this.bcSmallStatusArea.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcSmallStatusArea.DkL1Visible = true;
            this.bcSmallStatusArea.DkL2Color = System.Drawing.SystemColors.ControlText;
            this.bcSmallStatusArea.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcSmallStatusArea.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcSmallStatusArea.DkL2Size = new System.Drawing.Size(114, 39);
            this.bcSmallStatusArea.DkL2Text = "";
            this.bcSmallStatusArea.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcSmallStatusArea.DkL2Visible = true;
            this.bcSmallStatusArea.DkL3Color = System.Drawing.SystemColors.ControlText;
            this.bcSmallStatusArea.DkL3Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.bcSmallStatusArea.DkL3Location = new System.Drawing.Point(132, 74);
            this.bcSmallStatusArea.DkL3Size = new System.Drawing.Size(114, 39);
            this.bcSmallStatusArea.DkL3Text = "";
            this.bcSmallStatusArea.DkL3TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcSmallStatusArea.DkL3Visible = true;
            this.bcSmallStatusArea.DkL4Color = System.Drawing.SystemColors.ControlText;
            this.bcSmallStatusArea.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcSmallStatusArea.DkL4Location = new System.Drawing.Point(139, 35);
            this.bcSmallStatusArea.DkL4Size = new System.Drawing.Size(114, 39);
            this.bcSmallStatusArea.DkL4Text = "";
            this.bcSmallStatusArea.DkL4TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcSmallStatusArea.DkL4Visible = true;
            this.bcSmallStatusArea.DkPB1Image = null;
            this.bcSmallStatusArea.DkPB1Location = new System.Drawing.Point(213, 12);
            this.bcSmallStatusArea.DkPB1Size = new System.Drawing.Size(26, 26);
            this.bcSmallStatusArea.DkPB1Visible = true;
            this.bcSmallStatusArea.DkPBGreyImage = null;
            this.bcSmallStatusArea.DkPBGreyLocation = new System.Drawing.Point(213, 12);
            this.bcSmallStatusArea.DkPBGreySize = new System.Drawing.Size(26, 26);
            this.bcSmallStatusArea.DkPBGreyVisible = false;
            this.bcSmallStatusArea.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
            this.bcSmallStatusArea.Location = new System.Drawing.Point(81, 116);
            this.bcSmallStatusArea.Name = "bcSmallStatusArea";
            this.bcSmallStatusArea.Size = new System.Drawing.Size(318, 74);
            this.bcSmallStatusArea.TabIndex = 41;
            this.bcSmallStatusArea.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.DisplaySecondaryDisplaySetupMenu);
            // 
            // bcVentOrZero
            // 
            this.bcVentOrZero.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.bcVentOrZero.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.NUMERAL_WITH_ICON;
            this.bcVentOrZero.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcVentOrZero.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcVentOrZero.DkL1Location = new System.Drawing.Point(7, 12);
            this.bcVentOrZero.DkL1Size = new System.Drawing.Size(114, 39);
            this.bcVentOrZero.DkL1Text = "";
            this.bcVentOrZero.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcVentOrZero.DkL1Visible = false;
            this.bcVentOrZero.DkL2Color = System.Drawing.SystemColors.ControlText;
            this.bcVentOrZero.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcVentOrZero.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcVentOrZero.DkL2Size = new System.Drawing.Size(114, 39);
            this.bcVentOrZero.DkL2Text = "";
            this.bcVentOrZero.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcVentOrZero.DkL2Visible = false;
            this.bcVentOrZero.DkL3Color = System.Drawing.SystemColors.ControlText;
            this.bcVentOrZero.DkL3Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcVentOrZero.DkL3Location = new System.Drawing.Point(132, 74);
            this.bcVentOrZero.DkL3Size = new System.Drawing.Size(114, 39);
            this.bcVentOrZero.DkL3Text = "";
            this.bcVentOrZero.DkL3TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcVentOrZero.DkL3Visible = true;
            this.bcVentOrZero.DkL4Color = System.Drawing.SystemColors.ControlText;
            this.bcVentOrZero.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcVentOrZero.DkL4Location = new System.Drawing.Point(139, 35);
            this.bcVentOrZero.DkL4Size = new System.Drawing.Size(114, 39);
            this.bcVentOrZero.DkL4Text = "";
            this.bcVentOrZero.DkL4TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcVentOrZero.DkL4Visible = true;
            this.bcVentOrZero.DkPB1Image = null;
            this.bcVentOrZero.DkPB1Location = new System.Drawing.Point(6, 6);
            this.bcVentOrZero.DkPB1Size = new System.Drawing.Size(62, 62);
            this.bcVentOrZero.DkPB1Visible = true;
            this.bcVentOrZero.DkPBGreyImage = null;
            this.bcVentOrZero.DkPBGreyLocation = new System.Drawing.Point(6, 6);
            this.bcVentOrZero.DkPBGreySize = new System.Drawing.Size(62, 62);
            this.bcVentOrZero.DkPBGreyVisible = false;
            this.bcVentOrZero.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
            this.bcVentOrZero.Location = new System.Drawing.Point(4, 116);
            this.bcVentOrZero.Name = "bcVentOrZero";
            this.bcVentOrZero.Size = new System.Drawing.Size(74, 74);
            this.bcVentOrZero.TabIndex = 42;
            this.bcVentOrZero.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.bcVentOrZero_ClickedItem);
            // 
            // bcZero
            // 
            this.bcZero.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.bcZero.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.STOP_RUN;
            this.bcZero.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcZero.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcZero.DkL1Location = new System.Drawing.Point(7, 12);
            this.bcZero.DkL1Size = new System.Drawing.Size(62, 30);
            this.bcZero.DkL1Text = "";
            this.bcZero.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcZero.DkL1Visible = true;
            this.bcZero.DkL2Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.bcZero.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcZero.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcZero.DkL2Size = new System.Drawing.Size(62, 30);
            this.bcZero.DkL2Text = "";
            this.bcZero.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcZero.DkL2Visible = true;
            this.bcZero.DkL3Color = System.Drawing.SystemColors.ControlText;
            this.bcZero.DkL3Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcZero.DkL3Location = new System.Drawing.Point(132, 74);
            this.bcZero.DkL3Size = new System.Drawing.Size(114, 39);
            this.bcZero.DkL3Text = "";
            this.bcZero.DkL3TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcZero.DkL3Visible = true;
            this.bcZero.DkL4Color = System.Drawing.SystemColors.ControlText;
            this.bcZero.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcZero.DkL4Location = new System.Drawing.Point(139, 35);
            this.bcZero.DkL4Size = new System.Drawing.Size(114, 39);
            this.bcZero.DkL4Text = "";
            this.bcZero.DkL4TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcZero.DkL4Visible = true;
            this.bcZero.DkPB1Image = null;
            this.bcZero.DkPB1Location = new System.Drawing.Point(5, 46);
            this.bcZero.DkPB1Size = new System.Drawing.Size(64, 64);
            this.bcZero.DkPB1Visible = true;
            this.bcZero.DkPBGreyImage = null;
            this.bcZero.DkPBGreyLocation = new System.Drawing.Point(5, 46);
            this.bcZero.DkPBGreySize = new System.Drawing.Size(64, 64);
            this.bcZero.DkPBGreyVisible = true;
            this.bcZero.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
            this.bcZero.Location = new System.Drawing.Point(403, 116);
            this.bcZero.Name = "bcZero";
            this.bcZero.Size = new System.Drawing.Size(74, 156);
            this.bcZero.TabIndex = 44;
            this.bcZero.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.bcZero_Click);
            // 
            // rangeBarControl1
            // 
            this.rangeBarControl1.BackColor = System.Drawing.Color.White;
            this.rangeBarControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rangeBarControl1.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
            this.rangeBarControl1.ILocation = 0;
            this.rangeBarControl1.Location = new System.Drawing.Point(52, 207);
            this.rangeBarControl1.MyBackColor = System.Drawing.Color.White;
            this.rangeBarControl1.MyFont = null;
            this.rangeBarControl1.MyForeColor = System.Drawing.Color.Black;
            this.rangeBarControl1.MySize = new System.Drawing.Size(302, 20);
            this.rangeBarControl1.MyStringAlignment = System.Drawing.StringAlignment.Near;
            format1.Alignment = System.Drawing.StringAlignment.Near;
            format1.LineAlignment = System.Drawing.StringAlignment.Near;
            this.rangeBarControl1.MyStringFormat = format1;
            this.rangeBarControl1.MyText = "";
            this.rangeBarControl1.MyTextRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.rangeBarControl1.Name = "rangeBarControl1";
            this.rangeBarControl1.Size = new System.Drawing.Size(302, 20);
            this.rangeBarControl1.TabIndex = 45;
            // 
            // Base2TaskView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(480, 272);
            this.Controls.Add(this.rangeBarControl1);
            this.Controls.Add(this.bcZero);
            this.Controls.Add(this.bcVentOrZero);
            this.Controls.Add(this.bcSmallStatusArea);
            this.Controls.Add(this.bcStatusArea);
            this.Controls.Add(this.bcPeak);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Base2TaskView";
            this.Controls.SetChildIndex(this.bcPeak, 0);
            this.Controls.SetChildIndex(this.bcMeasure, 0);
            this.Controls.SetChildIndex(this.processIconControl1, 0);
            this.Controls.SetChildIndex(this.bcStatusArea, 0);
            this.Controls.SetChildIndex(this.bcSmallStatusArea, 0);
            this.Controls.SetChildIndex(this.bcVentOrZero, 0);
            this.Controls.SetChildIndex(this.bcZero, 0);
            this.Controls.SetChildIndex(this.rangeBarControl1, 0);
            this.ResumeLayout(false);

        }

        #region Function Area Button

        /// <summary>
        /// Clear the selection on the Controls.Button.bcPeak
        /// </summary>
        public override void ClearFunctionAreaLabels()
        {
            // Empties all six bcPeak labels without touching their layout or visibility.
            // DisplayStatus also clears them before re-laying them out.
            bcPeak.DkL1Text = string.Empty;
            bcPeak.DkL2Text = string.Empty;
            bcPeak.DkL3Text = string.Empty;
            bcPeak.DkL4Text = string.Empty;
            bcPeak.DkL5Text = string.Empty;
            bcPeak.DkL6Text = string.Empty;
        }
        #endregion

        #region Status Area Button
        /// <summary>
        /// Clear the selection on the Controls.Button.bcStatusArea
        /// </summary>
        protected void ClearStatusAreaLabels()
        {
        }
        #endregion


        #region Data logging
        /// <summary>
        /// Creates the two logging buttons and the playback status label, adds them to the form,
        /// and leaves them hidden until SetupUiForLogging chooses which ones the logging mode
        /// needs.
        /// </summary>
        protected override void InitLoggingUI()
        {
            // The snapshot must be taken before CreateLoggingButtons or any logging mode changes
            // bcZero, so that RestoreUI puts back the designer values.
            bcZeroSz = this.bcZero.Size;
            bcZeroSzType = this.bcZero.DkButtonSize;
            bcLogFn1 = new bcBase();
            bcLogFn2 = new bcBase();
            lblStatus = new System.Windows.Forms.Label();

            // Positions come from bcZero, bcPeak and bcStatusArea as they stand after
            // InitializeComponent, so later moves of those controls do not move the logging
            // buttons.
            CreateLoggingButtons();

            this.Controls.Add(this.bcLogFn1);
            this.Controls.Add(this.bcLogFn2);
            this.Controls.Add(this.lblStatus);

            // Initially, hide the playback UI
            this.bcLogFn1.Visible = false;
            this.bcLogFn2.Visible = false;
            this.lblStatus.Visible = false;
            // The label keeps this font for every playback session. Its position, size and colours
            // are set each time playback starts.
            this.lblStatus.Font = new Font("Arial", 10.0F, FontStyle.Regular);
        }

        /// <summary>
        /// Builds one header line from three fixed main-reading titles, then the status-area and
        /// function-area titles. For example, TARE_VALUE with MAX_MIN gives "Range,Main reading,Not
        /// used,Title,Tare Value,,Min,Max,Average,". Each title carries its own trailing comma, so
        /// the pieces are joined with nothing between them.
        /// </summary>
        protected override String GetColumnTitles()
        {
            List<string> sColumns = new List<string>();

            // Time/date and reading index are added in DataLog and DataLogUSB
            //
            sColumns.Add("Range,");
            sColumns.Add("Main reading,");
            sColumns.Add("Not used,");
            // Status titles come before function titles, the same order in which GetDataForLogging
            // writes its field groups.
            sColumns.AddRange(GetStatusAreaTitles());
            sColumns.AddRange(GetFunctionAreaTitles());

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < sColumns.Count; i++)
            {
                sb.Append(sColumns[i]);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Chooses status-area column titles from the instrument's current status-area condition.
        /// The result depends on the condition at the moment the header is written, not when
        /// logging started.
        /// </summary>
        string[] GetStatusAreaTitles()
        {
            List<string> sColumns = new List<string>();

            E_STATUS_AREA EStatus = (E_STATUS_AREA)Program.MyInstrument.GetStatusAreaCondition();

            switch (EStatus)
            {
                case E_STATUS_AREA.TARE_VALUE:
                    sColumns.Add("Title,");
                    sColumns.Add("Tare Value,");
                    sColumns.Add(",");
                    break;
                // SECOND_RANGE and DISABLED share one set of three titles.
                case E_STATUS_AREA.SECOND_RANGE:
                case E_STATUS_AREA.DISABLED:
                    sColumns.Add("Range,");
                    sColumns.Add("Status Reading,");
                    sColumns.Add("Not used,");
                    break;
                case E_STATUS_AREA.RATE_OF_CHANGE:
                    sColumns.Add("Rate,");
                    sColumns.Add("Reading,");
                    sColumns.Add("Units,");
                    break;
                // POS_NEG_FS, BAROMETER and any condition not listed add no titles, so the header
                // then has no status columns.
                case E_STATUS_AREA.POS_NEG_FS:
                    break;
                case E_STATUS_AREA.BAROMETER:
                    break;
            }
            return sColumns.ToArray();
        }

        /// <summary>
        /// Chooses function-area column titles from the current function-area condition. The
        /// difference and sum modes give two columns, MAX_MIN gives three, THIRD_RANGE and DISABLED
        /// give four, and every other condition gives none.
        /// </summary>
        string[] GetFunctionAreaTitles()
        {
            List<string> sColumns = new List<string>();

            Instrument.E_FUNCTION_AREA EFunction = Program.MyInstrument.GetFunctionAreaCondition();
            switch (EFunction)
            {
                case Instrument.E_FUNCTION_AREA.MAX_MIN:
                    sColumns.Add("Min,");
                    sColumns.Add("Max,");
                    sColumns.Add("Average,");
                    break;
                case Instrument.E_FUNCTION_AREA.THIRD_RANGE:
                case Instrument.E_FUNCTION_AREA.DISABLED:
                    sColumns.Add("Range,");
                    sColumns.Add("Functional Reading,");
                    sColumns.Add("Not used,");
                    sColumns.Add(",");
                    break;
                case Instrument.E_FUNCTION_AREA.P1_P2:
                    sColumns.Add("P1-P2,");
                    sColumns.Add(",");
                    break;
                case Instrument.E_FUNCTION_AREA.P2_P1:
                    sColumns.Add("P2-P1,");
                    sColumns.Add(",");
                    break;
                case Instrument.E_FUNCTION_AREA.P1_P2_SUM:
                    sColumns.Add("P1+P2,");
                    sColumns.Add(",");
                    break;
                default:
                    break;
            }
            return sColumns.ToArray();
        }

        /// <summary>
        /// Returns three strings, one each for the main reading, the status area and the function
        /// area. Each field is wrapped in double quotes and followed by a comma, so fields
        /// {"1.000","bar"} become "\"1.000\",\"bar\",". PutDataForPlayback reads these groups back
        /// in the same order, after a leading index/date/time line.
        /// </summary>
        protected override String[] GetDataForLogging()
        {
            StringBuilder sb = new StringBuilder(128);
            List<String> sLog = new List<String>();
            String[] sFields;

            sFields = bcMeasure.GetDataForLog();
            for (int i = 0; i < sFields.Length; i++)
            {
                sb.Append("\"" + sFields[i] + "\",");
            }
            sLog.Add(sb.ToString());
            // Setting Length to zero empties the builder so it can be reused for the next group.
            sb.Length = 0;

            // The first three status values are written into the main-reading array, so the status
            // group has as many fields as the main group, and any further slots keep the
            // main-reading values. Both arrays need at least three entries.
            String[] sStatusFields = this.bcStatusArea.GetDataForLog();
            sFields[0] = sStatusFields[0];
            sFields[1] = sStatusFields[1];
            sFields[2] = sStatusFields[2];
            for (int i = 0; i < sFields.Length; i++)
            {
                sb.Append("\"" + sFields[i] + "\",");
            }
            sLog.Add(sb.ToString());
            sb.Length = 0;


            sFields = this.bcPeak.GetDataForLog();
            // For MAX_MIN, only entries from index 3 onward of bcPeak's data are logged.
            if (Program.MyInstrument.GetFunctionAreaCondition() == E_FUNCTION_AREA.MAX_MIN)
            {
                for (int i = 3; i < sFields.Length; i++)
                {
                    sb.Append("\"" + sFields[i] + "\",");
                }
            }
            else if (Program.MyInstrument.GetFunctionAreaCondition() == E_FUNCTION_AREA.P1_P2 ||
                Program.MyInstrument.GetFunctionAreaCondition() == E_FUNCTION_AREA.P2_P1 ||
                Program.MyInstrument.GetFunctionAreaCondition() == E_FUNCTION_AREA.P1_P2_SUM)
            {
                for (int i = 1; i < 2; i++)
                {
                    sb.Append("\"" + sFields[i] + "\",");
                }
            }
            else
            {
                // Every other condition logs all of bcPeak's fields.
                for (int i = 0; i < sFields.Length; i++)
                {
                    sb.Append("\"" + sFields[i] + "\",");
                }
            }
            sLog.Add(sb.ToString());
            return sLog.ToArray();
        }

        /// <summary>
        /// Expects strArr[0] to be the index/date/time line, followed by the main, status and
        /// function groups in the order GetDataForLogging wrote them. If any step throws, for
        /// example on a short array, the exception is caught and the controls not yet reached keep
        /// their previous values.
        /// </summary>
        protected override void PutDataForPlayback(string[] strArr)
        {
            int Field = 0;

            try
            {
                // Field++ moves through the array in order, so swapping these calls would feed
                // each control another control's data.
                UpdatePlaybackStatus(strArr[Field++]);
                bcMeasure.SetDataFromLog(ExtractFields(strArr[Field++]));
                bcStatusArea.SetDataFromLog(ExtractFields(strArr[Field++]));
                bcPeak.SetDataFromLog(ExtractFields(strArr[Field++]));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Turns an "index,date,time" line into the three-line playback text shown in lblStatus. A
        /// parse failure leaves the previous text in place.
        /// </summary>
        private void UpdatePlaybackStatus(string line)
        {
            string msgStatus;
            DateTime dateTime;
            DateTime timeOfDay;
            string[] strArr;
            int Field;
            StringBuilder msgBuilder;

            strArr = line.Split(new char[] { ',' });
            Field = 0;

            try
            {
                // The stored index counts from zero; the display adds 1.
                int readingIndex = (Instrument.DInstrument.ToInt32(strArr[Field++]));
                dateTime = DateTime.Parse(strArr[Field++]);
                timeOfDay = DateTime.Parse(strArr[Field++]);

                // For example, readingIndex 0 with 50 playback readings gives "1", the ID_OF text,
                // then "50".
                msgStatus = string.Format("{0:D} " + Program.mMainView.mGeneral.TEXT("ID_OF") + " {1:D}", (readingIndex + 1), Program.mMainView.mDataLogging.GetNumPlayBackreadings());

                msgBuilder = new StringBuilder();
                // The leading newline and the blank lines spread the count, date and time down the
                // tall label.
                msgBuilder.Append('\n');                        // SPR1269
                msgBuilder.Append(msgStatus);
                msgBuilder.Append('\n');                        // SPR1269
                msgBuilder.Append('\n');
                // The date is re-rendered in the region's order from GetDateFormat, whatever order
                // it was stored in. The time always uses 24-hour format.
                msgBuilder.Append(dateTime.ToString(GetDateFormat()));
                msgBuilder.Append('\n');                        // SPR1269
                msgBuilder.Append('\n');
                msgBuilder.Append(timeOfDay.ToString("HH:mm:ss"));
                lblStatus.Text = msgBuilder.ToString();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Get the data time format ie dd/mm/yy or mm/dd/yy
        /// Implemented is SPR1269 (02/Jul/12)
        /// </summary>
        /// <returns>Returns the data time format</returns>
        public string GetDateFormat()
        {
            // Only the North America area of use gets month-first order; every other area,
            // including unlisted values, gets day-first order.
            Instrument.E_AREA_OF_USE Area = Program.MyInstrument.GetAreaOfUse();
            bool bNorthAmerica = (Area == E_AREA_OF_USE.AREA_NORTH_AMERICA);
            string sDateTimeFormat;

            if (bNorthAmerica)
            {
                sDateTimeFormat = "MM/dd/yy";
            }
            else
            {
                sDateTimeFormat = "dd/MM/yy";
            }
            return sDateTimeFormat;
        }

        /// <summary>
        /// split a string & remove the double quotes (")
        /// </summary>
        /// <param name="line">string commma seperated values</param>
        /// <returns>returns string array</returns>
        private string[] ExtractFields(string line)
        {
            // Splits on commas and trims double quotes from both ends of each piece. For example,
            // "\"1.00\",\"bar\"," gives {"1.00", "bar", ""}: the trailing comma that
            // GetDataForLogging writes leaves an empty last element.
            List<String> sList = new List<String>();

            sList.AddRange(line.Split(new char[] { ',' }));

            for (int i = 0; i < sList.Count; i++)
            {
                sList[i] = sList[i].Trim(new char[] { '\"' });
            }
            return sList.ToArray();
        }

        /// <summary>
        /// During playback this button steps forward. In manual event logging it stores one
        /// reading. In any other mode the click does nothing.
        /// </summary>
        private void bcLogFn1_Click(object sender, EventArgs e)
        {
            if (Program.mMainView.mDataLogging.PlaybackInProgress())
            {
                // Playback forward
                Program.mMainView.mDataLogging.StepPlayback(false);
            }
            else if (Program.mMainView.mDataLogging.m_LogMode == DPI.DataLog.E_DATALOG_MODE.EVENT &&
                Program.mMainView.mDataLogging.m_Trigger == DPI.DataLog.E_DATALOG_TRIGGER.MANUAL)
            {
                Program.mMainView.mDataLogging.ManualLog();
            }
        }


        /// <summary>
        /// Steps playback backwards and does nothing outside playback, because outside playback
        /// SetupUiForLogging keeps this button hidden or disabled.
        /// </summary>
        private void bcLogFn2_Click(object sender, EventArgs e)
        {
            if (Program.mMainView.mDataLogging.PlaybackInProgress())
            {
                // Playback back
                Program.mMainView.mDataLogging.StepPlayback(true);
            }
        }


        /// <summary>
        /// Returns the logging layout to normal: restores bcZero's designer size, size type and
        /// saved visibility, then disables and hides both logging buttons and the playback label.
        /// </summary>
        protected override void RestoreUI()
        {
            ResizeZeroButton(false);

            this.bcLogFn1.SetEnable(false);
            this.bcLogFn2.SetEnable(false);
            this.bcLogFn1.Visible = false;
            this.bcLogFn2.Visible = false;
            this.lblStatus.Visible = false;

        }

        /// <summary>
        /// Shows the logging controls for one of two modes. Playback shows both step buttons and
        /// the status label and hides bcZero. Manual event logging shrinks bcZero and shows only
        /// the store button. In any other mode, only the zero-button visibility is recorded.
        /// </summary>
        protected override void SetupUiForLogging()
        {
            // Saved first so that RestoreUI can bring back the zero button's visibility from
            // before logging, whichever branch runs below.
            this.bZeroVisState = this.bcZero.Visible;

            if (Program.mMainView.mDataLogging.PlaybackInProgress())
            {
                this.bcLogFn1.DkPB1Image = DPI.View.DMainView.mLoadImages.GetPlaybackFwd();    // LogForward;
                this.bcLogFn2.DkPB1Image = DMainView.mLoadImages.GetPlaybackBack();// LogBack;
                this.bcLogFn1.SetEnable(true);
                this.bcLogFn2.SetEnable(true);
                this.bcLogFn1.Visible = true;
                this.bcLogFn2.Visible = true;
                // bcLogFn2 sits at bcStatusArea.Top (y=116), exactly where bcZero starts, so the
                // zero button has to be hidden during playback.
                HideZeroButton(true);
                lblStatus.BackColor = this.BackColor;
                lblStatus.TextAlign = ContentAlignment.TopCenter;
                // The label takes the zero column's left edge and width and the vertical extent of
                // the process icon, then is moved to the front so no other control covers it.
                lblStatus.Location = new Point(this.bcZero.Left, this.processIconControl1.Top);
                lblStatus.Size = new Size(this.bcZero.Width, this.processIconControl1.Height);
                lblStatus.Visible = true;
                this.Controls.SetChildIndex(this.lblStatus, 0);
            }
            else if (Program.mMainView.mDataLogging.m_LogMode == DPI.DataLog.E_DATALOG_MODE.EVENT &&
                Program.mMainView.mDataLogging.m_Trigger == DPI.DataLog.E_DATALOG_TRIGGER.MANUAL)
            {
                // Shrinking bcZero from 74x156 to 74x74 at y=116 makes it end at y=190, which
                // frees the slot at bcPeak.Top (y=194) where bcLogFn1 was placed.
                ResizeZeroButton(true);
                this.bcLogFn1.DkPB1Image = DMainView.mLoadImages.GetStoreReading();
                this.bcLogFn1.SetEnable(true);
                this.bcLogFn2.SetEnable(false);
                this.bcLogFn1.Visible = true;
                this.bcLogFn2.Visible = false;
            }

        }
        /// <summary>
        /// true sets the compact logging size. false restores the designer size, size type and
        /// saved visibility, which is how RestoreUI also undoes HideZeroButton.
        /// </summary>
        private void ResizeZeroButton(bool bStarting)
        {
            if (bStarting)
            {
                this.bcZero.Size = new Size(74, 74);
                this.bcZero.DkButtonSize = bcBase.E_BUTTON_SIZE.NUMERAL_WITH_ICON;
            }
            else
            {
                this.bcZero.Size = this.bcZeroSz;
                this.bcZero.DkButtonSize = this.bcZeroSzType;
                this.bcZero.Visible = this.bZeroVisState;
            }
        }
        /// <summary>
        /// true stores the current visibility and hides the button; false puts the stored
        /// visibility back.
        /// </summary>
        private void HideZeroButton(bool bStarting)
        {
            if (bStarting)
            {
                bZeroVisState = bcZero.Visible;
                bcZero.Visible = false;
            }
            else
            {
                bcZero.Visible = bZeroVisState;
            }
        }

        /// <summary>
        /// Both buttons are 74x74, share the zero column, and have their icon at (5,46). Their
        /// images are set later by SetupUiForLogging according to the logging mode.
        /// </summary>
        private void CreateLoggingButtons()
        {
            // bcLogFn1 takes the function-area row (y=194) and bcLogFn2 the status-area row
            // (y=116), both at the zero button's left edge.
            Point pLogFn1 = new Point(bcZero.Left, this.bcPeak.Top);
            Point pLogFn2 = new Point(bcZero.Left, this.bcStatusArea.Top);

            //
            // bcLogFn1
            //
            this.bcLogFn1.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
            this.bcLogFn1.DkL1Color = SystemColors.ControlText;
            this.bcLogFn1.DkPB1Location = new Point(5, 46);
            this.bcLogFn1.DkPB1Size = new Size(64, 64);
            this.bcLogFn1.DkPB1Visible = true;
            this.bcLogFn1.DkPBGreyImage = null;
            this.bcLogFn1.DkPBGreyLocation = new Point(5, 46);
            this.bcLogFn1.DkPBGreySize = new Size(64, 64);
            this.bcLogFn1.DkPBGreyVisible = true;
            this.bcLogFn1.DKWindowID = E_DISPLAY_AREA.NULL;
            this.bcLogFn1.Location = pLogFn1;
            this.bcLogFn1.Name = "bcLogFn1";
            this.bcLogFn1.Size = new Size(74, 74);
            this.bcLogFn1.TabIndex = 44;
            this.bcLogFn1.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.bcLogFn1_Click);
            this.bcLogFn1.DkButtonSize = bcBase.E_BUTTON_SIZE.NUMERAL_WITH_ICON;
            // 
            // bcLogFn2
            // 
            this.bcLogFn2.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
            this.bcLogFn2.DkL1Color = SystemColors.ControlText;
            this.bcLogFn2.DkPB1Location = new Point(5, 46);
            this.bcLogFn2.DkPB1Size = new Size(64, 64);
            this.bcLogFn2.DkPB1Visible = true;
            this.bcLogFn2.DkPBGreyImage = null;
            this.bcLogFn2.DkPBGreyLocation = new Point(5, 46);
            this.bcLogFn2.DkPBGreySize = new Size(64, 64);
            this.bcLogFn2.DkPBGreyVisible = true;
            this.bcLogFn2.DKWindowID = E_DISPLAY_AREA.NULL;
            this.bcLogFn2.Location = pLogFn2;
            this.bcLogFn2.Name = "bcLogFn2";
            this.bcLogFn2.Size = new Size(74, 74);
            this.bcLogFn2.TabIndex = 44;
            this.bcLogFn2.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.bcLogFn2_Click);
            this.bcLogFn2.DkButtonSize = bcBase.E_BUTTON_SIZE.NUMERAL_WITH_ICON;
        }
        #endregion

        /// <summary>
        /// Writes the function-area title into bcPeak labels for the given condition. Third-range
        /// modes build a range description, difference and sum modes show an operator label or a
        /// no-range text, and MAX_MIN and other conditions leave the titles that DisplayStatus
        /// wrote.
        /// </summary>
        public override void SetFunctionAreaTitle(Instrument.E_FUNCTION_AREA Display)
        {
            // Stays true only while none of the barometer branches below has written the title, so
            // the generic connected-sensor branch does not overwrite their text.
            bool bRange = true;

            switch (Display)
            {
                case E_FUNCTION_AREA.THIRD_RANGE:
                case E_FUNCTION_AREA.THIRD_RANGE_P1_P3:
                case E_FUNCTION_AREA.THIRD_RANGE_P2_P3:
                case E_FUNCTION_AREA.THIRD_RANGE_P1_P3_SUM:                                             // SPR465
                case E_FUNCTION_AREA.THIRD_RANGE_P2_P3_SUM:
                    {
                        string sRangeAlias;
                        // The third-range title describes the function range, not the main range.
                        sRangeAlias = Program.MyInstrument.GetRangeAlias(Program.MyInstrument.GetFunctionRange());
                        bcMeasure.MyForeColor = Instrument.DInstrument.COLOR_MEASURE;
                        // Starts with FUNCTION units. Sub-function modes switch to MAIN or STATUS
                        // below, based on FunctionAreaDisplay, the value DisplayStatus last
                        // stored, not on the Display argument.
                        E_DISPLAY_AREA a = E_DISPLAY_AREA.FUNCTION;

                        //SPR2236 - if we are displaying Sub Task/PPeq P1-P3, or P2-P3, we to check the correct
                        //          E_DISPLAY_AREA units are used
                        if (FunctionAreaDisplay == E_FUNCTION_AREA.THIRD_RANGE_P1_P3 ||
                            FunctionAreaDisplay == E_FUNCTION_AREA.THIRD_RANGE_P1_P3_SUM)
                            a = E_DISPLAY_AREA.MAIN;
                        else if (FunctionAreaDisplay == E_FUNCTION_AREA.THIRD_RANGE_P2_P3 ||
                            FunctionAreaDisplay == E_FUNCTION_AREA.THIRD_RANGE_P2_P3_SUM)
                            a = E_DISPLAY_AREA.STATUS;

                        // Units and the positive full-scale text both use the same display area,
                        // so they stay consistent with the values DoPressureReadingUpdate writes.
                        String units = Program.MyInstrument.mPressureUnits.GetBaseUnitsString(a);
                        String fs = Program.MyInstrument.GetSensorCurrentUnitsPosFS(Program.MyInstrument.GetFunctionRange(), a).ToString(Program.MyInstrument.FormatSpec(a));

                        // SPR550: Fix string contents, positions & don't display FS for absolute & gauge ***************************
                        if (Program.mMainView.mRange[(int)Program.MyInstrument.GetFunctionRange()].GetSensorType() == E_SENSOR_TYPE.BAROMETER)           // SPR#6 ***************************
                        {
                            // A plain barometer shows its barometer index string instead of the
                            // full-scale value.
                            bcPeak.DkL1Text = sRangeAlias + " " + (string)DView.CurrentLanguageTable["ID_BAROMETER"] + " (" +                      // SPR1265
                                Program.mMainView.mRange[(int)Program.MyInstrument.GetFunctionRange()].GetBarometerIndexString() + ") " + units;          // SPR1886
                            bRange = false;
                        }

                        if (Program.mMainView.mRange[(int)Program.MyInstrument.GetFunctionRange()].GetSensorType() == E_SENSOR_TYPE.BAROMETER1300)        // SPR#6 ***************************
                        {
                            int iIndex = 0;                                                                                                             // SPR1886
                            // Index 1 is passed to GetSensorTypeString only when all four
                            // interface getters return 1; otherwise index 0 is used. The same
                            // check repeats in each branch.
                            if (Program.MyInstrument.GetIEEE488PseudoHashTag() == 1 && Program.MyInstrument.GetRS232PseudoHashTag() == 1 && Program.MyInstrument.GetEthernetPseudoHashTag() == 1 && Program.MyInstrument.GetUSBPseudoHashTag() == 1) { iIndex = 1; };      // SPR1886

                            bcPeak.DkL1Text = sRangeAlias + " " + fs + " " + units + " " + Program.mMainView.mRange[(int)Program.MyInstrument.GetFunctionRange()].GetSensorTypeString(iIndex);           // SPR1886
                            bRange = false;
                        }

                        if (Program.mMainView.mRange[(int)Program.MyInstrument.GetFunctionRange()].GetSensorType() == E_SENSOR_TYPE.BAROMETER2600)        // SPR#6 ***************************
                        {
                            int iIndex = 0;                                                                                                             // SPR1886
                            if (Program.MyInstrument.GetIEEE488PseudoHashTag() == 1 && Program.MyInstrument.GetRS232PseudoHashTag() == 1 && Program.MyInstrument.GetEthernetPseudoHashTag() == 1 && Program.MyInstrument.GetUSBPseudoHashTag() == 1) { iIndex = 1; };      // SPR1886

                            bcPeak.DkL1Text = sRangeAlias + " " + fs + " " + units + " " + Program.mMainView.mRange[(int)Program.MyInstrument.GetFunctionRange()].GetSensorTypeString(iIndex);       // SPR1886
                            bRange = false;
                        }
                        else if (Program.mMainView.mRange[(int)Program.MyInstrument.GetFunctionRange()].GetSensorConnected())                           // SPR#6 ***************************
                        {
                            // Reached for a connected non-barometer sensor, and for BAROMETER1300,
                            // which does not match the condition above; bRange is then false, so
                            // the text set for it is kept.
                            if (bRange)
                            {
                                int iIndex = 0;                                                                                                         // SPR1886
                                if (Program.MyInstrument.GetIEEE488PseudoHashTag() == 1 && Program.MyInstrument.GetRS232PseudoHashTag() == 1 && Program.MyInstrument.GetEthernetPseudoHashTag() == 1 && Program.MyInstrument.GetUSBPseudoHashTag() == 1) { iIndex = 1; };  // SPR1886

                                bcPeak.DkL1Text = sRangeAlias + " " + fs + " " + units + " " + Program.mMainView.mRange[(int)Program.MyInstrument.GetFunctionRange()].GetSensorTypeString(iIndex);         // SPR1886
                            }
                        }
                        // *****************************************************************************************************
                        if (Display == E_FUNCTION_AREA.THIRD_RANGE_P1_P3)
                            bcPeak.DkL3Text = (string)DView.CurrentLanguageTable["ID_P1_MINUS_P3"];
                        // The sub-function label goes into L3, which DisplayStatus places in the
                        // right-hand column for these modes.
                        if (Display == E_FUNCTION_AREA.THIRD_RANGE_P2_P3)
                            bcPeak.DkL3Text = (string)DView.CurrentLanguageTable["ID_P2_MINUS_P3"];
                        if (Display == E_FUNCTION_AREA.THIRD_RANGE_P1_P3_SUM)                               // SPR465
                            bcPeak.DkL3Text = (string)DView.CurrentLanguageTable["ID_P1_SUM_P3"];               // SPR465
                        if (Display == E_FUNCTION_AREA.THIRD_RANGE_P2_P3_SUM)                               // SPR465
                            bcPeak.DkL3Text = (string)DView.CurrentLanguageTable["ID_P2_SUM_P3"];               // SPR465
                        break;
                    }
                case E_FUNCTION_AREA.P1_P2:
                    {
                        // The operator label is shown only when both the main and status range
                        // sensors are connected and the status area shows the second range;
                        // otherwise the no-range text appears. The same rule holds for the P2_P1
                        // and sum cases below.
                        bool isOper1SensorConnected = (Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()].GetSensorConnected());
                        bool isOper2SensorConnected = (Program.mMainView.mRange[(int)Program.MyInstrument.GetStatusRange()].GetSensorConnected());
                        bool isP1P2CalSelected = (Program.MyInstrument.GetStatusAreaCondition() == (uint)E_STATUS_AREA.SECOND_RANGE);
                        if (isOper1SensorConnected && isOper2SensorConnected && isP1P2CalSelected)
                        {
                            bcPeak.DkL1Text = (string)DView.CurrentLanguageTable["ID_P1_MINUS_P2"];
                        }
                        else
                        {
                            bcPeak.DkL1Text = (string)DView.CurrentLanguageTable["ID_NO_RANGE"];
                        }
                        break;
                    }
                case E_FUNCTION_AREA.P2_P1:
                    {
                        bool isOper1SensorConnected = (Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()].GetSensorConnected());
                        bool isOper2SensorConnected = (Program.mMainView.mRange[(int)Program.MyInstrument.GetStatusRange()].GetSensorConnected());
                        bool isP1P2CalSelected = (Program.MyInstrument.GetStatusAreaCondition() == (uint)E_STATUS_AREA.SECOND_RANGE);
                        if (isOper1SensorConnected && isOper2SensorConnected && isP1P2CalSelected)
                        {
                            bcPeak.DkL1Text = (string)DView.CurrentLanguageTable["ID_P2_MINUS_P1"];
                        }
                        else
                        {
                            bcPeak.DkL1Text = (string)DView.CurrentLanguageTable["ID_NO_RANGE"];
                        }
                        break;
                    }
                case E_FUNCTION_AREA.P1_P2_SUM:
                    {
                        bool isOper1SensorConnected = (Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()].GetSensorConnected());
                        bool isOper2SensorConnected = (Program.mMainView.mRange[(int)Program.MyInstrument.GetStatusRange()].GetSensorConnected());
                        bool isP1P2CalSelected = (Program.MyInstrument.GetStatusAreaCondition() == (uint)E_STATUS_AREA.SECOND_RANGE);
                        if (isOper1SensorConnected && isOper2SensorConnected && isP1P2CalSelected)
                        {
                            bcPeak.DkL1Text = (string)DView.CurrentLanguageTable["ID_P1_SUM_P2"];
                        }
                        else
                        {
                            bcPeak.DkL1Text = (string)DView.CurrentLanguageTable["ID_NO_RANGE"];
                        }
                        break;
                    }
                case E_FUNCTION_AREA.MAX_MIN:
                    break;
                default:
                    break;


            }
        }



        /// <summary>
        /// Stores the condition in FunctionAreaDisplay, clears bcPeak's labels, and lays them out
        /// for max/min, the third-range sub-functions, or a single title-and-value pair. The range
        /// bar is hidden in every case.
        /// </summary>
        public override void DisplayStatus(Instrument.E_FUNCTION_AREA Display)
        {
            FunctionAreaDisplay = Display;

            bcPeak.DkL1Text = "";
            bcPeak.DkL2Text = "";
            bcPeak.DkL3Text = "";
            bcPeak.DkL4Text = "";
            bcPeak.DkL5Text = "";
            bcPeak.DkL6Text = "";
            rangeBarControl1.Visible = false;
            if (Display == E_FUNCTION_AREA.MAX_MIN)
            {
                // Max/min grid: header row at y=10 and value row at y=36, columns at x=10, 142 and
                // 280, each label 110x25. The columns span 10–120, 142–252 and 280–390, inside
                // bcPeak's 395 width.
                int min_max_Min = 10; int min_max_Max = 36; int min_max_Column1 = 10; int min_max_Column3 = 142; int min_max_Column2 = 280; int min_max_Yt = TARGET_MAX; int min_max_Xt = 110;

                rangeBarControl1.Visible = false;

                bcPeak.DkL4Visible = true;
                bcPeak.DkL5Visible = true;
                bcPeak.DkL6Visible = true;

                bcPeak.DkL1Size = new Size(min_max_Xt, min_max_Yt);
                bcPeak.DkL1Font = new Font("Arial Unicode MS", 14F, FontStyle.Regular);
                bcPeak.DkL1Location = new Point(min_max_Column1, min_max_Min);
                bcPeak.DkL1TextAlign = ContentAlignment.TopCenter;

                bcPeak.DkL2Visible = true;
                bcPeak.DkL2Size = new Size(min_max_Xt, min_max_Yt);
                bcPeak.DkL2Font = new Font("Arial Unicode MS", 14F, FontStyle.Regular);
                bcPeak.DkL2Location = new Point(min_max_Column2, min_max_Min);
                bcPeak.DkL2TextAlign = ContentAlignment.TopCenter;

                bcPeak.DkL3Font = new Font("Arial Unicode MS", 14F, FontStyle.Regular);
                bcPeak.DkL3Location = new Point(min_max_Column3, min_max_Min);
                bcPeak.DkL3Size = new Size(min_max_Xt, min_max_Yt);
                bcPeak.DkL3TextAlign = ContentAlignment.TopCenter;

                bcPeak.DkL4Font = new Font("Arial Unicode MS", 14F, FontStyle.Regular);
                bcPeak.DkL4Location = new Point(min_max_Column1, min_max_Max);
                bcPeak.DkL4Size = new Size(min_max_Xt, min_max_Yt);
                bcPeak.DkL4TextAlign = ContentAlignment.TopCenter;

                bcPeak.DkL5Font = new Font("Arial Unicode MS", 14F, FontStyle.Regular);
                bcPeak.DkL5Location = new Point(min_max_Column2, min_max_Max);
                bcPeak.DkL5Size = new Size(min_max_Xt, min_max_Yt);
                bcPeak.DkL5TextAlign = ContentAlignment.TopCenter;

                bcPeak.DkL6Font = new Font("Arial Unicode MS", 14F, FontStyle.Regular);
                bcPeak.DkL6Location = new Point(min_max_Column3, min_max_Max);
                bcPeak.DkL6Size = new Size(min_max_Xt, min_max_Yt);
                bcPeak.DkL6TextAlign = ContentAlignment.TopCenter;

                // Min is on the left, Avg in the middle and Max on the right. The value labels
                // below are L4 under Min, L6 under Avg and L5 under Max, which is why
                // GetFunctionReading returns L4, L6, L5 as min, average, max.
                bcPeak.DkL2Text = (string)DView.CurrentLanguageTable["ID_MAX"];
                bcPeak.DkL1Text = (string)DView.CurrentLanguageTable["ID_MIN"];
                bcPeak.DkL3Text = (string)DView.CurrentLanguageTable["ID_AVG"];
            }
            else
            {
                rangeBarControl1.Visible = false;
                bcPeak.DkL1Font = new Font("Arial Unicode MS", 14F, FontStyle.Regular);
                bcPeak.DkL1TextAlign = ContentAlignment.TopCenter;
                bcPeak.DkL1Visible = true;
                bcPeak.DkL2Color = SystemColors.ControlText;
                bcPeak.DkL2Font = new Font("Arial Unicode MS", 14F, FontStyle.Regular);

                // Sub-function modes use two columns: the title and value on the left at x=30, and
                // the operator label (L3) with its value (L4) on the right at x=240.
                if (Display == E_FUNCTION_AREA.THIRD_RANGE_P1_P3 ||                                 // SPR465 start
                    Display == E_FUNCTION_AREA.THIRD_RANGE_P2_P3 ||
                    Display == E_FUNCTION_AREA.THIRD_RANGE_P1_P3_SUM ||
                    Display == E_FUNCTION_AREA.THIRD_RANGE_P2_P3_SUM)
                {
                    bcPeak.DkL1Location = new Point(30, 7);
                    bcPeak.DkL1Size = new Size(164, 33);
                    bcPeak.DkL1TextAlign = ContentAlignment.TopLeft;

                    bcPeak.DkL2Location = new Point(30, 34);
                    bcPeak.DkL2Size = new Size(164, 30);
                    bcPeak.DkL2TextAlign = ContentAlignment.TopLeft;

                    bcPeak.DkL3Font = new Font("Arial Unicode MS", 14F, FontStyle.Regular);
                    bcPeak.DkL3Location = new Point(240, 7);
                    bcPeak.DkL3Size = new Size(110, TARGET_MAX);
                    bcPeak.DkL3TextAlign = ContentAlignment.TopLeft;
                    bcPeak.DkL3Visible = true;

                    bcPeak.DkL4Font = new Font("Arial Unicode MS", 14F, FontStyle.Regular);
                    bcPeak.DkL4Location = new Point(240, 34);
                    bcPeak.DkL4Size = new Size(110, 30);
                    bcPeak.DkL4TextAlign = ContentAlignment.TopLeft;
                    bcPeak.DkL4Visible = true;
                }                                                                                   // SPR465 end
                    else
                {
                    // All other conditions centre one title line and one value line across the
                    // full 384 width and hide L3 and L4.
                    bcPeak.DkL1Location = new Point(7, 7);
                    bcPeak.DkL1Size = new Size(384, 34);
                    bcPeak.DkL1TextAlign = ContentAlignment.TopCenter;

                    bcPeak.DkL2Location = new Point(7, 34);
                    bcPeak.DkL2Size = new Size(384, 30);
                    bcPeak.DkL2TextAlign = ContentAlignment.TopCenter;
                    bcPeak.DkL3Visible = false;
                    bcPeak.DkL4Visible = false;
                }

                bcPeak.DkL2Visible = true;
                bcPeak.DkL1Visible = true;
                bcPeak.DkL5Visible = false;
                bcPeak.DkL6Visible = false;
            }

            // Only plain THIRD_RANGE keeps L2's colour always shown; this value is reset on every
            // call.
            bcPeak.DkL2AlwaysShowColour = (Display == E_FUNCTION_AREA.THIRD_RANGE ? true : false);

            // DISABLED hides the value line and shows the no-range text as the title, overriding
            // the layout chosen above.
            if (Display == E_FUNCTION_AREA.DISABLED)
            {
                bcPeak.DkL2Visible = false;
                bcPeak.DkL1Text = Program.mMainView.mGeneral.TEXT("ID_NO_RANGE");
            }
        }


        /// <summary>
        /// Display status area setup menu
        /// </summary>
        /// <param name="sender">calling object</param>
        /// <param name="e">event arguements</param>
        protected virtual void DisplaySecondaryDisplaySetupMenu(object sender, EventArgs e)
        {
            // Runs only when CheckMenuAllowed allows it. The clicked button's DKWindowID becomes
            // the menu context, so bcStatusArea gives STATUS and bcSmallStatusArea gives NULL.
            if (CheckMenuAllowed())
            {
                {
                    bcBase Status_Button_Clicked = (bcBase)sender;

                    Program.mMainView.mMenu.SetContext(Status_Button_Clicked.DKWindowID);
                    E_STATUS_AREA eStatusAreaCondition = (E_STATUS_AREA)Program.MyInstrument.GetStatusAreaCondition();

                    // The status-range menu item is switched on or off only in the BASIC task.
                    // Other tasks keep whatever availability it already had.
                    if (Program.MyInstrument.GetTask() == E_INSTRUMENT_TASK.BASIC)
                    {
                        if (eStatusAreaCondition == E_STATUS_AREA.SECOND_RANGE)
                            Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.STATUS_RANGE, true);
                        else
                            Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.STATUS_RANGE, false);
                    }

                    // The menu is set up after the context and item availability so that both take
                    // effect in the menu shown.
                    Program.mMainView.mMenu.SetUpMenu(Program.mMainView.mMenu.mSTATUS_AREA_SETUP);
                    Program.mMainView.mMenu.Show();
                }
            }
        }


        /// <summary>
        /// Display nyumeric parameter entry screen
        /// </summary>
        /// <param name="sender">calling object</param>
        /// <param name="e">event arguements</param> 
        protected virtual void DisplayParameterEntry(object sender, EventArgs e)
        {
            // to be used to interface with field bus modules parameter 
        }

        /// <summary>
        /// MAIN updates the max/min tracking; FUNCTION converts and shows the tertiary reading in
        /// bcPeak. STATUS, NULL and other areas do nothing here.
        /// </summary>
        public override void DoPressureReadingUpdate(DPI.View.E_DISPLAY_AREA eArea, DPI.View.E_RANGE Type, double d, double dMax, double dMin)
        {
            double dDiff, dTert, dTertValue;
            switch (eArea)
            {
                case E_DISPLAY_AREA.MAIN:
                    if (eArea != E_DISPLAY_AREA.MAIN)                                                       // SPR947
                        base.DoPressureReadingUpdate(eArea, Type, d, dMax, dMin);                           // SPR947
                    // The instrument's own max/min processing receives the dMax and dMin supplied
                    // by the caller.
                    Program.MyInstrument.mProcess.CalculateMaxMin(true, dMax);
                    Program.MyInstrument.mProcess.CalculateMaxMin(false, dMin);
                    // Separately, the current reading widens the running dMinVal/dMaxVal pair,
                    // which is then copied to DkPeak[0] and DkPeak[1]. For example, readings of
                    // 2.0 then 1.5 then 2.4 leave min 1.5 and max 2.4.
                    dDiff = d;
                    if (dDiff < dMinVal)
                        dMinVal = dDiff;
                    if (dDiff > dMaxVal)
                        dMaxVal = dDiff;
                    DkPeak[0] = dMinVal;
                    DkPeak[1] = dMaxVal;

                    string strBaseUnits = Program.MyInstrument.mPressureUnits.GetUnitsString();

                    string strMinMaxRateUnits = ((Program.MyInstrument.GetPressureRate() == 0) ? (string)DView.CurrentLanguageTable["ID_PER_SEC"] : (string)DView.CurrentLanguageTable["ID_PER_MIN"]);

                    break;

                case E_DISPLAY_AREA.FUNCTION:
                    // The tertiary reading comes from the instrument in base units, not from the d
                    // argument.
                    dTert = Program.MyInstrument.DkBaseTertiaryReading;

                    //SPR2236 - if we are displaying Main Task/PPeq P1-P3, or P2-P3, we to check the correct
                    //          E_DISPLAY_AREA units are used
                    if (FunctionAreaDisplay == E_FUNCTION_AREA.THIRD_RANGE_P1_P3 ||
                        FunctionAreaDisplay == E_FUNCTION_AREA.THIRD_RANGE_P1_P3_SUM)
                        eArea = E_DISPLAY_AREA.MAIN;
                    else if (FunctionAreaDisplay == E_FUNCTION_AREA.THIRD_RANGE_P2_P3 ||
                        FunctionAreaDisplay == E_FUNCTION_AREA.THIRD_RANGE_P2_P3_SUM)
                        eArea = E_DISPLAY_AREA.STATUS;

                    // eArea may have been remapped above, so the conversion and the format spec
                    // below both follow the sub-function's MAIN or STATUS units.
                    dTertValue = Program.MyInstrument.ConvertFromBaseUnits(dTert, false, eArea);

                    // With no sensor on the given range, the previous text and colour stay on
                    // screen.
                    if (Program.mMainView.mRange[(int)Type].GetSensorConnected())
                    {
                        bcPeak.DkL2Text = dTertValue.ToString(Program.MyInstrument.FormatSpec(eArea));
                        // The colour is worked out from the unconverted base-unit reading and the
                        // function range.
                        bcPeak.DkL2Color = Program.MyInstrument.mProcess.GetColor(dTert, Program.MyInstrument.GetFunctionRange());
                    }
                    break;
                case E_DISPLAY_AREA.STATUS:
                    break;
                case E_DISPLAY_AREA.NULL:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Picks the range whose zero state decides whether bcZero is shown, from the task and, in
        /// aeronautical tasks, the main aeronautical mode. Any task not listed uses the main range.
        /// </summary>
        public override void TaskInitialise()
        {
            bool bIsQC = false;
            DPI.View.E_RANGE eRange = E_RANGE.RANGE_NULL;

            switch (Program.MyInstrument.GetTask())                                                 // SPR2161
            {
                case E_INSTRUMENT_TASK.AIRFIELD:
                    eRange = DPI.View.Range.GetBarometerRange();
                    break;
                case E_INSTRUMENT_TASK.AERONAUTICAL:
                    switch (Program.MyInstrument.GetMainAeronauticalMode())
                    {
                        // PT leaves the range as RANGE_NULL, and that value is passed to
                        // IsZeroAllowed.
                        case E_AERONAUTICAL_MODE.PT:
                            break;
                        case E_AERONAUTICAL_MODE.ALT:
                        case E_AERONAUTICAL_MODE.PS:
                            eRange = Program.MyInstrument.GetAltitudeRange();
                            break;
                        case E_AERONAUTICAL_MODE.CAS:
                            eRange = Program.MyInstrument.GetAirspeedRange();
                            break;
                        // QC uses the QC-specific zero check only when the airspeed range sensor
                        // is absolute or one of the two barometer types.
                        case E_AERONAUTICAL_MODE.QC:
                            eRange = Program.MyInstrument.GetAirspeedRange();
                            if (Program.mMainView.mRange[(int)eRange].GetSensorType() == E_SENSOR_TYPE.ABSOLUTE || Program.mMainView.mRange[(int)eRange].GetSensorType() == E_SENSOR_TYPE.BAROMETER1300 || Program.mMainView.mRange[(int)eRange].GetSensorType() == E_SENSOR_TYPE.BAROMETER2600)
                            {
                                bIsQC = true;
                            }
                            break;
                    }
                    break;

                case E_INSTRUMENT_TASK.AIRSPEED_LEAK_TEST:
                    eRange = Program.MyInstrument.GetAirspeedRange();
                    break;

                case E_INSTRUMENT_TASK.ALTITUDE_LEAK_TEST:
                    eRange = Program.MyInstrument.GetAltitudeRange();
                    break;

                default:
                    eRange = Program.MyInstrument.GetRange();                                       // SPR2161
                    break;
            }
            // The Boolean result of the allowed check becomes the zero button's visibility
            // directly.
            if (bIsQC)
            {
                //  Continue to support AirFieldTask until its own class is created by Task team
                bcZero.Visible = (IsQCZeroAllowed(eRange, DPI.View.E_DISPLAY_AREA.MAIN)) ? true : false;
            }
            else
                bcZero.Visible = (IsZeroAllowed(eRange, DPI.View.E_DISPLAY_AREA.MAIN)) ? true : false;  //ISA-92
        }

        /// <summary>
        ///  Set the title for the eRange display string
        /// </summary>
        /// <param name="eRange"></param>
        /// <param name="sTitle"></param>
        /// <param name="sText"></param>
        public override void SetMainButtonText(DPI.View.E_RANGE eRange, string sTitle, string sText)
        {
            // When called from another thread, the call is sent to the UI thread with Invoke,
            // which waits until it has run.
            if (this.InvokeRequired)
            {
                SetMainButtonTextHandler Handler = new SetMainButtonTextHandler(SetMainButtonText);
                this.Invoke(Handler, new object[] { eRange, sTitle, sText });
            }
            else
            {
                // One range can be shown in several areas, so each matching area gets the title
                // and has its value text cleared.
                if (Program.MyInstrument.GetRange() == eRange)
                {
                    bcMeasure.MyText = string.Empty;
                    bcMeasure.MyText2 = Program.mMainView.mGeneral.TEXT(sTitle);
                }

                if (Program.MyInstrument.GetStatusRange() == eRange)
                {
                    bcStatusArea.DkL2Text = string.Empty;
                    bcStatusArea.DkL1Text = Program.mMainView.mGeneral.TEXT(sTitle);
                }

                // The function area takes the title only when its range matches and the function
                // area is not disabled.
                if ((Program.MyInstrument.GetFunctionRange() == eRange) &&
                    (Program.MyInstrument.GetFunctionAreaCondition() != Instrument.E_FUNCTION_AREA.DISABLED))
                {
                    bcPeak.DkL2Text = string.Empty;
                    bcPeak.DkL1Text = Program.mMainView.mGeneral.TEXT(sTitle);
                }
            }
        }

        /// <summary>
        /// Switches to the large status area, hides the small status area and the vent/zero button,
        /// then refreshes the status content.
        /// </summary>
        public override void DoStatusAreaFormat()
        {
            Instrument.E_STATUS_AREA Status = (Instrument.E_STATUS_AREA)Program.MyInstrument.GetStatusAreaCondition();

            bcSmallStatusArea.Visible = false;
            bcStatusArea.Format();
            bcStatusArea.Visible = true;
            bcVentOrZero.Visible = false;
            DoStatusAreaUpdate();
        }

        protected override void DoStatusAreaUpdate()
        {
            bcStatusArea.Updates();
        }

        public override void DoStatusAreaTitle()
        {
            bcStatusArea.UpdateTitle();
        }

        /// <summary>
        /// These four methods pass status-area title, update and start/stop calls straight to
        /// bcStatusArea.
        /// </summary>
        public override void DoStartStatusAreaUpdates()
        {
            bcStatusArea.StartUpdates();
        }

        public override void DoStopStatusAreaUpdates()
        {
            bcStatusArea.StopUpdates();
        }

        /// <summary>
        /// In BASIC and AIRFIELD, function updates start on the function range only when a third
        /// range is selected; otherwise they are stopped. LEAK_TEST, AERONAUTICAL and BAROGRAPH
        /// leave updates as they are, and every other task stops them.
        /// </summary>
        public override void StartFunctionAreaUpdates()
        {
            E_INSTRUMENT_TASK ThisTask = Program.MyInstrument.GetTask();

            switch (ThisTask)
            {
                case E_INSTRUMENT_TASK.BASIC:
                    if (Program.MyInstrument.IsThirdRangeSelected(Program.MyInstrument.GetFunctionAreaCondition()))
                        Program.mMainView.DPIChangeRange(E_DISPLAY_AREA.FUNCTION, Program.MyInstrument.GetFunctionRange());
                    else
                        StopFunctionAreaUpdates();
                    break;
                case E_INSTRUMENT_TASK.LEAK_TEST:
                    break;
                case E_INSTRUMENT_TASK.AIRFIELD:
                    if (Program.MyInstrument.IsThirdRangeSelected(Program.MyInstrument.GetFunctionAreaCondition()))
                        Program.mMainView.DPIChangeRange(E_DISPLAY_AREA.FUNCTION, Program.MyInstrument.GetFunctionRange());
                    else
                        StopFunctionAreaUpdates();
                    break;
                case E_INSTRUMENT_TASK.AERONAUTICAL:
                    break;
                case E_INSTRUMENT_TASK.BAROGRAPH:
                    break;
                default:
                    StopFunctionAreaUpdates();
                    break;
            }
        }

        /// <summary>
        /// Stops instrument updates for the function display area only.
        /// </summary>
        public override void StopFunctionAreaUpdates()
        {
            Program.mMainView.DPIStopUpdates(E_DISPLAY_AREA.FUNCTION);
        }

        /// <summary>
        /// Display functional setup menu
        /// </summary>
        /// <param name="sender">calling object</param>
        /// <param name="e">event arguements</param>
        protected virtual void bcPeak_Click(object sender, EventArgs e)
        {
            // Sets the menu context from the clicked button, then sets the function-range and
            // max/min-reset items to match the current condition before showing the function setup
            // menu.
            if (CheckMenuAllowed())
            {
                bcBase Peak_Button_Clicked = (bcBase)sender;

                Program.mMainView.mMenu.SetContext(Peak_Button_Clicked.DKWindowID);

                // In the AIRFIELD task both items keep whatever availability they already had.
                if (Program.MyInstrument.GetTask() != Instrument.E_INSTRUMENT_TASK.AIRFIELD)
                {
                    Instrument.E_FUNCTION_AREA EFunctionAreaCondition = Program.MyInstrument.GetFunctionAreaCondition();
                    if (Program.MyInstrument.IsThirdRangeSelected(Program.MyInstrument.GetFunctionAreaCondition()))
                        Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.FUNCTION_RANGE, true);
                    else
                        Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.FUNCTION_RANGE, false);

                    if (EFunctionAreaCondition == Instrument.E_FUNCTION_AREA.MAX_MIN)
                    {
                        Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.MAX_MIN_RESET, true);
                    }
                    else
                    {
                        Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.MAX_MIN_RESET, false);
                    }
                }
                Program.mMainView.mMenu.SetUpMenu(Program.mMainView.mMenu.mFUNCTION_AREA_SETUP);
                Program.mMainView.mMenu.Show();
            }
        }

        /// <summary>
        /// The reply is compared with the localised Yes text. On Yes, the peak is marked for reset
        /// and the running average restarts from the current processed reading.
        /// </summary>
        private void ReplyResetPeakYesOrNo(string reply)
        {
            if (reply == (string)DView.CurrentLanguageTable["ID_BUTTON_YES"])
            {
                PeakReset = true;
                dRunningAverage = dProcessedReading;
            }
        }

        /// <summary>
        /// Marks the peak for reset and discards the stored pressure readings. DoClose calls this
        /// for every task except BAROGRAPH.
        /// </summary>
        public override void ResetPeak()
        {
            PeakReset = true;
            dPressureReadings.Clear();
        }


        /// <summary>
        /// Display informational message box to zero the pressure range
        /// </summary>
        /// <param name="reply">yes/no response</param>
        public void ReplyZeroPressureRange(string reply)
        {
            // Handles the reply to the zero confirmation. On Yes it picks the range from the view
            // type and main aeronautical mode and opens a ZeroView for it. QC mode instead zeroes
            // by offset, or refuses, and never opens a ZeroView.
            if (reply == (string)DView.CurrentLanguageTable["ID_BUTTON_YES"])
            {
                bool bContinue = true;
                Program.mMainView.mMenu.HideAll();
                E_RANGE eRange = E_RANGE.RANGE_NULL;

                // The runtime type is compared exactly, so a subclass of AeronauticalTaskView
                // takes the else path and zeroes the main range.
                if (Program.mMainView.mTaskView.GetType() == typeof(DPI.Task.Aeronautical.AeronauticalTaskView))                     // SPR425
                {
                    switch (Program.MyInstrument.GetMainAeronauticalMode())
                    {
                        case E_AERONAUTICAL_MODE.PT:
                            break;
                        case E_AERONAUTICAL_MODE.ALT:
                        case E_AERONAUTICAL_MODE.PS:
                            eRange = Program.MyInstrument.GetAltitudeRange();
                            break;
                        case E_AERONAUTICAL_MODE.CAS:
                            eRange = Program.MyInstrument.GetAirspeedRange();
                            break;
                        case E_AERONAUTICAL_MODE.QC:
                            // The threshold is 1% of the altitude range's positive full scale. For
                            // example, a full scale of 1000 gives FsPoint1 = 10, so a processed QC
                            // reading of 4 is zeroed by offset and 12 is refused.
                            eRange = Program.MyInstrument.GetAltitudeRange();                                               // SPR670 - start
                            double PresentDifferential = 1;                                                               // SPR929 - start             
                            double FsQuantity = Program.mMainView.mRange[(int)eRange].GetPosFS();
                            double FsPoint1 = (FsQuantity * PresentDifferential) / 100;
                            if (AeronauticalTask.GetdQcProcessedReadingValue() < FsPoint1)
                            {
                                eRange = Program.MyInstrument.GetAirspeedRange();
                                // The current QC reading becomes the stored offset, and the flag
                                // enables it.
                                AeronauticalTask.SetQCZeroOffsetValue(AeronauticalTask.GetdQcProcessedReadingValue());
                                AeronauticalTask.SetQCZeroFlagEnable();
                                // Each aeronautical mode is set again to its current value so that
                                // the new QC offset is applied without changing the mode.
                                Program.MyInstrument.SetMainAeronauticalMode(Program.MyInstrument.GetMainAeronauticalMode());
                                Program.MyInstrument.SetStatusAeronauticalMode(Program.MyInstrument.GetStatusAeronauticalMode());
                                Program.MyInstrument.SetFunctionAeronauticalMode(Program.MyInstrument.GetFunctionAeronauticalMode());
                                Program.mMainView.mMenu.HideAll();
                            }
                            // SPR670 - start, then bring us back to the correct mode
                            else
                            {
                                MessageBoxArgs mbaAlertArgs = new MessageBoxArgs("ID_CANNOT_ZERO_", "ID_DIFFERENTIAL_GREATER_THAN_ONE_PERCENT_OF_FS", MessageBoxExButtons.OK, MessageBoxExIcon.Hand, 0, TimeoutResult.Timeout, null, false);
                                Program.mMessageBoxControl.OnEventMessageBox(mbaAlertArgs);
                            }

                            // Both QC outcomes end here, so the ZeroView below is skipped.
                            bContinue = false;
                            break;

                        default:
                            break;
                    }
                }
                else
                {
                    // Outside the aeronautical view, the main range is zeroed.
                    eRange = Program.MyInstrument.GetRange();
                }

                if (bContinue)
                {
                    if (Program.mMainView != null)
                    {
                        // The flag is set before the ZeroView is created and shown.
                        Program.MyInstrument.DkZeroMsgBoxRequired = true;
                        Program.mMainView.mZeroView = new ZeroView(eRange);
                        Program.mMainView.mZeroView.BringToFront();
                        Program.mMainView.mZeroView.Show();
                    }
                }
            }
        }


        /// <summary>
        /// Display informational message box to zero the status pressure range
        /// </summary>
        /// <param name="reply">yes/no response</param>
        public void ReplyZeroPressureRangeStatus(string reply)
        {
            // Same flow as ReplyZeroPressureRange, except that in the aeronautical view the range
            // comes from the status aeronautical mode. Outside that view the main range is zeroed.
            if (reply == (string)DView.CurrentLanguageTable["ID_BUTTON_YES"])
            {
                bool bContinue = true;
                Program.mMainView.mMenu.HideAll();
                E_RANGE eRange;
                eRange = E_RANGE.RANGE_NULL;

                if (Program.mMainView.mTaskView.GetType() == typeof(DPI.Task.Aeronautical.AeronauticalTaskView))                     // SPR425
                {
                    // The QC branch uses the same 1%-of-full-scale threshold and offset handling
                    // as the main-mode version.
                    switch (Program.MyInstrument.GetStatusAeronauticalMode())
                    {
                        case E_AERONAUTICAL_MODE.PT:
                            break;
                        case E_AERONAUTICAL_MODE.ALT:
                        case E_AERONAUTICAL_MODE.PS:
                            eRange = Program.MyInstrument.GetAltitudeRange();
                            break;
                        case E_AERONAUTICAL_MODE.CAS:
                            eRange = Program.MyInstrument.GetAirspeedRange();
                            break;
                        case E_AERONAUTICAL_MODE.QC:
                            eRange = Program.MyInstrument.GetAltitudeRange();                                               // SPR670 - start
                            double PresentDifferential = 1;                                                               // SPR929 - start             
                            double FsQuantity = Program.mMainView.mRange[(int)eRange].GetPosFS();
                            double FsPoint1 = (FsQuantity * PresentDifferential) / 100;
                            if (AeronauticalTask.GetdQcProcessedReadingValue() < FsPoint1)
                            {
                                eRange = Program.MyInstrument.GetAirspeedRange();
                                AeronauticalTask.SetQCZeroOffsetValue(AeronauticalTask.GetdQcProcessedReadingValue());
                                AeronauticalTask.SetQCZeroFlagEnable();
                                Program.MyInstrument.SetMainAeronauticalMode(Program.MyInstrument.GetMainAeronauticalMode());
                                Program.MyInstrument.SetStatusAeronauticalMode(Program.MyInstrument.GetStatusAeronauticalMode());
                                Program.MyInstrument.SetFunctionAeronauticalMode(Program.MyInstrument.GetFunctionAeronauticalMode());
                                Program.mMainView.mMenu.HideAll();
                            }
                            // SPR670 - start, then bring us back to the correct mode
                            else
                            {
                                MessageBoxArgs mbaAlertArgs = new MessageBoxArgs("ID_CANNOT_ZERO_", "ID_DIFFERENTIAL_GREATER_THAN_ONE_PERCENT_OF_FS", MessageBoxExButtons.OK, MessageBoxExIcon.Hand, 0, TimeoutResult.Timeout, null, false);
                                Program.mMessageBoxControl.OnEventMessageBox(mbaAlertArgs);
                            }

                            bContinue = false;
                            break;

                        default:
                            break;
                    }
                }
                else
                {
                    eRange = Program.MyInstrument.GetRange();
                }


                if (bContinue)
                {
                    if (Program.mMainView != null)
                    {
                        Program.MyInstrument.DkZeroMsgBoxRequired = true;
                        Program.mMainView.mZeroView = new ZeroView(eRange);
                        Program.mMainView.mZeroView.BringToFront();
                        Program.mMainView.mZeroView.Show();
                    }
                }
            }
        }

        /// <summary>
        /// Display informational message box to zero the function pressure range
        /// </summary>
        /// <param name="reply">yes/no response</param>
        public void ReplyZeroPressureRangeFunction(string reply)
        {
            // Same flow as ReplyZeroPressureRange, except that in the aeronautical view the range
            // comes from the function aeronautical mode. Outside that view the main range is
            // zeroed.
            if (reply == (string)DView.CurrentLanguageTable["ID_BUTTON_YES"])
            {
                bool bContinue = true;
                Program.mMainView.mMenu.HideAll();
                E_RANGE eRange = E_RANGE.RANGE_NULL;

                if (Program.mMainView.mTaskView.GetType() == typeof(DPI.Task.Aeronautical.AeronauticalTaskView))                     // SPR425
                {
                    switch (Program.MyInstrument.GetFunctionAeronauticalMode())
                    {
                        case E_AERONAUTICAL_MODE.PT:
                            break;
                        case E_AERONAUTICAL_MODE.ALT:
                        case E_AERONAUTICAL_MODE.PS:                                        // SPR848
                            eRange = Program.MyInstrument.GetAltitudeRange();
                            break;
                        case E_AERONAUTICAL_MODE.CAS:
                            eRange = Program.MyInstrument.GetAirspeedRange();
                            break;
                        case E_AERONAUTICAL_MODE.QC:
                            eRange = Program.MyInstrument.GetAltitudeRange();                                               // SPR670 - start
                            double PresentDifferential = 1;                                                               // SPR929 - start             
                            double FsQuantity = Program.mMainView.mRange[(int)eRange].GetPosFS();
                            double FsPoint1 = (FsQuantity * PresentDifferential) / 100;
                            if (AeronauticalTask.GetdQcProcessedReadingValue() < FsPoint1)
                            {
                                eRange = Program.MyInstrument.GetAirspeedRange();
                                AeronauticalTask.SetQCZeroOffsetValue(AeronauticalTask.GetdQcProcessedReadingValue());
                                AeronauticalTask.SetQCZeroFlagEnable();
                                Program.MyInstrument.SetMainAeronauticalMode(Program.MyInstrument.GetMainAeronauticalMode());
                                Program.MyInstrument.SetStatusAeronauticalMode(Program.MyInstrument.GetStatusAeronauticalMode());
                                Program.MyInstrument.SetFunctionAeronauticalMode(Program.MyInstrument.GetFunctionAeronauticalMode());
                                Program.mMainView.mMenu.HideAll();
                            }
                            // SPR670 - start, then bring us back to the correct mode
                            else
                            {
                                MessageBoxArgs mbaAlertArgs = new MessageBoxArgs("ID_CANNOT_ZERO_", "ID_DIFFERENTIAL_GREATER_THAN_ONE_PERCENT_OF_FS", MessageBoxExButtons.OK, MessageBoxExIcon.Hand, 0, TimeoutResult.Timeout, null, false);
                                Program.mMessageBoxControl.OnEventMessageBox(mbaAlertArgs);
                            }

                            bContinue = false;
                            break;

                        default:
                            break;
                    }
                }
                else
                {
                    eRange = Program.MyInstrument.GetRange();
                }

                if (bContinue)
                {
                    if (Program.mMainView != null)
                    {
                        Program.MyInstrument.DkZeroMsgBoxRequired = true;
                        Program.mMainView.mZeroView = new ZeroView(eRange);
                        Program.mMainView.mZeroView.BringToFront();
                        Program.mMainView.mZeroView.Show();
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the main reading's title line from the range alias, full-scale text, units and
        /// sensor type, then refreshes the status title, the function title and the status values
        /// in that order. Calls from other threads are sent to the UI thread with Invoke.
        /// </summary>
        public override void SetUnitsLabelTag()
        {
            if (this.InvokeRequired)
            {
                SetUnitsLabelTagHandler Handler = new SetUnitsLabelTagHandler(SetUnitsLabelTag);
                this.Invoke(Handler, new object[0]);
            }
            else
            {
                String RangeAlias = string.Empty;
                RangeAlias = Program.MyInstrument.GetRangeAlias(Program.MyInstrument.GetRange());
                bcMeasure.MyForeColor = Instrument.DInstrument.COLOR_MEASURE;
                
                string units = Program.MyInstrument.mPressureUnits.GetUnitsString();
                string fs = string.Empty;

                    int iIndex = 0;                                                                         // SPR1886
                    // Index 1 is passed to GetSensorTypeString only when all four interface
                    // getters return 1; otherwise index 0 is used.
                    if (Program.MyInstrument.GetIEEE488PseudoHashTag() == 1 && Program.MyInstrument.GetRS232PseudoHashTag() == 1 && Program.MyInstrument.GetEthernetPseudoHashTag() == 1 && Program.MyInstrument.GetUSBPseudoHashTag() == 1) { iIndex = 1; };    // SPR1886

                // Full scale is shown only when the percentage condition is 0. Otherwise fs stays
                // empty and the title carries two spaces between the alias and the units.
                int iPercentage = Program.MyInstrument.GetPercentageCondition(Program.MyInstrument.GetRange());
                if (iPercentage == 0)
                {
                    fs = Program.MyInstrument.GetSensorCurrentUnitsPosFS(Program.MyInstrument.GetRange()).ToString(Program.MyInstrument.FormatSpec());
                }
                

                // A connected plain barometer shows its barometer index string in place of the
                // full scale.
                if (Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()].GetSensorConnected() && Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()].GetSensorType()== E_SENSOR_TYPE.BAROMETER)           // SPR#6 ***************************
                {
                    bcMeasure.MyText2 = RangeAlias + " " + (string)DView.CurrentLanguageTable["ID_BAROMETER"] + " (" + Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()].GetBarometerIndexString() + ") " + units;       // SPR1265
                }
                else if (Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()].GetSensorConnected() && Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()].GetSensorType() == E_SENSOR_TYPE.BAROMETER1300)          // SPR#6 ***************************
                {
                    bcMeasure.MyText2 = RangeAlias + " " + fs + " " + units + " " + Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()].GetSensorTypeString(iIndex);

                }
                else if (Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()].GetSensorConnected() && Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()].GetSensorType() == E_SENSOR_TYPE.BAROMETER2600)          // SPR#6 ***************************
                {
                    bcMeasure.MyText2 = RangeAlias + " " + fs + " " + units + " " + Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()].GetSensorTypeString(iIndex);
                }
                else      // SPR333
                {
                    units = Program.MyInstrument.mPressureUnits.GetUnitsString();

                    // With no connected sensor, MyText2 keeps its previous text.
                    if (Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()].GetSensorConnected())
                    {
                        bcMeasure.MyText2 = RangeAlias + " " + fs + " " + units + " " + Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()].GetSensorTypeString(iIndex);
                    }
                }
                
                // The status and function titles are refreshed here because they depend on the
                // same units and ranges as the main title.
                DoStatusAreaTitle();
                SetFunctionAreaTitle(Program.MyInstrument.GetFunctionAreaCondition());
                DoStatusAreaUpdate();
            }
        }

        /// <summary>
        /// Stops status updates, resets the peak unless the task is BAROGRAPH, clears the main
        /// view's task-view reference and closes the form.
        /// </summary>
        public override void DoClose()
        {
            bcStatusArea.StopUpdates();
            if (Program.MyInstrument.GetTask() != E_INSTRUMENT_TASK.BAROGRAPH)
            {
                ResetPeak();
            }
            // The reference is cleared before Close, so code that reads mTaskView no longer
            // reaches this view.
            Program.mMainView.mTaskView = null;
            base.Close();
        }

        /// <summary>
        /// Refuses to zero when this view is exactly an AirfieldTaskView or when the chosen range
        /// has no connected sensor. Otherwise it asks for confirmation, and the reply is handled by
        /// ReplyZeroPressureRange.
        /// </summary>
        private void bcZero_Click(object sender, EventArgs e)
        {
            MessageBoxArgs mbaAlertArgs;

            if (this.GetType() == typeof(DPI.Task.AirField.AirfieldTaskView))
            {
                mbaAlertArgs = new MessageBoxArgs("ID_CANNOT_ZERO_", "ID_PRESS_OK_TO_CANCEL", MessageBoxExButtons.OK, MessageBoxExIcon.Hand, 0, TimeoutResult.Timeout, null, false);
                Program.mMessageBoxControl.OnEventMessageBox(mbaAlertArgs);
            }
            else
            {
                E_RANGE eRange;
                string sMsg = "";

                // In the aeronautical view the confirmation is about zeroing QC on the airspeed
                // range; otherwise it names the main range's sensor description.
                if (Program.mMainView.mTaskView.GetType() == typeof(DPI.Task.Aeronautical.AeronauticalTaskView))     // SPR425
                {
                    eRange = Program.MyInstrument.GetAirspeedRange();
                    sMsg = (string)DView.CurrentLanguageTable["ID_ARE_YOU_SURE__ZERO_QC"];
                }
                else
                {
                    eRange = Program.MyInstrument.GetRange();
                    sMsg = (string)DView.CurrentLanguageTable["ID_ARE_YOU_SURE__ZERO_PRESSURE_RANGE"] + "\r\n(" + Program.mMainView.mRange[(int)eRange].GetSensorDescription() + ")";
                }
                // The connection check uses the same range the message describes.
                if (Program.mMainView.mRange[(int)eRange].GetSensorConnected())
                {
                    // Response --> ReplyZeroPressureRange
                    mbaAlertArgs = new MessageBoxArgs("ID_CONFIRM_ZERO", sMsg, MessageBoxExButtons.YesNo, MessageBoxExIcon.Question, 0, TimeoutResult.Timeout, ReplyZeroPressureRange, false);
                    Program.mMessageBoxControl.OnEventMessageBox(mbaAlertArgs);
                }
                else
                {
                    mbaAlertArgs = new MessageBoxArgs("ID_CANNOT_ZERO_", "ID_PRESS_OK_TO_CANCEL", MessageBoxExButtons.OK, MessageBoxExIcon.Hand, 0, TimeoutResult.Timeout, null, false);
                    Program.mMessageBoxControl.OnEventMessageBox(mbaAlertArgs);
                }
            }
        }

        private void bcVentOrZero_ClickedItem(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns the main display text as shown. Calls from other threads go through Invoke and
        /// wait for the UI thread.
        /// </summary>
        public override string GetMainReading()
        {
            if (this.InvokeRequired)
            {
                h_string_handler handler = new h_string_handler(GetMainReading);
                return ((string)this.Invoke(handler));
            }
            else
            {
                return ((string)(bcMeasure.MyText));
            }
        }

        /// <summary>
        /// Returns the status value only when the status area shows a second range; any other
        /// condition gives the not-found value as text.
        /// </summary>
        public override string GetStatusReading()
        {
            if (this.InvokeRequired)
            {
                h_string_handler handler = new h_string_handler(GetStatusReading);
                return ((string)this.Invoke(handler));
            }
            else
            {
                E_STATUS_AREA Status = (E_STATUS_AREA)Program.MyInstrument.GetStatusAreaCondition();
                if (Status == E_STATUS_AREA.SECOND_RANGE)
                {
                    return (bcStatusArea.DkL2Text);
                }
                else
                {
                    return Value_not_found.ToString();                  // -999999.9;
                }
            }
        }

        /// <summary>
        /// Returns the function-area value text for the current condition. The third-range
        /// sub-functions return two values and MAX_MIN returns three, separated by commas; other
        /// conditions give the not-found value as text.
        /// </summary>
        public override string GetFunctionReading()
        {
            if (this.InvokeRequired)
            {
                h_string_handler handler = new h_string_handler(GetFunctionReading);
                return ((string)this.Invoke(handler));
            }
            else
            {
                Instrument.E_FUNCTION_AREA EFunction = Program.MyInstrument.GetFunctionAreaCondition();

                switch (EFunction)
                {
                    // L4, L6 and L5 are the values under Min, Avg and Max in the grid
                    // DisplayStatus builds, so the result reads min, average, max.
                    case Instrument.E_FUNCTION_AREA.MAX_MIN:
                        return (bcPeak.DkL4Text.ToString() + ',' + bcPeak.DkL6Text.ToString() + ',' + bcPeak.DkL5Text.ToString());
                    case Instrument.E_FUNCTION_AREA.THIRD_RANGE:
                        return (bcPeak.DkL2Text);
                    case Instrument.E_FUNCTION_AREA.P1_P2:
                        return (bcPeak.DkL2Text);
                    case Instrument.E_FUNCTION_AREA.P2_P1:
                        return (bcPeak.DkL2Text);
                    case Instrument.E_FUNCTION_AREA.P1_P2_SUM:
                        return (bcPeak.DkL2Text);
                    // L2 and L4 are the left and right value labels of the sub-function layout.
                    case Instrument.E_FUNCTION_AREA.THIRD_RANGE_P1_P3:                                                    // SPR465 start
                        return (bcPeak.DkL2Text + ',' + bcPeak.DkL4Text);
                    case Instrument.E_FUNCTION_AREA.THIRD_RANGE_P2_P3:
                        return (bcPeak.DkL2Text + ',' + bcPeak.DkL4Text);
                    case Instrument.E_FUNCTION_AREA.THIRD_RANGE_P1_P3_SUM:
                        return (bcPeak.DkL2Text + ',' + bcPeak.DkL4Text);
                    case Instrument.E_FUNCTION_AREA.THIRD_RANGE_P2_P3_SUM:
                        return (bcPeak.DkL2Text + ',' + bcPeak.DkL4Text);
                    default:
                        return Value_not_found.ToString();// -999999.9;
                }
            }
        }

    }   // class Base2TaskView
}
