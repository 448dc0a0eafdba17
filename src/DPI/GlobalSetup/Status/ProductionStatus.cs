/*
 * Shows a three-page instrument status screen: a production summary, the enabled software options
 * and the fitted hardware cards. Pressing the More button advances m_PageNum modulo NUM_PAGES and
 * calls Get. Get blanks the eight shared content labels through ClearLabels, then lets one Draw
 * method fill them and set the page title in MenuLabel. The Load handler draws the first page,
 * writes the clock and starts a one-second timer that keeps lblTimedate current; DoClose stops
 * that timer before closing the form. Values that need attention are drawn in m_ErrCol, and
 * everything else uses the colour MenuLabel had after layout.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DPI.View;
using DPI.Utilities;
using DPI.Controls.Buttons;

namespace DPI.GlobalSetup.Status
{
    public class ProductionStatus : DView
    {
        private System.ComponentModel.IContainer components = null;
        private Label MenuLabel;
        private bcBase bcBack;
        private Label lblTimedate;
        private Label lbl1;
        private Label lbl3;
        private Label lbl4;
        private Label lbl2;
        private Label lbl5;
        private Label lbl6;
        private Label lbl7;
        private Label lbl8;
        private Label label1;
        private bcBase bcMore;

        /// <summary>
        /// Ticks once a second once the Load handler enables it; DoClose disables it so it stops
        /// driving UpdateTime.
        /// </summary>
        private Timer DtTmTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Captured from MenuLabel after InitializeComponent, so normal text matches the designer
        /// colour; ClearLabels restores every content label to it.
        /// </summary>
        private Color m_DefCol;
        private Color m_ErrCol;
        /// <summary>
        /// The eight content labels in top-to-bottom screen order, lbl1 at y 38 through lbl8 at y
        /// 206; the Draw methods write into it by position, so a page can fill at most eight rows.
        /// </summary>
        private List<Label> m_LblList = new List<Label>();
        private const int NUM_PAGES = 3;
        /// <summary>
        /// Index of the page Get draws: 0 production status, 1 software options, 2 hardware build;
        /// bcMore_ClickedItem keeps it within 0..NUM_PAGES-1.
        /// </summary>
        private int m_PageNum = 0;
        public ProductionStatus()
        {
            // Control fields are only non-null after InitializeComponent, so it must run before
            // the default colour is read and the labels are listed; the timer is wired here but
            // stays disabled until the form loads.
            InitializeComponent();
            m_DefCol = MenuLabel.ForeColor;
            m_ErrCol = Color.Red;
            m_LblList.Add(lbl1);
            m_LblList.Add(lbl2);
            m_LblList.Add(lbl3);
            m_LblList.Add(lbl4);
            m_LblList.Add(lbl5);
            m_LblList.Add(lbl6);
            m_LblList.Add(lbl7);
            m_LblList.Add(lbl8);
            // Replaces the designer's null image and the fixed "More..." caption with the loaded
            // escape icon and the language-table text.
            bcBack.DkPB1Image = DMainView.mLoadImages.GetEscape2();
            bcMore.DkL1Text = (string)CurrentLanguageTable["ID_MORE_"];
            DtTmTimer.Tick += new EventHandler(UpdateTimeEvent);
            DtTmTimer.Interval = 1000;
        }
        private void BackButton_Click(object sender, EventArgs e) { DoClose(); }
        private void bcMore_ClickedItem(object sender, EventArgs e)
        {
            // Wraps round: from page 2, 3 % 3 gives 0, so repeated presses cycle 0, 1, 2, 0.
            m_PageNum++;
            m_PageNum = m_PageNum % NUM_PAGES;
            Get();
        }
        public override void DoClose()
        {
            // Timer is stopped first so no further tick updates lblTimedate while the form closes.
            DtTmTimer.Enabled = false; this.Close();
        }
        private void BaseHistory_Load(object sender, System.EventArgs e)
        {
            // Draws page 0 and the clock at once, so the screen is not blank for the first second
            // before the timer's first tick.
            Get();
            UpdateTime();
            DtTmTimer.Enabled = true;
        }
        private void Get()
        {
            // Pages fill different numbers of rows, so without clearing, text and red colours from
            // the previous page would stay in rows the new page leaves unused.
            ClearLabels();
            // A value outside 0..2 draws nothing and leaves only the cleared labels.
            switch (m_PageNum)
            {
                case 0:
                    DrawProdStatus();
                    break;
                case 1:
                    DrawSoftwareOptions();
                    break;
                case 2:
                    DrawHardwareBuild();
                    break;
            }
        }
        private void ClearLabels()
        {
            for (int ii = 0; ii < m_LblList.Count; ii++)
            {
                m_LblList[ii].Text = string.Empty;
                m_LblList[ii].ForeColor = m_DefCol;
            }
        }
        /// <summary>
        /// Fills all eight rows: serial number, MAC address, area of use, SD card, the saved
        /// shipping settings file, then build and version of the main code, OS and boot ROM. Rows
        /// 1, 2, 4 and 5 turn red when their check fails.
        /// </summary>
        private void DrawProdStatus()
        {
            MenuLabel.Text = Program.mMainView.mGeneral.TEXT("ID_INSTRUMENT");

            uint iSN = Program.MyInstrument.GetUISerialNumber();
            lbl1.ForeColor = m_DefCol;
            if (IsSerialDefault(iSN))
                lbl1.ForeColor = m_ErrCol;
            // Serial number is zero-padded to eight digits, so 1234 shows as 00001234.
            lbl1.Text = 
                  Program.mMainView.mGeneral.TEXT("ID_INSTRUMENT_SERIAL_NUMBER")
                + ":  "
                +  iSN.ToString("00000000") + '\n';

            // Shown as stored; lbl2 turns red when this string matches the fixed address in
            // IsMacAddressDefault.
            string sMac = Program.MyInstrument.mUI.MAC_ADDRESS;
            lbl2.ForeColor = m_DefCol;
            if (IsMacAddressDefault(sMac))
                lbl2.ForeColor = m_ErrCol;
            lbl2.Text = 
                  Program.mMainView.mGeneral.TEXT("ID_ETHERNET_MAC_ADDRESS")
                + ":  "
                + sMac + '\n';

            Instrument.E_AREA_OF_USE eArea = Program.MyInstrument.GetAreaOfUse();
            lbl3.Text =
                  Program.mMainView.mGeneral.TEXT("ID_AREA_OF_USE")
                + ": "
                + GetAreaString(eArea) + '\n';


            // Starts in the failure state, red and NOT PRESENT, and switches to normal only when
            // the card check passes.
            string cardstatus = "NOT PRESENT";
            lbl4.ForeColor = m_ErrCol;
            if (CheckSdCardPresent())
            {
                cardstatus = "Present";
                lbl4.ForeColor = m_DefCol;
            }
            lbl4.Text = "SD Card: "
                + cardstatus + '\n';



            // Only the presence of this file is tested; its contents are not read.
            string settingsFile = "Intel\\DPI\\Settings\\As Shipped Settings.xml";
            string asshippedstatus = "NOT SAVED";
            lbl5.ForeColor = m_ErrCol;
            if (File.Exists(settingsFile))
            {
                lbl5.ForeColor = m_DefCol;
                asshippedstatus = "Saved";
            }
            lbl5.Text = "As Shipped: "
                + asshippedstatus + '\n';



            // Main code build and version are fixed strings here rather than read from the
            // instrument, so changing them means editing these lines.
            string bkMain = "0406";
            string rvMain = "01.12.04";
            lbl6.Text = Program.mMainView.mGeneral.TEXT("ID_INSTRUMENT_MAIN_CODE")
                + ":  DK" + bkMain + "  v" + rvMain + '\n';
            // OS and boot ROM values come from the UI object and use the same "DK<build>
            // v<version>" layout as the main code row.
            string bkOS   = Program.MyInstrument.mUI.DkWindowsCEDK();
            string rvOS   = Program.MyInstrument.mUI.DkWindowsCEVersion();
            lbl7.Text = Program.mMainView.mGeneral.TEXT("ID_INSTRUMENT_OS_BUILD")
                + ":  DK" + bkOS + "  v" + rvOS + '\n';

            string bkBR   = Program.MyInstrument.mUI.DkBootCEDK();
            string rvBR   = Program.MyInstrument.mUI.DkBootCEVersion();
            lbl8.Text = Program.mMainView.mGeneral.TEXT("ID_INSTRUMENT_BOOT_ROM")
                + ":  DK" + bkBR + "  v" + rvBR + '\n';
        }

        /// <summary>
        /// Sorts each option into an enabled line (OSList) or a disabled line (IAList);
        /// aeronautical counts as enabled if either of its two task flags is set.
        /// </summary>
        private void DrawSoftwareOptions()
        {
            List<string> OSList = new List<string>();
            List<string> IAList = new List<string>();
            
            string sHeaderText = Program.mMainView.mGeneral.TEXT("ID_OPTION_STATUS");
            MenuLabel.Text = sHeaderText;
            string sFitted    = Program.mMainView.mGeneral.TEXT("ID_ENABLED"); 
            string sNotFitted = Program.mMainView.mGeneral.TEXT("ID_DISABLED"); 
            //==============================================================================//
            //  Software Options                                                            //
            //==============================================================================//
            if (Program.MyInstrument.LeakTestTaskEnabled)
            {
                OSList.Add(Program.mMainView.mGeneral.TEXT("ID_LEAK_TEST") + " : " + sFitted);
            }
            else
            {
                IAList.Add(Program.mMainView.mGeneral.TEXT("ID_LEAK_TEST") + " : " + sNotFitted);
            }
            bool bAero = Program.MyInstrument.AeronauticalMilitaryTaskEnabled
                       || Program.MyInstrument.AeronauticalTaskEnabled;
            if (bAero)
            {
                OSList.Add(Program.mMainView.mGeneral.TEXT("ID_AERONAUTICAL") + " : " + sFitted);   
            }
            else
            {
                IAList.Add(Program.mMainView.mGeneral.TEXT("ID_AERONAUTICAL") + " : " + sNotFitted); 
            }
            //==============================================================================//
            //  DRAW TEXT ON SCREEN                                                         //
            //==============================================================================//
            int mLabelCount = 0;
            // Enabled lines go first, then one blank row only if any were written, then the
            // disabled ones. For example, leak test on and aeronautical off gives lbl1 leak
            // enabled, lbl2 blank and lbl3 aeronautical disabled; with both off there is no
            // leading blank.
            for (int iLine = 0; iLine < OSList.Count; iLine++)
                m_LblList[mLabelCount++].Text = OSList[iLine];
            if (mLabelCount != 0)
                m_LblList[mLabelCount++].Text = string.Empty;
            for (int iLine = 0; iLine < IAList.Count; iLine++)
                m_LblList[mLabelCount++].Text = IAList[iLine];
        }

        /// <summary>
        /// Splits a fixed string into 40-character rows, one per content label; lineCount is the
        /// length divided by 40, rounded up, so a 95-character string gives 3 rows.
        /// </summary>
        private void DrawLabViewDriverStatus()
        {
            string sHeaderText = "LabView Driver";
            MenuLabel.Text = sHeaderText;
            string labViewDriverUrl = "https://www.instrument-vendor.example/test-calibration/indicators/pace1000-precision-pressure-indicator";
             List<string> urlLines = new List<string>();
            int stringLength = labViewDriverUrl.Length;
            int lineCount = 0;
            int charactersPerLine = 40;
            if ((stringLength % charactersPerLine) > 0)
            {
                lineCount = (stringLength / charactersPerLine) + 1;

            }
            else
            {
                lineCount = stringLength / charactersPerLine;
            }

            int startindex = 0;
            int count = charactersPerLine;
            string artstr = "";
            for (int i = 0; i < lineCount; i++)
            {
                artstr = "";
                artstr = labViewDriverUrl.Substring(startindex, count);
                urlLines.Add(artstr);
                startindex = startindex + count;
                // Shortens the last slice so Substring stays inside the string: for 95 characters,
                // after two rows startindex is 80 and count becomes 15.
                if (startindex + count > stringLength)
                {
                    count = stringLength - startindex;
                }
            }
            for (int iLine = 0; iLine < urlLines.Count; iLine++)
                m_LblList[iLine].Text = urlLines[iLine];
        }
        /// <summary>
        /// Checks two analogue output cards and two VFC cards. A fitted card lists its zero-padded
        /// eight-digit serial number and a missing one lists the not-fitted text. The rows use the
        /// same fitted, blank, missing layout as the software page.
        /// </summary>
        private void DrawHardwareBuild()
        {
            List<string> HardFittedList  = new List<string>();
            List<string> HardMissingList = new List<string>();
            //==============================================================================//
            //  Hardware                                                                   //
            //==============================================================================//
            string sHeaderText = (string)CurrentLanguageTable["ID_HARDWARE_BUILD"];
            MenuLabel.Text = sHeaderText;
            // Each suffix starts with " : " so a row reads name : value; serialnumbertext ends
            // with a space before the digits.
            string fitted = (string)" : " + (string)CurrentLanguageTable["ID_FITTED"];
            string notfitted = (string)" : " + (string)CurrentLanguageTable["ID_NOT_FITTED"];
            string serialnumbertext = (string)" : " + (string)CurrentLanguageTable["ID_SN"] + " ";

            string cardserialnumber = string.Empty;

            // Reused for every card and overwritten before each use, so no value carries from one
            // card to the next.
            uint serialnumberuinstnt = 0;
            //Analogue Output 1 Serial Number
            if (Program.GetAnalogueOP(0).Available)
            {
                serialnumberuinstnt = Program.GetAnalogueOP(0).SerialNumber;

                cardserialnumber = serialnumbertext + serialnumberuinstnt.ToString("00000000");


                HardFittedList.Add((string)CurrentLanguageTable["ID_ANALOGUE_OUTPUT_1"] + cardserialnumber);
            }
            else
            {
                HardMissingList.Add((string)CurrentLanguageTable["ID_ANALOGUE_OUTPUT_1"] + notfitted);
            }

            //Analogue Output 2 Serial Number
            if (Program.GetAnalogueOP(1) != null && Program.GetAnalogueOP(1).Available)
            {
                // Reached only when index 1 exists and reports Available; a null entry falls to
                // the not-fitted branch.
                serialnumberuinstnt = Program.GetAnalogueOP(1).SerialNumber;
                
                cardserialnumber = serialnumbertext + serialnumberuinstnt.ToString("00000000");
                HardFittedList.Add((string)CurrentLanguageTable["ID_ANALOGUE_OUTPUT_2"] + cardserialnumber);
            }
            else
            {
                HardMissingList.Add((string)CurrentLanguageTable["ID_ANALOGUE_OUTPUT_2"] + notfitted);
            }
            //VFC 1 Serial Number
            if (Program.GetVFC(0).Available)
            {
                serialnumberuinstnt = Program.GetVFC(0).SerialNumber;

                cardserialnumber = serialnumbertext + serialnumberuinstnt.ToString("00000000");
                HardFittedList.Add((string)CurrentLanguageTable["ID_VFC_1"] + cardserialnumber);
            }
            else
            {
                HardMissingList.Add((string)CurrentLanguageTable["ID_VFC_1"] + notfitted);
            }
            //VFC 2 Serial Number
            if (Program.GetVFC(1) != null && Program.GetVFC(1).Available)
            {
                serialnumberuinstnt = Program.GetVFC(1).SerialNumber;

                cardserialnumber = serialnumbertext + serialnumberuinstnt.ToString("00000000");
                HardFittedList.Add((string)CurrentLanguageTable["ID_VFC_2"] + cardserialnumber);
            }
            else
            {
                HardMissingList.Add((string)CurrentLanguageTable["ID_VFC_2"] + notfitted);
            }

            //==============================================================================//
            //  Draw Text on Screen                                                         //
            //==============================================================================//
            int mLabelCount = 0;
            // At most four cards plus one blank row, so no more than five of the eight labels are
            // used.
            for (int iLine = 0; iLine < HardFittedList.Count; iLine++)
                m_LblList[mLabelCount++].Text = HardFittedList[iLine];
            if (mLabelCount != 0)
                m_LblList[mLabelCount++].Text = string.Empty;
            for (int iLine = 0; iLine < HardMissingList.Count; iLine++)
                m_LblList[mLabelCount++].Text = HardMissingList[iLine];
        }

        private void UpdateTimeEvent(object sender, EventArgs e)
        {
            UpdateTime();
        }

        private void UpdateTime()
        {
            DateTime Dt = Program.MyInstrument.GetNow();
            // Date uses the instrument's configured format, followed by a line break and 24-hour
            // time, filling the two-line lblTimedate.
            lblTimedate.Text = Dt.ToString(Program.MyInstrument.GetDateFormat() + "\nHH:mm:ss");
        }

        private bool CheckSdCardPresent()
        {
            // Asks FileTools whether the SD card folder is present as mass storage; the result
            // decides lbl4's text and colour.
            return FileTools.IsDirMassStorageAndPresent("\\SDCard\\");
        }

        /// <summary>
        /// Maps the area enum to its translated name; any value not listed returns an empty string,
        /// leaving the area row with only its caption.
        /// </summary>
        private string GetAreaString(Instrument.E_AREA_OF_USE eArea)
        {
            string ssArea = string.Empty;
            switch (eArea)
            {
                case Instrument.E_AREA_OF_USE.AREA_EUROPE: 
                    {
                        ssArea = Program.mMainView.mGeneral.TEXT("ID_EUROPE"); 
                        break;
                    }
                case Instrument.E_AREA_OF_USE.AREA_NORTH_AMERICA: 
                    {
                        ssArea = Program.mMainView.mGeneral.TEXT("ID_NORTH_AMERICA"); 
                        break;
                    }
                case Instrument.E_AREA_OF_USE.AREA_JAPAN:   
                    {
                        ssArea = Program.mMainView.mGeneral.TEXT("ID_JAPAN");   
                        break;      
                    }
                    
                case Instrument.E_AREA_OF_USE.AREA_ASIA:    
                    {
                        ssArea = Program.mMainView.mGeneral.TEXT("ID_ASIA");   
                        break;           
                    }
                case Instrument.E_AREA_OF_USE.AREA_ROW:     
                    {
                        ssArea = Program.mMainView.mGeneral.TEXT("ID_ROW"); 
                        break;      
                    }
            }
            return ssArea;
        }

        private bool IsMacAddressDefault(string macAddr)
        {
            // Case-insensitive compare, so upper- or lower-case hex digits both match.
            if (0 == string.Compare(macAddr, "00-d0-1c-0b-1b-1a", true))
                return true; //default comms address, change
            return false;
        }

        private bool IsSerialDefault(uint sn)
        {
            // Only this one exact value turns lbl1 red.
            if (68795 == sn)
                return true; //default Serial Number, change
            return false;
        }

        /// <summary>
        /// Releases designer components, if any, before the base form disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fixed layout for a 480×272 screen: title across the top, content rows 24 pixels apart
        /// from y 38, and the clock and the More and Back buttons down the right edge. label1 sits
        /// below lbl8 but is not in m_LblList, so the Draw methods never write it.
        /// </summary>
        private void InitializeComponent()
        {
            this.MenuLabel = new System.Windows.Forms.Label();
            this.bcBack = new DPI.Controls.Buttons.bcBase();
            this.lblTimedate = new System.Windows.Forms.Label();
            this.lbl1 = new System.Windows.Forms.Label();
            this.lbl3 = new System.Windows.Forms.Label();
            this.lbl4 = new System.Windows.Forms.Label();
            this.lbl2 = new System.Windows.Forms.Label();
            this.lbl5 = new System.Windows.Forms.Label();
            this.lbl6 = new System.Windows.Forms.Label();
            this.lbl7 = new System.Windows.Forms.Label();
            this.lbl8 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.bcMore = new DPI.Controls.Buttons.bcBase();
            this.SuspendLayout();
            // 
            // MenuLabel
            // 
            this.MenuLabel.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Regular);
            this.MenuLabel.Location = new System.Drawing.Point(0, 0);
            this.MenuLabel.Name = "MenuLabel";
            this.MenuLabel.Size = new System.Drawing.Size(480, 32);
            this.MenuLabel.Tag = "ID_ETHERNET_HISTORY";
            this.MenuLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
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
            this.bcBack.DkL2Color = System.Drawing.Color.FromArgb(0, 0, 0);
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
            this.bcBack.Location = new System.Drawing.Point(403, 195);
            this.bcBack.Name = "bcBack";
            this.bcBack.Size = new System.Drawing.Size(74, 74);
            this.bcBack.TabIndex = 104;
            this.bcBack.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.BackButton_Click);
            // 
            // lblTimedate
            // 
            this.lblTimedate.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.lblTimedate.Location = new System.Drawing.Point(385, 39);
            this.lblTimedate.Name = "lblTimedate";
            this.lblTimedate.Size = new System.Drawing.Size(90, 71);
            this.lblTimedate.Tag = "";
            // 
            // lbl1
            // 
            this.lbl1.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.lbl1.Location = new System.Drawing.Point(3, 38);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(370, 24);
            this.lbl1.Tag = "";
            // 
            // lbl3
            // 
            this.lbl3.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.lbl3.Location = new System.Drawing.Point(3, 86);
            this.lbl3.Name = "lbl3";
            this.lbl3.Size = new System.Drawing.Size(370, 24);
            this.lbl3.Tag = "";
            // 
            // lbl4
            // 
            this.lbl4.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.lbl4.Location = new System.Drawing.Point(3, 110);
            this.lbl4.Name = "lbl4";
            this.lbl4.Size = new System.Drawing.Size(370, 24);
            this.lbl4.Tag = "";
            // 
            // lbl2
            // 
            this.lbl2.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.lbl2.Location = new System.Drawing.Point(3, 62);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(370, 24);
            this.lbl2.Tag = "";
            // 
            // lbl5
            // 
            this.lbl5.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.lbl5.Location = new System.Drawing.Point(3, 134);
            this.lbl5.Name = "lbl5";
            this.lbl5.Size = new System.Drawing.Size(394, 24);
            this.lbl5.Tag = "";
            // 
            // lbl6
            // 
            this.lbl6.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.lbl6.Location = new System.Drawing.Point(3, 158);
            this.lbl6.Name = "lbl6";
            this.lbl6.Size = new System.Drawing.Size(394, 24);
            this.lbl6.Tag = "";
            // 
            // lbl7
            // 
            this.lbl7.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.lbl7.Location = new System.Drawing.Point(3, 182);
            this.lbl7.Name = "lbl7";
            this.lbl7.Size = new System.Drawing.Size(394, 24);
            this.lbl7.Tag = "";
            // 
            // lbl8
            // 
            this.lbl8.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.lbl8.Location = new System.Drawing.Point(3, 206);
            this.lbl8.Name = "lbl8";
            this.lbl8.Size = new System.Drawing.Size(394, 24);
            this.lbl8.Tag = "";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(3, 230);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(394, 24);
            this.label1.Tag = "";
            // 
            // bcMore
            // 
            this.bcMore.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
            this.bcMore.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.NUMERAL_WITH_TEXT;
            this.bcMore.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcMore.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcMore.DkL1Location = new System.Drawing.Point(6, 26);
            this.bcMore.DkL1Size = new System.Drawing.Size(62, 26);
            this.bcMore.DkL1Text = "More...";
            this.bcMore.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcMore.DkL1Visible = true;
            this.bcMore.DkL2Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.bcMore.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcMore.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcMore.DkL2Size = new System.Drawing.Size(114, 39);
            this.bcMore.DkL2Text = "";
            this.bcMore.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcMore.DkL2Visible = false;
            this.bcMore.DkL3Color = System.Drawing.SystemColors.ControlText;
            this.bcMore.DkL3Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcMore.DkL3Location = new System.Drawing.Point(132, 74);
            this.bcMore.DkL3Size = new System.Drawing.Size(114, 39);
            this.bcMore.DkL3Text = "";
            this.bcMore.DkL3TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcMore.DkL3Visible = true;
            this.bcMore.DkL4Color = System.Drawing.SystemColors.ControlText;
            this.bcMore.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcMore.DkL4Location = new System.Drawing.Point(139, 35);
            this.bcMore.DkL4Size = new System.Drawing.Size(114, 39);
            this.bcMore.DkL4Text = "";
            this.bcMore.DkL4TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcMore.DkL4Visible = true;
            this.bcMore.DkL5Color = System.Drawing.SystemColors.ControlText;
            this.bcMore.DkL5Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcMore.DkL5Location = new System.Drawing.Point(139, 74);
            this.bcMore.DkL5Size = new System.Drawing.Size(114, 39);
            this.bcMore.DkL5Text = "";
            this.bcMore.DkL5TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcMore.DkL5Visible = true;
            this.bcMore.DkL6Color = System.Drawing.SystemColors.ControlText;
            this.bcMore.DkL6Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcMore.DkL6Location = new System.Drawing.Point(139, 74);
            this.bcMore.DkL6Size = new System.Drawing.Size(114, 39);
            this.bcMore.DkL6Text = "";
            this.bcMore.DkL6TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcMore.DkL6Visible = true;
            this.bcMore.DkPB1Image = null;
            this.bcMore.DkPB1Location = new System.Drawing.Point(6, 6);
            this.bcMore.DkPB1Size = new System.Drawing.Size(62, 62);
            this.bcMore.DkPB1Visible = false;
            this.bcMore.DkPB2Image = null;
            this.bcMore.DkPB2Location = new System.Drawing.Point(190, 12);
            this.bcMore.DkPB2Size = new System.Drawing.Size(0, 0);
            this.bcMore.DkPB2Visible = true;
            this.bcMore.DkPB3Image = null;
            this.bcMore.DkPB3Location = new System.Drawing.Point(158, 12);
            this.bcMore.DkPB3Size = new System.Drawing.Size(0, 0);
            this.bcMore.DkPB3Visible = true;
            this.bcMore.DkPBGreyImage = null;
            this.bcMore.DkPBGreyLocation = new System.Drawing.Point(6, 6);
            this.bcMore.DkPBGreySize = new System.Drawing.Size(62, 62);
            this.bcMore.DkPBGreyVisible = false;
            this.bcMore.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
            this.bcMore.Location = new System.Drawing.Point(403, 115);
            this.bcMore.Name = "bcMore";
            this.bcMore.Size = new System.Drawing.Size(74, 74);
            this.bcMore.TabIndex = 106;
            this.bcMore.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.bcMore_ClickedItem);
            // 
            // ProductionStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
            this.ClientSize = new System.Drawing.Size(480, 272);
            this.Controls.Add(this.bcMore);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbl8);
            this.Controls.Add(this.lbl7);
            this.Controls.Add(this.lbl6);
            this.Controls.Add(this.lbl5);
            this.Controls.Add(this.lbl2);
            this.Controls.Add(this.lbl4);
            this.Controls.Add(this.lbl3);
            this.Controls.Add(this.lbl1);
            this.Controls.Add(this.lblTimedate);
            this.Controls.Add(this.bcBack);
            this.Controls.Add(this.MenuLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ProductionStatus";
            this.Load += new System.EventHandler(this.BaseHistory_Load);
            this.ResumeLayout(false);
        }
    }
}
