/*
 * Handles the measure-setup and supervisor menu actions for the menu view. Most handlers open a
 * parameters page through Program.mMainView.ShowParametersPage, call an Instrument.Functions
 * routine, or raise a message box through Program.mMessageBoxControl. Where a message box needs an
 * answer, a ResponseDelegate passes it to a Reply method. Zeroing is split into steps: a
 * DoPressureZero* entry point stores zero_range and may set one aeronautical flag, DoPressureZero
 * asks for confirmation, and ReplyPressureZero uses both. In the same way, ChangeMacAddress leaves
 * the validated address in sNewMacAddr for ReplyChangeMacAddress.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

using Utils.MessageBoxExLib;

using DPI.Utilities;
using DPI.View;
using DPI.MeasureSetup;
using DPI.VXI;


#region Page Menus

namespace DPI.Menu
{
	public partial class cMenu : DPI.View.DView
	{	
		#region Local Variables
		
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Created on the first ChangeMacAddress call and reused after that, so the entry dialog is
		/// built only once.
		/// </summary>
		MACAddressEntry					mac;
		/// <summary>
		/// Written by the DoPressureZero* entry points and read later by DoPressureZero for the
		/// sensor description and by ReplyPressureZero for the ZeroView, so it must hold a valid
		/// range index between those calls.
		/// </summary>
		E_RANGE							zero_range;
		/// <summary>
		/// Raised when a main-area zero is requested in CAS or QC aeronautical mode;
		/// ReplyPressureZero clears it on any answer.
		/// </summary>
		bool							MainAeronauticalModeFlag;
		/// <summary>
		/// Same role as MainAeronauticalModeFlag, for the status display area.
		/// </summary>
		bool							StatusAeronauticalModeFlag;
		/// <summary>
		/// Same role as MainAeronauticalModeFlag, for the function display area.
		/// </summary>
		bool							FunctionAeronauticalModeFlag;
		/// <summary>
		/// Holds the validated address while the yes/no confirmation is open, so
		/// ReplyChangeMacAddress can apply it.
		/// </summary>
		string							sNewMacAddr;
		
		public int mMEASURE_SETUP;			
		public int mAERO_MEASURE_SETUP;
		
		int mTASK;
		int mPROCESS;

		int	mAO_CORRECTION_MENU_1;
		int	mAO_1_CORRECTION_MENU_1;
		int	mAO_2_CORRECTION_MENU_1;

		int	mAO_CORRECTION_MENU_2;
		int	mAO_1_CORRECTION_MENU_2;
		int	mAO_2_CORRECTION_MENU_2;

		int	mAO_DIAGNOSTICS;
		int	mAO_1_DIAGNOSTICS;
		int	mAO_2_DIAGNOSTICS;

		int mAO_CALIBRATION_HISTORY_MENU;
		int	mAO_1_CALIBRATION_HISTORY_MENU;
		int	mAO_2_CALIBRATION_HISTORY_MENU;
		
		public int mAERONAUTICAL;		
		
		public int mAERONAUTICAL_SETUP;
		public int mSTATUS_AREA_SETUP;
		public int mFUNCTION_AREA_SETUP;
		
		int mGLOBAL_SETUP;
		
		int mHISTORY;			
		
		int mDATALOG;	
		int mDATALOG_TRANSFER;	
		public int mDATALOG_RECALL;			
		int mDATALOG_CHART;			
		
		public int mSUPERVISOR;
		int mCOMMUNICATIONS;
		
		public int mCALIBRATION;
		public int mCALIBRATION_HISTORY;
		public int mCALIBRATION_HISTORY_MENU;
		
		public int mSENSOR_CORRECTION;
		int mSENSOR_CORRECTION_MENU;

		public int mSENSOR_DIAGNOSTICS_MENU;

		public int mSOFTWARE_UPGRADES;
		
		int mTIME_AND_DATE;
		
		public int mCONFIGURATION;
		
		public int mSERVICE;
		int mSERVICE_DIAGNOSTICS;
		
		public int mENGINEERING;
		int mENGINEERING_DIAGNOSTICS;

		public int mSwTest;
		
		int mSENSOR_HEAD_CORRECTION;
		int mAERO_HEAD_CORRECTION;
		int mINSTRUMENT_STATUS;
		int mGROUP_STATUS;
		int mCOMMS_STATUS;
		int mSOFTWARE_HISTORY;
		int mSENSOR_STATUS;
		int mSAVE_RECALL;
		public int mCOPY_US;
		int mDISPLAY;			
		public int mINSTRUMENT_SETUP;
		public int mETHERNET;
		public int mVFC_DIAGNOSTICS;
		public int mVFC_1_DIAGNOSTICS;
		public int mVFC_2_DIAGNOSTICS;
        private System.Windows.Forms.Label MenuLabel;
        private DPI.Controls.Buttons.bcBase bc1;
        private DPI.Controls.Buttons.bcBase bc2;
        private DPI.Controls.Buttons.bcBase bc3;
        private DPI.Controls.Buttons.bcBase bc4;
        private DPI.Controls.Buttons.bcBase bc5;
        private DPI.Controls.Buttons.bcBase bc6;
        private DPI.Controls.Buttons.bcBase bcMore;
        private DPI.Controls.Buttons.bcBase bcBack;
        private DPI.Controls.Buttons.bcBase bcHome;

		int		MenuIndex;
		E_DISPLAY_AREA	CurrentContext;
		
		#endregion

		#region Events

		/// <summary>
		/// Picks the range to zero for the main display area, then asks for confirmation. In the
		/// aeronautical task view, CAS and QC use the airspeed range and raise the main flag, and
		/// ALT and PS use the altitude range. Any other task view uses the instrument's main range.
		/// The view test compares exact runtime types, so a subclass of AeronauticalTaskView takes
		/// the else branch.
		/// </summary>
		void DoPressureZeroMain ()
		{
			// if it is the Aeronautical Task, determine the range,
			if (typeof(DPI.Task.Aeronautical.AeronauticalTaskView) == Program.mMainView.mTaskView.GetType ())
			{
				// based on the aeronautical mode
				switch (Program.MyInstrument.GetMainAeronauticalMode ())
				{
					// PT assigns no range and raises no flag, so zero_range keeps the value from
					// the previous zero request.
					case Instrument.E_AERONAUTICAL_MODE.PT:
						break;
					
					case Instrument.E_AERONAUTICAL_MODE.CAS:
					case Instrument.E_AERONAUTICAL_MODE.QC:
					{
						zero_range = Program.MyInstrument.GetAirspeedRange ();
						// With the flag raised, DoPressureZero shows the QC question, and a yes is
						// handed to the task instead of opening ZeroView.
						MainAeronauticalModeFlag = true;
						break;
					}
					
					case Instrument.E_AERONAUTICAL_MODE.ALT:
					case Instrument.E_AERONAUTICAL_MODE.PS:
					{
						zero_range = Program.MyInstrument.GetAltitudeRange ();
						break;
					}
				}
			}
			else
			{
				zero_range = Program.MyInstrument.GetRange ();
			}
			
			DoPressureZero ();
		}
		
		/// <summary>
		/// Same selection as DoPressureZeroMain, but it reads the status area's aeronautical mode
		/// and falls back to the status range.
		/// </summary>
		void DoPressureZeroStatus ()
		{
			// if it is the Aeronautical Task, determine the range,
			if (typeof(DPI.Task.Aeronautical.AeronauticalTaskView) == Program.mMainView.mTaskView.GetType ())
			{
				// based on the aeronautical mode
				switch (Program.MyInstrument.GetStatusAeronauticalMode ())
				{
					case Instrument.E_AERONAUTICAL_MODE.PT:
						break;
					
					case Instrument.E_AERONAUTICAL_MODE.CAS:
					case Instrument.E_AERONAUTICAL_MODE.QC:
					{
						zero_range = Program.MyInstrument.GetAirspeedRange ();
						StatusAeronauticalModeFlag = true;
						break;
					}
					
					case Instrument.E_AERONAUTICAL_MODE.ALT:
					case Instrument.E_AERONAUTICAL_MODE.PS:
					{
						zero_range = Program.MyInstrument.GetAltitudeRange ();
						break;
					}
				}
			}
			else
			{
				zero_range = Program.MyInstrument.GetStatusRange ();
			}
			
			DoPressureZero ();
		}
		
		/// <summary>
		/// Same selection as DoPressureZeroMain, but it reads the function area's aeronautical mode
		/// and falls back to the function range.
		/// </summary>
		void DoPressureZeroFunction ()
		{
			// if it is the Aeronautical Task, determine the range,
			if (typeof(DPI.Task.Aeronautical.AeronauticalTaskView) == Program.mMainView.mTaskView.GetType ())
			{
				// based on the aeronautical mode
				switch (Program.MyInstrument.GetFunctionAeronauticalMode ())
				{
					case Instrument.E_AERONAUTICAL_MODE.PT:
						break;
					
					case Instrument.E_AERONAUTICAL_MODE.CAS:
					case Instrument.E_AERONAUTICAL_MODE.QC:
					{
						zero_range = Program.MyInstrument.GetAirspeedRange ();
						FunctionAeronauticalModeFlag = true;
						break;
					}
					
					case Instrument.E_AERONAUTICAL_MODE.ALT:
					case Instrument.E_AERONAUTICAL_MODE.PS:
					{
						zero_range = Program.MyInstrument.GetAltitudeRange ();
						break;
					}
				}
			}
			else
			{
				zero_range = Program.MyInstrument.GetFunctionRange ();
			}
			
			DoPressureZero ();
		}
		
		/// <summary>
		/// Builds the confirmation text and raises a yes/no question box. The answer comes back
		/// through ReplyPressureZero, so zero_range and the flags must not change in between.
		/// </summary>
		void DoPressureZero ()
		{
			string szConfirm = "";
			// Any of the three flags selects the QC wording. The sensor description is added only
			// for a plain pressure zero.
			if (MainAeronauticalModeFlag || StatusAeronauticalModeFlag || FunctionAeronauticalModeFlag)
			{
				szConfirm = (string)CurrentLanguageTable ["ID_ARE_YOU_SURE__ZERO_QC"];
			}
			else
			{
				// zero_range is cast to int and used as an index into mRange. The description goes
				// on its own line in parentheses after the question.
				szConfirm =	(string)CurrentLanguageTable ["ID_ARE_YOU_SURE__ZERO_PRESSURE_RANGE"] + "\r\n(" + Program.mMainView.mRange [(int)zero_range].GetSensorDescription () + ")";
			}
			MessageBoxArgs args = new MessageBoxArgs ("ID_CONFIRM_ZERO",
														szConfirm,
														MessageBoxExButtons.YesNo,
														MessageBoxExIcon.Question,
														0,
														TimeoutResult.Timeout,
														new ResponseDelegate (ReplyPressureZero),
														false);
			Program.mMessageBoxControl.OnEventMessageBox (args);
		}
		
		/// <summary>
		/// Acts on the zero confirmation. On yes it hides the menus. In the aeronautical view, the
		/// first raised flag, checked in main, status, function order, sends the reply to the
		/// matching Base2Task method, clears that flag and skips the zero screen. Otherwise it
		/// opens a ZeroView for zero_range. Any other reply clears all three flags.
		/// </summary>
		void ReplyPressureZero (string reply)
		{
			// Stays true unless an aeronautical flag hands the zero to the task.
			bool bDoPneumZeroScreen = true;
			if (reply == (string)CurrentLanguageTable["ID_BUTTON_YES"])
			{
				Program.mMainView.mMenu.HideAll ();
				
				if (typeof(DPI.Task.Aeronautical.AeronauticalTaskView) == Program.mMainView.mTaskView.GetType ())
				{
					// Only one flag is consumed for each reply because of the else-if chain, so a
					// second raised flag would remain set.
					if (MainAeronauticalModeFlag)
					{
						Program.mMainView.mTaskView.Base2Task.ReplyZeroPressureRange (reply);
						MainAeronauticalModeFlag = false;
						bDoPneumZeroScreen = false;
					}
					else if (StatusAeronauticalModeFlag)
					{
						Program.mMainView.mTaskView.Base2Task.ReplyZeroPressureRangeStatus (reply);
						StatusAeronauticalModeFlag = false;
						bDoPneumZeroScreen = false;
					}
					else if (FunctionAeronauticalModeFlag)
					{
						Program.mMainView.mTaskView.Base2Task.ReplyZeroPressureRangeFunction (reply);
						FunctionAeronauticalModeFlag = false;
						bDoPneumZeroScreen = false;
					}
				}
				
				if (Program.mMainView != null)
				{
					if (bDoPneumZeroScreen)
					{
						// Raised just before the ZeroView for zero_range is built and shown on
						// top.
						Program.MyInstrument.DkZeroMsgBoxRequired = true;
						Program.mMainView.mZeroView = new ZeroView (zero_range);
						Program.mMainView.mZeroView.BringToFront ();
						Program.mMainView.mZeroView.Show ();
					}
				}
			}
			else
			{
				// deal with the MainAeronauticalModeFlag flag	
				if (MainAeronauticalModeFlag)
				{
					// Any answer other than the localized yes text clears the flags, so the next
					// zero request starts without a stale QC route.
					MainAeronauticalModeFlag = false;
				}

				// deal with the StatusAeronauticalModeFlag 	
				if (StatusAeronauticalModeFlag)
				{
					StatusAeronauticalModeFlag = false;
				}

				// deal with the FunctionAeronauticalModeFlag
				if (FunctionAeronauticalModeFlag)
				{
					FunctionAeronauticalModeFlag = false;
				}
			}
		}
		
		/// <summary>
		/// Venting is delegated entirely to Instrument.Functions.
		/// </summary>
		void DoVent ()
		{
			Instrument.Functions.FnVent ();
		}

		/// <summary>
		/// Opens range selection for the current display context. The task comes from GetTask here,
		/// not from the view type. The airfield task uses its own display setter. The aeronautical
		/// task needs a nonzero altitude or airspeed range, or a warning is shown. Other tasks open
		/// RangeParameters at index 0 only when at least one range exists.
		/// </summary>
		void DoRange ()
		{
			if (Program.MyInstrument.GetTask () == Instrument.E_INSTRUMENT_TASK.AIRFIELD)
			{
				DPI.Task.AirField.AirfieldTaskView.SetAirFieldDisplay (GetContext ());
			}
			else if (Program.MyInstrument.GetTask () == Instrument.E_INSTRUMENT_TASK.AERONAUTICAL)
			{
				// A range value of 0 counts as unassigned. For example, altitude 0 and airspeed 0
				// give the assignment warning instead of the display setup.
				if (Program.MyInstrument.GetAltitudeRange () != 0 || Program.MyInstrument.GetAirspeedRange () != 0)
				{
					DPI.Task.Aeronautical.AeronauticalTaskView.SetAeronauticalDisplay (GetContext ());
				}
				else
				{
					MessageBoxArgs args = new MessageBoxArgs ("ID_WARNING",
														"ID_NEED_TO_ASSIGN_AERONAUTICAL_RANGES",
														MessageBoxExButtons.OK,
														MessageBoxExIcon.Warning,
														0,
														TimeoutResult.Timeout,
														null,
														false);
					Program.mMessageBoxControl.OnEventMessageBox (args);
				}
			}
			else
			{
				int n_ranges = DPI.View.Range.GetNumberOfRanges ();
				
				if (n_ranges > 0)
				{
					Program.mMainView.ShowParametersPage (new RangeParameters (0, GetContext ()));
				}
				else
				{
					MessageBoxArgs args = new MessageBoxArgs ("ID_WARNING",
														"ID_NO_SENSORS_FOUND",
														MessageBoxExButtons.OK,
														MessageBoxExIcon.Warning,
														0,
														TimeoutResult.Timeout,
														null,
														false);
					Program.mMessageBoxControl.OnEventMessageBox (args);
				}
			}
		}

		/// <summary>
		/// Opens the display-state page seeded with the instrument's current display-state
		/// condition.
		/// </summary>
		void DoDisplayState ()
		{
			Program.mMainView.ShowParametersPage (new DisplayStateParameters
							(Program.MyInstrument.GetDisplayStateCondition ()));
		}

		void DoPercentage ()
		{
			Program.mMainView.ShowParametersPage (new DPI.MeasureSetup.Process.PercentageParameters (0));
		}

		/// <summary>
		/// Chooses the filter page that matches the active task view. The airspeed leak view gets
		/// the airspeed filter and the altitude leak view gets the altitude filter. In the
		/// aeronautical view, main gets altitude, status gets airspeed and function gets Mach.
		/// Every other view gets the pressure filter. Each chosen page is stored in the base
		/// PressureFilterParameters variable.
		/// </summary>
		void DoPressureFilter ()
		{
			DPI.MeasureSetup.Process.PressureFilterParameters parameters = null;
			
			if (typeof(DPI.Task.LKT.AirspeedLKTTaskView) == Program.mMainView.mTaskView.GetType ())
			{
				parameters = new DPI.MeasureSetup.Process.AirspeedFilterParameters (0);
			}
			else if (typeof(DPI.Task.LKT.AltitudeLKTTaskView) == Program.mMainView.mTaskView.GetType ())
			{
				parameters = new DPI.MeasureSetup.Process.AltitudeFilterParameters (0);
			}
			else if (typeof(DPI.Task.Aeronautical.AeronauticalTaskView) == Program.mMainView.mTaskView.GetType ())
			{
				// A context other than these three cases leaves parameters null when it is passed
				// on.
				switch (GetContext ())
				{
					case E_DISPLAY_AREA.MAIN:
					{
						parameters = new DPI.MeasureSetup.Process.AltitudeFilterParameters (0);
						break;
					}
					
					case E_DISPLAY_AREA.STATUS:
					{
						parameters = new DPI.MeasureSetup.Process.AirspeedFilterParameters (0);
						break;
					}
					
					case E_DISPLAY_AREA.FUNCTION:
					{
						parameters = new DPI.MeasureSetup.Process.MachFilterParameters (0);
						break;
					}
				}
			}
			else
			{
				parameters = new DPI.MeasureSetup.Process.PressureFilterParameters (0);
			}
			
			Program.mMainView.ShowParametersPage (parameters);
		}

		/// <summary>
		/// Opens the altitude filter page directly, without the task-based choice made in
		/// DoPressureFilter.
		/// </summary>
		void DoAltitudeFilter ()
		{
			Program.mMainView.ShowParametersPage (new DPI.MeasureSetup.Process.AltitudeFilterParameters (0));
		}

		void DoAirspeedFilter ()
		{
			Program.mMainView.ShowParametersPage (new DPI.MeasureSetup.Process.AirspeedFilterParameters (0));
		}

		void DoMaxMin ()
		{
			Program.mMainView.ShowParametersPage (new DPI.MeasureSetup.Process.PeakParameters (0));
		}

		/// <summary>
		/// Clears the peak tracking on the task view and closes the menus. The minimum starts high
		/// and the maximum starts low, so a first reading of, for example, 12.5 falls below 1000000
		/// and above -1000000 and becomes both.
		/// </summary>
		void DoMaxMinReset ()
		{
			Program.mMainView.mTaskView.dRunningAverage = 0.0f;
			Program.mMainView.mTaskView.dMinVal = 1000000.0f;
			Program.mMainView.mTaskView.dMaxVal = -1000000.0f;
			Program.mMainView.mTaskView.ResetPeak ();
			HideAll ();
		}

		void DoRangeCompare ()
		{
			Program.mMainView.ShowParametersPage (new DPI.MeasureSetup.Process.RangeCompareParameters (0));
		}

		/// <summary>
		/// Chooses between a tare and an altitude-datum page. In the aeronautical view the choice
		/// depends on the context and on which ranges are assigned, where nonzero means assigned.
		/// The function context picks no page.
		/// </summary>
		void DoTare ()
		{
			DPI.MeasureSetup.Process.TareParameters parameters = null;
			
			if (typeof(DPI.Task.LKT.AirspeedLKTTaskView) == Program.mMainView.mTaskView.GetType ())
			{
				parameters = new DPI.MeasureSetup.Process.AirspeedTareParameters (0);
			}
			else if (typeof(DPI.Task.LKT.AltitudeLKTTaskView) == Program.mMainView.mTaskView.GetType ())
			{
				parameters = new DPI.MeasureSetup.Process.AltitudeDatumParameters (0);
			}
			else if (typeof(DPI.Task.Aeronautical.AeronauticalTaskView) == Program.mMainView.mTaskView.GetType ())
			{
				switch (GetContext ())
				{
					case E_DISPLAY_AREA.FUNCTION:
					{
						break;
					}
					
					// Main prefers altitude. With altitude 2 and airspeed 3 it opens the datum
					// page. With altitude 0 and airspeed 3 it opens airspeed tare. With both at 0
					// it opens nothing.
					case E_DISPLAY_AREA.MAIN:
					{
						if (Program.MyInstrument.GetAltitudeRange () != 0)
						{
							parameters = new DPI.MeasureSetup.Process.AltitudeDatumParameters (0);
						}
						else if (Program.MyInstrument.GetAirspeedRange () != 0)
						{
							parameters = new DPI.MeasureSetup.Process.AirspeedTareParameters (0);
						}
						break;
					}
					
					// Status prefers airspeed when both ranges are assigned. With only altitude
					// assigned it opens the datum page. In every other case, including neither
					// assigned, it opens airspeed tare.
					case E_DISPLAY_AREA.STATUS:
					{
						if ((Program.MyInstrument.GetAltitudeRange () != 0) && (Program.MyInstrument.GetAirspeedRange () != 0))
						{
							parameters = new DPI.MeasureSetup.Process.AirspeedTareParameters (0);
						}
						else if (Program.MyInstrument.GetAltitudeRange () != 0)
						{
							parameters = new DPI.MeasureSetup.Process.AltitudeDatumParameters (0);
						}
						else
						{
							parameters = new DPI.MeasureSetup.Process.AirspeedTareParameters (0);
						}
						break;
					}
				}
			}
			else
			{
				parameters = new DPI.MeasureSetup.Process.TareParameters (0);
			}
			
			Program.mMainView.ShowParametersPage (parameters);
		}

		void DoDatum ()
		{
			Program.mMainView.ShowParametersPage (new DPI.MeasureSetup.Process.AltitudeDatumParameters (0));
		}

		/// <summary>
		/// The current pressure rate is cast to int to seed the page.
		/// </summary>
		void DoPressureRate ()
		{
			Program.mMainView.ShowParametersPage (new DPI.MeasureSetup.Process.PressureRateParameters ((int)Program.MyInstrument.GetPressureRate ()));
		}

		/// <summary>
		/// Shows a locked-task notice with an OK button and the value 3000 as its timeout, and
		/// needs no reply handler.
		/// </summary>
		void CannotSelectThisTask ()
		{
			MessageBoxArgs args = new MessageBoxArgs ("ID_CANNOT_SELECT_THIS_TASK",
												"ID_THIS_TASK_IS_LOCKED",
												MessageBoxExButtons.OK,
												MessageBoxExIcon.Hand,
												3000,
												TimeoutResult.Timeout,
												null,
												false);
			Program.mMessageBoxControl.OnEventMessageBox (args);
		}

		/// <summary>
		/// Each task selector treats a lock value of exactly 1 as locked and shows the notice. Any
		/// other value lets the task be set, after which the menus close to the default display.
		/// </summary>
		void SelectBasicTask ()
		{
			int iLocked = Program.MyInstrument.GetLockTasksBasic ();
			
			if (iLocked == 1)
			{
				CannotSelectThisTask ();
			}
			else
			{
				Program.MyInstrument.SetTask (Instrument.E_INSTRUMENT_TASK.BASIC);
				HideAll ();	// we have just selected a task - go back to default display
			}
		}

		void SelectAirfieldTask ()
		{
			int iLocked = Program.MyInstrument.GetLockTasksAirField ();
			
			if (iLocked == 1)
			{
				CannotSelectThisTask ();
			}
			else
			{
				// SetTask is called only when GetGraphTask reports a different task; the menus
				// close in either case.
				if (Program.MyInstrument.GetGraphTask () != Instrument.E_INSTRUMENT_TASK.AIRFIELD)
				{
					Program.MyInstrument.SetTask (Instrument.E_INSTRUMENT_TASK.AIRFIELD);
				}
				HideAll ();	// we have just selected a task - go back to default display
			}
		}

		void SelectLeakTestTask ()
		{
			int iLocked = Program.MyInstrument.GetLockTasksLeakTest ();
			
			if (iLocked == 1)
			{
				CannotSelectThisTask ();
			}
			else
			{
				if (Program.MyInstrument.GetGraphTask () != Instrument.E_INSTRUMENT_TASK.LEAK_TEST)
				{
					Program.MyInstrument.SetTask (Instrument.E_INSTRUMENT_TASK.LEAK_TEST);
				}
				HideAll ();	// we have just selected a task - go back to default display
			}
		}

		/// <summary>
		/// Unlike the other selectors, HideAll runs on both paths, so the menus also close after
		/// the locked notice.
		/// </summary>
		void SelectSwitchTestTask ()
		{
			int iLocked = Program.MyInstrument.GetLockTasksSwitchTest ();
			
			if (iLocked == 1)
			{
				CannotSelectThisTask ();
			}
			else
			{
				if (Program.MyInstrument.GetGraphTask () != Instrument.E_INSTRUMENT_TASK.SWITCH_TEST)
				{
					Program.MyInstrument.SetTask (Instrument.E_INSTRUMENT_TASK.SWITCH_TEST);
				}
			}
			HideAll ();
		}

		void SelectAeronauticalTask ()
		{
			int iLocked = Program.MyInstrument.GetLockTasksAeronautical ();
			
			if (iLocked == 1)
			{
				CannotSelectThisTask ();
			}
			else
			{
				Program.MyInstrument.SetTask (Instrument.E_INSTRUMENT_TASK.AERONAUTICAL);
				HideAll ();	// we have just selected a task - go back to default display
			}
		}

		void SelectAirspeedLeakTestTask ()
		{
			int iLocked = Program.MyInstrument.GetLockTasksAirSpeedLeakTest ();
			
			if (iLocked == 1)
			{
				CannotSelectThisTask ();
			}
			else
			{
				Program.MyInstrument.SetTask (Instrument.E_INSTRUMENT_TASK.AIRSPEED_LEAK_TEST);
				HideAll ();	// we have just selected a task - go back to default display
			}
		}

		void SelectAltitudeLeakTestTask ()
		{
			int iLocked = Program.MyInstrument.GetLockTasksAltitudeLeakTest ();
			
			if (iLocked == 1)
			{
				CannotSelectThisTask ();
			}
			else
			{
				Program.MyInstrument.SetTask (Instrument.E_INSTRUMENT_TASK.ALTITUDE_LEAK_TEST);
				HideAll ();	// we have just selected a task - go back to default display
			}
		}

		/// <summary>
		/// Public and unconditional: it checks no lock and does not close the menus.
		/// </summary>
		public void SelectBarometerTask ()
		{
			Program.MyInstrument.SetTask (Instrument.E_INSTRUMENT_TASK.BAROGRAPH);
		}

		/// <summary>
		/// Opens the units page that fits the active view. The aeronautical view picks by the
		/// current area's mode through SetUnits. The leak views go straight to altitude or airspeed
		/// units. Every other view edits the main pressure unit for the current context.
		/// </summary>
		void DoUnits ()
		{
			if (typeof(DPI.Task.Aeronautical.AeronauticalTaskView) == Program.mMainView.mTaskView.GetType ())
			{
				switch (GetContext ())
				{
					case E_DISPLAY_AREA.MAIN:
					{
						SetUnits (Program.MyInstrument.GetMainAeronauticalMode ());
						break;
					}
					
					case E_DISPLAY_AREA.STATUS:
					{
						SetUnits (Program.MyInstrument.GetStatusAeronauticalMode ());
						break;
					}
					
					case E_DISPLAY_AREA.FUNCTION:
					{
						SetUnits (Program.MyInstrument.GetFunctionAeronauticalMode ());
						break;
					}
				}
			}
			else if (typeof(DPI.Task.LKT.AltitudeLKTTaskView) == Program.mMainView.mTaskView.GetType ())
			{
				DoAltitudeUnits ();
			}
			else if (typeof(DPI.Task.LKT.AirspeedLKTTaskView) == Program.mMainView.mTaskView.GetType ())
			{
				DoAirspeedUnits ();
			}
			else
			{
				Program.mMainView.ShowParametersPage (new DPI.MeasureSetup.PressureUnitsParameters (
						Program.MyInstrument.GetMainPressureUnit (), GetContext ()));
			}
		}
		
		/// <summary>
		/// Maps an aeronautical mode to its unit page. Pressure-type modes (PS, PT, QC) use
		/// aeronautical pressure units, ALT and ROC use altitude units, and CAS and RTCAS use
		/// airspeed units. MACH and RTMACH open no page.
		/// </summary>
		void SetUnits (Instrument.E_AERONAUTICAL_MODE eMode)
		{
			switch (eMode)
			{
				case Instrument.E_AERONAUTICAL_MODE.PS:
				case Instrument.E_AERONAUTICAL_MODE.PT:
				case Instrument.E_AERONAUTICAL_MODE.QC:
				{
					DoAeroPressureUnits ();
					break;
				}
				
				case Instrument.E_AERONAUTICAL_MODE.ALT:
				case Instrument.E_AERONAUTICAL_MODE.ROC:
				{
					DoAltitudeUnits ();
					break;
				}
				
				case Instrument.E_AERONAUTICAL_MODE.CAS:
				case Instrument.E_AERONAUTICAL_MODE.RTCAS:
				{
					DoAirspeedUnits ();
					break;
				}
				
				case Instrument.E_AERONAUTICAL_MODE.MACH:
				case Instrument.E_AERONAUTICAL_MODE.RTMACH:
				{
					break;
				}
			}
		}
		
		/// <summary>
		/// This is the only aeronautical unit page here that also receives the display context.
		/// </summary>
		void DoAeroPressureUnits ()
		{
			Program.mMainView.ShowParametersPage (new AeroPressureUnitsParameters
							(Program.MyInstrument.GetAeroPressureUnit (), GetContext ()));
		}

		void DoAltitudeUnits ()
		{
			Program.mMainView.ShowParametersPage (new AltitudeUnitsParameters 
							(Program.MyInstrument.GetAltitudeUnit ()));
		}

		void DoAirspeedUnits ()
		{
			Program.mMainView.ShowParametersPage (new AirspeedUnitsParameters 
							(Program.MyInstrument.GetAirspeedUnit ()));
		}

		void DoBarometricMode ()
		{
			Program.mMainView.ShowParametersPage (new DPI.MeasureSetup.BarometerSetupParameters (0));
		}

		void DoBarographPeriod ()
		{
			Program.mMainView.ShowParametersPage (new DPI.Task.Barometer.BarographParameters (0));
		}

		void DoZeroSCM ()
		{
			Instrument.Functions.FnZeroSCM ();
		}
	
		void DoZeroAnalogueOP ()
		{
			Instrument.Functions.FnZeroAnalogueOP ();
		}
		/// <summary>
		/// Opens PIN entry for the supervisor menu. This method does not read the result; the
		/// E_PIN.SUPERVISION tag identifies which PIN the entry is for.
		/// </summary>
		void DoSupervision ()
		{
			Program.mMainView.mNumberEntry.Show (
				DPI.Utilities.NumberEntry.E_EntryMode.PIN,
				(string)CurrentLanguageTable ["ID_ENTER_SUP_PIN"],
				string.Empty,
				string.Empty,
				0,
				0,
				4,
				0,
				Instrument.E_PIN.SUPERVISION);
		}

		void DoAlarms ()
		{
			Program.mMainView.ShowParametersPage (new DPI.GlobalSetup.Supervisor.AlarmsParameters (0));
		}

		/// <summary>
		/// Seeds the page with the current altitude range as an int, together with the display
		/// context.
		/// </summary>
		void DoAltitudeRange ()
		{
			Program.mMainView.ShowParametersPage
				(new DPI.GlobalSetup.Supervisor.Aeronautical.AltitudeRangeParameters ((int)Program.MyInstrument.GetAltitudeRange (), GetContext ()));
		}

		/// <summary>
		/// Seeds the page with the current airspeed range as an int, together with the display
		/// context.
		/// </summary>
		void DoAirspeedRange ()
		{
			Program.mMainView.ShowParametersPage
				(new DPI.GlobalSetup.Supervisor.Aeronautical.AirspeedRangeParameters ((int)Program.MyInstrument.GetAirspeedRange (), GetContext ()));
		}

		void DoSystem ()
		{
		}

		void DoLock ()
		{
			Program.mMainView.ShowParametersPage (new DPI.GlobalSetup.Supervisor.LockParameters (0));
		}

		/// <summary>
		/// Starts a new supervisor PIN with the first-step tag NEW_SUP_PIN_FIRST.
		/// </summary>
		void DoNewSupPIN ()
		{
			Program.mMainView.mNumberEntry.Show (
				DPI.Utilities.NumberEntry.E_EntryMode.PIN,
				(string)CurrentLanguageTable ["ID_ENTER_NEW_SUP_PIN"],
				string.Empty,
				string.Empty,
				0,
				0,
				4,
				0,
				Instrument.E_PIN.NEW_SUP_PIN_FIRST);
		}
		
		/// <summary>
		/// Lets the user edit the instrument MAC address. Colons and dashes in the current value
		/// become spaces before it is shown in the editor. On OK, an unchanged result returns
		/// silently. A result that passes Network.ValidateMacAddress is stored and confirmed with a
		/// yes/no box, and an invalid one produces an information box.
		/// </summary>
		void ChangeMacAddress ()
		{
			string szNewMacAddr;
			string szCurMacAddr = Program.MyInstrument.mUI.MAC_ADDRESS;
              
			szCurMacAddr = szCurMacAddr.Replace (':', ' ');
			szCurMacAddr = szCurMacAddr.Replace ('-', ' ');
			
			if (mac == null) { mac = new MACAddressEntry(); }
			
			if (mac.Show (szCurMacAddr, 17) == DialogResult.OK)
			{
				szNewMacAddr = mac.GetResultString ();
				
				// The comparison is made against the space-separated form, so the editor result
				// must use the same format to count as unchanged.
				if (szCurMacAddr == szNewMacAddr) return;
				
				MessageBoxArgs args = null;
				string szContent;
				
				if (Network.ValidateMacAddress (szNewMacAddr))	// confirm
				{
					sNewMacAddr = szNewMacAddr;
					args = new MessageBoxArgs ((string)CurrentLanguageTable ["ID_CHANGE_MAC_ADDRESS"],
						(string)CurrentLanguageTable ["ID_ARE_YOU_SURE_CHANGE_MAC_ADDRESS_"],
						MessageBoxExButtons.YesNo,
						MessageBoxExIcon.Information,
						0,
						TimeoutResult.Timeout,
						new ResponseDelegate (ReplyChangeMacAddress),
						false);
				}
				else	// inform of invalid pattern
				{
					szContent = "ID_INVALID_PATTERN";
					args = new MessageBoxArgs ("ID_CHANGE_MAC_ADDRESS",
						szContent,
						MessageBoxExButtons.OK,
						MessageBoxExIcon.Information,
						0,
						TimeoutResult.Timeout,
						null,
						false);
				}
				
				Program.mMessageBoxControl.OnEventMessageBox (args);
			}
		}
		
		/// <summary>
		/// Applies sNewMacAddr only after the localized yes answer. Success asks the user to power
		/// off the instrument, and failure reports an invalid pattern.
		/// </summary>
		void ReplyChangeMacAddress (string reply)
		{
			if (reply != (string)CurrentLanguageTable["ID_BUTTON_YES"])
			{
				return;
			}
			
			string szContent;
			if (Network.ChangeMacAddress (sNewMacAddr))
			{
				szContent = "ID_POWER_OFF_INSTRUMENT";
			}
			else
			{
				szContent =	"ID_INVALID_PATTERN";
			}
			
			MessageBoxArgs args = new MessageBoxArgs ("ID_CHANGE_MAC_ADDRESS",
										szContent,
										MessageBoxExButtons.OK,
										MessageBoxExIcon.Information,
										0,
										TimeoutResult.Timeout,
										null,
										false);
			Program.mMessageBoxControl.OnEventMessageBox (args);
		}
		
		void DoUserDefinedUnits ()
		{
			Program.mMainView.ShowParametersPage (new
				DPI.GlobalSetup.Supervisor.UserDefUnitsParameters (0));
		}

		/// <summary>
		/// The alias page starts at range index 0 for the current display context.
		/// </summary>
		void DoRangeAlias ()
		{
			Program.mMainView.ShowParametersPage (new RangeAliasParameters (0, GetContext ()));
		}

		void DoInstrumentAliasName ()
		{
			Program.mMainView.ShowParametersPage (new DPI.GlobalSetup.Supervisor
				.InstrumentAliasNameParameters (0));
		}

		void DoLanguage ()
		{
			Program.mMainView.ShowParametersPage (new DPI.GlobalSetup.Supervisor
				.LanguageParameters (0));
		}

		void DoRestoreLastSettings ()
		{
			Instrument.Functions.RestoreLastSettingsFunction ();
		}

		/// <summary>
		/// Opens the calibration PIN entry, tagged E_PIN.CALIBRATION for whatever handles the
		/// result.
		/// </summary>
		void DoCalibration ()
		{
			Program.mMainView.mNumberEntry.Show (
				DPI.Utilities.NumberEntry.E_EntryMode.PIN,
				(string)CurrentLanguageTable ["ID_ENTER_CAL_PIN"],
				string.Empty,
				string.Empty,
				0,
				0,
				4,
				0,
				Instrument.E_PIN.CALIBRATION);
		}

		/// <summary>
		/// Lets the user set the time. The entry is seeded with the UTC string. On OK it reads the
		/// current SYSTEMTIME, replaces only hour, minute and second, and writes it back, so the
		/// date fields keep their values.
		/// </summary>
		void DoTimeSet ()
		{
			string szNowLoc = null;
			string szNowUTC = null;
			Program.MyInstrument.GetNowString (ref szNowLoc, ref szNowUTC, false);
			
			if (Program.mMainView.mNumberEntry.Show (DPI.Utilities.NumberEntry.E_EntryMode.TIME,
								(string)CurrentLanguageTable ["ID_ENTER_TIME"],
								szNowUTC,
								string.Empty,
								0,
								0,
								0,
								0,
								Instrument.E_PIN.NULL) == DialogResult.OK)
			{
				Instrument.SYSTEMTIME SystemTime = new Instrument.SYSTEMTIME ();
				
				Program.MyInstrument.GetNow (ref SystemTime);
				
				Program.mMainView.mNumberEntry.GetResultTime (ref SystemTime.wHour, ref SystemTime.wMinute, ref SystemTime.wSecond);
				Program.MyInstrument.SetNow (ref SystemTime);
			}
		}

		/// <summary>
		/// Lets the user set the date. A North America area of use selects the USA prompt and
		/// passes true to GetNowString for the local string used as the seed. On OK only day, month
		/// and year are replaced in the current SYSTEMTIME, so the time of day is kept.
		/// </summary>
		void DoDateSet ()
		{
			string szNowUTC = null;
			string szNowLoc = null;
			
			string	sEntry;
			Instrument.E_AREA_OF_USE uUsAreaOfUse = Program.MyInstrument.GetAreaOfUse ();
			bool bUsAreaOfUse = (uUsAreaOfUse == Instrument.E_AREA_OF_USE.AREA_NORTH_AMERICA);
			if (bUsAreaOfUse)
			{
			  bUsAreaOfUse = true;
			  sEntry = (string)CurrentLanguageTable ["ID_ENTER_DATE_USA"];
			}
			else
			{
			  bUsAreaOfUse = false;
			  sEntry = (string)CurrentLanguageTable ["ID_ENTER_DATE"];
			}
			Program.MyInstrument.GetNowString (ref szNowLoc, ref szNowUTC, bUsAreaOfUse);
			if (Program.mMainView.mNumberEntry.Show (DPI.Utilities.NumberEntry.E_EntryMode.DATE,
								sEntry,
								szNowLoc,
								string.Empty,
								0,
								0,
								0,
								0,
								Instrument.E_PIN.NULL) == DialogResult.OK)
			{
				Instrument.SYSTEMTIME SystemTime = new Instrument.SYSTEMTIME ();
				
				Program.MyInstrument.GetNow (ref SystemTime);
				
				Program.mMainView.mNumberEntry.GetResultDate (ref SystemTime.wDay, ref SystemTime.wMonth, ref SystemTime.wYear);
				
				Program.MyInstrument.SetNow (ref SystemTime);
			}
		}

		/// <summary>
		/// Starts a new calibration PIN with the first-step tag NEW_CAL_PIN_FIRST.
		/// </summary>
		void DoNewCalPIN ()
		{
			Program.mMainView.mNumberEntry.Show (
				DPI.Utilities.NumberEntry.E_EntryMode.PIN,
				(string)CurrentLanguageTable ["ID_ENTER_NEW_CAL_PIN"],
				string.Empty,
				string.Empty,
				0,
				0,
				4,
				0,
				Instrument.E_PIN.NEW_CAL_PIN_FIRST);
		}
		
		#endregion
	}
}

#endregion
