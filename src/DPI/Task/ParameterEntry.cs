/*
 * A six-row scrolling list for viewing and picking parameters, whose values and descriptions the
 * caller puts into sData and sDescription by absolute index. Three indexes are shared by all the
 * methods: iSelectedParameter (the absolute index), iStartingParameter (the first visible index)
 * and iHighlightedParameter (the row, 0 to 5). They are kept so that selected equals starting plus
 * row. WhichParameterToHighlight derives the window and row from the selection. HighLightLabels
 * paints that row and copies its entry onto the large modify button. Show stores the caller's
 * delegates, which the scroll, row, modify, function-key and back buttons then invoke, each only
 * when it is not null.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

using DPI.Sounds;
using DPI.View;
using DPI.Controls;
using DPI.Controls.Buttons;

namespace DPI.Task
{
    public partial class ParameterEntry : DPI.View.DView
    {

        /// <summary>
        /// Number of on-screen rows; it sizes LabelItems and is the width of the scroll window.
        /// </summary>
        public const int MAX_PARAMETERS = 6;

        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.Label lTitle;

        public delegate void UH_Void();
        public delegate void UH_String(String s);

        /// <summary>
        /// Row i of the screen is LabelItems[i], filled in by the constructor.
        /// </summary>
        public ClickLabel[] LabelItems = new ClickLabel[MAX_PARAMETERS];
        private ClickLabel lParameter1;
        private ClickLabel lParameter3;
        private ClickLabel lParameter4;
        private ClickLabel lParameter5;
        private ClickLabel lParameter2;
        /// <summary>
        /// Indexed by absolute parameter number (iStartingParameter plus row), so at most 32
        /// entries can be addressed.
        /// </summary>
        public String[] sDescription = new String[32];
        public String[] sData = new String[32]; 
        private ClickLabel lParameter6;
        private PictureBox pbMoreUp;
        private PictureBox pbMoreDown;
        internal bcBase bcBack;
        public bcBase bcFK1;
        public bcBase bcFK2;
        public bcBase bcModify;
        private bcBase bcBase1;
        private bcBase bcBase2;
        /// <summary>
        /// Absolute index of the chosen parameter, kept between 0 and iNumberOfParameters - 1 by
        /// the scroll buttons.
        /// </summary>
        public int iSelectedParameter = 0;
        public int iSaveSelectedParameter = 0;                                          // Save the currrent parameter line number if we enter the parameter system again 
        /// <summary>
        /// Row on screen, 0 to MAX_PARAMETERS - 1, that is painted white.
        /// </summary>
        private int iHighlightedParameter;
        public int iStartingParameter;
        public int iNumberOfParameters;
        /// <summary>
        /// Captured from the first label after the designer setup and used to repaint every row
        /// that is not highlighted.
        /// </summary>
        public Color DefaultColour;
        private UH_Void mModifyHandler;                                        // Modify Handler
        public UH_String mBackHandler;
        private UH_Void mFormatLabelsHandler;                                  // Format Labels Handler
        private UH_Void mUpdateHandler;                                        // Update Handler
        private UH_Void mFK1Handler;                                           // FK1 Handler
        private UH_Void mFK2Handler;                                           // FK2 Handler
        private UH_Void mFKVisibleHandler;                                     // FK Visible Handler
        /// <summary>
        /// When false, DoPressureReadingUpdate leaves the modify button text alone.
        /// </summary>
        private Boolean bAllowUpdate;
        private String back_string;
        /// <summary>
        /// Fires every 1000 ms, but only while EnableDateTimeDisplay(true) has enabled it.
        /// </summary>
        private System.Windows.Forms.Timer DtTmTimer = new System.Windows.Forms.Timer();
        private Label lblDateTime;
        Size szTitleOrg;
        Size szTitleSmall;

        // Initialize and dispose
        //
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterEntry));
            this.lTitle = new System.Windows.Forms.Label();
            this.lParameter1 = new DPI.Controls.ClickLabel();
            this.lParameter3 = new DPI.Controls.ClickLabel();
            this.lParameter4 = new DPI.Controls.ClickLabel();
            this.lParameter5 = new DPI.Controls.ClickLabel();
            this.lParameter2 = new DPI.Controls.ClickLabel();
            this.lParameter6 = new DPI.Controls.ClickLabel();
            this.pbMoreUp = new System.Windows.Forms.PictureBox();
            this.pbMoreDown = new System.Windows.Forms.PictureBox();
            this.bcBack = new DPI.Controls.Buttons.bcBase();
            this.bcFK1 = new DPI.Controls.Buttons.bcBase();
            this.bcFK2 = new DPI.Controls.Buttons.bcBase();
            this.bcModify = new DPI.Controls.Buttons.bcBase();
            this.bcBase1 = new DPI.Controls.Buttons.bcBase();
            this.bcBase2 = new DPI.Controls.Buttons.bcBase();
            this.SuspendLayout();
            // 
            // lTitle
            // 
            this.lTitle.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold);
            this.lTitle.Location = new System.Drawing.Point(0, 2);
            this.lTitle.Name = "lTitle";
            this.lTitle.Size = new System.Drawing.Size(480, 29);
            this.lTitle.Text = "labelTitle";
            this.lTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lParameter1
            // 
            this.lParameter1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.lParameter1.Blink = false;
            this.lParameter1.DkBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.lParameter1.DkDefaultBackColor = System.Drawing.Color.Empty;
            this.lParameter1.DkDefaultForeColor = System.Drawing.Color.Empty;
            this.lParameter1.DkFont = new System.Drawing.Font("Arial Unicode MS", 11F, System.Drawing.FontStyle.Regular);
            this.lParameter1.DkForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lParameter1.DkSize = new System.Drawing.Size(295, 20);
            this.lParameter1.DkTag = null;
            this.lParameter1.DkText = "label1";
            this.lParameter1.Font = new System.Drawing.Font("Arial Unicode MS", 11F, System.Drawing.FontStyle.Regular);
            this.lParameter1.Location = new System.Drawing.Point(3, 136);
            this.lParameter1.Name = "lParameter1";
            this.lParameter1.Size = new System.Drawing.Size(295, 20);
            this.lParameter1.TabIndex = 80;
            this.lParameter1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lParameter1.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.lParameter1_ClickedItem);
            // 
            // lParameter3
            // 
            this.lParameter3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.lParameter3.Blink = false;
            this.lParameter3.DkBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.lParameter3.DkDefaultBackColor = System.Drawing.Color.Empty;
            this.lParameter3.DkDefaultForeColor = System.Drawing.Color.Empty;
            this.lParameter3.DkFont = new System.Drawing.Font("Arial Unicode MS", 11F, System.Drawing.FontStyle.Regular);
            this.lParameter3.DkForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lParameter3.DkSize = new System.Drawing.Size(295, 20);
            this.lParameter3.DkTag = null;
            this.lParameter3.DkText = "label3";
            this.lParameter3.Font = new System.Drawing.Font("Arial Unicode MS", 11F, System.Drawing.FontStyle.Regular);
            this.lParameter3.Location = new System.Drawing.Point(3, 178);
            this.lParameter3.Name = "lParameter3";
            this.lParameter3.Size = new System.Drawing.Size(295, 20);
            this.lParameter3.TabIndex = 88;
            this.lParameter3.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lParameter3.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.lParameter3_ClickedItem);
            // 
            // lParameter4
            // 
            this.lParameter4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.lParameter4.Blink = false;
            this.lParameter4.DkBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.lParameter4.DkDefaultBackColor = System.Drawing.Color.Empty;
            this.lParameter4.DkDefaultForeColor = System.Drawing.Color.Empty;
            this.lParameter4.DkFont = new System.Drawing.Font("Arial Unicode MS", 11F, System.Drawing.FontStyle.Regular);
            this.lParameter4.DkForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lParameter4.DkSize = new System.Drawing.Size(295, 20);
            this.lParameter4.DkTag = null;
            this.lParameter4.DkText = "label4";
            this.lParameter4.Font = new System.Drawing.Font("Arial Unicode MS", 11F, System.Drawing.FontStyle.Regular);
            this.lParameter4.Location = new System.Drawing.Point(3, 199);
            this.lParameter4.Name = "lParameter4";
            this.lParameter4.Size = new System.Drawing.Size(295, 20);
            this.lParameter4.TabIndex = 89;
            this.lParameter4.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lParameter4.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.lParameter4_ClickedItem);
            // 
            // lParameter5
            // 
            this.lParameter5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.lParameter5.Blink = false;
            this.lParameter5.DkBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.lParameter5.DkDefaultBackColor = System.Drawing.Color.Empty;
            this.lParameter5.DkDefaultForeColor = System.Drawing.Color.Empty;
            this.lParameter5.DkFont = new System.Drawing.Font("Arial Unicode MS", 11F, System.Drawing.FontStyle.Regular);
            this.lParameter5.DkForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lParameter5.DkSize = new System.Drawing.Size(295, 20);
            this.lParameter5.DkTag = null;
            this.lParameter5.DkText = "label5";
            this.lParameter5.Font = new System.Drawing.Font("Arial Unicode MS", 11F, System.Drawing.FontStyle.Regular);
            this.lParameter5.Location = new System.Drawing.Point(3, 220);
            this.lParameter5.Name = "lParameter5";
            this.lParameter5.Size = new System.Drawing.Size(295, 20);
            this.lParameter5.TabIndex = 90;
            this.lParameter5.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lParameter5.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.lParameter5_ClickedItem);
            // 
            // lParameter2
            // 
            this.lParameter2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.lParameter2.Blink = false;
            this.lParameter2.DkBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.lParameter2.DkDefaultBackColor = System.Drawing.Color.Empty;
            this.lParameter2.DkDefaultForeColor = System.Drawing.Color.Empty;
            this.lParameter2.DkFont = new System.Drawing.Font("Arial Unicode MS", 11F, System.Drawing.FontStyle.Regular);
            this.lParameter2.DkForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lParameter2.DkSize = new System.Drawing.Size(295, 20);
            this.lParameter2.DkTag = null;
            this.lParameter2.DkText = "label2";
            this.lParameter2.Font = new System.Drawing.Font("Arial Unicode MS", 11F, System.Drawing.FontStyle.Regular);
            this.lParameter2.Location = new System.Drawing.Point(3, 157);
            this.lParameter2.Name = "lParameter2";
            this.lParameter2.Size = new System.Drawing.Size(295, 20);
            this.lParameter2.TabIndex = 87;
            this.lParameter2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lParameter2.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.lParameter2_ClickedItem);
            // 
            // lParameter6
            // 
            this.lParameter6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.lParameter6.Blink = false;
            this.lParameter6.DkBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.lParameter6.DkDefaultBackColor = System.Drawing.Color.Empty;
            this.lParameter6.DkDefaultForeColor = System.Drawing.Color.Empty;
            this.lParameter6.DkFont = new System.Drawing.Font("Arial Unicode MS", 11F, System.Drawing.FontStyle.Regular);
            this.lParameter6.DkForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lParameter6.DkSize = new System.Drawing.Size(295, 20);
            this.lParameter6.DkTag = null;
            this.lParameter6.DkText = "label6";
            this.lParameter6.Font = new System.Drawing.Font("Arial Unicode MS", 11F, System.Drawing.FontStyle.Regular);
            this.lParameter6.Location = new System.Drawing.Point(3, 241);
            this.lParameter6.Name = "lParameter6";
            this.lParameter6.Size = new System.Drawing.Size(295, 20);
            this.lParameter6.TabIndex = 91;
            this.lParameter6.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lParameter6.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.lParameter6_ClickedItem);
            // 
            // pbMoreUp
            // 
            this.pbMoreUp.Image = null;
            this.pbMoreUp.Location = new System.Drawing.Point(145, 125);
            this.pbMoreUp.Name = "pbMoreUp";
            this.pbMoreUp.Size = new System.Drawing.Size(19, 10);
            // 
            // pbMoreDown
            // 
            this.pbMoreDown.Image = null;
            this.pbMoreDown.Location = new System.Drawing.Point(145, 262);
            this.pbMoreDown.Name = "pbMoreDown";
            this.pbMoreDown.Size = new System.Drawing.Size(19, 10);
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
            this.bcBack.DkL2Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.bcBack.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcBack.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcBack.DkL2Size = new System.Drawing.Size(114, 39);
            this.bcBack.DkL2Text = "";
            this.bcBack.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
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
            this.bcBack.DkPB1Image = null;
            this.bcBack.DkPB1Location = new System.Drawing.Point(6, 6);
            this.bcBack.DkPB1Size = new System.Drawing.Size(62, 62);
            this.bcBack.DkPB1Visible = true;
            this.bcBack.DkPBGreyImage = null;
            this.bcBack.DkPBGreyLocation = new System.Drawing.Point(6, 6);
            this.bcBack.DkPBGreySize = new System.Drawing.Size(62, 62);
            this.bcBack.DkPBGreyVisible = false;
            this.bcBack.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
            this.bcBack.Location = new System.Drawing.Point(403, 195);
            this.bcBack.Name = "bcBack";
            this.bcBack.Size = new System.Drawing.Size(74, 74);
            this.bcBack.TabIndex = 101;
            this.bcBack.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.bcBack_ClickedItem);
            // 
            // bcFK1
            // 
            this.bcFK1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.bcFK1.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.NUMERAL_WITH_ICON;
            this.bcFK1.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcFK1.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcFK1.DkL1Location = new System.Drawing.Point(6, 26);
            this.bcFK1.DkL1Size = new System.Drawing.Size(62, 26);
            this.bcFK1.DkL1Text = "More...";
            this.bcFK1.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcFK1.DkL1Visible = false;
            this.bcFK1.DkL2Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.bcFK1.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcFK1.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcFK1.DkL2Size = new System.Drawing.Size(114, 39);
            this.bcFK1.DkL2Text = "";
            this.bcFK1.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcFK1.DkL2Visible = false;
            this.bcFK1.DkL3Color = System.Drawing.SystemColors.ControlText;
            this.bcFK1.DkL3Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.bcFK1.DkL3Location = new System.Drawing.Point(132, 74);
            this.bcFK1.DkL3Size = new System.Drawing.Size(114, 39);
            this.bcFK1.DkL3Text = "";
            this.bcFK1.DkL3TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcFK1.DkL3Visible = true;
            this.bcFK1.DkL4Color = System.Drawing.SystemColors.ControlText;
            this.bcFK1.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcFK1.DkL4Location = new System.Drawing.Point(139, 35);
            this.bcFK1.DkL4Size = new System.Drawing.Size(114, 39);
            this.bcFK1.DkL4Text = "";
            this.bcFK1.DkL4TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcFK1.DkL4Visible = true;
            this.bcFK1.DkPB1Image = null;
            this.bcFK1.DkPB1Location = new System.Drawing.Point(6, 6);
            this.bcFK1.DkPB1Size = new System.Drawing.Size(62, 62);
            this.bcFK1.DkPB1Visible = true;
            this.bcFK1.DkPBGreyImage = null;
            this.bcFK1.DkPBGreyLocation = new System.Drawing.Point(6, 6);
            this.bcFK1.DkPBGreySize = new System.Drawing.Size(62, 62);
            this.bcFK1.DkPBGreyVisible = false;
            this.bcFK1.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
            this.bcFK1.Location = new System.Drawing.Point(403, 113);
            this.bcFK1.Name = "bcFK1";
            this.bcFK1.Size = new System.Drawing.Size(74, 74);
            this.bcFK1.TabIndex = 102;
            this.bcFK1.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.bcFK1_ClickedItem);
            // 
            // bcFK2
            // 
            this.bcFK2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.bcFK2.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.NUMERAL_WITH_ICON;
            this.bcFK2.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcFK2.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcFK2.DkL1Location = new System.Drawing.Point(6, 26);
            this.bcFK2.DkL1Size = new System.Drawing.Size(62, 26);
            this.bcFK2.DkL1Text = "More...";
            this.bcFK2.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcFK2.DkL1Visible = false;
            this.bcFK2.DkL2Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.bcFK2.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcFK2.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcFK2.DkL2Size = new System.Drawing.Size(114, 39);
            this.bcFK2.DkL2Text = "";
            this.bcFK2.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcFK2.DkL2Visible = false;
            this.bcFK2.DkL3Color = System.Drawing.SystemColors.ControlText;
            this.bcFK2.DkL3Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.bcFK2.DkL3Location = new System.Drawing.Point(132, 74);
            this.bcFK2.DkL3Size = new System.Drawing.Size(114, 39);
            this.bcFK2.DkL3Text = "";
            this.bcFK2.DkL3TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcFK2.DkL3Visible = true;
            this.bcFK2.DkL4Color = System.Drawing.SystemColors.ControlText;
            this.bcFK2.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcFK2.DkL4Location = new System.Drawing.Point(139, 35);
            this.bcFK2.DkL4Size = new System.Drawing.Size(114, 39);
            this.bcFK2.DkL4Text = "";
            this.bcFK2.DkL4TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcFK2.DkL4Visible = true;
            this.bcFK2.DkPB1Image = null;
            this.bcFK2.DkPB1Location = new System.Drawing.Point(6, 6);
            this.bcFK2.DkPB1Size = new System.Drawing.Size(62, 62);
            this.bcFK2.DkPB1Visible = true;
            this.bcFK2.DkPBGreyImage = null;
            this.bcFK2.DkPBGreyLocation = new System.Drawing.Point(6, 6);
            this.bcFK2.DkPBGreySize = new System.Drawing.Size(62, 62);
            this.bcFK2.DkPBGreyVisible = false;
            this.bcFK2.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
            this.bcFK2.Location = new System.Drawing.Point(403, 31);
            this.bcFK2.Name = "bcFK2";
            this.bcFK2.Size = new System.Drawing.Size(74, 74);
            this.bcFK2.TabIndex = 103;
            this.bcFK2.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.bcFK2_ClickedItem);
            // 
            // bcModify
            // 
            this.bcModify.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.bcModify.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.MODIFY_PARAMETER;
            this.bcModify.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcModify.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold);
            this.bcModify.DkL1Location = new System.Drawing.Point(6, 28);
            this.bcModify.DkL1Size = new System.Drawing.Size(283, 52);
            this.bcModify.DkL1Text = "";
            this.bcModify.DkL1TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.bcModify.DkL1Visible = true;
            this.bcModify.DkL2Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.bcModify.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold);
            this.bcModify.DkL2Location = new System.Drawing.Point(6, 6);
            this.bcModify.DkL2Size = new System.Drawing.Size(283, 29);
            this.bcModify.DkL2Text = "";
            this.bcModify.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcModify.DkL2Visible = true;
            this.bcModify.DkL3Color = System.Drawing.SystemColors.ControlText;
            this.bcModify.DkL3Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.bcModify.DkL3Location = new System.Drawing.Point(132, 74);
            this.bcModify.DkL3Size = new System.Drawing.Size(114, 39);
            this.bcModify.DkL3Text = "";
            this.bcModify.DkL3TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcModify.DkL3Visible = false;
            this.bcModify.DkL4Color = System.Drawing.SystemColors.ControlText;
            this.bcModify.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcModify.DkL4Location = new System.Drawing.Point(139, 35);
            this.bcModify.DkL4Size = new System.Drawing.Size(114, 39);
            this.bcModify.DkL4Text = "";
            this.bcModify.DkL4TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcModify.DkL4Visible = true;
            this.bcModify.DkPB1Image = null;
            this.bcModify.DkPB1Location = new System.Drawing.Point(213, 12);
            this.bcModify.DkPB1Size = new System.Drawing.Size(65, 0);
            this.bcModify.DkPB1Visible = false;
            this.bcModify.DkPBGreyImage = null;
            this.bcModify.DkPBGreyLocation = new System.Drawing.Point(213, 12);
            this.bcModify.DkPBGreySize = new System.Drawing.Size(65, 0);
            this.bcModify.DkPBGreyVisible = false;
            this.bcModify.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
            this.bcModify.Location = new System.Drawing.Point(3, 31);
            this.bcModify.Name = "bcModify";
            this.bcModify.Size = new System.Drawing.Size(295, 91);
            this.bcModify.TabIndex = 104;
            this.bcModify.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.bcModify_ClickedItem);
            // 
            // bcBase1
            // 
            this.bcBase1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.bcBase1.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.SCROLL_PARAMETER;
            this.bcBase1.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcBase1.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcBase1.DkL1Location = new System.Drawing.Point(7, 12);
            this.bcBase1.DkL1Size = new System.Drawing.Size(114, 39);
            this.bcBase1.DkL1Text = "";
            this.bcBase1.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcBase1.DkL1Visible = false;
            this.bcBase1.DkL2Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.bcBase1.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcBase1.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcBase1.DkL2Size = new System.Drawing.Size(114, 39);
            this.bcBase1.DkL2Text = "";
            this.bcBase1.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcBase1.DkL2Visible = false;
            this.bcBase1.DkL3Color = System.Drawing.SystemColors.ControlText;
            this.bcBase1.DkL3Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.bcBase1.DkL3Location = new System.Drawing.Point(132, 74);
            this.bcBase1.DkL3Size = new System.Drawing.Size(114, 39);
            this.bcBase1.DkL3Text = "";
            this.bcBase1.DkL3TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcBase1.DkL3Visible = true;
            this.bcBase1.DkL4Color = System.Drawing.SystemColors.ControlText;
            this.bcBase1.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcBase1.DkL4Location = new System.Drawing.Point(139, 35);
            this.bcBase1.DkL4Size = new System.Drawing.Size(114, 39);
            this.bcBase1.DkL4Text = "";
            this.bcBase1.DkL4TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcBase1.DkL4Visible = true;
            this.bcBase1.DkPB1Image = null;
            this.bcBase1.DkPB1Location = new System.Drawing.Point(12, 25);
            this.bcBase1.DkPB1Size = new System.Drawing.Size(64, 64);
            this.bcBase1.DkPB1Visible = true;
            this.bcBase1.DkPBGreyImage = null;
            this.bcBase1.DkPBGreyLocation = new System.Drawing.Point(12, 25);
            this.bcBase1.DkPBGreySize = new System.Drawing.Size(64, 64);
            this.bcBase1.DkPBGreyVisible = false;
            this.bcBase1.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
            this.bcBase1.Location = new System.Drawing.Point(308, 31);
            this.bcBase1.Name = "bcBase1";
            this.bcBase1.Size = new System.Drawing.Size(89, 114);
            this.bcBase1.TabIndex = 108;
            this.bcBase1.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.bcUp_ClickedItem);
            // 
            // bcBase2
            // 
            this.bcBase2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.bcBase2.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.SCROLL_PARAMETER;
            this.bcBase2.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcBase2.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcBase2.DkL1Location = new System.Drawing.Point(7, 12);
            this.bcBase2.DkL1Size = new System.Drawing.Size(114, 39);
            this.bcBase2.DkL1Text = "";
            this.bcBase2.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcBase2.DkL1Visible = false;
            this.bcBase2.DkL2Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.bcBase2.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcBase2.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcBase2.DkL2Size = new System.Drawing.Size(114, 39);
            this.bcBase2.DkL2Text = "";
            this.bcBase2.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcBase2.DkL2Visible = false;
            this.bcBase2.DkL3Color = System.Drawing.SystemColors.ControlText;
            this.bcBase2.DkL3Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.bcBase2.DkL3Location = new System.Drawing.Point(132, 74);
            this.bcBase2.DkL3Size = new System.Drawing.Size(114, 39);
            this.bcBase2.DkL3Text = "";
            this.bcBase2.DkL3TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcBase2.DkL3Visible = true;
            this.bcBase2.DkL4Color = System.Drawing.SystemColors.ControlText;
            this.bcBase2.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcBase2.DkL4Location = new System.Drawing.Point(139, 35);
            this.bcBase2.DkL4Size = new System.Drawing.Size(114, 39);
            this.bcBase2.DkL4Text = "";
            this.bcBase2.DkL4TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcBase2.DkL4Visible = true;
            this.bcBase2.DkPB1Image = null;
            this.bcBase2.DkPB1Location = new System.Drawing.Point(12, 25);
            this.bcBase2.DkPB1Size = new System.Drawing.Size(64, 64);
            this.bcBase2.DkPB1Visible = true;
            this.bcBase2.DkPBGreyImage = null;
            this.bcBase2.DkPBGreyLocation = new System.Drawing.Point(12, 25);
            this.bcBase2.DkPBGreySize = new System.Drawing.Size(64, 64);
            this.bcBase2.DkPBGreyVisible = false;
            this.bcBase2.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
            this.bcBase2.Location = new System.Drawing.Point(308, 156);
            this.bcBase2.Name = "bcBase2";
            this.bcBase2.Size = new System.Drawing.Size(89, 114);
            this.bcBase2.TabIndex = 109;
            this.bcBase2.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.bcDown_ClickedItem);
            // 
            // ParameterEntry
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(480, 272);
            this.Controls.Add(this.bcBase2);
            this.Controls.Add(this.bcBase1);
            this.Controls.Add(this.bcModify);
            this.Controls.Add(this.bcFK2);
            this.Controls.Add(this.bcFK1);
            this.Controls.Add(this.bcBack);
            this.Controls.Add(this.pbMoreDown);
            this.Controls.Add(this.pbMoreUp);
            this.Controls.Add(this.lParameter6);
            this.Controls.Add(this.lParameter5);
            this.Controls.Add(this.lParameter4);
            this.Controls.Add(this.lParameter3);
            this.Controls.Add(this.lParameter2);
            this.Controls.Add(this.lParameter1);
            this.Controls.Add(this.lTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ParameterEntry";
            this.Load += new System.EventHandler(this.ParameterEntry_Load);
            this.ResumeLayout(false);

        }   // InitializeComponent

        public ParameterEntry()
        {
            // Must run first, because the label array, the images and DefaultColour below all read
            // the controls it creates.
            InitializeComponent();

            // set up fk buttons 
            bcFK1.Visible = false;
            bcFK2.Visible = false;

            // Set up a list of the labels
            LabelItems[0] = lParameter1;
            LabelItems[1] = lParameter2;
            LabelItems[2] = lParameter3;
            LabelItems[3] = lParameter4;
            LabelItems[4] = lParameter5;
            LabelItems[5] = lParameter6;

            // FK1 shows the delete image and FK2 the copy image; the two scroll buttons get the up
            // and down arrows.
            pbMoreUp.Image =        DMainView.mLoadImages.GetMoreParametersUp();
            pbMoreDown.Image =      DMainView.mLoadImages.GetMoreParametersDown(); 
            bcFK1.DkPB1Image =      DMainView.mLoadImages.GetDelete(); 
            bcFK2.DkPB1Image =      DMainView.mLoadImages.GetCopy();
            bcBase1.DkPB1Image =    DMainView.mLoadImages.GetUpArrow(); 
            bcBase2.DkPB1Image =    DMainView.mLoadImages.GetDownArrow(); 
            bcBack.DkPB1Image =     DMainView.mLoadImages.GetEscape2();
            DefaultColour = LabelItems[0].BackColor;
            // Must come after InitializeComponent, since it records lTitle's designer size as the
            // original title size.
            AddDateTimeLabel();
        }   // ParameterEntry

        private void ParameterEntry_Load(object sender, EventArgs e)
        {
        }   // ParameterEntry_Load


        // Update the pressure reading if needed
        //
        public override void DoPressureReadingUpdate(E_RANGE Type, double d, int Format)
        {
            // Readings with a NULL range are dropped. A negative Format uses the instrument's
            // default format spec; otherwise FormatSpec(Format) is used.
            if ((Type == E_RANGE.NULL) || (!DkAllowUpdate))
                return;

            if (Format >= 0)
                bcModify.DkL1Text = d.ToString(Program.MyInstrument.FormatSpec(Format));
            else
                bcModify.DkL1Text = d.ToString(Program.MyInstrument.FormatSpec());
            return;
        }

        public void ClearData()
        {
            // Loops over all 32 slots, resetting both arrays to empty strings.
            for (Int16 i = 0; i < 32; i++)
            {
                sData[i] = "";
                sDescription[i] = "";
            }
        } // ClearData

        /// <summary>
        /// For example, with start 3 and row 2, label index 2 turns white and the modify button
        /// shows sData[5] and sDescription[5]. With 10 parameters and start 3, the down marker
        /// shows because 10 &gt; 9; at start 4 it hides because 10 &gt; 10 is false.
        /// </summary>
        public void HighLightLabels()
        {
            int count = 0;
            foreach (ClickLabel myLabel in LabelItems)
            {
                if (iHighlightedParameter == count)
                {
                    myLabel.BackColor = Color.White;
                    bcModify.DkL1Text = sData[count + iStartingParameter];
                    bcModify.DkL2Text = sDescription[count + iStartingParameter];
                }
                else
                {
                    myLabel.BackColor = DefaultColour;
                }
                count++;
            }

            if (iStartingParameter > 0)
                pbMoreUp.Visible = true;
            else
                pbMoreUp.Visible = false;

            if (iNumberOfParameters > (iStartingParameter + MAX_PARAMETERS))
                pbMoreDown.Visible = true;
            else
                pbMoreDown.Visible = false;

            // A caller-supplied handler decides whether FK1 and FK2 are visible; without one, both
            // stay hidden.
            if(mFKVisibleHandler != null)
                mFKVisibleHandler();
            else
            {
                bcFK1.Visible = false;
                bcFK2.Visible = false;
            }
        } // HighLightLabels

        /// <summary>
        /// This parameterless overload hands the back handler the description (DkL2Text), while the
        /// click handler below passes the value (DkL1Text).
        /// </summary>
        public void bcBack_ClickedItem()
        {
            this.Hide();

            if (mBackHandler != null)
                mBackHandler(bcModify.DkL2Text);
        } // bcBack_ClickedItem


        private void bcBack_ClickedItem(object sender, EventArgs e)
        {
            this.Hide();

            if (mBackHandler != null)
                mBackHandler(bcModify.DkL1Text);
        }// bcBack_ClickedItem

        private void bcFK1_ClickedItem(object sender, EventArgs e)
        {
            if (mFK1Handler != null)
                mFK1Handler();
        }// bcFK1_ClickedItem

        private void bcFK2_ClickedItem(object sender, EventArgs e)
        {
            if (mFK2Handler != null)
                mFK2Handler();
        }// bcFK2_ClickedItem

        /// <summary>
        /// mUpdateHandler runs after iSelectedParameter moves but before the row and window do, so
        /// it sees the old iHighlightedParameter and iStartingParameter. At row 0 the window
        /// scrolls up one, and the caller's format handler refills the labels.
        /// </summary>
        private void bcUp_ClickedItem(object sender, EventArgs e)
        {
            if (iSelectedParameter > 0)				// Overall parameter number
                iSelectedParameter--;

            if (mUpdateHandler != null)
                mUpdateHandler();

            if (iHighlightedParameter > 0)
                iHighlightedParameter--;		// label on screen
            else
                if (iStartingParameter > 0)
                {
                    iStartingParameter--;		// first one on the screen
                    if (mFormatLabelsHandler != null)
                        mFormatLabelsHandler();
                }

            HighLightLabels();
        }// bcUp_ClickedItem

        /// <summary>
        /// The row moves down until row 5 or the last parameter is reached; after that the window
        /// scrolls. For example, with 10 parameters, start 3 and row 5, start becomes 4 (selected
        /// 9). At start 4, 4 &lt; 10 - 6 is false, so nothing more moves.
        /// </summary>
        private void bcDown_ClickedItem(object sender, EventArgs e)
        {
            if (iSelectedParameter < (iNumberOfParameters - 1))
                iSelectedParameter++;

            if (mUpdateHandler != null)
                mUpdateHandler();

            if ((iHighlightedParameter < 5) && (iHighlightedParameter < (iNumberOfParameters - 1)))
                iHighlightedParameter++;
            else
            {
                if (iStartingParameter < (iNumberOfParameters - MAX_PARAMETERS))
                {
                    iStartingParameter++;
                    if (mFormatLabelsHandler != null)
                        mFormatLabelsHandler();
                }
            }

            HighLightLabels();
        }// bcDown_ClickedItem


        // What happens when we push the modify button
        //
        protected virtual void bcModify_ClickedItem(object sender, EventArgs e)
        {
            if (mModifyHandler != null)
                mModifyHandler();
        }

        /// <summary>
        /// Each call replaces all seven stored handlers. Any of them may be null, since every use
        /// checks for null first.
        /// </summary>
        public void Show(UH_Void modifyHandler, UH_Void formatLabelsHandler, UH_Void UpdateHandler, UH_Void FK1Handler, UH_Void FK2Handler, UH_Void FKVisibleHandler, UH_String backHandler)
        {
            // Save Handlers
            mModifyHandler = modifyHandler;
            mFormatLabelsHandler = formatLabelsHandler;
            mUpdateHandler = UpdateHandler;
            mFK1Handler = FK1Handler;
            mFK2Handler = FK2Handler;
            mFKVisibleHandler = FKVisibleHandler;
            mBackHandler = backHandler;
            
            HighLightLabels();
            base.Show();
        }

        public void Show(UH_Void modifyHandler, UH_Void formatLabelsHandler, UH_Void UpdateHandler, UH_Void FK1Handler, UH_Void FK2Handler, UH_Void FKVisibleHandler, UH_String backHandler, Boolean DoModal)
        {
            // Save Handlers
            mModifyHandler = modifyHandler;
            mFormatLabelsHandler = formatLabelsHandler;
            mUpdateHandler = UpdateHandler;
            mFK1Handler = FK1Handler;
            mFK2Handler = FK2Handler;
            mFKVisibleHandler = FKVisibleHandler;
            mBackHandler = backHandler;

            HighLightLabels();
            base.Show();
            // Keeps the caller waiting by pumping messages every 10 ms until something hides the
            // view, such as the back button. The back handler, raised inside DoEvents, therefore
            // runs before this call returns.
            if (DoModal)
            {
                while (Visible)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
            }

        } // Show

        /// <summary>
        /// Unlike the scroll buttons, a row tap repaints first and then calls mUpdateHandler, so
        /// the handler sees the new row and window.
        /// </summary>
        private void lParameter1_ClickedItem(object sender, EventArgs e)
        {
            Sound.PlaySound(DPI.View.DMainView.TchLoudWav);
            iHighlightedParameter = 0;
            iSelectedParameter = iStartingParameter + iHighlightedParameter;
            HighLightLabels();
            if (mUpdateHandler != null)
                mUpdateHandler();
        } // lParameter1_ClickedItem

        private void lParameter2_ClickedItem(object sender, EventArgs e)
        {
            Sound.PlaySound(DPI.View.DMainView.TchLoudWav);
            iHighlightedParameter = 1;
            iSelectedParameter = iStartingParameter + iHighlightedParameter;
            HighLightLabels();
            if (mUpdateHandler != null)
                mUpdateHandler();
        }

        private void lParameter3_ClickedItem(object sender, EventArgs e)
        {
            Sound.PlaySound(DPI.View.DMainView.TchLoudWav);
            iHighlightedParameter = 2;
            iSelectedParameter = iStartingParameter + iHighlightedParameter;
            HighLightLabels();
            if (mUpdateHandler != null)
                mUpdateHandler();
        }
        
        private void lParameter4_ClickedItem(object sender, EventArgs e)
        {
            Sound.PlaySound(DPI.View.DMainView.TchLoudWav);
            iHighlightedParameter = 3;
            iSelectedParameter = iStartingParameter + iHighlightedParameter;
            HighLightLabels();
            if (mUpdateHandler != null)
                mUpdateHandler();
        }

        private void lParameter5_ClickedItem(object sender, EventArgs e)
        {
            Sound.PlaySound(DPI.View.DMainView.TchLoudWav);
            iHighlightedParameter = 4;
            iSelectedParameter = iStartingParameter + iHighlightedParameter;
            HighLightLabels();
            if (mUpdateHandler != null)
                mUpdateHandler();
        }

        private void lParameter6_ClickedItem(object sender, EventArgs e)
        {
            Sound.PlaySound(DPI.View.DMainView.TchLoudWav);
            iHighlightedParameter = 5;
            iSelectedParameter = iStartingParameter + iHighlightedParameter;
            HighLightLabels();
            if (mUpdateHandler != null)
                mUpdateHandler();
        }

        /// <summary>
        /// Shows the first min(6, iNumberOfParameters) labels and hides the rest. With 4
        /// parameters, rows 0 to 3 show and rows 4 and 5 are hidden; with 0, all six are hidden.
        /// </summary>
        public void WhichParametersVisible()
        {
            int i;
            for (i = 0; i < MAX_PARAMETERS && i < iNumberOfParameters; i++)
                LabelItems[i].Visible = true;

            for (int x = i; x < MAX_PARAMETERS; x++)
                LabelItems[x].Visible = false;

        }   // WhichParametersVisible

        /// <summary>
        /// Three cases, shown with 10 parameters. Selected 3 is under 6, so start is 0 and row is
        /// 3. Selected 8 is above 10 - 6 = 4, so start is 4 and row is 6 - (10 - 8) = 4, giving 4 +
        /// 4 = 8. With 20 parameters, selected 10 is not above 14, so start is 10 and the selection
        /// sits on row 0.
        /// </summary>
        public void WhichParameterToHighlight()
        {
            if (iSelectedParameter < MAX_PARAMETERS)
            {
                iHighlightedParameter = iSelectedParameter;
                iStartingParameter = 0;
            }
            else if (iSelectedParameter > (iNumberOfParameters - MAX_PARAMETERS))
            {
                iStartingParameter = (iNumberOfParameters - MAX_PARAMETERS);
                iHighlightedParameter = MAX_PARAMETERS - (iNumberOfParameters - iSelectedParameter);
            }
            else
            {
                iStartingParameter = iSelectedParameter;
                iHighlightedParameter = 0;
            }

            WhichParametersVisible();
        }   // WhichParameterToHighlight

        // Get and Set methods
        public Boolean DkAllowUpdate
        {
            get { return bAllowUpdate; }
            set { bAllowUpdate = value; }
        }

        public String BackString
        {
            get { return back_string; }
            set { back_string = value; }
        }

        /// <summary>
        /// The title is narrowed to 301 pixels so it ends before the date label at x 308. The time
        /// is written at once rather than waiting for the first tick.
        /// </summary>
        public void EnableDateTimeDisplay(Boolean bEnable)
        {
            lblDateTime.Visible = bEnable;
            DtTmTimer.Enabled = bEnable;
            if (bEnable) {
                lTitle.Size = this.szTitleSmall;
                UpdateTime();
            }
            else lTitle.Size = this.szTitleOrg;
 
        }   // EnableDateTimeDisplay

        /// <summary>
        /// The date label is created in code, at x 308 and 172 pixels wide, which reaches the
        /// 480-pixel right edge.
        /// </summary>
        private void AddDateTimeLabel() {
            lblDateTime = new Label();
            lblDateTime.Font = new System.Drawing.Font("Arial Unicode MS", 10F, System.Drawing.FontStyle.Bold);
            lblDateTime.Location = new System.Drawing.Point(308, 2);
            lblDateTime.Name = "lblDateTime";
            lblDateTime.Size = new System.Drawing.Size(172, 29);
            lblDateTime.Text = "labelblDateTime";
            lblDateTime.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            lblDateTime.Visible = false;
            this.Controls.Add(lblDateTime);

            //original title size
            this.szTitleOrg = this.lTitle.Size;
            this.szTitleSmall = new System.Drawing.Size(301, 29);
            EnableDateTimeDisplay(false);

            DtTmTimer.Tick += new EventHandler(UpdateTimeEvent);
            DtTmTimer.Interval = 1000;

        }   // AddDateTimeLabel

        private void UpdateTimeEvent(Object SnTimer, System.EventArgs e) {
            UpdateTime();
        }   // UpdateTimeEvent

        private void UpdateTime() {
            // Uses the instrument's clock and date format, followed by 24-hour hours and minutes.
            lblDateTime.Text = Program.MyInstrument.GetNow().ToString(Program.MyInstrument.GetDateFormat() + " HH:mm");
        }   // UpdateTime
    }
}
