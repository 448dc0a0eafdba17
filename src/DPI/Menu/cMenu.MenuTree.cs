/*
 * Builds every menu table for cMenu. A single private method, AddMenus, passes each menu field by
 * reference to AddMenu, along with a MenuStruct made of a key string and an ordered array of
 * E_ARTICLE values. The calls are grouped by region, from UiLevel down to VFC Diagnostics. Several
 * menus reuse the same key string, so the field passed by ref, not the key, is what tells two
 * menus apart. Many lists run in parallel: three for the base, _1 and _2 analogue outputs, three
 * for VFC, and six-sensor lists in SPI1–3 then IDOS1–3 order.
 */
using System.Windows.Forms;
using DPI.View;

namespace DPI.Menu
{
    public partial class cMenu : DView
    {

        #region Initalisation and definition

        /// <summary>
        /// Each field is passed by ref, which lets AddMenu assign to the cMenu field itself. Each
        /// call also builds a new array, so no two lists share an instance, even where their
        /// contents match, and editing one leaves every other unchanged.
        /// </summary>
        private void AddMenus()
        {
            #region UiLevel

            // The main measure-area setup list has 17 entries. The aero list below is this list
            // minus MEASURE_RANGE, BAROMETER_MODE, PERIOD and RANGE_ALIAS, so an entry added here
            // that the aero form also needs must be added there by hand.
            AddMenu(ref mMEASURE_SETUP, new MenuStruct("ID_MEASURE_SETUP", new E_ARTICLE [] {
                E_ARTICLE.PRESSURE_ZERO_MAIN,
                E_ARTICLE.MEASURE_RANGE,
                E_ARTICLE.PROCESS,
                E_ARTICLE.TASK,
                E_ARTICLE.UNITS_MAIN,
                E_ARTICLE.BAROMETER_MODE,                
                E_ARTICLE.GLOBAL_SETUP,
                E_ARTICLE.PERIOD,
                E_ARTICLE.DATALOG,
                E_ARTICLE.AO_SETUP,
                E_ARTICLE.AO_1_SETUP,
                E_ARTICLE.AO_2_SETUP,
                E_ARTICLE.VFC_SETUP,
                E_ARTICLE.VFC_1_SETUP,
                E_ARTICLE.VFC_2_SETUP,
                E_ARTICLE.STATUS,
                E_ARTICLE.RANGE_ALIAS
            }));

            // This menu shares the ID_MEASURE_SETUP key with mMEASURE_SETUP, so only the ref field
            // distinguishes the two. Its 13 entries keep the same relative order they have in the
            // main list.
            AddMenu(ref mAERO_MEASURE_SETUP, new MenuStruct("ID_MEASURE_SETUP", new E_ARTICLE[] {
                E_ARTICLE.PRESSURE_ZERO_MAIN,
                E_ARTICLE.PROCESS,
                E_ARTICLE.TASK,
                E_ARTICLE.UNITS_MAIN,
                E_ARTICLE.GLOBAL_SETUP,
                E_ARTICLE.DATALOG,
                E_ARTICLE.AO_SETUP,
                E_ARTICLE.AO_1_SETUP,
                E_ARTICLE.AO_2_SETUP,
                E_ARTICLE.VFC_SETUP,
                E_ARTICLE.VFC_1_SETUP,
                E_ARTICLE.VFC_2_SETUP,
                E_ARTICLE.STATUS,
            }));



            // The eight entries mix pressure items with aero items (ALTITUDE_FILTER,
            // AIRSPEED_FILTER, ALTITUDE_DATUM) in one array, and nothing in this call separates
            // them by mode.
            AddMenu(ref mPROCESS, new MenuStruct("ID_PROCESS", new E_ARTICLE[] {
                E_ARTICLE.PERCENTAGE,
                E_ARTICLE.PRESSURE_FILTER,
                E_ARTICLE.ALTITUDE_FILTER,
                E_ARTICLE.AIRSPEED_FILTER,
                E_ARTICLE.MAX_MIN,
                E_ARTICLE.TARE,
                E_ARTICLE.RANGE_COMPARE,
                E_ARTICLE.ALTITUDE_DATUM
            }));

            // The third slot holds default(E_ARTICLE), which is the E_ARTICLE member whose
            // underlying value is 0, or plain 0 if no member has it. With it in place,
            // TASK_LEAK_TEST and TASK_SWITCH_TEST are the fourth and fifth entries, and what the
            // slot holds changes if the enum's zero member changes.
            AddMenu(ref mTASK, new MenuStruct("ID_TASK", new E_ARTICLE[] {
                E_ARTICLE.TASK_BASIC,
                E_ARTICLE.TASK_AIRFIELD,
                default(E_ARTICLE),
                E_ARTICLE.TASK_LEAK_TEST,
                E_ARTICLE.TASK_SWITCH_TEST,
            }));

            // The aeronautical tasks are kept apart from mTASK. Its two leak tests are the
            // airspeed and altitude forms, which are separate values from TASK_LEAK_TEST.
            AddMenu(ref mAERONAUTICAL, new MenuStruct("ID_AERONAUTICAL", new E_ARTICLE[] {
                E_ARTICLE.TASK_AERONAUTICAL,
                E_ARTICLE.TASK_AIRSPEED_LEAK_TEST,
                E_ARTICLE.TASK_ALTITUDE_LEAK_TEST
            }));

            // This is the status-area counterpart of the measure setup, with its own zero, range
            // and units entries. It ends with the same GLOBAL_SETUP, STATUS, RANGE_ALIAS tail as
            // the function-area list.
            AddMenu(ref mSTATUS_AREA_SETUP, new MenuStruct("ID_STATUS_AREA_SETUP", new E_ARTICLE[] {
                E_ARTICLE.PRESSURE_ZERO_STATUS,
				E_ARTICLE.STATUS_RANGE,
                E_ARTICLE.UNITS_STATUS,
                E_ARTICLE.GLOBAL_SETUP,
                E_ARTICLE.STATUS,
                E_ARTICLE.RANGE_ALIAS
            }));

            // It has the same shape as the status-area list, but MAX_MIN_RESET is inserted after
            // the zero entry, giving seven entries instead of six.
            AddMenu(ref mFUNCTION_AREA_SETUP, new MenuStruct("ID_FUNCTION_AREA_SETUP", new E_ARTICLE[] {
                E_ARTICLE.PRESSURE_ZERO_FUNCTION,
                E_ARTICLE.MAX_MIN_RESET,
                E_ARTICLE.FUNCTION_RANGE,
                E_ARTICLE.UNITS_FUNCTION,
                E_ARTICLE.GLOBAL_SETUP,
                E_ARTICLE.STATUS,
                E_ARTICLE.RANGE_ALIAS
            }));

            // There are two copy entries, one for each direction to and from USB.
            AddMenu(ref mCOPY_US, new MenuStruct("ID_COPY", new E_ARTICLE[] {
                E_ARTICLE.COPY_ALL_US_FROM_USB,
                E_ARTICLE.COPY_ALL_US_TO_USB
                
            }));

            // GLOBAL_SETUP appears in the measure, aero measure, status-area and function-area
            // lists, so all four carry this same value. The four entries here are supervisor,
            // calibration, save/recall and display.
            AddMenu(ref mGLOBAL_SETUP, new MenuStruct("ID_GLOBAL_SETUP", new E_ARTICLE[] {
                E_ARTICLE.SUPERVISOR_SETUP,
                E_ARTICLE.CALIBRATION,
				E_ARTICLE.SAVE_RECALL_USER_SETUP,
				E_ARTICLE.DISPLAY,
            }));

            // Six history entries. CALIBRATION_HISTORY here has the same name as the
            // mCALIBRATION_HISTORY menu built in the calibration region, but the two are distinct:
            // one is an article value, the other a menu field.
            AddMenu(ref mHISTORY , new MenuStruct("ID_HISTORY", new E_ARTICLE[] {
                E_ARTICLE.CALIBRATION_HISTORY,
                E_ARTICLE.ZERO_HISTORY,
                E_ARTICLE.SOFTWARE_UPGRADE_HISTORY,
                E_ARTICLE.HARDWARE_HISTORY,
                E_ARTICLE.FAULT_HISTORY,
                E_ARTICLE.ETHERNET_HISTORY
            }));

            #endregion

            #region DataLog

            // The top data-log list runs record, recall, transfer, memory; DATALOG_RECALL matches
            // the name of the next menu.
            AddMenu(ref mDATALOG, new MenuStruct("ID_DATALOG", new E_ARTICLE[] {
                E_ARTICLE.DATALOG_RECORD,
                E_ARTICLE.DATALOG_RECALL,
                E_ARTICLE.DATALOG_TRANSFER,
                E_ARTICLE.DATALOG_MEMORY
            }));

            // Recall offers playback, chart and details, and DATALOG_CHART shares its name with
            // the mDATALOG_CHART menu two calls below.
            AddMenu(ref mDATALOG_RECALL, new MenuStruct("ID_DATALOG_RECALL", new E_ARTICLE[] {
                E_ARTICLE.DATALOG_PLAYBACK,
                E_ARTICLE.DATALOG_CHART,
                E_ARTICLE.DATALOG_DETAILS
            }));

            // This is a one-entry list: USB is the only transfer target given.
            AddMenu(ref mDATALOG_TRANSFER, new MenuStruct("ID_DATALOG_TRANSFER", new E_ARTICLE[] {
                E_ARTICLE.DATALOG_TRANSFER_USB,
            }));

            // There are two chart entries; the trailing comma and blank line inside the
            // initializer add no element.
            AddMenu(ref mDATALOG_CHART, new MenuStruct("ID_DATALOG_CHART", new E_ARTICLE[] {
                E_ARTICLE.DATALOG_CHART_MAIN,
                E_ARTICLE.DATALOG_CHART_VISIBLE_SENSORS,

            }));

            #endregion

            #region Supervisor

            // The twelve supervisor entries include AREA_OF_USE and AERONAUTICAL_SETUP, which
            // mCONFIGURATION also holds in its own separate array, so reordering or removing them
            // in one list does not touch the other.
            AddMenu(ref mSUPERVISOR, new MenuStruct("ID_SUPERVISOR", new E_ARTICLE[] {
                E_ARTICLE.ALARMS,
                E_ARTICLE.COMMUNICATIONS,
                E_ARTICLE.GAS_HEAD_CORRECTION,
                E_ARTICLE.PRESSURE_RATE,
                E_ARTICLE.LOCK_TASKS,
                E_ARTICLE.CHANGE_SUPERVISOR_PIN,
                E_ARTICLE.USER_DEFINED_UNITS,
                E_ARTICLE.INSTRUMENT_ALIAS_NAME,
                E_ARTICLE.LANGUAGE,
                E_ARTICLE.AREA_OF_USE,
                E_ARTICLE.RESTORE_LAST_SETTINGS,
                E_ARTICLE.AERONAUTICAL_SETUP,

            }));

            // ETHERNET_MAIN opens the Ethernet menu below: the LAN settings and the protocol page.
            AddMenu(ref mCOMMUNICATIONS, new MenuStruct("ID_COMMUNICATIONS", new E_ARTICLE[] {
                E_ARTICLE.IEEE488,
                E_ARTICLE.RS232,
                E_ARTICLE.USB,
		        E_ARTICLE.ETHERNET_MAIN,
		        E_ARTICLE.COMMS_RANGE_SETUP,
            }));

            // This menu is keyed ID_ETHERNET_PARAMETERS rather than a key that follows the field
            // name, as most keys here do.
            AddMenu(ref mETHERNET, new MenuStruct("ID_ETHERNET_PARAMETERS", new E_ARTICLE[] {
                E_ARTICLE.ETHERNET_SETTINGS,
                E_ARTICLE.ETHERNET_SCPI,
            }));

            // It holds the altitude and airspeed range entries; the same pair has head-correction
            // forms in mAERO_HEAD_CORRECTION.
            AddMenu(ref mAERONAUTICAL_SETUP, new MenuStruct("ID_AERONAUTICAL_SETUP", new E_ARTICLE[] {
                E_ARTICLE.ALTITUDE_RANGE,
                E_ARTICLE.AIRSPEED_RANGE,
            }));

            #endregion

            #region Calibration Menu

            // Eight entries: sensor correction, then AO correction for the base, _1 and _2 outputs
            // in that order, then time/date, reminder, PIN and screen calibration.
            AddMenu(ref mCALIBRATION, new MenuStruct("ID_CALIBRATION", new E_ARTICLE[] {				
				E_ARTICLE.SENSOR_CORRECTION,
				E_ARTICLE.AO_CORRECTION,
                E_ARTICLE.AO_1_CORRECTION,
                E_ARTICLE.AO_2_CORRECTION,
				E_ARTICLE.TIME_AND_DATE,
				E_ARTICLE.CALIBRATION_REMINDER,
                E_ARTICLE.CHANGE_CALIBRATION_PIN,
                E_ARTICLE.SCREEN_CALIBRATION,
            }));

            // The three _MENU_2 lists run in parallel, each in new, last, as-found, verification
            // order. They reuse the ID_ANALOGUE_OUTPUT, _1 and _2 keys that the AO diagnostics
            // lists also use.
            AddMenu(ref mAO_CORRECTION_MENU_2, new MenuStruct("ID_ANALOGUE_OUTPUT", new E_ARTICLE[] {
                E_ARTICLE.AO_CALIBRATION_NEW,
                E_ARTICLE.AO_CALIBRATION_LAST,
                E_ARTICLE.AO_CALIBRATION_AS_FOUND,
                E_ARTICLE.AO_VERIFICATION                
            }));

            AddMenu(ref mAO_1_CORRECTION_MENU_2, new MenuStruct("ID_ANALOGUE_OUTPUT_1", new E_ARTICLE[] {
                E_ARTICLE.AO_1_CALIBRATION_NEW,
                E_ARTICLE.AO_1_CALIBRATION_LAST,
                E_ARTICLE.AO_1_CALIBRATION_AS_FOUND,
                E_ARTICLE.AO_1_VERIFICATION,
            }));

            AddMenu(ref mAO_2_CORRECTION_MENU_2, new MenuStruct("ID_ANALOGUE_OUTPUT_2", new E_ARTICLE[] {
                E_ARTICLE.AO_2_CALIBRATION_NEW,
                E_ARTICLE.AO_2_CALIBRATION_LAST,
                E_ARTICLE.AO_2_CALIBRATION_AS_FOUND,
                E_ARTICLE.AO_2_VERIFICATION,
            }));

            // The three _MENU_1 lists split each output's correction into voltage then current,
            // and that same voltage/current order recurs in each output's history and diagnostics
            // lists.
            AddMenu(ref mAO_CORRECTION_MENU_1, new MenuStruct("ID_ANALOGUE_OP_CORRECTION", new E_ARTICLE[] {                
                E_ARTICLE.AO_VOLTAGE_CORRECTION,
                E_ARTICLE.AO_CURRENT_CORRECTION
            }));

            AddMenu(ref mAO_1_CORRECTION_MENU_1, new MenuStruct("ID_ANALOGUE_OP_1_CORRECTION", new E_ARTICLE[] {
                E_ARTICLE.AO_1_VOLTAGE_CORRECTION,
                E_ARTICLE.AO_1_CURRENT_CORRECTION
            }));

            AddMenu(ref mAO_2_CORRECTION_MENU_1, new MenuStruct("ID_ANALOGUE_OP_2_CORRECTION", new E_ARTICLE[] {
                E_ARTICLE.AO_2_VOLTAGE_CORRECTION,
                E_ARTICLE.AO_2_CURRENT_CORRECTION
            }));

            // These three AO history lists and the two below all use the key
            // ID_CALIBRATION_HISTORY, five menus in total, so only the field tells them apart.
            AddMenu(ref mAO_CALIBRATION_HISTORY_MENU, new MenuStruct("ID_CALIBRATION_HISTORY", new E_ARTICLE[] {                
                E_ARTICLE.AO_VOLTAGE_HISTORY,
                E_ARTICLE.AO_CURRENT_HISTORY
            }));

            AddMenu(ref mAO_1_CALIBRATION_HISTORY_MENU, new MenuStruct("ID_CALIBRATION_HISTORY", new E_ARTICLE[] {                
                E_ARTICLE.AO_1_VOLTAGE_HISTORY,
                E_ARTICLE.AO_1_CURRENT_HISTORY
            }));

            AddMenu(ref mAO_2_CALIBRATION_HISTORY_MENU , new MenuStruct("ID_CALIBRATION_HISTORY", new E_ARTICLE[] {               
                E_ARTICLE.AO_2_VOLTAGE_HISTORY,
                E_ARTICLE.AO_2_CURRENT_HISTORY
            }));

            // The top calibration-history list has one sensor entry followed by one per analogue
            // output, in base, _1, _2 order.
            AddMenu(ref mCALIBRATION_HISTORY, new MenuStruct("ID_CALIBRATION_HISTORY", new E_ARTICLE[] {
                E_ARTICLE.SENSOR_CALIBRATION_HISTORY,
                E_ARTICLE.AO_CALIBRATION_HISTORY,
                E_ARTICLE.AO_1_CALIBRATION_HISTORY,
                E_ARTICLE.AO_2_CALIBRATION_HISTORY
            }));

            // The per-sensor history lists six entries in SPI1–3 then IDOS1–3 order. The sensor
            // correction, diagnostics and status lists, and the first six head-correction entries,
            // all use that same order, so keep them aligned when adding a sensor.
            AddMenu(ref mCALIBRATION_HISTORY_MENU, new MenuStruct("ID_CALIBRATION_HISTORY", new E_ARTICLE[] {
				E_ARTICLE.SPI1_SENSOR_HISTORY,
				E_ARTICLE.SPI2_SENSOR_HISTORY,
				E_ARTICLE.SPI3_SENSOR_HISTORY,
				E_ARTICLE.IDOS1_SENSOR_HISTORY,
				E_ARTICLE.IDOS2_SENSOR_HISTORY,
				E_ARTICLE.IDOS3_SENSOR_HISTORY
            }));

            // mSENSOR_CORRECTION and mSENSOR_CORRECTION_MENU share ID_SENSOR_CORRECTION: this one
            // holds the four calibration actions, and the next holds the six sensors.
            AddMenu(ref mSENSOR_CORRECTION, new MenuStruct("ID_SENSOR_CORRECTION", new E_ARTICLE[] {
                E_ARTICLE.CALIBRATION_NEW,
                E_ARTICLE.CALIBRATION_LAST,
                E_ARTICLE.CALIBRATION_AS_FOUND,
                E_ARTICLE.CALIBRATION_CHECK
            }));
            AddMenu(ref mSENSOR_CORRECTION_MENU, new MenuStruct("ID_SENSOR_CORRECTION", new E_ARTICLE[] {
				E_ARTICLE.SPI1_SENSOR_CORRECTION,
				E_ARTICLE.SPI2_SENSOR_CORRECTION,
				E_ARTICLE.SPI3_SENSOR_CORRECTION,
				E_ARTICLE.IDOS1_SENSOR_CORRECTION,
				E_ARTICLE.IDOS2_SENSOR_CORRECTION,
				E_ARTICLE.IDOS3_SENSOR_CORRECTION
            }));

            #endregion                                   
            #region Software History
            // Eight upgrade entries: UI and OS, then base, _1 and _2 for AO, then the same three
            // for VFC.
            AddMenu(ref mSOFTWARE_UPGRADES , new MenuStruct("ID_SOFTWARE_UPGRADES", new E_ARTICLE[] {
                E_ARTICLE.UI_UPGRADE,
                E_ARTICLE.OS_UPGRADE,
                E_ARTICLE.AO_UPGRADE,                  
                E_ARTICLE.AO_1_UPGRADE,
                E_ARTICLE.AO_2_UPGRADE,
                E_ARTICLE.VFC_UPGRADE,
                E_ARTICLE.VFC_1_UPGRADE,
                E_ARTICLE.VFC_2_UPGRADE
            }));

            // The fifteen entries are grouped by kind rather than by unit: UI main, OS build and
            // UI boot come first, then all three AO main codes before the three AO boot ROMs, and
            // likewise for VFC, so a new unit needs two insertions.
            AddMenu(ref mSOFTWARE_HISTORY , new MenuStruct("ID_SOFTWARE_HISTORY", new E_ARTICLE[] {
                E_ARTICLE.UI_MAIN_CODE_HISTORY,
                E_ARTICLE.OS_BUILD_HISTORY,
                E_ARTICLE.UI_BOOT_CODE_HISTORY,
                E_ARTICLE.AO_MAIN_CODE_HISTORY,
                E_ARTICLE.AO_1_MAIN_CODE_HISTORY,
                E_ARTICLE.AO_2_MAIN_CODE_HISTORY,
                E_ARTICLE.AO_BOOT_ROM_HISTORY,
                E_ARTICLE.AO_1_BOOT_ROM_HISTORY,
                E_ARTICLE.AO_2_BOOT_ROM_HISTORY,
                E_ARTICLE.VFC_MAIN_CODE_HISTORY,
                E_ARTICLE.VFC_1_MAIN_CODE_HISTORY,
                E_ARTICLE.VFC_2_MAIN_CODE_HISTORY,
                E_ARTICLE.VFC_BOOT_ROM_HISTORY,
                E_ARTICLE.VFC_1_BOOT_ROM_HISTORY,
                E_ARTICLE.VFC_2_BOOT_ROM_HISTORY
            }));
            #endregion

            #region Service menu

            // AREA_OF_USE is second here but tenth in mSUPERVISOR, while AERONAUTICAL_SETUP is
            // last in both lists.
            AddMenu(ref mCONFIGURATION, new MenuStruct("ID_CONFIGURATION", new E_ARTICLE[] {
                E_ARTICLE.SET_SERIAL_NUMBER,
                E_ARTICLE.AREA_OF_USE,
                E_ARTICLE.SET_AS_SHIPPED_SETTINGS,
                E_ARTICLE.CHANGE_MAC_ADDRESS,
                E_ARTICLE.INSTRUMENT_ACCURACY,
				E_ARTICLE.INSTRUMENT_TYPE,
                E_ARTICLE.AERONAUTICAL_SETUP
            }));

            // DIAGNOSTIC_MODE here and ENG_DIAGNOSTIC_MODE in mENGINEERING are separate values
            // heading separate service and engineering lists.
            AddMenu(ref mSERVICE, new MenuStruct("ID_SERVICE", new E_ARTICLE[] {
                E_ARTICLE.DIAGNOSTIC_MODE,
                E_ARTICLE.RESTORE_AS_SHIPPED_SETTINGS,
                E_ARTICLE.DISABLE_SOFT_OPTIONS,   
                E_ARTICLE.SENSOR_TYPE              
            }));           

            // This list, mSERVICE_DIAGNOSTICS and mENGINEERING_DIAGNOSTICS all use the
            // ID_DIAGNOSTIC_MODE key, so the field is what distinguishes the three.
            AddMenu(ref mSENSOR_DIAGNOSTICS_MENU , new MenuStruct("ID_DIAGNOSTIC_MODE", new E_ARTICLE[] {
				E_ARTICLE.SPI1_SENSOR_DIAGNOSTICS,
				E_ARTICLE.SPI2_SENSOR_DIAGNOSTICS,
				E_ARTICLE.SPI3_SENSOR_DIAGNOSTICS,
				E_ARTICLE.IDOS1_SENSOR_DIAGNOSTICS,
				E_ARTICLE.IDOS2_SENSOR_DIAGNOSTICS,
				E_ARTICLE.IDOS3_SENSOR_DIAGNOSTICS
            }));
            
            // The eight entries run general, sensor, then base, _1 and _2 for AO and for VFC,
            // which is the same unit order as the status list.
            AddMenu(ref mSERVICE_DIAGNOSTICS , new MenuStruct("ID_DIAGNOSTIC_MODE", new E_ARTICLE[] {
                E_ARTICLE.GENERAL_DIAGNOSTICS,
                E_ARTICLE.SENSOR_DIAGNOSTICS,
                E_ARTICLE.AO_DIAGNOSTICS,
                E_ARTICLE.AO_1_DIAGNOSTICS,
                E_ARTICLE.AO_2_DIAGNOSTICS,
                E_ARTICLE.VFC_DIAGNOSTICS,
                E_ARTICLE.VFC_1_DIAGNOSTICS,
                E_ARTICLE.VFC_2_DIAGNOSTICS
            }));

            // Each AO diagnostics list puts SWT status after the voltage and current
            // verifications, and the three lists differ only in their output suffix.
            AddMenu(ref mAO_DIAGNOSTICS, new MenuStruct("ID_ANALOGUE_OUTPUT", new E_ARTICLE[] {
                E_ARTICLE.AO_VOLTAGE_VERIFICATION,
                E_ARTICLE.AO_CURRENT_VERIFICATION,
                E_ARTICLE.AO_SWT_STATUS
            }));

            AddMenu(ref mAO_1_DIAGNOSTICS, new MenuStruct("ID_ANALOGUE_OUTPUT_1", new E_ARTICLE[] {
                E_ARTICLE.AO_1_VOLTAGE_VERIFICATION,
                E_ARTICLE.AO_1_CURRENT_VERIFICATION,
                E_ARTICLE.AO_1_SWT_STATUS
            }));

            AddMenu(ref mAO_2_DIAGNOSTICS, new MenuStruct("ID_ANALOGUE_OUTPUT_2", new E_ARTICLE[] {
                E_ARTICLE.AO_2_VOLTAGE_VERIFICATION,
                E_ARTICLE.AO_2_CURRENT_VERIFICATION,
                E_ARTICLE.AO_2_SWT_STATUS
            }));


            // Nine engineering entries: restore-default items follow base, _1, _2 order for AO and
            // then VFC, and RESET_FAULT_HISTORY comes last.
            AddMenu(ref mENGINEERING, new MenuStruct("ID_ENGINEERING", new E_ARTICLE[] {
                E_ARTICLE.ENG_DIAGNOSTIC_MODE,
                E_ARTICLE.RESTORE_INSTRUMENT_DEFAULTS,
                E_ARTICLE.AO_RESTORE_DEFAULTS,
                E_ARTICLE.AO_1_RESTORE_DEFAULTS,
                E_ARTICLE.AO_2_RESTORE_DEFAULTS,
                E_ARTICLE.VFC_RESTORE_DEFAULTS,
                E_ARTICLE.VFC_1_RESTORE_DEFAULTS,
                E_ARTICLE.VFC_2_RESTORE_DEFAULTS,
                E_ARTICLE.RESET_FAULT_HISTORY,
            }));

            // These three engineering diagnostics entries share the ID_DIAGNOSTIC_MODE key with
            // the two diagnostic lists above.
            AddMenu(ref mENGINEERING_DIAGNOSTICS, new MenuStruct("ID_DIAGNOSTIC_MODE", new E_ARTICLE[] {
                E_ARTICLE.CAN_DIAGNOSTICS,
                E_ARTICLE.RS232_DIAGNOSTICS,
                E_ARTICLE.ENG_DEBUG,               
            }));

            // Six numbered software-test entries, in ascending order.
            AddMenu(ref mSwTest, new MenuStruct("ID_SOFTWARE_TEST", new E_ARTICLE[] {
                E_ARTICLE.SOFTWARE_TEST1,
                E_ARTICLE.SOFTWARE_TEST2,
                E_ARTICLE.SOFTWARE_TEST3,
                E_ARTICLE.SOFTWARE_TEST4,
                E_ARTICLE.SOFTWARE_TEST5,                
                E_ARTICLE.SOFTWARE_TEST6
            }));
            #endregion

            #region Clock + Calendar

            // The time entry comes first and the date second.
            AddMenu(ref mTIME_AND_DATE, new MenuStruct("ID_TIME_AND_DATE", new E_ARTICLE[] {
				E_ARTICLE.TIME_SET,	
				E_ARTICLE.DATE_SET
            }));

            #endregion

            #region Status Menu

            // This menu is keyed ID_INSTRUMENT_STATUS while mINSTRUMENT_STATUS uses ID_STATUS, so
            // the keys here do not follow the field names.
            AddMenu(ref mGROUP_STATUS, new MenuStruct("ID_INSTRUMENT_STATUS", new E_ARTICLE[] {
                E_ARTICLE.MODEL_STATUS,
                E_ARTICLE.SENSOR_STATUS,
                E_ARTICLE.AO_STATUS,
                E_ARTICLE.AO_1_STATUS,
                E_ARTICLE.AO_2_STATUS,
                E_ARTICLE.VFC_STATUS,
                E_ARTICLE.VFC_1_STATUS,
                E_ARTICLE.VFC_2_STATUS
            }));

            AddMenu(ref mSENSOR_STATUS, new MenuStruct("ID_SENSOR_STATUS", new E_ARTICLE []{
				E_ARTICLE.SPI1_SENSOR_STATUS,
				E_ARTICLE.SPI2_SENSOR_STATUS,
				E_ARTICLE.SPI3_SENSOR_STATUS,
				E_ARTICLE.IDOS1_SENSOR_STATUS,
				E_ARTICLE.IDOS2_SENSOR_STATUS,
				E_ARTICLE.IDOS3_SENSOR_STATUS
                
            }
            ));

            // Nine top status entries. HISTORY and COMMS_STATUS share names with the mHISTORY and
            // mCOMMS_STATUS menus.
            AddMenu(ref mINSTRUMENT_STATUS, new MenuStruct("ID_STATUS", new E_ARTICLE[] {
                E_ARTICLE.INSTRUMENT_STATUS,
                E_ARTICLE.SOFTWARE_BUILD,                
                E_ARTICLE.HARDWARE_BUILD,
                E_ARTICLE.HISTORY,
                E_ARTICLE.COMMS_STATUS,
                E_ARTICLE.CURRENT_SETUP,
                E_ARTICLE.OPTION_STATUS,   
                E_ARTICLE.PRODUCTION_STATUS,
                E_ARTICLE.SUPPORT

            }));
            
            // It mirrors mCOMMUNICATIONS entry for entry in IEEE488, RS232, USB, Ethernet, range
            // order, then adds COMMS_SUPPORT as a sixth entry.
            AddMenu(ref mCOMMS_STATUS, new MenuStruct("ID_COMMUNICTAIONS_STATUS", new E_ARTICLE[] {
				E_ARTICLE.IEEE488_STATUS,
                E_ARTICLE.RS232_STATUS,
                E_ARTICLE.USB_STATUS,
		        E_ARTICLE.ETHERNET_STATUS,
		        E_ARTICLE.COMMS_RANGE_STATUS,
                E_ARTICLE.COMMS_SUPPORT,

            }
            ));

            #endregion

            #region Display

            // MEASURE_AREA, STATUS_AREA and FUNCTION_AREA match by name the three area setup lists
            // built in the UiLevel region.
            AddMenu(ref mDISPLAY , new MenuStruct("ID_DISPLAY", new E_ARTICLE [] {
                E_ARTICLE.RESOLUTION,
                E_ARTICLE.BACKLIGHT,
                E_ARTICLE.AUDIO_VOLUME,
                E_ARTICLE.MEASURE_AREA,
                E_ARTICLE.STATUS_AREA,
                E_ARTICLE.FUNCTION_AREA,
                E_ARTICLE.DISPLAY_STATE
            }));
            #endregion

            #region Save/Recall User Setup
            // There are two entries, with save before recall.
            AddMenu(ref mSAVE_RECALL, new MenuStruct("ID_SAVE_RECALL_USER_SETUP", new E_ARTICLE[] {
                E_ARTICLE.SAVE_CURRENT_USER_SETUP,
                E_ARTICLE.RECALL_CURRENT_USER_SETUP
            }));
            #endregion

            #region Head Correction
            // Twelve entries: the six sensors in the usual order, then PSEUDO_ABS 1–3 and
            // PSEUDO_GAUGE 1–3. This is the only per-sensor list that carries the pseudo entries.
            AddMenu(ref mSENSOR_HEAD_CORRECTION, new MenuStruct("ID_HEAD_CORECTION", new E_ARTICLE[] {
				E_ARTICLE.SPI1_SENSOR_HEAD_CORR,
				E_ARTICLE.SPI2_SENSOR_HEAD_CORR,
				E_ARTICLE.SPI3_SENSOR_HEAD_CORR,
				E_ARTICLE.IDOS1_SENSOR_HEAD_CORR,
				E_ARTICLE.IDOS2_SENSOR_HEAD_CORR,
				E_ARTICLE.IDOS3_SENSOR_HEAD_CORR,
				E_ARTICLE.PSEUDO_ABS_1_SENSOR_HEAD_CORR,
				E_ARTICLE.PSEUDO_ABS_2_SENSOR_HEAD_CORR,
				E_ARTICLE.PSEUDO_ABS_3_SENSOR_HEAD_CORR,
				E_ARTICLE.PSEUDO_GAUGE_1_SENSOR_HEAD_CORR,
				E_ARTICLE.PSEUDO_GAUGE_2_SENSOR_HEAD_CORR,
				E_ARTICLE.PSEUDO_GAUGE_3_SENSOR_HEAD_CORR,
            }));

            // This list shares ID_HEAD_CORECTION with the sensor list above and holds only the
            // altitude and airspeed range forms.
            AddMenu(ref mAERO_HEAD_CORRECTION, new MenuStruct("ID_HEAD_CORECTION", new E_ARTICLE[] {
				E_ARTICLE.ALTITUDE_RANGE_HEAD_CORR,
				E_ARTICLE.AIRSPEED_RANGE_HEAD_CORR
            }));
            #endregion

            #region VFC Diagnostics
            // Each VFC list has output relays and then SWT status. Unlike the AO diagnostics keys,
            // these keys are ID_VFC, ID_VFC_1 and ID_VFC_2.
            AddMenu(ref mVFC_DIAGNOSTICS, new MenuStruct("ID_VFC", new E_ARTICLE[] {
                E_ARTICLE.VFC_OUTPUT_RELAYS,
                E_ARTICLE.VFC_SWT_STATUS
            }));

            AddMenu(ref mVFC_1_DIAGNOSTICS, new MenuStruct("ID_VFC_1", new E_ARTICLE[] {
                E_ARTICLE.VFC_1_OUTPUT_RELAYS,
                E_ARTICLE.VFC_1_SWT_STATUS
            }));

            AddMenu(ref mVFC_2_DIAGNOSTICS, new MenuStruct("ID_VFC_2", new E_ARTICLE[] {
                E_ARTICLE.VFC_2_OUTPUT_RELAYS,
                E_ARTICLE.VFC_2_SWT_STATUS
            }));
            #endregion
        }
        #endregion
        
    }
}
