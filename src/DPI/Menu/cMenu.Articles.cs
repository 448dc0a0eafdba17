/*
 * Builds the instrument's menu catalogue. AddMenuArticles appends one MyMenuItem per E_ARTICLE
 * value to MenuArticles, in the order the calls are written. Each entry carries the article key, a
 * name string and a text key. Most entries then give either a handler method with 0 in the last
 * position, or null with an m-prefixed menu constant, so the entry either binds an action or opens
 * a further menu. Many articles bind the same handler or reuse the same name string and key, so
 * editing one handler or key can change several menu entries at once.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;

using Instrument;
using DPI.View;

namespace DPI.Menu
{
    public partial class cMenu : DView
    {
        /// <summary>
        /// AddMenuArticles takes no input and returns nothing; its whole effect is the run of
        /// MenuArticles.Add calls below, made in the order written. The entries run roughly
        /// alphabetically by article, with channel variants grouped together, but not strictly:
        /// DIAGNOSTIC_MODE sits between DATE_SET and DATALOG, and the task, alias and area entries
        /// form a cluster after TASK.
        /// </summary>
        private void AddMenuArticles()
        {
            // AERONAUTICAL opens the mAERONAUTICAL menu rather than binding a handler. The same
            // name string and the key ID_AERONAUTICAL reappear on TASK_AERONAUTICAL further down,
            // which binds SelectAeronauticalTask instead, so the two entries differ only in
            // article, handler and menu constant.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AERONAUTICAL, "Aeronautical", "ID_AERONAUTICAL", null, mAERONAUTICAL));																									// Aeronautical
            // AERONAUTICAL_SETUP shares the "Aeronautical" name string with AERONAUTICAL but opens
            // its own menu constant, mAERONAUTICAL_SETUP, under its own key.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AERONAUTICAL_SETUP, "Aeronautical", "ID_AERONAUTICAL_SETUP", null, mAERONAUTICAL_SETUP));																				// Aeronautical Setup  
            // The airspeed and altitude pairs follow one pattern. The range article has a key
            // spelled after its own name, while the head-correction article uses the shorter key:
            // ID_AIRSPEED here and ID_ALTITUDE a few lines down. To find the head-correction entry
            // by key, look for the short key.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AIRSPEED_RANGE, "Aeronautical", "ID_AIRSPEED_RANGE", DoAirspeedRange, 0));																					// Airspeed Range
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AIRSPEED_RANGE_HEAD_CORR, "Aeronautical", "ID_AIRSPEED", DoAirSpeedHeadCorrection, 0));           																	// Airspeed Setup  
            // ALARMS binds DoAlarms under the "Alarms" name string and the ID_ALARMS key, neither
            // of which any other article in this list reuses.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.ALARMS, "Alarms", "ID_ALARMS", DoAlarms, 0));           																											// Alarms               
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.ALTITUDE_RANGE, "Aeronautical", "ID_ALTITUDE_RANGE", DoAltitudeRange, 0));           																							// Altitude Range                 
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.ALTITUDE_RANGE_HEAD_CORR, "Aeronautical", "ID_ALTITUDE", DoAltitudeHeadCorrection, 0));           																			// Altitude Setup  
            // ALTITUDE_DATUM binds DoDatum under the name string "AltDatum", which appears nowhere
            // else in the list, with its own key ID_ALTITUDE_DATUM.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.ALTITUDE_DATUM, "AltDatum", "ID_ALTITUDE_DATUM", DoDatum, 0));																											// Altitude Datum Setting  
            // The analogue output entries come in threes: an unnumbered article, a channel 1
            // article and a channel 2 article. Here the unnumbered and channel 1 articles both
            // hold DoAO1CalibrationAsFound and ID_CALIBRATION_AS_FOUND. AO_2_CALIBRATION_AS_FOUND
            // holds DoAO2CalibrationAsFound under that same key.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_CALIBRATION_AS_FOUND, "Calibration", "ID_CALIBRATION_AS_FOUND", DoAO1CalibrationAsFound, 0));																			// Analogue Output Calibration As Found
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_1_CALIBRATION_AS_FOUND, "Calibration", "ID_CALIBRATION_AS_FOUND", DoAO1CalibrationAsFound, 0));																		// Analogue Output 1 Calibration As Found
            // All three as-found articles, and CALIBRATION_AS_FOUND further down, carry
            // ID_CALIBRATION_AS_FOUND, so changing that key affects four menu entries.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_2_CALIBRATION_AS_FOUND, "Calibration", "ID_CALIBRATION_AS_FOUND", DoAO2CalibrationAsFound, 0));																		// Analogue Output 2 Calibration As Found           
            // The "last" triple repeats the as-found layout. AO_CALIBRATION_LAST and
            // AO_1_CALIBRATION_LAST both bind DoAO1CalibrationLast, AO_2 binds
            // DoAO2CalibrationLast, and the key ID_CALIBRATION_LAST is shared with the main
            // instrument's CALIBRATION_LAST.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_CALIBRATION_LAST, "Calibration", "ID_CALIBRATION_LAST", DoAO1CalibrationLast, 0));																					// Analogue Output Calibration Last
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_1_CALIBRATION_LAST, "Calibration", "ID_CALIBRATION_LAST", DoAO1CalibrationLast, 0));																				// Analogue Output 1 Calibration Last
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_2_CALIBRATION_LAST, "Calibration", "ID_CALIBRATION_LAST", DoAO2CalibrationLast, 0));																				// Analogue Output 2 Calibration Last
            // The "new" triple uses ID_CALIBRATION_NEW for all three articles. The main
            // instrument's CALIBRATION_NEW is keyed ID_CALIBRATION_ADJUST instead, so this key is
            // not shared with it the way the as-found and last keys are.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_CALIBRATION_NEW, "Calibration", "ID_CALIBRATION_NEW", DoAO1CalibrationNew, 0));																					// Analogue Output Calibration New
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_1_CALIBRATION_NEW, "Calibration", "ID_CALIBRATION_NEW", DoAO1CalibrationNew, 0));																					// Analogue Output 1 Calibration New
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_2_CALIBRATION_NEW, "Calibration", "ID_CALIBRATION_NEW", DoAO2CalibrationNew, 0));																					// Analogue Output 2 Calibration New
            // ID_CURRENT is carried by nine articles: the three current-correction articles here,
            // plus the current history and current verification articles of all three analogue
            // output variants. Only the correction articles use the "AnalogueOutputCorrection"
            // name string.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_CURRENT_CORRECTION, "AnalogueOutputCorrection", "ID_CURRENT", DoAO1CurrentCorrection, 0));																			// Analogue Output Current Correction
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_1_CURRENT_CORRECTION, "AnalogueOutputCorrection", "ID_CURRENT", DoAO1CurrentCorrection, 0));																		// Analogue Output 1 Current Correction
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_2_CURRENT_CORRECTION, "AnalogueOutputCorrection", "ID_CURRENT", DoAO2CurrentCorrection, 0));																		// Analogue Output 2 Current Correction
            // Unlike the calibration triples, the restore-defaults triple gives each variant its
            // own key: ID_AO_DEFAULTS, ID_AO_1_DEFAULTS and ID_AO_2_DEFAULTS. It still binds
            // DoAO1RestoreDefaults for both the unnumbered and channel 1 articles. The
            // "RestoreSettings2" name string is also used by the instrument, module and VFC
            // restore entries.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_RESTORE_DEFAULTS, "RestoreSettings2", "ID_AO_DEFAULTS", DoAO1RestoreDefaults, 0));																					// Analogue Output Restore Defaults
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_1_RESTORE_DEFAULTS, "RestoreSettings2", "ID_AO_1_DEFAULTS", DoAO1RestoreDefaults, 0));																				// Analogue Output 1 Restore Defaults
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_2_RESTORE_DEFAULTS, "RestoreSettings2", "ID_AO_2_DEFAULTS", DoAO2RestoreDefaults, 0));																				// Analogue Output 2 Restore Defaults
            // The upgrade triple follows the restore layout: a separate key per variant,
            // DoAnalogueOP1Upgrade for the unnumbered and channel 1 articles, and
            // DoAnalogueOP2Upgrade for channel 2. The "SoftwareUpgrade" name string is shared with
            // the controller, OS, UI and VFC upgrade entries.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_UPGRADE, "SoftwareUpgrade", "ID_AO_UPGRADE", DoAnalogueOP1Upgrade, 0));																						// Analogue Output Upgrade
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_1_UPGRADE, "SoftwareUpgrade", "ID_AO_1_UPGRADE", DoAnalogueOP1Upgrade, 0));																						// Analogue Output 1 Upgrade
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_2_UPGRADE, "SoftwareUpgrade", "ID_AO_2_UPGRADE", DoAnalogueOP2Upgrade, 0));																						// Analogue Output 2 Upgrade             
            // These three are the only articles keyed ID_VERIFICATION. The unnumbered and channel
            // 1 articles again both bind DoAO1Verification.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_VERIFICATION, "Calibration", "ID_VERIFICATION", DoAO1Verification, 0));																						// Analogue Output Verification            
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_1_VERIFICATION, "Calibration", "ID_VERIFICATION", DoAO1Verification, 0));																						// Analogue Output 1 Verification            
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_2_VERIFICATION, "Calibration", "ID_VERIFICATION", DoAO2Verification, 0));																						// Analogue Output 2 Verification
            // ID_VOLTAGE mirrors ID_CURRENT. Nine articles carry it: the three voltage-correction
            // articles here, and the voltage history and voltage verification articles of the
            // three analogue output variants.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_VOLTAGE_CORRECTION, "AnalogueOutputCorrection", "ID_VOLTAGE", DoAO1VoltageCorrection, 0));																		// Analogue Output Voltage Correction
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_1_VOLTAGE_CORRECTION, "AnalogueOutputCorrection", "ID_VOLTAGE", DoAO1VoltageCorrection, 0));																	// Analogue Output 1 Voltage Correction
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_2_VOLTAGE_CORRECTION, "AnalogueOutputCorrection", "ID_VOLTAGE", DoAO2VoltageCorrection, 0));																	// Analogue Output 2 Voltage Correction
            // From here the channel 1 articles run as a block, followed by a matching channel 2
            // block and then an unnumbered block. AO_1_BOOT_ROM_HISTORY binds DoAO1BootROMHistory
            // under ID_ANALOGUE_OP_1_BOOT_ROM. AO_BOOT_ROM_HISTORY in the unnumbered block binds
            // the same handler under ID_ANALOGUE_OP_BOOT_ROM.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_1_BOOT_ROM_HISTORY, "SoftwareUpgradeHistory", "ID_ANALOGUE_OP_1_BOOT_ROM", DoAO1BootROMHistory, 0));																// Analogue Output Boot ROM History          
            // AO_1_CALIBRATION_HISTORY opens mAO_1_CALIBRATION_HISTORY_MENU instead of binding a
            // handler. The channel 1 current and voltage history articles below are the entries
            // that bind handlers.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_1_CALIBRATION_HISTORY, "CalibrationHistory", "ID_ANALOGUE_OUTPUT_1", null, mAO_1_CALIBRATION_HISTORY_MENU));																// Analogue Output Calibration History
            // AO_1_CORRECTION opens mAO_1_CORRECTION_MENU_1, while the current and voltage
            // correction articles bind handlers. The same split between a menu entry and its
            // handler entries recurs for diagnostics and calibration history.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_1_CORRECTION, "AnalogueOutputCorrection", "ID_ANALOGUE_OUTPUT_1", null, mAO_1_CORRECTION_MENU_1));																// Analogue Output Correction 1 
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_1_CURRENT_HISTORY, "CalibrationHistory", "ID_CURRENT", DoAO1CurrentHistory, 0));																				// Analogue Output Current History
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_1_CURRENT_VERIFICATION, "AnalogueOutputDiagnostics", "ID_CURRENT", DoAO1CurrentVerification, 0));															// Analogue Output Current Verification 
            // ID_ANALOGUE_OUTPUT_1 is carried by four channel 1 articles: calibration history,
            // correction, diagnostics and status. The first three open menus; AO_1_STATUS binds
            // DoAnalogueOutput1Status.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_1_DIAGNOSTICS, "AnalogueOutputDiagnostics", "ID_ANALOGUE_OUTPUT_1", null, mAO_1_DIAGNOSTICS));														// Analogue Output Diagnostics
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_1_MAIN_CODE_HISTORY, "SoftwareUpgradeHistory", "ID_ANALOGUE_OP_1_MAIN_CODE", DoAO1MainCodeHistory, 0));											// Analogue Output Main Code History               
            // AO_1_SETUP binds DoAO1Setup under ID_ANALOGUE_OP_1_SETUP. AO_SETUP in the unnumbered
            // block binds the same handler under ID_ANALOGUE_OP_SETUP.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_1_SETUP, "AnalogueOutputSetup", "ID_ANALOGUE_OP_1_SETUP", DoAO1Setup, 0));																					// Analogue Output Setup
            // AO_1_STATUS uses the "Instrument" name string rather than an analogue output one,
            // the same string carried by the sensor, model, option and VFC status entries.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_1_STATUS, "Instrument", "ID_ANALOGUE_OUTPUT_1", DoAnalogueOutput1Status, 0));																					// Analogue Output Status
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_1_VOLTAGE_HISTORY, "CalibrationHistory", "ID_VOLTAGE", DoAO1VoltageHistory, 0));																				// Analogue Output Voltage History
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_1_VOLTAGE_VERIFICATION, "AnalogueOutputDiagnostics", "ID_VOLTAGE", DoAO1VoltageVerification, 0));															// Analogue Output Voltage Verification
            // The channel 2 block mirrors the channel 1 block line for line, with DoAO2 handlers,
            // _2 keys and its own mAO_2 menu constants. For example, AO_2_SETUP binds DoAO2Setup
            // with ID_ANALOGUE_OP_2_SETUP, where the channel 1 line binds DoAO1Setup with
            // ID_ANALOGUE_OP_1_SETUP.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_2_BOOT_ROM_HISTORY, "SoftwareUpgradeHistory", "ID_ANALOGUE_OP_2_BOOT_ROM", DoAO2BootROMHistory, 0));																// Analogue Output Boot ROM History             
            // The channel 2 menus mAO_2_CALIBRATION_HISTORY_MENU, mAO_2_CORRECTION_MENU_1 and
            // mAO_2_DIAGNOSTICS are separate constants from the channel 1 menus.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_2_CALIBRATION_HISTORY, "CalibrationHistory", "ID_ANALOGUE_OUTPUT_2", null, mAO_2_CALIBRATION_HISTORY_MENU));																// Analogue Output Calibration History
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_2_CORRECTION, "AnalogueOutputCorrection", "ID_ANALOGUE_OUTPUT_2", null, mAO_2_CORRECTION_MENU_1));																// Analogue Output Correction 2
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_2_CURRENT_HISTORY, "CalibrationHistory", "ID_CURRENT", DoAO2CurrentHistory, 0));																				// Analogue Output Current History
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_2_CURRENT_VERIFICATION, "AnalogueOutputDiagnostics", "ID_CURRENT", DoAO2CurrentVerification, 0));													// Analogue Output Current Verification
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_2_DIAGNOSTICS, "AnalogueOutputDiagnostics", "ID_ANALOGUE_OUTPUT_2", null, mAO_2_DIAGNOSTICS));														// Analogue Output Diagnostics
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_2_MAIN_CODE_HISTORY, "SoftwareUpgradeHistory", "ID_ANALOGUE_OP_2_MAIN_CODE", DoAO2MainCodeHistory, 0));											// Analogue Output Main Code History              
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_2_SETUP, "AnalogueOutputSetup", "ID_ANALOGUE_OP_2_SETUP", DoAO2Setup, 0));																					// Analogue Output Setup
            // DoAnalogueOutput2Status is bound only here. The unnumbered AO_STATUS binds the
            // channel 1 status handler instead.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_2_STATUS, "Instrument", "ID_ANALOGUE_OUTPUT_2", DoAnalogueOutput2Status, 0));																					// Analogue Output Status
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_2_VOLTAGE_HISTORY, "CalibrationHistory", "ID_VOLTAGE", DoAO2VoltageHistory, 0));																				// Analogue Output Voltage History
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_2_VOLTAGE_VERIFICATION, "AnalogueOutputDiagnostics", "ID_VOLTAGE", DoAO2VoltageVerification, 0));															// Analogue Output Voltage Verification
            // The unnumbered block binds channel 1 handlers throughout, but its keys drop the
            // channel digit, as in ID_ANALOGUE_OP_BOOT_ROM and ID_ANALOGUE_OUTPUT. The unnumbered
            // and channel 1 entries therefore carry different keys while binding the same handler.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_BOOT_ROM_HISTORY, "SoftwareUpgradeHistory", "ID_ANALOGUE_OP_BOOT_ROM", DoAO1BootROMHistory, 0));														// Analogue Output Boot ROM History           
            // Unlike the handlers, the unnumbered block's menus are their own constants:
            // mAO_CALIBRATION_HISTORY_MENU, mAO_CORRECTION_MENU_1 and mAO_DIAGNOSTICS. None of
            // them is a channel 1 menu.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_CALIBRATION_HISTORY, "CalibrationHistory", "ID_ANALOGUE_OUTPUT", null, mAO_CALIBRATION_HISTORY_MENU));												// Analogue Output Calibration History
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_CORRECTION, "AnalogueOutputCorrection", "ID_ANALOGUE_OUTPUT", null, mAO_CORRECTION_MENU_1));														// Analogue Output Correction 
            // AO_CURRENT_HISTORY and AO_CURRENT_VERIFICATION bind DoAO1CurrentHistory and
            // DoAO1CurrentVerification. Editing either channel 1 handler therefore also changes
            // these unnumbered entries.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_CURRENT_HISTORY, "CalibrationHistory", "ID_CURRENT", DoAO1CurrentHistory, 0));																				// Analogue Output Current History
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_CURRENT_VERIFICATION, "AnalogueOutputDiagnostics", "ID_CURRENT", DoAO1CurrentVerification, 0));															// Analogue Output Current Verification
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_DIAGNOSTICS, "AnalogueOutputDiagnostics", "ID_ANALOGUE_OUTPUT", null, mAO_DIAGNOSTICS));															// Analogue Output Diagnostics
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_MAIN_CODE_HISTORY, "SoftwareUpgradeHistory", "ID_ANALOGUE_OP_MAIN_CODE", DoAO1MainCodeHistory, 0));													// Analogue Output Main Code History              
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_SETUP, "AnalogueOutputSetup", "ID_ANALOGUE_OP_SETUP", DoAO1Setup, 0));																						// Analogue Output Setup
            // AO_STATUS binds DoAnalogueOutput1Status with key ID_ANALOGUE_OUTPUT, the same key as
            // the three unnumbered menu articles above it.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_STATUS, "Instrument", "ID_ANALOGUE_OUTPUT", DoAnalogueOutput1Status, 0));																						// Analogue Output Status
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_VOLTAGE_HISTORY, "CalibrationHistory", "ID_VOLTAGE", DoAO1VoltageHistory, 0));																					// Analogue Output Voltage History
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_VOLTAGE_VERIFICATION, "AnalogueOutputDiagnostics", "ID_VOLTAGE", DoAO1VoltageVerification, 0));												// Analogue Output Voltage Verification         
            // The switch status triple keeps the usual split: DoAO1SwtStatus for the unnumbered
            // and channel 1 articles, DoAO2SwtStatus for channel 2. Its key ID_SWITCH_STATUS is
            // also carried by the three VFC switch status articles near the end, six entries in
            // all.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_SWT_STATUS, "AnalogueOutputDiagnostics", "ID_SWITCH_STATUS", DoAO1SwtStatus, 0));																				// Analogue Output Switch Status 
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_1_SWT_STATUS, "AnalogueOutputDiagnostics", "ID_SWITCH_STATUS", DoAO1SwtStatus, 0));																				// Analogue Output 1 Switch Status 
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AO_2_SWT_STATUS, "AnalogueOutputDiagnostics", "ID_SWITCH_STATUS", DoAO2SwtStatus, 0));																				// Analogue Output 2 Switch Status            
            // AREA_OF_USE, AUDIO_VOLUME and BACKLIGHT each use a name string and a key that no
            // other article in the list shares.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AREA_OF_USE, "AreaOfUse", "ID_AREA_OF_USE", DoSetAreaOfUse, 0));																										// Area Of Use
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AUDIO_VOLUME, "AudioVolume", "ID_AUDIO_VOLUME", DoAudioVolume, 0));																										// Audio Volume
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.BACKLIGHT, "Backlight", "ID_BACKLIGHT", DoBacklight, 0));																												// Display Backlight
            // BAROMETER_MODE binds DoBarometricMode under key ID_BAROMETER_SETUP. Its "Barometer"
            // name string is shared only with TASK_BAROMETER in the task group.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.BAROMETER_MODE, "Barometer", "ID_BAROMETER_SETUP", DoBarometricMode, 0));         																					// Barometric Mode 
            // The main instrument calibration entries start here. CALIBRATION binds DoCalibration
            // with ID_CALIBRATION, and CALIBRATION_HISTORY reuses that key to open
            // mCALIBRATION_HISTORY, so one key serves an action entry and a menu entry.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.CALIBRATION, "Calibration", "ID_CALIBRATION", DoCalibration, 0));         																									// Calibration 
            // CALIBRATION_AS_FOUND binds its own DoCalibrationAsFound, separate from the analogue
            // output handlers, while carrying the same ID_CALIBRATION_AS_FOUND key.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.CALIBRATION_AS_FOUND, "Calibration", "ID_CALIBRATION_AS_FOUND", DoCalibrationAsFound, 0));																			// Calibration As Found                      
            // CALIBRATION_CHECK has no analogue output counterpart, and ID_CALIBRATION_CHECK
            // occurs only here.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.CALIBRATION_CHECK, "Calibration", "ID_CALIBRATION_CHECK", DoCalibrationCheck, 0));																					// Calibration Check 
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.CALIBRATION_HISTORY, "CalibrationHistory", "ID_CALIBRATION", null, mCALIBRATION_HISTORY));															// Calibration History 
            // CALIBRATION_LAST binds DoCalibrationLast while sharing ID_CALIBRATION_LAST with the
            // analogue output "last" triple.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.CALIBRATION_LAST, "Calibration", "ID_CALIBRATION_LAST", DoCalibrationLast, 0));																				// Calibration Last                
            // CALIBRATION_NEW is keyed ID_CALIBRATION_ADJUST, not ID_CALIBRATION_NEW, so a search
            // by key for this entry must use the adjust key.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.CALIBRATION_NEW, "Calibration", "ID_CALIBRATION_ADJUST", DoCalibrationNew, 0));																						// Calibration New                             
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.CALIBRATION_REMINDER, "CalibrationReminder", "ID_CALIBRATION_REMINDER", DoCalibrationReminder, 0));													// Calibration Reminder Time
            // CAN_DIAGNOSTICS binds DoCANDiagnostics under its own "CANDiagnostics" name string,
            // separate from the "CANBus" pair that follows.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.CAN_DIAGNOSTICS, "CANDiagnostics", "ID_CAN_DIAGNOSTICS", DoCANDiagnostics, 0));           		                                                                // CAN Diagnostics            
            // CANBUS and CANBUS_STATUS share the "CANBus" name string and the ID_CANBUS key, and
            // differ only in article and handler: DoCANBus for setup, DoCANBusStatus for status.
            // The RS232, IEEE488 and USB entries are paired the same way.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.CANBUS, "CANBus", "ID_CANBUS", DoCANBus, 0));																														    // CANBus
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.CANBUS_STATUS, "CANBus", "ID_CANBUS", DoCANBusStatus, 0));																															// CANBus Status        
            // The two PIN articles share the "ChangeSupervisorPIN" name string and the key
            // ID_CHANGE_PIN. Only the handler tells them apart: DoNewCalPIN here, DoNewSupPIN two
            // lines down.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.CHANGE_CALIBRATION_PIN, "ChangeSupervisorPIN", "ID_CHANGE_PIN", DoNewCalPIN, 0));																					// Change Calibration PIN       
            // CHANGE_MAC_ADDRESS binds ChangeMacAddress under the lowercase name string
            // "macaddress". Handlers in this list are not all Do-prefixed; DisableSoftOptions,
            // FunctionX and the Select task handlers are others.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.CHANGE_MAC_ADDRESS, "macaddress", "ID_CHANGE_MAC_ADDRESS", ChangeMacAddress, 0));																								// Change Mac Address
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.CHANGE_SUPERVISOR_PIN, "ChangeSupervisorPIN", "ID_CHANGE_PIN", DoNewSupPIN, 0));																						// Change Supervisor PIN
            // COMMS_STATUS and COMMUNICATIONS both carry key ID_COMMS and both open menus,
            // mCOMMS_STATUS and mCOMMUNICATIONS. The key alone therefore does not identify which
            // menu an entry opens.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.COMMS_STATUS, "Communications", "ID_COMMS", null, mCOMMS_STATUS));              																				    // Communications Status                 
            // The communications range setup and status entries share the "Communications" name
            // string with these two menus, but each has its own key and handler.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.COMMS_RANGE_SETUP, "Communications", "ID_COMMS_RANGE_SETUP", DoCommsRangeSetup, 0));																						// Communications Range Setup                  
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.COMMS_RANGE_STATUS, "Communications", "ID_COMMS_RANGE_STATUS", DoCommsRangeStatus, 0));																				// Communications Range Status                                                                                          				
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.COMMUNICATIONS, "Communications", "ID_COMMS", null, mCOMMUNICATIONS));																							    // Communications
            // CONTROLLER_UPGRADE binds DoControllerUpgrade under ID_MODULE_UPGRADE, a key no other
            // article carries.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.CONTROLLER_UPGRADE, "SoftwareUpgrade", "ID_MODULE_UPGRADE", DoControllerUpgrade, 0));																				// Controller Upgrade 
            // CURRENT_SETUP shares its "CurrentSetup" name string with PRODUCTION_STATUS, which
            // binds DoProductionStatus under ID_SUMMARY.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.CURRENT_SETUP, "CurrentSetup", "ID_CURRENT_SETUP", DoCurrentSetup, 0));       																					// Current Setup                                             
            // The two copy articles share the "Copy" name string and have separate keys, binding
            // DoCopyAllUSFromUsb and DoCopyAllUSToUsb for the two directions.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.COPY_ALL_US_FROM_USB, "Copy", "ID_COPY_ALL_FILES_FROM_USB", DoCopyAllUSFromUsb, 0));																					// Copy All US Files From USB Drive    
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.COPY_ALL_US_TO_USB, "Copy", "ID_COPY_ALL_FILES_TO_USB", DoCopyAllUSToUsb, 0));																						// Copy All US Files To USB Drive    
            // DATE_SET binds DoDateSet. TIME_AND_DATE and TIME_SET, which binds DoTimeSet, sit
            // further down rather than next to it.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.DATE_SET, "SetDate", "ID_DATE_SET", DoDateSet, 0));									                											// Date Set                 
            // DIAGNOSTIC_MODE and ENG_DIAGNOSTIC_MODE share the "Diagnostics" name string and the
            // key ID_DIAGNOSTIC_MODE. They open different menus: mSERVICE_DIAGNOSTICS here,
            // mENGINEERING_DIAGNOSTICS at the ENG_ entry.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.DIAGNOSTIC_MODE, "Diagnostics", "ID_DIAGNOSTIC_MODE", null, mSERVICE_DIAGNOSTICS));    							// Diagnostics
            // DATALOG binds the handler DoShowDataLogmenu rather than a menu constant. It shares
            // key ID_DATALOG with DATALOG_RECORD, which binds DoDataLogRecord.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.DATALOG, "DataloggingIcon", "ID_DATALOG", DoShowDataLogmenu, 0));          																				// Datalog 
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.DATALOG_RECORD, "DatalogSetupIcon", "ID_DATALOG", DoDataLogRecord, 0));         																				// Datalog Record
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.DATALOG_RECALL, "DatalogRecallIcon", "ID_RECALL", DoDataLogRecall, 0));																							// Datalog Recall
            // DATALOG_TRANSFER is the one datalog article that opens a menu, mDATALOG_TRANSFER.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.DATALOG_TRANSFER, "DatalogTransmit", "ID_TRANSFER", null, mDATALOG_TRANSFER));    															// Datalog Transfer    
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.DATALOG_MEMORY, "DatalogMemStatusIcon", "ID_MEMORY_STATUS", DoMemoryStatus, 0));																					// Datalog Memory
            // DATALOG_TRANSFER_USB binds DoUsbTransfer under the "USB" name string and ID_USB key,
            // the same pair used by USB and USB_STATUS near the end.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.DATALOG_TRANSFER_USB, "USB", "ID_USB", DoUsbTransfer, 0));															// Datalog to USB Stick 
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.DATALOG_PLAYBACK, "DatalogPlayIcon", "ID_PLAYBACK", DoDataLogPlayback, 0));										        // Datalog Playback
            // DATALOG_CHART binds DoDatalogChartMenu. DATALOG_CHART_MAIN shares its
            // "DatalogViewgraphIcon" name string and binds DoDatalogChartMain under
            // ID_MAIN_READING.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.DATALOG_CHART, "DatalogViewgraphIcon", "ID_CHART", DoDatalogChartMenu, 0));	
            // ID_DETAILS is carried by DATALOG_DETAILS and by the all-visible and all-sensors
            // chart articles below, three entries in total.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.DATALOG_DETAILS, "DatalogFileInfoIcon", "ID_DETAILS", DoDataLogDetails, 0));	
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.DATALOG_CHART_MAIN, "DatalogViewgraphIcon", "ID_MAIN_READING", DoDatalogChartMain, 0));	
            // DATALOG_CHART_VISIBLE_SENSORS is the chart article with a name string of its own,
            // "DatalogViewAllVisible", and binds DoDatalogChartVisibleSensors.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.DATALOG_CHART_VISIBLE_SENSORS, "DatalogViewAllVisible", "ID_VISIBLE_SENSORS", DoDatalogChartVisibleSensors, 0));	
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.DATALOG_CHART_ALL_VISIBLE, "DatalogViewgraphIcon", "ID_DETAILS", null, 0));	
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.DATALOG_CHART_ALL_SENSORS, "DatalogViewgraphIcon", "ID_DETAILS", null, 0));	
            // DISABLE_SOFT_OPTIONS binds DisableSoftOptions. OPTION_STATUS, which binds
            // DoOptionStatus, is listed separately further down.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.DISABLE_SOFT_OPTIONS, "DisableSoftOptions", "ID_DISABLE_SOFT_OPTIONS", DisableSoftOptions, 0));															// Disable All Soft Options
            // DISPLAY opens mDISPLAY. DISPLAY_STATE reuses the "Display" name string with its own
            // key ID_DISPLAY_MODE and binds DoDisplayState.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.DISPLAY, "Display", "ID_DISPLAY", null, mDISPLAY));																								// Display
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.DISPLAY_STATE, "Display", "ID_DISPLAY_MODE", DoDisplayState, 0));		
            // ENG_DEBUG binds DoDEBUG under the "Information" name string, which no other article
            // uses.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.ENG_DEBUG, "Information", "ID_DEBUG_MESSAGES", DoDEBUG, 0));																							// Debug                                              
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.ENG_DIAGNOSTIC_MODE, "Diagnostics", "ID_DIAGNOSTIC_MODE", null, mENGINEERING_DIAGNOSTICS));                        // Diagnostics
            // ETHERNET_MAIN opens mETHERNET, whose ETHERNET_SETTINGS runs DoEthernetLanSettings. ETHERNET_SCPI is
            // the only entry that uses DoEthernet, and it has the ID_ETHERNET_COMMS key.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.ETHERNET_MAIN, "ethernet", "ID_ETHERNET", null, mETHERNET));																							// Ethernet Settings   
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.ETHERNET_SCPI, "ethernet", "ID_ETHERNET_COMMS", DoEthernet, 0));																									// Ethernet Settings
            // ETHERNET_HISTORY, ETHERNET_STATUS and ETHERNET_SETTINGS share the "ethernet" name
            // string and the key ID_ETHERNET with ETHERNET_MAIN. Only the article and the handler
            // or menu tell the four apart.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.ETHERNET_HISTORY, "ethernet", "ID_ETHERNET", DoEthernetHistory, 0));																								// Ethernet History							
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.ETHERNET_STATUS, "ethernet", "ID_ETHERNET", DoEthernetStatus, 0));																									// Ethernet Status      
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.ETHERNET_SETTINGS, "ethernet", "ID_ETHERNET", DoEthernetLanSettings, 0));																							// Ethernet Settings
            // FAULT_HISTORY binds DoFaultHistory under key ID_MESSAGE. The reset article,
            // RESET_FAULT_HISTORY, is separate and binds DoResetFaultHistory.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.FAULT_HISTORY, "FaultHistory", "ID_MESSAGE", DoFaultHistory, 0));		
            // GAS_HEAD_CORRECTION binds DoGasHeadCorrection. The IDOS, SPI and pseudo sensor head
            // correction articles each bind their own handler.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.GAS_HEAD_CORRECTION, "GasHeadCorrection", "ID_GAS_HEAD_CORRECTION", DoGasHeadCorrection, 0));			            // Gas Head Correction
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.GENERAL_DIAGNOSTICS, "GeneralDiagnostics", "ID_GENERAL", DoGeneralDiagnostics, 0));																				// General Diagnostics         
            // GLOBAL_SETUP opens mGLOBAL_SETUP and binds no handler.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.GLOBAL_SETUP, "GlobalSetup", "ID_GLOBAL_SETUP", null, mGLOBAL_SETUP));      																							// Global Setup
            // The two hardware articles use separate name strings and keys, binding
            // DoHardwareBuild and DoHardwareHistory.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.HARDWARE_BUILD, "HardwareBuild", "ID_HARDWARE_BUILD", DoHardwareBuild, 0));																						// Instrument Hardware Build          
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.HARDWARE_HISTORY, "HardwareHistory", "ID_HARDWARE", DoHardwareHistory, 0));		
            // HISTORY opens mHISTORY under key ID_HISTORY.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.HISTORY, "History", "ID_HISTORY", null, mHISTORY));																						 						// History        
            // Each IDOS sensor gets five articles: correction, diagnostics, head correction,
            // history and status. All fifteen carry key ID_IDOS_SENSOR. Sensors 1 and 2 bind
            // DoIdos1 and DoIdos2 handlers throughout.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.IDOS1_SENSOR_CORRECTION, "Calibration", "ID_IDOS_SENSOR", DoIdos1SensorCorrection, 0));														// IDOS 1 Sensor Correction                   
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.IDOS1_SENSOR_DIAGNOSTICS, "Diagnostics", "ID_IDOS_SENSOR", DoIdos1SensorDiagnostics, 0));														    // IDOS 1 Sensor Diagnostics                      
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.IDOS1_SENSOR_HEAD_CORR, "Instrument", "ID_IDOS_SENSOR", DoIdos1HeadCorrection, 0));		
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.IDOS1_SENSOR_HISTORY, "Instrument", "ID_IDOS_SENSOR", DoIdos1SensorHistory, 0));																					// IDOS 1 Sensor History                       
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.IDOS1_SENSOR_STATUS, "Instrument", "ID_IDOS_SENSOR", DoIdos1SensorStatus, 0));																				    // IDOS 1 Sensor Status			
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.IDOS2_SENSOR_CORRECTION, "Calibration", "ID_IDOS_SENSOR", DoIdos2SensorCorrection, 0));														// IDOS 2 Sensor Correction                   
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.IDOS2_SENSOR_DIAGNOSTICS, "Diagnostics", "ID_IDOS_SENSOR", DoIdos2SensorDiagnostics, 0));														    // IDOS 2 Sensor Diagnostics                      
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.IDOS2_SENSOR_HEAD_CORR, "Instrument", "ID_IDOS_SENSOR", DoIdos2HeadCorrection, 0));		
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.IDOS2_SENSOR_HISTORY, "CalibrationHistory", "ID_IDOS_SENSOR", DoIdos2SensorHistory, 0));																			// IDOS 2 Sensor History                       
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.IDOS2_SENSOR_STATUS, "Instrument", "ID_IDOS_SENSOR", DoIdos2SensorStatus, 0));																				    // IDOS 2 Sensor Status			
            // Sensor 3 binds DoExtIdos handlers for correction, diagnostics, history and status.
            // Its head correction article binds DoIdos3HeadCorrection, following the sensor 1 and
            // 2 naming.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.IDOS3_SENSOR_CORRECTION, "Calibration", "ID_IDOS_SENSOR", DoExtIdosSensorCorrection, 0));													// IDOS 3 Sensor Correction               
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.IDOS3_SENSOR_DIAGNOSTICS, "Diagnostics", "ID_IDOS_SENSOR", DoExtIdosSensorDiagnostics, 0));													// IDOS 3 Sensor Diagnostics                      
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.IDOS3_SENSOR_HEAD_CORR, "Instrument", "ID_IDOS_SENSOR", DoIdos3HeadCorrection, 0));		
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.IDOS3_SENSOR_HISTORY, "CalibrationHistory", "ID_IDOS_SENSOR", DoExtIdosSensorHistory, 0));		                    // IDOS 3 Sensor History                       
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.IDOS3_SENSOR_STATUS, "Instrument", "ID_IDOS_SENSOR", DoExtIdosSensorStatus, 0));		                                // IDOS 3 Sensor Status        
            // IEEE488 and IEEE488_STATUS form a setup and status pair under the "IEEE488" name
            // string and key ID_IEEE488, binding DoIEEE488 and DoIEEE488Status.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.IEEE488, "IEEE488", "ID_IEEE488", DoIEEE488, 0)); 		                                                    // IEEE 488 Communications Setup   
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.IEEE488_STATUS, "IEEE488", "ID_IEEE488", DoIEEE488Status, 0));																					// IEEE 488 Status    
            // INSTRUMENT_ALIAS_NAME shares the "InstrumentAliasName" name string with RANGE_ALIAS
            // further down, but each has its own key and handler.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.INSTRUMENT_ALIAS_NAME, "InstrumentAliasName", "ID_INSTRUMENT_ALIAS_NAME", DoInstrumentAliasName, 0));											// Instrument Alias Name        
            // INSTRUMENT_STATUS opens mGROUP_STATUS; the menu named mINSTRUMENT_STATUS belongs to
            // the STATUS article. ID_INSTRUMENT is also carried by MODEL_STATUS and
            // SENSOR_CALIBRATION_HISTORY.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.INSTRUMENT_STATUS, "Instrument", "ID_INSTRUMENT", null, mGROUP_STATUS));																			// Group Status
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.LANGUAGE, "Language", "ID_LANGUAGE", DoLanguage, 0));																										// Language   
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.LOCK_TASKS, "LockTasks", "ID_LOCK_TASKS", DoLock, 0));     																									// Lock Tasks
            // MEASURE_AREA, STATUS_AREA and FUNCTION_AREA share the "StatusArea" name string but
            // have separate keys and handlers: DoMeasureArea, DoStatusArea and DoFunctionArea. The
            // range and units triples follow the same measure, status and function split.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.MEASURE_AREA, "StatusArea", "ID_MEASURE_AREA", DoMeasureArea, 0));																								// Measure Area    
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.MODEL_STATUS, "Instrument", "ID_INSTRUMENT", DoModelStatus, 0));																									// Model Status
            // OPTION_STATUS binds DoOptionStatus under the "Instrument" name string with its own
            // key, ID_OPTION_STATUS.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.OPTION_STATUS, "Instrument", "ID_OPTION_STATUS", DoOptionStatus, 0));																								// Purchased Software Options Status    
            // OS_BUILD_HISTORY and OS_UPGRADE use the "SoftwareUpgradeHistory" and
            // "SoftwareUpgrade" name strings of the wider history and upgrade groups, each with
            // its own key.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.OS_BUILD_HISTORY, "SoftwareUpgradeHistory", "ID_INSTRUMENT_OS_BUILD", DoOSBuildHistory, 0));														// OS Build History                                              
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.OS_UPGRADE, "SoftwareUpgrade", "ID_OS_UPGRADE", DoOSUpgrade, 0));																    							// OS Upgrade
            // MAX_MIN and MAX_MIN_RESET share the "MaxMin" name string with separate keys.
            // TASK_BAROGRAPH in the task group uses "MaxMin" as well.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.MAX_MIN, "MaxMin", "ID_MAX_MIN", DoMaxMin, 0));																													// Barograph Max Min 
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.MAX_MIN_RESET, "MaxMin", "ID_MAX_MIN_RESET", DoMaxMinReset, 0));																									// Barograph Max Min Reset 
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.PERCENTAGE, "Percentage", "ID_PERCENTAGE", DoPercentage, 0));																										// Percenatge Mode 
            // PERIOD binds DoBarographPeriod under the "Timeout" name string and key
            // ID_GRAPH_SETUP, neither of which follows the article name.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.PERIOD, "Timeout", "ID_GRAPH_SETUP", DoBarographPeriod, 0));																										// Barograph Period    
            // The three filter articles share the "PressureFilter" name string. Each has its own
            // key and handler: DoPressureFilter, DoAltitudeFilter and DoAirspeedFilter.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.PRESSURE_FILTER, "PressureFilter", "ID_PRESSURE_FILTER", DoPressureFilter, 0));																				// Pressure Filter  
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.ALTITUDE_FILTER, "PressureFilter", "ID_ALTITUDE_FILTER", DoAltitudeFilter, 0));																				    // Altitude Filter
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.AIRSPEED_FILTER, "PressureFilter", "ID_AIRSPEED_FILTER", DoAirspeedFilter, 0));		     																// Airspeed Filter
            // PRESSURE_RATE binds DoPressureRate under the "SlewLinear" name string and key
            // ID_RATE_SETUP.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.PRESSURE_RATE, "SlewLinear", "ID_RATE_SETUP", DoPressureRate, 0));																								// Pressure Slew Rate    
            // The three zero articles share the "Zero" name string and key ID_PRESSURE_ZERO. They
            // differ only in article and handler: DoPressureZeroMain, DoPressureZeroStatus and
            // DoPressureZeroFunction.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.PRESSURE_ZERO_MAIN, "Zero", "ID_PRESSURE_ZERO", DoPressureZeroMain, 0));          		 																// Pressure Zero    
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.PRESSURE_ZERO_STATUS, "Zero", "ID_PRESSURE_ZERO", DoPressureZeroStatus, 0));																						// Pressure Zero Status
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.PRESSURE_ZERO_FUNCTION, "Zero", "ID_PRESSURE_ZERO", DoPressureZeroFunction, 0));																				// Pressure Zero Function 
            // PROCESS opens mPROCESS under key ID_PROCESS.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.PROCESS, "Process", "ID_PROCESS", null, mPROCESS));																												// Process
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.PRODUCTION_STATUS, "CurrentSetup", "ID_SUMMARY", DoProductionStatus, 0));																						// Production Test Status
            // The four pseudo head correction articles carry ID_SPI_SENSOR, the SPI sensor group's
            // key, and the "Instrument" name string. Each binds its own handler, from
            // DoPseudoAbs1HeadCorrection to DoPseudoGuage2HeadCorrection.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.PSEUDO_ABS_1_SENSOR_HEAD_CORR, "Instrument", "ID_SPI_SENSOR", DoPseudoAbs1HeadCorrection, 0));			            // Absolute Head Correction
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.PSEUDO_ABS_2_SENSOR_HEAD_CORR, "Instrument", "ID_SPI_SENSOR", DoPseudoAbs2HeadCorrection, 0));			            // Absolute Head Correction 2		
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.PSEUDO_GAUGE_1_SENSOR_HEAD_CORR, "Instrument", "ID_SPI_SENSOR", DoPseudoGuage1HeadCorrection, 0));  			// Guage Head Correction   		
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.PSEUDO_GAUGE_2_SENSOR_HEAD_CORR, "Instrument", "ID_SPI_SENSOR", DoPseudoGuage2HeadCorrection, 0));             // Guage Head Correction 2       
            // DoRange is bound to all three range articles, which also share the "Range" name
            // string and the ID_RANGE key. The article value is the only field that tells them
            // apart, so a change to DoRange affects the measure, status and function range entries
            // together.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.MEASURE_RANGE, "Range", "ID_RANGE", DoRange, 0));																					        						// Measure Range               
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.STATUS_RANGE, "Range", "ID_RANGE", DoRange, 0));																															// Status Range                     
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.FUNCTION_RANGE, "Range", "ID_RANGE", DoRange, 0));																						        					// Function Range 
            // RANGE_COMPARE binds DoRangeCompare under a name string and key of its own.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.RANGE_COMPARE, "RangeCompare", "ID_RANGE_COMPARE", DoRangeCompare, 0));																					    // Range Compare
            // RECALL_CURRENT_USER_SETUP binds DoRecallSetup. SAVE_CURRENT_USER_SETUP and the
            // combined SAVE_RECALL_USER_SETUP menu entry appear further down.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.RECALL_CURRENT_USER_SETUP, "RecallUserSetup", "ID_RECALL_USER_SETUP", DoRecallSetup, 0));			            // Recall Current User Setup  
            // The two reset articles share the "ResetUseLog" name string, with keys
            // ID_RESET_FAULT_HISTORY and ID_RESET_USE_LOG_HISTORY and handlers DoResetFaultHistory
            // and DoResetUseLog.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.RESET_FAULT_HISTORY, "ResetUseLog", "ID_RESET_FAULT_HISTORY", DoResetFaultHistory, 0));													// Reset Fault History     
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.RESET_USE_LOG_HISTORY, "ResetUseLog", "ID_RESET_USE_LOG_HISTORY", DoResetUseLog, 0));															// Reset Use Log History  
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.RESOLUTION, "Resolution", "ID_RESOLUTION", DoResolution, 0));																								// Resolution 
            // RESTORE_AS_SHIPPED_SETTINGS binds DoRestoreAsShippedSettings. The matching set
            // article, SET_AS_SHIPPED_SETTINGS, binds DoSetAsShippedSettings further down.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.RESTORE_AS_SHIPPED_SETTINGS, "RestoreAsShippedSettings", "ID_RESTORE_AS_SHIPPED", DoRestoreAsShippedSettings, 0));						// Restore As Shipped Settings
            // RESTORE_INSTRUMENT_DEFAULTS binds DoRestoreChassisDefaults. Its "RestoreSettings2"
            // name string matches RESTORE_MODULE_DEFAULTS, while RESTORE_LAST_SETTINGS uses
            // "RestoreSettings".
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.RESTORE_INSTRUMENT_DEFAULTS, "RestoreSettings2", "ID_INSTRUMENT_DEFAULTS", DoRestoreChassisDefaults, 0));							// Restore Instrument Defaults    
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.RESTORE_LAST_SETTINGS, "RestoreSettings", "ID_RESTORE_LAST_SETTINGS", DoRestoreLastSettings, 0));               						// Restore Last Settings  
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.RESTORE_MODULE_DEFAULTS, "RestoreSettings2", "ID_MODULE_DEFAULTS", DoRestoreModuleDefaults, 0));									// Restore Module Defaults       
            // RS232 and RS232_STATUS pair up under the "RS232" name string and ID_RS232 key.
            // RS232_DIAGNOSTICS between them binds DoSerialDiagnostics under its own name string
            // and key.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.RS232, "RS232", "ID_RS232", DoRS232, 0));																				                    // RS232 Communications Setup                                      
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.RS232_DIAGNOSTICS, "RS232Diagnostics", "ID_RS232_DIAGNOSTICS", DoSerialDiagnostics, 0));														// RS232 Diagnostics   
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.RS232_STATUS, "RS232", "ID_RS232", DoRS232Status, 0)); 																						// RS232 Communications Status                                      
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.SAVE_CURRENT_USER_SETUP, "SaveUserSetup", "ID_SAVE_USER_SETUP", DoSaveSetup, 0));	          													// Save Current User Setup       
            // SAVE_RECALL_USER_SETUP opens mSAVE_RECALL rather than binding the save or recall
            // handler.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.SAVE_RECALL_USER_SETUP, "SaveRecallUserSetup", "ID_SAVE_RECALL_USER_SETUP", null, mSAVE_RECALL));					// Save and recall user setup
            // SCREEN_CALIBRATION binds DoScreenCalibration under the "ScreenSaver" name string.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.SCREEN_CALIBRATION, "ScreenSaver", "ID_SCREEN_CALIBRATION", DoScreenCalibration, 0));											        // Screen Calibration                      
            // SENSOR_CALIBRATION_HISTORY binds DoSensorCalibrationHistory with the instrument key
            // ID_INSTRUMENT rather than a sensor key.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.SENSOR_CALIBRATION_HISTORY, "CalibrationHistory", "ID_INSTRUMENT", DoSensorCalibrationHistory, 0));                    // Sensor Calibration History
            // Of the four sensor articles, SENSOR_CORRECTION uses "SensorCorrection",
            // SENSOR_DIAGNOSTICS uses "Diagnostics", and SENSOR_STATUS and SENSOR_TYPE use
            // "Instrument". Each has its own key.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.SENSOR_CORRECTION, "SensorCorrection", "ID_SENSOR_CORRECTION", DoSensorCorrection, 0));														// Sensor Correction 
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.SENSOR_DIAGNOSTICS, "Diagnostics", "ID_SENSOR_DIAGNOSTICS", DoSensorDiagnostics, 0));															// Sensor Diagnostics 
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.SENSOR_STATUS, "Instrument", "ID_SENSOR_STATUS", DoSensorStatus, 0));																					    // Sensor Status
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.SENSOR_TYPE, "Instrument", "ID_SENSOR_TYPE", DoSensorType, 0));																				    	// Sensor Type    
            // SET_AS_SHIPPED_SETTINGS uses the "SaveAsShipped" name string and key
            // ID_SAVE_AS_SHIPPED.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.SET_AS_SHIPPED_SETTINGS, "SaveAsShipped", "ID_SAVE_AS_SHIPPED", DoSetAsShippedSettings, 0));													// Set As Shipped Settings
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.SET_SERIAL_NUMBER, "SetSerialNumber", "ID_SET_SERIAL_NUMBER", DoSetSerialNumber, 0));															// Set Serial Number
            // SOFTWARE_BUILD binds DoSoftwareBuild under key ID_SOFTWARE_INSTALLED.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.SOFTWARE_BUILD, "SoftwareBuild", "ID_SOFTWARE_INSTALLED", DoSoftwareBuild, 0));						  	                    // Software Build History       
            // The first two test articles bind DoSoftwareTestHeadCorr and DoSoftwareTestHeadCorr2.
            // They share the "Softwaretest" name string with the four test articles after them.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.SOFTWARE_TEST1, "Softwaretest", "Head Correction", DoSoftwareTestHeadCorr, 0));													// Software Test 1    
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.SOFTWARE_TEST2, "Softwaretest", "Head Correction 2", DoSoftwareTestHeadCorr2, 0));												// Software Test 2  
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.SOFTWARE_TEST3, "Softwaretest", "", null, 0));																														// Software Test 3  
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.SOFTWARE_TEST4, "Softwaretest", "", null, 0));																														// Software Test 4                   
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.SOFTWARE_TEST5, "Softwaretest", "", null, 0));																														// Software Test 5    
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.SOFTWARE_TEST6, "Softwaretest", "", null, 0));																														// Software Test 6            
            // SOFTWARE_UPGRADE_HISTORY opens mSOFTWARE_HISTORY. The individual OS, UI, analogue
            // output and VFC code history articles bind handlers.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.SOFTWARE_UPGRADE_HISTORY, "SoftwareUpgradeHistory", "ID_SOFTWARE", null, mSOFTWARE_HISTORY));  								// Software Upgrade History
            // The SPI sensors follow the IDOS layout: five articles per sensor, all keyed
            // ID_SPI_SENSOR. Correction, diagnostics, history and status bind DoSPI1 handlers,
            // while head correction binds DoSpi1HeadCorrection with different capitalisation.
            // Sensors 2 and 3 repeat this split.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.SPI1_SENSOR_CORRECTION, "Calibration", "ID_SPI_SENSOR", DoSPI1SensorCorrection, 0));											// SPI 1 Sensor Correction                 
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.SPI1_SENSOR_DIAGNOSTICS, "Diagnostics", "ID_SPI_SENSOR", DoSPI1SensorDiagnostics, 0));											// SPI 1 Sensor Diagnostics 
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.SPI1_SENSOR_HEAD_CORR, "Instrument", "ID_SPI_SENSOR", DoSpi1HeadCorrection, 0));			
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.SPI1_SENSOR_HISTORY, "CalibrationHistory", "ID_SPI_SENSOR", DoSPI1SensorHistory, 0));				            // SPI 1 Sensor History
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.SPI1_SENSOR_STATUS, "Instrument", "ID_SPI_SENSOR", DoSPI1SensorStatus, 0));		                            // SPI 1 Sensor Status    
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.SPI2_SENSOR_CORRECTION, "Calibration", "ID_SPI_SENSOR", DoSPI2SensorCorrection, 0));											// SPI 2 Sensor Correction                 
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.SPI2_SENSOR_DIAGNOSTICS, "Diagnostics", "ID_SPI_SENSOR", DoSPI2SensorDiagnostics, 0));											// SPI 2 Sensor Diagnostics 
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.SPI2_SENSOR_HEAD_CORR, "Instrument", "ID_SPI_SENSOR", DoSpi2HeadCorrection, 0));			
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.SPI2_SENSOR_HISTORY, "CalibrationHistory", "ID_SPI_SENSOR", DoSPI2SensorHistory, 0));				            // SPI 2 Sensor History
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.SPI2_SENSOR_STATUS, "Instrument", "ID_SPI_SENSOR", DoSPI2SensorStatus, 0));		                            // SPI 2 Sensor Status 
            // SPI sensor 3 keeps DoSPI3 handlers for all five articles apart from the DoSpi3 head
            // correction. IDOS sensor 3 instead switches to DoExtIdos handlers.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.SPI3_SENSOR_CORRECTION, "Calibration", "ID_SPI_SENSOR", DoSPI3SensorCorrection, 0));											// SPI 3 Sensor Correction                 
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.SPI3_SENSOR_DIAGNOSTICS, "Diagnostics", "ID_SPI_SENSOR", DoSPI3SensorDiagnostics, 0));											// SPI 3 Sensor Diagnostics 
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.SPI3_SENSOR_HEAD_CORR, "Instrument", "ID_SPI_SENSOR", DoSpi3HeadCorrection, 0));			
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.SPI3_SENSOR_HISTORY, "CalibrationHistory", "ID_SPI_SENSOR", DoSPI3SensorHistory, 0));				            // SPI 3 Sensor History
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.SPI3_SENSOR_STATUS, "Instrument", "ID_SPI_SENSOR", DoSPI3SensorStatus, 0));                                        // SPI 3 Sensor Status    
            // STATUS opens mINSTRUMENT_STATUS under key ID_STATUS.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.STATUS, "Status", "ID_STATUS", null, mINSTRUMENT_STATUS));          																				// Instrument Status
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.STATUS_AREA, "StatusArea", "ID_STATUS_AREA", DoStatusArea, 0));      																					// Status Area    
            // SUPERVISOR_SETUP binds DoSupervision under the "SupervisorSetup" name string.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.SUPERVISOR_SETUP, "SupervisorSetup", "ID_SUPERVISOR_SETUP", DoSupervision, 0));    														// Supervision
            // The two support articles share the "support" name string. They have keys
            // ID_PRODUCT_SUPPORT and ID_COMMS_SUPPORT and handlers DoSupport and DoCommsSupport.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.SUPPORT, "support", "ID_PRODUCT_SUPPORT", DoSupport, 0));																							// Product support
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.COMMS_SUPPORT, "support", "ID_COMMS_SUPPORT", DoCommsSupport, 0));																					// Comms support
            // SYSTEM binds FunctionX under the "System" name string and key ID_SYSTEM.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.SYSTEM, "System", "ID_SYSTEM", FunctionX, 0));																									// System Setup
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.TARE, "Tare", "ID_TARE", DoTare, 0));                            																                // Tare Setting
            // TASK opens mTASK. Most task articles that follow bind Select...Task handlers rather
            // than Do handlers.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.TASK, "Task", "ID_TASK", null, mTASK));	                            																            // Task Menu
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.TASK_AERONAUTICAL, "Aeronautical", "ID_AERONAUTICAL", SelectAeronauticalTask, 0));															// Task Menu -> Aeronautical
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.TASK_AIRFIELD, "Airfield", "ID_AIRFIELD", SelectAirfieldTask, 0));																				// Task Menu -> Airfield
            // The three leak test task articles share the "LeakTest" name string. Their keys are
            // ID_AIRSPEED_LEAK_TEST, ID_ALTITUDE_LEAK_TEST and ID_LEAK_TEST, each with its own
            // Select handler.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.TASK_AIRSPEED_LEAK_TEST, "LeakTest", "ID_AIRSPEED_LEAK_TEST", SelectAirspeedLeakTestTask, 0));													// Task Menu -> Airspeed Leak Test
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.TASK_ALTITUDE_LEAK_TEST, "LeakTest", "ID_ALTITUDE_LEAK_TEST", SelectAltitudeLeakTestTask, 0));													// Task Menu -> Altitude Leak Test
            // TASK_BAROGRAPH binds SelectBarometerTask under the "MaxMin" name string and key
            // ID_BAROGRAPH.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.TASK_BAROGRAPH, "MaxMin", "ID_BAROGRAPH", SelectBarometerTask, 0));																				// Task Menu -> Barograph
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.TASK_BAROMETER, "Barometer", "ID_BAROMETER", null, 0));																								// Task Menu -> Barometer       
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.TASK_BASIC, "Basic", "ID_BASIC", SelectBasicTask, 0));																									// Task Menu -> Basic
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.TASK_LEAK_TEST, "LeakTest", "ID_LEAK_TEST", SelectLeakTestTask, 0));																						// Task Menu -> Leak Test
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.TASK_SWITCH_TEST, "SwitchTest", "ID_SWITCH_TEST", SelectSwitchTestTask, 0));																				// Task Menu -> Switch Test
            // RANGE_ALIAS binds DoRangeAlias, sharing only its name string with
            // INSTRUMENT_ALIAS_NAME.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.RANGE_ALIAS, "InstrumentAliasName", "ID_RANGE_ALIAS", DoRangeAlias, 0));                      										// Range Alias Name
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.FUNCTION_AREA, "StatusArea", "ID_FUNCTION_AREA", DoFunctionArea, 0));                      										        // Function Area   
            // TIME_AND_DATE opens mTIME_AND_DATE. TIME_SET follows, while DATE_SET is listed much
            // earlier.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.TIME_AND_DATE, "SetDateAndTime", "ID_TIME_AND_DATE", null, mTIME_AND_DATE));			                        		// Time and date menu
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.TIME_SET, "SetTime", "ID_TIME_SET", DoTimeSet, 0));             					                                                // Time Set                                    
            // The three UI articles carry instrument keys: ID_INSTRUMENT_BOOT_ROM,
            // ID_INSTRUMENT_MAIN_CODE and ID_INSTRUMENT_UPGRADE. None of these keys follows the UI
            // article names.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.UI_BOOT_CODE_HISTORY, "SoftwareUpgradeHistory", "ID_INSTRUMENT_BOOT_ROM", DoUIBootROMHistory, 0));													// UI Boot Code History                                           
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.UI_MAIN_CODE_HISTORY, "SoftwareUpgradeHistory", "ID_INSTRUMENT_MAIN_CODE", DoUIMainCodeHistory, 0));														// UI Main Code History               
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.UI_UPGRADE, "SoftwareUpgrade", "ID_INSTRUMENT_UPGRADE", DoUIUpgrade, 0));																								// UI Upgrade                                      
            // DoUnits is bound to all three units articles, which also share the "Units" name
            // string and the ID_UNITS key. As with the range triple, the article value alone
            // distinguishes them.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.UNITS_MAIN, "Units", "ID_UNITS", DoUnits, 0));      																														// Units Menu                
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.UNITS_STATUS, "Units", "ID_UNITS", DoUnits, 0));        																												// Status Units Menu                 
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.UNITS_FUNCTION, "Units", "ID_UNITS", DoUnits, 0));   																													// Function Units Menu 
            // USB binds DoUSB and USB_STATUS binds DoUSBStatus. Both share the "USB" name string
            // and ID_USB key with DATALOG_TRANSFER_USB.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.USB, "USB", "ID_USB", DoUSB, 0));
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.USB_STATUS, "USB", "ID_USB", DoUSBStatus, 0));			
            // USE_LOG and USE_LOG_HISTORY have separate name strings and keys, binding DoUseLog
            // and DoUseLogHistory.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.USE_LOG, "UseLog", "ID_USE_LOG", DoUseLog, 0));																												// Use Log
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.USE_LOG_HISTORY, "UseLogHistory", "ID_USE_LOG_HISTORY", DoUseLogHistory, 0));																					// Use Log History
            // USER_DEFINED_UNITS binds DoUserDefinedUnits, separate from the DoUnits triple above.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.USER_DEFINED_UNITS, "UserDefinedUnits", "ID_USER_DEFINED_UNITS", DoUserDefinedUnits, 0));		    												// User Define Units
            // VALVE_CORRECTION binds DoValveCorrection under a name string and key of its own.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.VALVE_CORRECTION, "ValveCorrection", "ID_VALVE_CORRECTION", DoValveCorrection, 0));																			// Valve Pressure Correction
            // The VFC triples follow the analogue output pattern: the unnumbered and VFC_1
            // articles bind DoVFC1 handlers, and VFC_2 binds DoVFC2 handlers. Boot ROM history
            // keys differ per variant, ID_VFC_BOOT_ROM, ID_VFC_1_BOOT_ROM and ID_VFC_2_BOOT_ROM,
            // as do the main code, restore, setup, upgrade and status keys.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.VFC_BOOT_ROM_HISTORY, "SoftwareUpgradeHistory", "ID_VFC_BOOT_ROM", DoVFC1BootROMHistory, 0));			        	    // VFC Boot Code History  
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.VFC_1_BOOT_ROM_HISTORY, "SoftwareUpgradeHistory", "ID_VFC_1_BOOT_ROM", DoVFC1BootROMHistory, 0));			        	    // VFC Boot Code History
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.VFC_2_BOOT_ROM_HISTORY, "SoftwareUpgradeHistory", "ID_VFC_2_BOOT_ROM", DoVFC2BootROMHistory, 0));			        	    // VFC 2 Boot Code History                                            
            // The three VFC diagnostics articles open separate menus, mVFC_DIAGNOSTICS,
            // mVFC_1_DIAGNOSTICS and mVFC_2_DIAGNOSTICS. Their keys ID_VFC, ID_VFC_1 and ID_VFC_2
            // are also carried by the matching status articles.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.VFC_DIAGNOSTICS, "VoltsFreeContact", "ID_VFC", null, mVFC_DIAGNOSTICS));        																			// Volts Free Contact Diagnostics
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.VFC_1_DIAGNOSTICS, "VoltsFreeContact", "ID_VFC_1", null, mVFC_1_DIAGNOSTICS));         																		// Volts Free Contact 1 Diagnostics	
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.VFC_2_DIAGNOSTICS, "VoltsFreeContact", "ID_VFC_2", null, mVFC_2_DIAGNOSTICS));         																		// Volts Free Contact 2 Diagnostics	
            // The main code history triple binds DoVFC1MainCodeHistory twice and
            // DoVFC2MainCodeHistory once, with a separate key per variant.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.VFC_MAIN_CODE_HISTORY, "SoftwareUpgradeHistory", "ID_VFC_MAIN_CODE", DoVFC1MainCodeHistory, 0));														// VFC Main Code History                
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.VFC_1_MAIN_CODE_HISTORY, "SoftwareUpgradeHistory", "ID_VFC_1_MAIN_CODE", DoVFC1MainCodeHistory, 0));														// VFC Main Code History                
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.VFC_2_MAIN_CODE_HISTORY, "SoftwareUpgradeHistory", "ID_VFC_2_MAIN_CODE", DoVFC2MainCodeHistory, 0));														// VFC Main Code History                
            // The output relay triple shares one key, ID_OUTPUT_RELAYS, across all three variants.
            // It binds DoVFC1OutputRelays for the unnumbered and channel 1 articles and
            // DoVFC2OutputRelays for channel 2.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.VFC_OUTPUT_RELAYS, "VoltsFreeContact", "ID_OUTPUT_RELAYS", DoVFC1OutputRelays, 0));																				// VFC Output Relays                                                                                                  
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.VFC_1_OUTPUT_RELAYS, "VoltsFreeContact", "ID_OUTPUT_RELAYS", DoVFC1OutputRelays, 0));																			// VFC Output Relays                                                                                                  
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.VFC_2_OUTPUT_RELAYS, "VoltsFreeContact", "ID_OUTPUT_RELAYS", DoVFC2OutputRelays, 0));																			// VFC Output Relays                                                                                                  
            // The restore-defaults triple uses per-variant keys from ID_VFC_DEFAULTS to
            // ID_VFC_2_DEFAULTS, with DoVFC1RestoreDefaults bound twice.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.VFC_RESTORE_DEFAULTS, "RestoreSettings2", "ID_VFC_DEFAULTS", DoVFC1RestoreDefaults, 0));																				// VFC Restore Defaults 
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.VFC_1_RESTORE_DEFAULTS, "RestoreSettings2", "ID_VFC_1_DEFAULTS", DoVFC1RestoreDefaults, 0));																				// VFC Restore Defaults 
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.VFC_2_RESTORE_DEFAULTS, "RestoreSettings2", "ID_VFC_2_DEFAULTS", DoVFC2RestoreDefaults, 0));																				// VFC Restore Defaults 
            // The setup triple binds DoVFC1Setup for the unnumbered and channel 1 articles and
            // DoVFC2Setup for channel 2, each under its own key.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.VFC_SETUP, "VoltsFreeContact", "ID_VFC_SETUP", DoVFC1Setup, 0));																									// VFC Setup                                                                        
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.VFC_1_SETUP, "VoltsFreeContact", "ID_VFC_1_SETUP", DoVFC1Setup, 0));																								// VFC Setup                                                                        
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.VFC_2_SETUP, "VoltsFreeContact", "ID_VFC_2_SETUP", DoVFC2Setup, 0));																								// VFC Setup                                                                        
            // The VFC status articles use the "Instrument" name string, like the analogue output
            // status entries. They share keys with the VFC diagnostics menu entries above.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.VFC_STATUS, "Instrument", "ID_VFC", DoVFC1Status, 0));																											// VFC Status
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.VFC_1_STATUS, "Instrument", "ID_VFC_1", DoVFC1Status, 0));																										// VFC Status
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.VFC_2_STATUS, "Instrument", "ID_VFC_2", DoVFC2Status, 0));																										// VFC Status
            // The VFC switch status triple carries ID_SWITCH_STATUS, the same key as the three
            // analogue output switch status articles.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.VFC_SWT_STATUS, "VoltsFreeContact", "ID_SWITCH_STATUS", DoVFC1SwtStatus, 0));																					// VFC Switch Status                                                                                                  
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.VFC_1_SWT_STATUS, "VoltsFreeContact", "ID_SWITCH_STATUS", DoVFC1SwtStatus, 0));																				// VFC Switch Status                                                                                                  
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.VFC_2_SWT_STATUS, "VoltsFreeContact", "ID_SWITCH_STATUS", DoVFC2SwtStatus, 0));																				// VFC Switch Status                                                                                                  
            // The VFC upgrade triple binds DoVFC1Upgrade twice and DoVFC2Upgrade once. It shares
            // the "SoftwareUpgrade" name string with the other upgrade entries.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.VFC_UPGRADE, "SoftwareUpgrade", "ID_VFC_UPGRADE", DoVFC1Upgrade, 0));																							// VFC Upgrade                                                                        
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.VFC_1_UPGRADE, "SoftwareUpgrade", "ID_VFC_1_UPGRADE", DoVFC1Upgrade, 0));																						// VFC Upgrade                                                                        
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.VFC_2_UPGRADE, "SoftwareUpgrade", "ID_VFC_2_UPGRADE", DoVFC2Upgrade, 0));																						// VFC Upgrade                                                                        
            // ZERO_HISTORY is the last entry added; it binds DoZeroHistory under key ID_ZERO and
            // the "ZeroHistory" name string.
            MenuArticles.Add(new MyMenuItem(E_ARTICLE.ZERO_HISTORY, "ZeroHistory", "ID_ZERO", DoZeroHistory, 0));   																									// Zero History  
        }
    }
}
