/*
 * Lays out one page of a menu on six item buttons and keeps the menu model that page is built
 * from. E_ARTICLE names each menu entry. MyMenuItem ties an entry to its image, text, action and
 * follow-on menu in the shared MenuArticles list, and MenuStruct lists one menu's entries as
 * integer article values. SetUpMenu looks up each listed entry in MenuArticles, skips unavailable
 * ones, fills the buttons and the per-slot action and next-menu arrays, and records the menu and
 * page on MenuStack. A click on a slot either runs that slot's action or calls SetUpMenu again for
 * the slot's next menu.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DPI.View;
using DPI.Controls.Buttons;
using System.Collections.Generic;

namespace DPI.Menu
{
    public partial class cMenu : DView
    {
        #region "Enums"

        /// <summary>
        /// Identifies each menu entry. MenuStruct stores these values as plain ints and SetUpMenu
        /// casts them back, so inserting or reordering members changes the number of every later
        /// member for any code that holds them as ints.
        /// </summary>
        public enum E_ARTICLE
        {
            /// <summary>
            /// The explicit zero starts the numbering, and every later member takes the previous
            /// value plus one.
            /// </summary>
            AERONAUTICAL = 0,
            AERONAUTICAL_SETUP,
            AIRSPEED_RANGE,
            AIRSPEED_RANGE_HEAD_CORR,
            ALARMS,
            UNITS_MAIN,
            UNITS_STATUS,
            UNITS_FUNCTION,
            ALTITUDE_DATUM,
            ALTITUDE_RANGE,
            ALTITUDE_RANGE_HEAD_CORR,
            AO_BOOT_ROM_HISTORY,
            AO_1_BOOT_ROM_HISTORY,
            AO_2_BOOT_ROM_HISTORY,
            AO_MAIN_CODE_HISTORY,
            AO_1_MAIN_CODE_HISTORY,
            AO_2_MAIN_CODE_HISTORY,
            AO_DIAGNOSTICS,
            AO_1_DIAGNOSTICS,
            AO_2_DIAGNOSTICS,
            AO_CALIBRATION_AS_FOUND,
            AO_1_CALIBRATION_AS_FOUND,
            AO_2_CALIBRATION_AS_FOUND,
            AO_CALIBRATION_HISTORY,
            AO_1_CALIBRATION_HISTORY,
            AO_2_CALIBRATION_HISTORY,
            AO_CALIBRATION_LAST,
            AO_1_CALIBRATION_LAST,
            AO_2_CALIBRATION_LAST,
            AO_CALIBRATION_NEW,
            AO_1_CALIBRATION_NEW,
            AO_2_CALIBRATION_NEW,
            AO_CORRECTION,
            AO_1_CORRECTION,
            AO_2_CORRECTION,
            AO_CURRENT_VERIFICATION,
            AO_1_CURRENT_VERIFICATION,
            AO_2_CURRENT_VERIFICATION,
            AO_CURRENT_CORRECTION,
            AO_1_CURRENT_CORRECTION,
            AO_2_CURRENT_CORRECTION,
            AO_CURRENT_HISTORY,
            AO_1_CURRENT_HISTORY,
            AO_2_CURRENT_HISTORY,
            AO_RESTORE_DEFAULTS,
            AO_1_RESTORE_DEFAULTS,
            AO_2_RESTORE_DEFAULTS,
            AO_SETUP,
            AO_1_SETUP,
            AO_2_SETUP,
            AO_STATUS,
            AO_1_STATUS,
            AO_2_STATUS,
            AO_SWT_STATUS,
            AO_1_SWT_STATUS,
            AO_2_SWT_STATUS,
            AO_VOLTAGE_HISTORY,
            AO_1_VOLTAGE_HISTORY,
            AO_2_VOLTAGE_HISTORY,
            AO_UPGRADE,
            AO_1_UPGRADE,
            AO_2_UPGRADE,
            AO_VERIFICATION,
            AO_1_VERIFICATION,
            AO_2_VERIFICATION,
            AO_VOLTAGE_VERIFICATION,
            AO_1_VOLTAGE_VERIFICATION,
            AO_2_VOLTAGE_VERIFICATION,
            AO_VOLTAGE_CORRECTION,
            AO_1_VOLTAGE_CORRECTION,
            AO_2_VOLTAGE_CORRECTION,
            AREA_OF_USE,
            AUDIO_VOLUME,
            BACKLIGHT,
            BAROMETER_MODE,
            CALIBRATION,
            CALIBRATION_AS_FOUND,
            CALIBRATION_CHECK,
            CALIBRATION_HISTORY,
            CALIBRATION_LAST,
            CALIBRATION_NEW,
            CALIBRATION_REMINDER,
            CAN_DIAGNOSTICS,
            CANBUS,
            CANBUS_STATUS,
            CHANGE_CALIBRATION_PIN,
            CHANGE_SUPERVISOR_PIN,
            CHANGE_MAC_ADDRESS,
            COMMS_STATUS,
            COMMS_RANGE_SETUP,
            COMMS_RANGE_STATUS,
            COMMUNICATIONS,
            CONTROL_MODE,
            CONTROL_SENSOR_DIAGNOSTICS,
            CONTROLLER_DIAGNOSTICS,
            CONTROLLER_UPGRADE,
            COPY_ALL_US_FROM_USB,
            COPY_ALL_US_TO_USB,
            CURRENT_SETUP,
            DATALOG,
            DATALOG_RECORD,
            DATALOG_RECALL,
            DATALOG_TRANSFER,
            DATALOG_TRANSFER_USB,
            DATALOG_MEMORY,
            DATALOG_PLAYBACK,
            DATALOG_DETAILS,
            DATALOG_CHART,
            DATALOG_CHART_MAIN,
            DATALOG_CHART_VISIBLE_SENSORS,
            DATALOG_CHART_ALL_VISIBLE,
            DATALOG_CHART_ALL_SENSORS,
            DATE_SET,
            DIAGNOSTIC_MODE,
            DISABLE_SOFT_OPTIONS,
            DISPLAY,
            DISPLAY_STATE,
            ENG_DEBUG,
            ENG_DIAGNOSTIC_MODE,
            ETHERNET_MAIN,
            ETHERNET_SCPI,
            ETHERNET_STATUS,
            ETHERNET_SETTINGS,
            ETHERNET_HISTORY,
            FAULT_HISTORY,
            GAS_HEAD_CORRECTION,
            GENERAL_DIAGNOSTICS,
            GLOBAL_SETUP,
            HARDWARE_BUILD,
            HARDWARE_HISTORY,
            HISTORY,
            IEEE488,
            IEEE488_STATUS,
            IN_LIMITS,
            INSTRUMENT_ACCURACY,
            INSTRUMENT_ALIAS_NAME,
            INSTRUMENT_STATUS,
            INSTRUMENT_TYPE,
            IDOS1_SENSOR_CORRECTION,
            IDOS1_SENSOR_DIAGNOSTICS,
            IDOS1_SENSOR_HEAD_CORR,
            IDOS1_SENSOR_HISTORY,
            IDOS1_SENSOR_STATUS,
            IDOS2_SENSOR_CORRECTION,
            IDOS2_SENSOR_DIAGNOSTICS,
            IDOS2_SENSOR_HEAD_CORR,
            IDOS2_SENSOR_HISTORY,
            IDOS2_SENSOR_STATUS,
            IDOS3_SENSOR_CORRECTION,
            IDOS3_SENSOR_DIAGNOSTICS,
            IDOS3_SENSOR_HEAD_CORR,
            IDOS3_SENSOR_HISTORY,
            IDOS3_SENSOR_STATUS,
            LANGUAGE,
            LOCK_TASKS,
            LOGIC_OUTPUT,
            MACH_RANGE,
            MEASURE_AREA,
            MODEL_STATUS,
            MODULE_STATUS,
            NEG_SOURCE_SENSOR_STATUS,
            NUDGE_RESOLUTION,
            OS_BUILD_HISTORY,
            OS_UPGRADE,
            MAX_MIN,
            MAX_MIN_RESET,
            OPTION_STATUS,
            PERCENTAGE,
            PERIOD,
            POS_SOURCE_SENSOR_STATUS,
            POWER_UP,
            PRESSURE_FILTER,
            ALTITUDE_FILTER,
            AIRSPEED_FILTER,
            PRESSURE_ZERO_MAIN,
            PRESSURE_ZERO_STATUS,
            PRESSURE_ZERO_FUNCTION,
            PRESSURE_RATE,
            PROCESS,
            PRODUCTION_STATUS,
            PROTECTIVE_VENT,
            QBT_PARAMETERS,
            MEASURE_RANGE,
            STATUS_RANGE,
            FUNCTION_RANGE,
            RECALL_CURRENT_USER_SETUP,
            RESET_FAULT_HISTORY,
            RESET_USE_LOG_HISTORY,
            RESOLUTION,
            RESTORE_AS_SHIPPED_SETTINGS,
            RESTORE_INSTRUMENT_DEFAULTS,
            RESTORE_LAST_SETTINGS,
            RESTORE_MODULE_DEFAULTS,
            ROUGHING,
            RS232,
            RS232_DIAGNOSTICS,
            RS232_STATUS,
            SAVE_CURRENT_USER_SETUP,
            SAVE_RECALL_USER_SETUP,
            SCREEN_CALIBRATION,
            SENSOR_CALIBRATION_HISTORY,
            SENSOR_CORRECTION,
            SENSOR_DIAGNOSTICS,
            SENSOR_HISTORY,
            SENSOR_STATUS,
            SENSOR_TYPE,
            SET_AS_SHIPPED_SETTINGS,
            SET_SERIAL_NUMBER,
            SET_SERIAL_NUMBER_CONTROLLER,
	    SET_SERIAL_NUMBER_UI,
            SETPOINT_LIMITS,
            SETUP_ZERO,
            SLEW_RATE,
            SOFTWARE_TEST1,
            SOFTWARE_TEST2,
            SOFTWARE_TEST3,
            SOFTWARE_TEST4,
            SOFTWARE_TEST5,
            SOFTWARE_TEST6,
            SOFTWARE_BUILD,
            SOFTWARE_UPGRADE_HISTORY,
            SPI1_SENSOR_CORRECTION,
            SPI1_SENSOR_DIAGNOSTICS,
            SPI1_SENSOR_HEAD_CORR,
            SPI1_SENSOR_HISTORY,
            SPI1_SENSOR_STATUS,
            SPI2_SENSOR_CORRECTION,
            SPI2_SENSOR_DIAGNOSTICS,
            SPI2_SENSOR_HEAD_CORR,
            SPI2_SENSOR_HISTORY,
            SPI2_SENSOR_STATUS,
            SPI3_SENSOR_CORRECTION,
            SPI3_SENSOR_DIAGNOSTICS,
            SPI3_SENSOR_HEAD_CORR,
            SPI3_SENSOR_HISTORY,
            SPI3_SENSOR_STATUS,
            PSEUDO_ABS_1_SENSOR_HEAD_CORR,
            PSEUDO_ABS_2_SENSOR_HEAD_CORR,
            PSEUDO_ABS_3_SENSOR_HEAD_CORR,
            PSEUDO_GAUGE_1_SENSOR_HEAD_CORR,
            PSEUDO_GAUGE_2_SENSOR_HEAD_CORR,
            PSEUDO_GAUGE_3_SENSOR_HEAD_CORR,
            RANGE_COMPARE,
            STATUS,
            STATUS_AREA,
            FUNCTION_AREA,
            SUPERVISOR_SETUP,
            SUPPORT,
            COMMS_SUPPORT,
            SYSTEM,
            TARE,
            TASK,
            TASK_AERONAUTICAL,
            TASK_AIRFIELD,
            TASK_AIRSPEED,
            TASK_AIRSPEED_LEAK_TEST,
            TASK_ALTITUDE,
            TASK_ALTITUDE_LEAK_TEST,
            TASK_BAROGRAPH,
            TASK_BAROMETER,
            TASK_BASIC,
            TASK_DIVIDER,
            TASK_LEAK_TEST,
            TASK_MACH,
            TASK_PRESET,
            TASK_PRESSURE_CYCLING,
            TASK_SWITCH_TEST,
            TASK_TEST_PROGRAM,
            TIME_AND_DATE,
            TIME_SET,
            TIMEOUT,
            RANGE_ALIAS,
            UI_BOOT_CODE_HISTORY,
            UI_MAIN_CODE_HISTORY,
            UI_UPGRADE,
            USB,
            USB_STATUS,
            USE_LOG,
            USE_LOG_HISTORY,
            USER_DEFINED_UNITS,
            VACUUM_SENSOR_DIAGNOSTICS,
            VALVE_CORRECTION,
            VENT,
            VFC_DIAGNOSTICS,
            VFC_1_DIAGNOSTICS,
            VFC_2_DIAGNOSTICS,
            VFC_BOOT_ROM_HISTORY,
            VFC_1_BOOT_ROM_HISTORY,
            VFC_2_BOOT_ROM_HISTORY,
            VFC_MAIN_CODE_HISTORY,
            VFC_1_MAIN_CODE_HISTORY,
            VFC_2_MAIN_CODE_HISTORY,
            VFC_OUTPUT_RELAYS,
            VFC_1_OUTPUT_RELAYS,
            VFC_2_OUTPUT_RELAYS,
            VFC_RESTORE_DEFAULTS,
            VFC_1_RESTORE_DEFAULTS,
            VFC_2_RESTORE_DEFAULTS,
            VFC_SETUP,
            VFC_1_SETUP,
            VFC_2_SETUP,
            VFC_STATUS,
            VFC_1_STATUS,
            VFC_2_STATUS,
            VFC_SWT_STATUS,
            VFC_1_SWT_STATUS,
            VFC_2_SWT_STATUS,
            VFC_UPGRADE,
            VFC_1_UPGRADE,
            VFC_2_UPGRADE,
            ZERO_HISTORY,
        };

        #endregion

        #region "Defines"
        /// <summary>
        /// Static, so it is shared by every cMenu instance. SetUpMenu searches it in order for each
        /// slot's article ID, so only the first entry with a given ID is ever considered, and an ID
        /// that is absent leaves its slot unwritten.
        /// </summary>
        public static List<MyMenuItem> MenuArticles = new List<MyMenuItem>();

        /// <summary>
        /// Parameterless action an entry runs when clicked. When it is null, a click opens the
        /// entry's next menu instead.
        /// </summary>
        public delegate void MyDelegate();

        #endregion

        #region "MyMenuItems class"

        /// <summary>
        /// One menu entry: the article it stands for, its picture, its text, and what a click does.
        /// </summary>
        public class MyMenuItem
        {
            /// <summary>
            /// SetUpMenu matches each menu's listed article values against this field.
            /// </summary>
            public E_ARTICLE mID;
            /// <summary>
            /// Starts true, so a new entry is shown. Once it is false, SetUpMenu skips the entry
            /// and pulls the menu's following entry into that slot.
            /// </summary>
            private Boolean bAvailable = true;
            /// <summary>
            /// Loaded from the menu resources in the constructor, and left null if loading fails.
            /// </summary>
            public Image mUpImage;
            /// <summary>
            /// Passed through Program.mMainView.mGeneral.TEXT before it is put on a button.
            /// </summary>
            public String mText;
            public MyDelegate mFunction;
            /// <summary>
            /// Index into Menus that DoClicked opens at page 0 when mFunction is null.
            /// </summary>
            public int mNextMenu;
            protected System.Resources.ResourceManager rm;
            
            /// <summary>
            /// Loads the image first, then stores the other arguments; imageIndex is the resource
            /// name handed to LoadBitmapResource.
            /// </summary>
            public MyMenuItem(E_ARTICLE ID, String imageIndex, String text, MyDelegate function, int nextMenu)
            {
                // Any exception from the image load is swallowed, so the entry is still built,
                // only without an image.
                try
                {
                    if (this.mUpImage == null)
                    {
                        this.mUpImage = DMainView.mLoadImages.riMenu.
                            LoadBitmapResource(imageIndex);
                    }
                }
                catch
                {
                }
                this.mID = ID;
                this.mText = text;
                this.mFunction = function;
                this.mNextMenu = nextMenu;
            }
            /// <summary>
            /// Plain access to bAvailable. A change takes effect the next time SetUpMenu lays out a
            /// menu that lists this entry.
            /// </summary>
            public Boolean DkAvailable
            {
                get
                {
                    return this.bAvailable;
                }
                set
                {
                    this.bAvailable = value;
                }
            }
        }

        #endregion

        #region "MenuStruct class"

        /// <summary>
        /// One menu: a title plus the ordered article values of its entries.
        /// </summary>
        public class MenuStruct
        {
            /// <summary>
            /// Passed through mGeneral.TEXT each time SetUpMenu shows the menu, and replaced by
            /// ChangeMenuTitleText.
            /// </summary>
            public String mMenutitle;

            /// <summary>
            /// Always equals mItem.Length; an empty ID array gives zero.
            /// </summary>
            public Int32 mNumItems;
            /// <summary>
            /// Article values in display order. SetUpMenu casts each one back to E_ARTICLE before
            /// matching it.
            /// </summary>
            public int[] mItem;
            
            /// <summary>
            /// Copies the IDs into a new array, so later writes to aID do not reach this menu. A
            /// null aID throws at GetLength.
            /// </summary>
            public MenuStruct(String Title, E_ARTICLE[] aID)
            {
                mMenutitle = Title;
                mNumItems = (Int32)aID.GetLength(0);
                mItem = new int[mNumItems];

                for (int index = 0; index < mNumItems; index++)
                {
                    mItem[index] = (int)aID[index];
                }
            }

        }

        /// <summary>
        /// One MenuStack record: the menu index and the page of six that was actually shown.
        /// </summary>
        public class MenuInfo
        {
            public int mMenuId;
            public int mSubMenuId;
            public MenuInfo(int menuId, int subMenuId)
            {
                mMenuId = menuId;
                mSubMenuId = subMenuId;
            }
        }

        #endregion

        #region "Globals"

        /// <summary>
        /// Shows page iSubMenuIndex of menu iMenuIndex at six entries per page, and a page past the
        /// end falls back to page 0. For example, with 8 items, page 1 starts at item 6 and fills
        /// two slots, while page 2 (12 &gt;= 8) shows page 0.
        /// </summary>
        public void SetUpMenu(int iMenuIndex, int iSubMenuIndex = 0)
        {

            MenuIndex = iMenuIndex;
            InitialMenus(iMenuIndex);

            // The More label is refreshed from the current language table on every call.
            bcMore.DkL1Text = (String)CurrentLanguageTable["ID_MORE_"];
            // The title is translated on every call, so a title set by ChangeMenuTitleText appears
            // the next time this runs.
            MenuLabel.Text = Program.mMainView.mGeneral.TEXT(Menus[iMenuIndex].mMenutitle);
            int numItems = CalcNumItems(iMenuIndex);
            
            // More is shown only when the menu holds more than one page of six.
            if (numItems > 6)
            {
                bcMore.Visible = true;
            }
            else
            {
                bcMore.Visible = false;
            }

            Int32 menuIndex;
            // The page starts at iSubMenuIndex * 6. A start at or past the item count is treated
            // as page 0, and a negative index is not checked.
            if (((iSubMenuIndex * 6)) >= numItems)
            {
                // out of range
                menuIndex = 0;
            }
            else
            {
                // in range
                menuIndex = (Int32)iSubMenuIndex;

            }
            //Calculate Num Required items
            Int32 numRequired = (Int32)(numItems - ((Int32)menuIndex * 6));

            // Counts unavailable entries skipped so far on this page. Each skip shifts every later
            // slot one entry further along the menu's list. On a page that is not the last,
            // numRequired can exceed six, and the loop stops at six anyway.
            Int32 iModifyIndex = 0;
            // Fills slots 0 to 5 and hides any slot at or beyond numRequired.
            for (Int32 index = 0; index < 6; index++)
            {
                if (index < numRequired)
                {
                    // Counts the non-matching entries passed, so after a match it is the matching
                    // entry's position in MenuArticles.
                    int index2 = 0;
                    bool found = false;
                    Int32 menuItemIndex;

                    // Linear search of MenuArticles for the article this slot should show.
                    foreach (MyMenuItem m in MenuArticles)
                    {
                        // Position in the menu's item list: slot, plus skipped entries, plus page
                        // start, plus iOffset for the page. For example, page 1, slot 2, one
                        // skipped entry and an iOffset[1] of 0 give 2 + 1 + 6 + 0 = 9.
                        menuItemIndex = (Int32)(index + iModifyIndex + (menuIndex * 6) + iOffset[menuIndex]);
                        // The search stops at the first entry with the wanted ID, whether or not
                        // that entry is available.
                        if (m.mID.Equals(((E_ARTICLE)Menus[iMenuIndex].mItem[menuItemIndex])))
                        {
                            if (m.DkAvailable == true)
                            {
                                found = true;
                                break;
                            }
                            else
                            {
                                // Moves the lookup one entry on. The decrement below cancels the
                                // loop's increment, so the same slot is filled again from the
                                // menu's next entry.
                                iModifyIndex++;
                                index--; // undo the previous afterthought
                                break;
                            }
                        }
                        else
                        {
                            index2++;
                        }
                    }

                    // With no match in MenuArticles, the slot is neither filled nor hidden. It
                    // keeps its earlier text, image, action and visibility.
                    if (found == false)
                    {
                        index2 = 0;
                    }
                    else
                    {
                        // Makes visible a slot that an earlier, shorter page may have hidden.
                        MenuItems[index].Visible = true;
                        // index2 is the matching position here only because the search loop broke
                        // on the match.
                        MenuItems[index].DkL1Text = Program.mMainView.mGeneral.TEXT(MenuArticles[index2].mText);
                        MenuItems[index].DkPB1Image = MenuArticles[index2].mUpImage;
                        // Action and next menu are stored per slot, so DoClicked can act on a slot
                        // index alone.
                        MyFunctionToCall[index] = MenuArticles[index2].mFunction;
                        NextMenu[index] = MenuArticles[index2].mNextMenu;
                    }
                }
                else
                {
                    // Hiding leaves the slot's stored action and next menu in place.
                    MenuItems[index].Visible = false;
                }
            }

            bcBack.DkPB1Image = DMainView.mLoadImages.GetEscape2();
            
            bcHome.DkPB1Image = DMainView.mLoadImages.GetHome();

            // Records the page actually shown, after any fallback to page 0, not the page that was
            // requested.
            MenuInfo MenuInfoItem = new MenuInfo(iMenuIndex, menuIndex);

            // remove dupe
            if (MenuStack.Count > 0)
            {
                // When the top record is for the same menu it is replaced, so moving between pages
                // of one menu does not deepen the stack.
                if (MenuStack.Peek().mMenuId == MenuInfoItem.mMenuId)
                {
                    MenuStack.Pop();
                }
            }

            // store 
            MenuStack.Push(MenuInfoItem);

            // Home appears only when at least one earlier record lies below the current one on the
            // stack.
            if (MenuStack.Count > 1)
            {
                bcHome.Visible = true;
                // X stays at 406. Y is 34 when More is visible and 114 otherwise, so Home's place
                // follows the same more-than-six test as More.
                System.Drawing.Point ptMenu = new System.Drawing.Point(406, 0);
                if (numItems > 6)
                {
                    ptMenu.Y = 34;
                }
                else
                {
                    ptMenu.Y = 114;
                }
                bcHome.Location = ptMenu;
            }
            else
            {
                bcHome.Visible = false;
            }


        }

        /// <summary>
        /// Replaces the title of the menu at position MyMenuId in Menus. The post-increment
        /// compares each menu's position before advancing, so 0 selects the first menu. An
        /// out-of-range id changes nothing, and the new title shows only when SetUpMenu next runs
        /// for that menu.
        /// </summary>
        public void ChangeMenuTitleText(Int32 MyMenuId, String Text)
        {


            Int32 menuIndex = 0;

            foreach (MenuStruct m in Menus)
            {
                if ((menuIndex++).Equals(MyMenuId))
                {
                    m.mMenutitle = Text;
                    break;
                }
            }
        }

        /// <summary>
        /// Sets the text of every MenuArticles entry with this ID, not only the first. Buttons
        /// already on screen keep their old text until SetUpMenu runs again.
        /// </summary>
        public void ChangeItemText(E_ARTICLE eArticle, String Text)
        {
            foreach (MyMenuItem m in MenuArticles)
            {
                if ((m.mID).Equals(eArticle))
                {
                    m.mText = Text;
                }
            }
        }


        /// <summary>
        /// Maps a sensor range to its correction article. Any range not listed returns the SPI1
        /// article, the same result as RANGE_SPI1.
        /// </summary>
        public E_ARTICLE GetCalibrationItem(E_RANGE eRange)
        {
            E_ARTICLE eArticle = E_ARTICLE.SPI1_SENSOR_CORRECTION;
            switch (eRange)
            {
                case E_RANGE.RANGE_SPI1:
                    eArticle = E_ARTICLE.SPI1_SENSOR_CORRECTION;
                    break;

                case E_RANGE.RANGE_SPI2:
                    eArticle = E_ARTICLE.SPI2_SENSOR_CORRECTION;
                    break;

                case E_RANGE.RANGE_SPI3:
                    eArticle = E_ARTICLE.SPI3_SENSOR_CORRECTION;
                    break;

                case E_RANGE.RANGE_IDOS1:
                    eArticle = E_ARTICLE.IDOS1_SENSOR_CORRECTION;
                    break;

                case E_RANGE.RANGE_IDOS2:
                    eArticle = E_ARTICLE.IDOS2_SENSOR_CORRECTION;
                    break;

                case E_RANGE.RANGE_IDOS3:
                    eArticle = E_ARTICLE.IDOS3_SENSOR_CORRECTION;
                    break;
            }
            return eArticle;
        }

        /// <summary>
        /// Same mapping to the calibration history article, with SPI1 as the result for unlisted
        /// ranges.
        /// </summary>
        public E_ARTICLE GetCalibrationHistoryItem(E_RANGE eRange)
        {
            E_ARTICLE eArticle = E_ARTICLE.SPI1_SENSOR_HISTORY;
            switch (eRange)
            {
                case E_RANGE.RANGE_SPI1:
                    eArticle = E_ARTICLE.SPI1_SENSOR_HISTORY;
                    break;

                case E_RANGE.RANGE_SPI2:
                    eArticle = E_ARTICLE.SPI2_SENSOR_HISTORY;
                    break;

                case E_RANGE.RANGE_SPI3:
                    eArticle = E_ARTICLE.SPI3_SENSOR_HISTORY;
                    break;

                case E_RANGE.RANGE_IDOS1:
                    eArticle = E_ARTICLE.IDOS1_SENSOR_HISTORY;
                    break;

                case E_RANGE.RANGE_IDOS2:
                    eArticle = E_ARTICLE.IDOS2_SENSOR_HISTORY;
                    break;

                case E_RANGE.RANGE_IDOS3:
                    eArticle = E_ARTICLE.IDOS3_SENSOR_HISTORY;
                    break;
            }
            return eArticle;
        }

        /// <summary>
        /// Same mapping to the sensor diagnostics article, with SPI1 as the result for unlisted
        /// ranges.
        /// </summary>
        public E_ARTICLE GetSensorDiagnosticsItem(E_RANGE eRange)
        {
            E_ARTICLE eArticle = E_ARTICLE.SPI1_SENSOR_DIAGNOSTICS;
            switch (eRange)
            {
                case E_RANGE.RANGE_SPI1:
                    eArticle = E_ARTICLE.SPI1_SENSOR_DIAGNOSTICS;
                    break;

                case E_RANGE.RANGE_SPI2:
                    eArticle = E_ARTICLE.SPI2_SENSOR_DIAGNOSTICS;
                    break;

                case E_RANGE.RANGE_SPI3:
                    eArticle = E_ARTICLE.SPI3_SENSOR_DIAGNOSTICS;
                    break;

                case E_RANGE.RANGE_IDOS1:
                    eArticle = E_ARTICLE.IDOS1_SENSOR_DIAGNOSTICS;
                    break;

                case E_RANGE.RANGE_IDOS2:
                    eArticle = E_ARTICLE.IDOS2_SENSOR_DIAGNOSTICS;
                    break;

                case E_RANGE.RANGE_IDOS3:
                    eArticle = E_ARTICLE.IDOS3_SENSOR_DIAGNOSTICS;
                    break;
            }
            return eArticle;
        }

        /// <summary>
        /// Same mapping to the sensor status article, with SPI1 as the result for unlisted ranges.
        /// </summary>
        public E_ARTICLE GetSensorStatusItem(E_RANGE eRange)
        {
            E_ARTICLE eArticle = E_ARTICLE.SPI1_SENSOR_STATUS;
            switch (eRange)
            {
                case E_RANGE.RANGE_SPI1:
                    eArticle = E_ARTICLE.SPI1_SENSOR_STATUS;
                    break;

                case E_RANGE.RANGE_SPI2:
                    eArticle = E_ARTICLE.SPI2_SENSOR_STATUS;
                    break;

                case E_RANGE.RANGE_SPI3:
                    eArticle = E_ARTICLE.SPI3_SENSOR_STATUS;
                    break;

                case E_RANGE.RANGE_IDOS1:
                    eArticle = E_ARTICLE.IDOS1_SENSOR_STATUS;
                    break;

                case E_RANGE.RANGE_IDOS2:
                    eArticle = E_ARTICLE.IDOS2_SENSOR_STATUS;
                    break;

                case E_RANGE.RANGE_IDOS3:
                    eArticle = E_ARTICLE.IDOS3_SENSOR_STATUS;
                    break;
            }
            return eArticle;
        }

        /// <summary>
        /// Covers the same six ranges plus pseudo absolute 1 and 2 and pseudo gauge 1 and 2. Every
        /// other range yields the SPI1 head-correction article.
        /// </summary>
        public E_ARTICLE GetSensorheadCorrItem(E_RANGE eRange)
        {
            E_ARTICLE eArticle = E_ARTICLE.SPI1_SENSOR_HEAD_CORR;
            switch (eRange)
            {
                case E_RANGE.RANGE_SPI1:
                    eArticle = E_ARTICLE.SPI1_SENSOR_HEAD_CORR;
                    break;

                case E_RANGE.RANGE_SPI2:
                    eArticle = E_ARTICLE.SPI2_SENSOR_HEAD_CORR;
                    break;

                case E_RANGE.RANGE_SPI3:
                    eArticle = E_ARTICLE.SPI3_SENSOR_HEAD_CORR;
                    break;

                case E_RANGE.RANGE_IDOS1:
                    eArticle = E_ARTICLE.IDOS1_SENSOR_HEAD_CORR;
                    break;

                case E_RANGE.RANGE_IDOS2:
                    eArticle = E_ARTICLE.IDOS2_SENSOR_HEAD_CORR;
                    break;

                case E_RANGE.RANGE_IDOS3:
                    eArticle = E_ARTICLE.IDOS3_SENSOR_HEAD_CORR;
                    break;

                case E_RANGE.RANGE_PSEUDO_ABS_1:
                    eArticle = E_ARTICLE.PSEUDO_ABS_1_SENSOR_HEAD_CORR;
                    break;

                case E_RANGE.RANGE_PSEUDO_ABS_2:
                    eArticle = E_ARTICLE.PSEUDO_ABS_2_SENSOR_HEAD_CORR;
                    break;
                case E_RANGE.RANGE_PSEUDO_GAUGE_1:
                    eArticle = E_ARTICLE.PSEUDO_GAUGE_1_SENSOR_HEAD_CORR;
                    break;

                case E_RANGE.RANGE_PSEUDO_GAUGE_2:
                    eArticle = E_ARTICLE.PSEUDO_GAUGE_2_SENSOR_HEAD_CORR;
                    break;

            }
            return eArticle;
        }
        #endregion

        #region "SetGetContext"

        /// <summary>
        /// Stores the display area the menu is working for; GetContext returns it unchanged.
        /// </summary>
        public void SetContext(E_DISPLAY_AREA eFuncArea)
        {
            CurrentContext = eFuncArea;
        }


        public E_DISPLAY_AREA GetContext()
        {
            return CurrentContext;
        }
        #endregion

        #region "Button Clicks"

        /// <summary>
        /// Runs the slot's action if SetUpMenu stored one. Otherwise it opens the slot's next menu
        /// at page 0, which pushes a new MenuStack record.
        /// </summary>
        private void DoClicked(int iIndex)
        {
            if (MyFunctionToCall[iIndex] != null)
            {
                MyFunctionToCall[iIndex]();
            }
            else
            {
                SetUpMenu((int)NextMenu[iIndex], 0);
            }
        }

        /// <summary>
        /// Item buttons one to six pass zero-based slots 0 to 5.
        /// </summary>
        private void DoClickedItem1(object sender, System.EventArgs e)
        {
            DoClicked(0);
        }


        /// <summary>
        /// Second item, slot 1.
        /// </summary>
        private void DoClickedItem2(object sender, System.EventArgs e)
        {
            DoClicked(1);
        }


        /// <summary>
        /// Third item, slot 2.
        /// </summary>
        private void DoClickedItem3(object sender, System.EventArgs e)
        {
            DoClicked(2);
        }


        /// <summary>
        /// Fourth item, slot 3.
        /// </summary>
        private void DoClickedItem4(object sender, System.EventArgs e)
        {
            DoClicked(3);
        }


        /// <summary>
        /// Fifth item, slot 4.
        /// </summary>
        private void DoClickedItem5(object sender, System.EventArgs e)
        {
            DoClicked(4);
        }


        /// <summary>
        /// Sixth and last item, slot 5, the highest index the slot arrays are filled for.
        /// </summary>
        private void DoClickedItem6(object sender, System.EventArgs e)
        {
            DoClicked(5);
        }
        #endregion
    }
}
