/*
 * Menu handlers for data logging (opening the log menu, record, recall, USB transfer, memory
 * status, playback, file details and charts) and two head-correction test sweeps, plus the
 * navigation machinery of the menu. The Back, More and Home buttons walk a MenuStack of visited
 * menu and page ids, and HideAll empties it whenever the menu closes. InitialMenus sets the
 * DkAvailable flag on MenuArticles entries for the measure, status-area, function-area and display
 * menus, and CalcNumItems reads those flags to count the visible items and page offsets. Most
 * state is reached through the global Program.mMainView and Program.MyInstrument.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DPI.Controls.Buttons;
using DPI.View;
using DPI.DataLog;
using DPI.DataLog.Graph;
using DPI.Task;
using Instrument;
using DPI.Task.Aeronautical;
using DPI.Task.LKT;
using DPI.Utilities;

using Utils.MessageBoxExLib;

namespace DPI.Menu
{
	public partial class cMenu : DView
	{
		#region Sub Menu Implementations
		private string sFileSource = string.Empty;
		private string sFileDest = string.Empty;

		private void DoShowDataLogmenu()
		{
			// Even if data logging is enabled, we cannot use the feature
			// when the USB port is connected to a host PC via USB Mass
			// Storage (USMS) because if the file is open for writing by the PocketPC
			// and then immediately closed when the PC connection is made, the PocketPC
			// raises an internal exception and we get rudely thrown out of the
			// application. 
			Program.mMainView.mDataLogging.CheckStorageAvailable();

			// Enabled is read only after the storage check above has run. The data log menu then
			// opens at its first page, sub-menu 0.
			if (Program.mMainView.mDataLogging.Enabled)
			{
				Program.mMainView.mMenu.SetUpMenu(Program.mMainView.mMenu.mDATALOG, 0);
				Program.mMainView.mMenu.Show();
			}
			else
			{
				MessageBoxArgs mba = new MessageBoxArgs(
					"ID_ERROR", "ID_CANNOT_RUN_IN_USB_MASS_STORAGE_MODE", 
					MessageBoxExButtons.OK, MessageBoxExIcon.Warning,
					0, TimeoutResult.Timeout, null, true);

				Program.mMessageBoxControl.OnEventMessageBox(mba);
			}
		}

		private void DoDataLogRecord()
		{
			// Clears any file name left from an earlier recall or recording before the record
			// parameters page opens.
			Program.mMainView.mDataLogging.m_Filename = string.Empty;
			Program.mMainView.ShowParametersPage(new DataLogRecordParameters(0));
		}

		private void DoDataLogRecall()
		{
			// Logging is exited before the recall parameters page is shown.
			Program.mMainView.mDataLogging.ExitLogging(false);
			Program.mMainView.ShowParametersPage(new DataLogRecallParameters(0));
		}

		/// <summary>
		/// Builds three status lines: card size, free space with its percentage, and the log file
		/// count against a limit of 30. If GetStorageSpace returns false, both size strings stay
		/// empty and only the labels are shown.
		/// </summary>
		private void DoMemoryStatus()
		{
			string sTitle = Program.mMainView.mGeneral.TEXT("ID_MEMORY_STATUS");
			UInt64 freeBytes = 0, totBytes = 0;
			double percFreeBytes = 0;
			string sTotBytes = string.Empty, sFreeBytes = string.Empty;
			double val;
			string[] lines;

			if (FileTools.GetStorageSpace(DataLogging.LoggingPath,
			    ref totBytes, ref freeBytes, ref percFreeBytes) == true)
			{	// SDCard information available
				val = 0;
				// Bytes become megabytes by dividing by 1024 * 1024. For example, 1,073,741,824
				// bytes gives 1024.0 and shows as "1024.0Mb".
				val = (double)totBytes / (1024.0 * 1024.0);
				sTotBytes = string.Format("{0:f1}Mb", val);
				
				val = (double)freeBytes / (1024.0 * 1024.0);
				// The percentage comes straight from GetStorageSpace and is not worked out here.
				// The result has the form "500.0Mb (25.0%)".
				sFreeBytes = string.Format("{0:f1}Mb ({1:f1}%)", 
				                           val, percFreeBytes);
			}
			
			List<string> sInfo = new List<string>();
			sInfo.Add(Program.mMainView.mGeneral.TEXT("ID_SD_CARD_SIZE") + ":  " + sTotBytes);
			sInfo.Add(Program.mMainView.mGeneral.TEXT("ID_MEMORY_AVAILABLE") + ":  " + sFreeBytes);
			
			// File Count                                                                       
            lines = System.IO.Directory.GetFiles(
				DataLogging.LoggingPath, "*" + DataLogging.LoggingExt);
            // The 30 is used only for display here. This method does not stop more files from
            // being counted or shown.
            int MaxFiles = 30;
            // The translated ID_OF word sits between the two numbers. With 12 files and an ID_OF
            // text of "of", the line reads "12 of 30".
            string s = string.Format("{0:D} " + 
			         Program.mMainView.mGeneral.TEXT("ID_OF") + 
			         " {1:D}", lines.Length, MaxFiles);
			sInfo.Add(Program.mMainView.mGeneral.TEXT("ID_NUM_FILES") + ":  " + s);

			// The list becomes the active view first and is then attached as a child view of the
			// menu.
			Program.mMainView.ActiveView = new SimpleStatusList(sTitle, sInfo.ToArray());
			AddChildDView(Program.mMainView.ActiveView);
		}

		private void DoUsbTransfer()
		{
			// Same as recall, but different return keys pressed
			DataLogRecallParameters p = new DataLogRecallParameters(0);
			// The USB mode must be set on the page before ShowParametersPage displays it.
			p.SetUsbTransfer();
			Program.mMainView.ShowParametersPage(p);
		}

		private void DoDataLogPlayback()
		{
			// Playback needs at least one reading. Otherwise the insufficient-data box is shown.
			if (Program.mMainView.mDataLogging.GetNumPlayBackreadings() > 0)
			{
				// The logged settings are loaded before playback starts, so the task view replays
				// under the configuration saved with the log. HideAll then closes the menu and
				// clears its navigation history.
				RestoreLoggedSettings();
			    Program.mMainView.mTaskView.StartPlayback();
			    Program.mMainView.mMenu.HideAll();
			}
			else
			{	// Not enough data, inform the user
				MbShowNotEnoughData();
			}
		}

		/// <summary>
		/// Lists the recalled file name, its playback start time and its reading count. The time
		/// format is the instrument's date format with " HH:mm" appended.
		/// </summary>
		private void DoDataLogDetails()
		{
			string sFilename = Program.mMainView.mDataLogging.m_Filename;
			string sStartTime, sNumReadings;

			DateTime t = Program.mMainView.mDataLogging.GetPlaybackStart();
			string fmt = Program.MyInstrument.GetDateFormat() + " HH:mm";
			sStartTime = t.ToString(fmt);
			
			sNumReadings = Program.mMainView.mDataLogging.
				GetNumPlayBackreadings().ToString();
			
			List<string> sInfo = new List<string>();
			sInfo.Add(Program.mMainView.mGeneral.TEXT("ID_FILENAME")         + ":  " + sFilename);
			sInfo.Add(Program.mMainView.mGeneral.TEXT("ID_START_TIME")       + ":  " + sStartTime);
			sInfo.Add(Program.mMainView.mGeneral.TEXT("ID_SAMPLES")          + ":  " + sNumReadings);

			string sTitle =  Program.mMainView.mGeneral.TEXT("ID_RECALL");
			Program.mMainView.ActiveView = new SimpleStatusList(sTitle, sInfo.ToArray());
			AddChildDView(Program.mMainView.ActiveView);
		}

		private void DoDatalogChartMenu()
		{
			// Charting needs graphable data and fewer than 30000 readings. With 29999 readings the
			// chart menu opens; with 30000 the too-many-points warning appears. Data that cannot
			// be graphed gets the insufficient-data box.
			if (Program.mMainView.mDataLogging.IsGraphable())
			{	// Graphable
			  	if (Program.mMainView.mDataLogging.GetNumPlayBackreadings() < 30000)
			  	{	// And not too many points to chart
					Program.mMainView.mMenu.SetUpMenu(
						Program.mMainView.mMenu.mDATALOG_CHART, 0);
				}
				else
				{
					MessageBoxArgs mba = new MessageBoxArgs(
						"ID_ERROR", "ID_TOO_MANY_POINTS_TO_CHART", 
						MessageBoxExButtons.OK, MessageBoxExIcon.Warning, 
						0, TimeoutResult.Timeout, null, true);
					
					Program.mMessageBoxControl.OnEventMessageBox(mba);
				}
			}
			else
			{	// Not enough data, inform the user
				MbShowNotEnoughData();
			}
		}

		/// <summary>
		/// Each of these four handlers charts one DATA_RDG_TYPE selection through DoDatalogChart.
		/// </summary>
		private void DoDatalogChartMain()
		{
			DoDatalogChart(DataLogging.DATA_RDG_TYPE.MAIN_SENSOR);
		}

		private void DoDatalogChartVisibleSensors()
		{
			DoDatalogChart(DataLogging.DATA_RDG_TYPE.VISIBLE_SENSORS);
		}

		private void DoDatalogChartAllVisibleData()
		{
			DoDatalogChart(DataLogging.DATA_RDG_TYPE.ALL_VISIBLE_DATA);
		}

		private void DoDatalogChartAllSensors()
		{
			DoDatalogChart(DataLogging.DATA_RDG_TYPE.ALL_SENSORS);
		}

		/// <summary>
		/// Converts each logged series into a DataSeries and shows all of them together in a
		/// GraphForm in date mode. The form is anchored at GetStartTime and labelled with the date
		/// format plus " HH:mm:ss". An empty result returns without opening anything.
		/// </summary>
		private void DoDatalogChart(DataLogging.DATA_RDG_TYPE eType)
		{
			LoggedDataSeries[] series = Program.mMainView.mDataLogging.GetReadingData(eType);
			if (series.Length <= 0) return;

			DateTime t = Program.mMainView.mDataLogging.GetStartTime();
			// The colour list is reset so each new chart hands out colours from the start of the
			// list, one per series in order.
			BmpViewBase.ResetColourList();
			List<DataSeries> ds = new List<DataSeries>();
			DataSeries d;

			for (int i = 0; i < series.Length; i++)
			{
				d = new DataSeries(0, string.Empty, string.Empty, 
				                   string.Empty, BmpViewBase.GetNextColour());

				// Points are copied only up to the shorter of the X and Y lists. With 100 X values
				// and 98 Y values, 98 points are added.
				for (int j = 0; j < series[i].m_XValues.Count &&
				              j < series[i].m_YValues.Count; j++)
				{
					d.AddDataPoint(series[i].m_XValues[j], series[i].m_YValues[j]);
				}
				
				// The extents passed in are the min and max values stored with the logged series.
				d.SetDataExtents(false, false, series[i].m_MinX, series[i].m_MaxX,
				                 series[i].m_MinY, series[i].m_MaxY);
				
				// The X and Y axes share the series' single format string.
				d.m_XFormatString = series[i].m_FmtStr;
				d.m_YFormatString = series[i].m_FmtStr;
				d.m_Title = series[i].m_Title;
				
				ds.Add(d);
			}

			GraphForm gf = new GraphForm();

			string fmt = Program.MyInstrument.GetDateFormat() + " HH:mm:ss";
			gf.SetDateMode(true, t, fmt);
			gf.AddDataSeriesList(ds, null);
			AddChildDView(gf);
		}

		public void RestoreLoggedSettings()
		{
			// The current settings are backed up to \Temp\prevSettings before the log's settings
			// are loaded. Doing it the other way round would overwrite the backup with the logged
			// settings. The settings file is the log name plus ".xml" in LoggingPath, so "run1"
			// loads LoggingPath\run1.xml.
			BaseTaskView.CopyCurrentSettings("\\Temp\\prevSettings");

			BaseTaskView.LoadSettingsFile(DataLogging.LoggingPath + "\\" + 
			             Program.mMainView.mDataLogging.m_Filename + ".xml");
		}

		private void MbShowNotEnoughData()
		{
			// Shared by playback and the chart menu when there is not enough logged data.
			MessageBoxArgs mba = new MessageBoxArgs(
				"ID_ERROR", "ID_INSUFFICIENT_DATA", 
				MessageBoxExButtons.OK, MessageBoxExIcon.Error, 
				0, TimeoutResult.Timeout, null, false);
			
			Program.mMessageBoxControl.OnEventMessageBox(mba);
		}

		/// <summary>
		/// Exercises CalculateHeadCorrected with a fixed pressure of 10002.8 across head
		/// corrections 100, 80, … -100. That is 11 values, and the steps stay exact because they
		/// are whole multiples of 20. The sweep runs on RANGE_SPI1, then again with each value
		/// lowered by 0.04315, and then on RANGE_IDOS2. The computed results are not kept.
		/// </summary>
		public void DoSoftwareTestHeadCorr()
		{
			E_RANGE primaryPressureRange = E_RANGE.RANGE_SPI1;

			double iHeadCorrectionOriginal = Program.MyInstrument.GetHeadCorrHead(primaryPressureRange);
			double pressure = 10002.8;

			for (double iHeadCorrection = 100;  iHeadCorrection >= -100;  iHeadCorrection -= 20)
			{
				Program.MyInstrument.SetHeadCorrHead(primaryPressureRange, iHeadCorrection);
				Program.MyInstrument.mProcess.CalculateHeadCorrected(pressure, primaryPressureRange); 
			}

			for (double iHeadCorrection = 100;  iHeadCorrection >= -100;  iHeadCorrection -= 20)
			{
				// Each step is offset by 0.04315, so 100 becomes 99.95685 and -100 becomes
				// -100.04315.
				Program.MyInstrument.SetHeadCorrHead(primaryPressureRange, iHeadCorrection - 0.04315);
				Program.MyInstrument.mProcess.CalculateHeadCorrected(pressure, primaryPressureRange); 
			}

			// The SPI1 head correction is put back before the range variable is switched. The
			// original value of the second range is read only after that point.
			Program.MyInstrument.SetHeadCorrHead(primaryPressureRange, iHeadCorrectionOriginal);

			primaryPressureRange = E_RANGE.RANGE_IDOS2;
			iHeadCorrectionOriginal = Program.MyInstrument.GetHeadCorrHead(primaryPressureRange);

			for (double iHeadCorrection = 100;  iHeadCorrection >= -100;  iHeadCorrection -= 20)
			{
				Program.MyInstrument.SetHeadCorrHead(primaryPressureRange, iHeadCorrection);
				Program.MyInstrument.mProcess.CalculateHeadCorrected(pressure, primaryPressureRange); 
			}
			Program.MyInstrument.SetHeadCorrHead(primaryPressureRange, iHeadCorrectionOriginal);
		}

		/// <summary>
		/// Runs the same 11-step sweep on the primary range and the pseudo-absolute range at the
		/// same head correction. The secondary range gets the sensor value plus 1013.25, which is
		/// 11016.05. Both original corrections are saved first and restored at the end.
		/// </summary>
		public void DoSoftwareTestHeadCorr2()
		{
			E_RANGE primaryPressureRange = E_RANGE.RANGE_SPI1;
			E_RANGE secondaryPressureRange = E_RANGE.RANGE_PSEUDO_ABS_1; // Pseudo Abs 1

			double pressure = 1013.25;

			// This just gets the current head correction configured for each pressure sensor
			// It does, however, varies from sensor to sensor
			double iHeadCorrectionOriginalP = Program.MyInstrument.GetHeadCorrHead(primaryPressureRange);
			double iHeadCorrectionOriginalS = Program.MyInstrument.GetHeadCorrHead(secondaryPressureRange);

			double pressureSensor = 10002.8;
			for (double iHeadCorrection = 100;  iHeadCorrection >= -100;  iHeadCorrection -= 20)
			{
				// Set the head correction 
				Program.MyInstrument.SetHeadCorrHead(primaryPressureRange, iHeadCorrection); // Primary (Diff) pressure sensor
				Program.MyInstrument.SetHeadCorrHead(secondaryPressureRange, iHeadCorrection); // Secondary pressure sensor (Pseudo Abs 1)

				// These subroutines calulate the head corrections given the sensor values
				Program.MyInstrument.mProcess.CalculateHeadCorrected(pressureSensor, primaryPressureRange); 
				Program.MyInstrument.mProcess.CalculateHeadCorrected(pressureSensor + pressure, secondaryPressureRange); 
			}

			// Restores the original head corrections
			Program.MyInstrument.SetHeadCorrHead(primaryPressureRange, iHeadCorrectionOriginalP);
			Program.MyInstrument.SetHeadCorrHead(secondaryPressureRange, iHeadCorrectionOriginalS);
		}
		#endregion

		/// <summary>
		/// These three arrays have one slot per menu button, bc1 to bc6. Index i in each refers to
		/// the same button.
		/// </summary>
		private bcBase[] MenuItems = new bcBase[6];
		private int[] NextMenu = new int[6];
		private MyDelegate[] MyFunctionToCall = new MyDelegate[6];
		/// <summary>
		/// Each entry records a menu id and the page (sub-menu id) shown for it. The top entry is
		/// the page currently on screen.
		/// </summary>
		private Stack<MenuInfo> MenuStack = new Stack<MenuInfo>();
		private List<MenuStruct> Menus = new List<MenuStruct>();

		/// <summary>
		/// InitializeComponent must run before the bc buttons are stored in MenuItems. Every slot
		/// starts with no function and next menu 1.
		/// </summary>
		public cMenu()
		{
			InitializeComponent();
			MenuBuild();

			MenuItems[0] = bc1;
			MenuItems[1] = bc2;
			MenuItems[2] = bc3;
			MenuItems[3] = bc4;
			MenuItems[4] = bc5;
			MenuItems[5] = bc6;

			MyFunctionToCall[0] = null;
			MyFunctionToCall[1] = null;
			MyFunctionToCall[2] = null;
			MyFunctionToCall[3] = null;
			MyFunctionToCall[4] = null;
			MyFunctionToCall[5] = null;

			NextMenu[0] = 1;
			NextMenu[1] = 1;
			NextMenu[2] = 1;
			NextMenu[3] = 1;
			NextMenu[4] = 1;
			NextMenu[5] = 1;
		}

		// sub menu hides all, wants a back buttton
		public void HideAll()
		{
			// Leaving the mCOPY_US menu first runs the parameter-entry back handler with an empty
			// string. The stack is then cleared, so the next opening starts with no history.
			if (MenuIndex == mCOPY_US)
			  	Program.mMainView.mParameterEntry.mBackHandler(string.Empty);
			
			MenuStack.Clear();
			Hide();
		}

		private void HomeButton_Click(object sender, EventArgs e)
		{
			HideAll();
		}

		private void BackButton_Click(object sender, EventArgs e)
		{
			// Two pops are needed. The first drops the current page, and the second takes the one
			// before it to reopen. With stack A, B, C, both C and B are popped, then SetUpMenu
			// reopens B. With one entry or none, the menu closes instead.
			if (MenuStack.Count > 1)
			{
				MenuStack.Pop();
				MenuInfo mi = MenuStack.Pop();
				SetUpMenu(mi.mMenuId, mi.mSubMenuId);
			}
			else
			{
				HideAll();
			}
		}

		private void MoreButton_Click(object sender, EventArgs e)
		{
			// Reopens the current menu at its next page. This needs a non-empty MenuStack, because
			// Stack.Peek throws InvalidOperationException when the stack is empty.
			MenuInfo mi = MenuStack.Peek();
			SetUpMenu(mi.mMenuId, mi.mSubMenuId+1);
		}

		private void bcHome_ClickedItem(object sender, EventArgs e)
		{
			HideAll();
		}
		#region Dynamic Sub-Menu Stuff

		/// <summary>
		/// Filled by CalcNumItems. Entry 0 is always 0. Entry 1 counts unavailable items met before
		/// six available ones, and entry 2 counts those met before twelve, which gives the offsets
		/// for pages of six.
		/// </summary>
		int[] iOffset = new int[3];

		/// <summary>
		/// Counts the available items of menu iIndex by matching each item id against every
		/// MenuArticles entry. An id that matches more than one entry is counted once per match.
		/// Example: 7 available items, with one unavailable after the 3rd and another after the
		/// 7th, gives 7, iOffset[1] = 1 and iOffset[2] = 2.
		/// </summary>
		private int CalcNumItems(int iIndex)
		{
			int iNumItems = 0;
			iOffset[0]=0;
			iOffset[1]=0;
			iOffset[2]=0;

			for (int ii=0 ; ii < Menus[iIndex].mNumItems ; ii++)
			{
				foreach (MyMenuItem item in MenuArticles)
				{
					if (item.mID.Equals((E_ARTICLE)Menus[iIndex].mItem[ii]))
					{
						if (item.DkAvailable) iNumItems++;
						else 
						{
							if (iNumItems<6) iOffset[1]++;
							if (iNumItems<12) iOffset[2]++;
						}
					}
				}
			}
			return iNumItems;
		}

		public void ItemAvailable(E_ARTICLE eArticle, bool bAvailable)
		{
			// Every entry with a matching id gets the flag. An id with no entry changes nothing.
			foreach (MyMenuItem item in MenuArticles)
			{
				if (item.mID.Equals(eArticle))
				{
					item.DkAvailable = bAvailable;
				}
			}
		}

		/// <summary>
		/// True when the article appears in MenuArticles and its first entry has the DkAvailable
		/// flag set.
		/// </summary>
		public bool IsItemAvailable(E_ARTICLE eArticle)
		{
			bool bAvailable = false;
			foreach (MyMenuItem item in MenuArticles)
			{
				if (item.mID.Equals(eArticle))
				{
					bAvailable = item.DkAvailable;
					break;
				}
			}
			return bAvailable;
		}

		/// <summary>
		/// Sets item availability for the measure, status-area, function-area and display menus
		/// from the current task, mode, range and options. Any other menu index leaves every flag
		/// unchanged.
		/// </summary>
		private void InitialMenus(int iMenuIndex)
		{
			if (iMenuIndex == Program.mMainView.mMenu.mMEASURE_SETUP)
			{
				bool bQC = false;
				// In aeronautical PT mode, and in any mode without a case below, eRange stays
				// RANGE_NULL when the zero checks run.
				E_RANGE eRange = E_RANGE.RANGE_NULL;

				Program.mMainView.mDataLogging.CheckStorageAvailable();
				bool b = Program.mMainView.mDataLogging.Enabled;
				// Data logging availability follows the storage check. The leak-test cases below
				// then switch it off whatever the check found.
				ItemAvailable(E_ARTICLE.DATALOG, b);
	
				switch (Program.MyInstrument.GetTask())
				{
					case Instrument.E_INSTRUMENT_TASK.AIRFIELD:
					{
						ItemAvailable(E_ARTICLE.MEASURE_RANGE, true);
						eRange = Range.GetBarometerRange();
						break;
					}
					case Instrument.E_INSTRUMENT_TASK.AERONAUTICAL:
					{
						ItemAvailable(E_ARTICLE.MEASURE_RANGE, true);
						Instrument.E_AERONAUTICAL_MODE eMode = Program.MyInstrument.GetMainAeronauticalMode();
						switch (eMode)
						{
							case Instrument.E_AERONAUTICAL_MODE.ALT:
							case Instrument.E_AERONAUTICAL_MODE.PS:
							{
								eRange = Program.MyInstrument.GetAltitudeRange();
								break;
							}
							case Instrument.E_AERONAUTICAL_MODE.PT:
							{
								break;
							}
							case Instrument.E_AERONAUTICAL_MODE.QC:
							{
								eRange = Program.MyInstrument.GetAirspeedRange();
								// QC on an absolute or barometer sensor uses the QC zero rule
								// instead of the normal zero rule for this area.
								if (Program.mMainView.mRange[(int)eRange].GetSensorType() == E_SENSOR_TYPE.ABSOLUTE || 
									Program.mMainView.mRange[(int)eRange].GetSensorType() == E_SENSOR_TYPE.BAROMETER1300 || 
									Program.mMainView.mRange[(int)eRange].GetSensorType() == E_SENSOR_TYPE.BAROMETER2600) bQC = true;
								break;
							}
							case Instrument.E_AERONAUTICAL_MODE.CAS:
							{
								eRange = Program.MyInstrument.GetAirspeedRange();
								break;
							}
						}
						break;
					}
					case Instrument.E_INSTRUMENT_TASK.AIRSPEED_LEAK_TEST:
					{
						ItemAvailable(E_ARTICLE.MEASURE_RANGE, false);
						ItemAvailable(E_ARTICLE.DATALOG, false);
						eRange = Program.MyInstrument.GetAirspeedRange();
						break;
					}
					case Instrument.E_INSTRUMENT_TASK.ALTITUDE_LEAK_TEST:
					{
						ItemAvailable(E_ARTICLE.MEASURE_RANGE, false);
						ItemAvailable(E_ARTICLE.DATALOG, false);
						eRange = Program.MyInstrument.GetAltitudeRange();
						break;
					}
					case Instrument.E_INSTRUMENT_TASK.LEAK_TEST:
					{
						ItemAvailable(E_ARTICLE.MEASURE_RANGE, true);
						ItemAvailable(E_ARTICLE.DATALOG, false);
						eRange = Program.MyInstrument.GetRange();
						eRange = Program.MyInstrument.GetRange();
						break;
					}
					default:
					{
						ItemAvailable(E_ARTICLE.MEASURE_RANGE, true);
						eRange = Program.MyInstrument.GetRange();
						break;
					}
				}

				if (bQC)
				{
					if (!IsQCZeroAllowed(eRange, E_DISPLAY_AREA.MAIN)) ItemAvailable(E_ARTICLE.PRESSURE_ZERO_MAIN, false);
					else ItemAvailable(E_ARTICLE.PRESSURE_ZERO_MAIN, true);
				}
				else
				{
					if (!IsZeroAllowed(eRange, E_DISPLAY_AREA.MAIN)) ItemAvailable(E_ARTICLE.PRESSURE_ZERO_MAIN, false);
					else ItemAvailable(E_ARTICLE.PRESSURE_ZERO_MAIN, true);
				}

				Instrument.E_INSTRUMENT_TASK eTask = Program.MyInstrument.GetTask();
				if (eTask == Instrument.E_INSTRUMENT_TASK.AERONAUTICAL)
				{
					// Main units are disabled only for the MACH and RTMACH aeronautical modes.
					if (Program.MyInstrument.GetMainAeronauticalMode() == Instrument.E_AERONAUTICAL_MODE.MACH ||
						Program.MyInstrument.GetMainAeronauticalMode() == Instrument.E_AERONAUTICAL_MODE.RTMACH)
					{
						ItemAvailable(E_ARTICLE.UNITS_MAIN, false);
					}
					else
					{
						ItemAvailable(E_ARTICLE.UNITS_MAIN, true);
					}
				}
				else
				{
					ItemAvailable(E_ARTICLE.UNITS_MAIN, true);
				}




				// With no first analogue output, all three output items are off. With only the
				// first output, only the single AO_SETUP item can be on. With a second output, the
				// per-output items replace it. In every case, the airspeed-leak, altitude-leak and
				// aeronautical task views keep these items off.
				if (!Program.GetAnalogueOP(0).Available)
				{
					ItemAvailable(E_ARTICLE.AO_SETUP, false);
					ItemAvailable(E_ARTICLE.AO_1_SETUP, false);
					ItemAvailable(E_ARTICLE.AO_2_SETUP, false);
				}
				else
				{
					if (Program.GetAnalogueOP(1) == null)
					{
						// GetType() == typeof is an exact match, so a class derived from one of
						// these views does not count here.
						if (Program.mMainView.mTaskView.GetType() == typeof(AirspeedLKTTaskView) ||
						    Program.mMainView.mTaskView.GetType() == typeof(AltitudeLKTTaskView) ||
						    Program.mMainView.mTaskView.GetType() == typeof(AeronauticalTaskView))
						{	// Only one analogue option installed, but in a task that doesn't support it
							ItemAvailable(E_ARTICLE.AO_SETUP, false);
						}
						else
						{
							ItemAvailable(E_ARTICLE.AO_SETUP, true);
						}
						ItemAvailable(E_ARTICLE.AO_1_SETUP, false);
						ItemAvailable(E_ARTICLE.AO_2_SETUP, false);
					}
					else
					{
						ItemAvailable(E_ARTICLE.AO_SETUP, false);

						if (Program.mMainView.mTaskView.GetType() == typeof(AirspeedLKTTaskView) ||
						    Program.mMainView.mTaskView.GetType() == typeof(AltitudeLKTTaskView) ||
						    Program.mMainView.mTaskView.GetType() == typeof(AeronauticalTaskView))
						{
							ItemAvailable(E_ARTICLE.AO_1_SETUP, false);
							ItemAvailable(E_ARTICLE.AO_2_SETUP, false);
						}
						else
						{
							ItemAvailable(E_ARTICLE.AO_1_SETUP, true);
							ItemAvailable(E_ARTICLE.AO_2_SETUP, true);
						}
					}
				}

				// The switch test item needs the task to be enabled and either the first VFC or
				// the first analogue output to be present.
				if (Program.MyInstrument.SwitchTestTaskEnabled)
				{
					if (Program.GetVFC(0).Available ||
					    Program.GetAnalogueOP(0).Available)
					{
						Program.mMainView.mMenu.ItemAvailable(E_ARTICLE.TASK_SWITCH_TEST, true);
					}
					else
					{
						Program.mMainView.mMenu.ItemAvailable(E_ARTICLE.TASK_SWITCH_TEST, false);
					}
				}
				else
				{
					Program.mMainView.mMenu.ItemAvailable(E_ARTICLE.TASK_SWITCH_TEST, false);
				}

			}
			else if (iMenuIndex == Program.mMainView.mMenu.mSTATUS_AREA_SETUP)
			{
				bool bQC = false;

				E_RANGE eRange = E_RANGE.RANGE_NULL;

				if (Program.MyInstrument.GetTask() == Instrument.E_INSTRUMENT_TASK.AERONAUTICAL)
				{
					ItemAvailable(E_ARTICLE.STATUS_RANGE, true);
					Instrument.E_AERONAUTICAL_MODE eMode = Program.MyInstrument.GetStatusAeronauticalMode();
					switch (eMode)
					{
						case Instrument.E_AERONAUTICAL_MODE.ALT:
						case Instrument.E_AERONAUTICAL_MODE.PS:
						{
							eRange = Program.MyInstrument.GetAltitudeRange();
							break;
						}
						case Instrument.E_AERONAUTICAL_MODE.PT:
						{
							break;
						}
						case Instrument.E_AERONAUTICAL_MODE.QC:
						{
							eRange = Program.MyInstrument.GetAirspeedRange();
							if (Program.mMainView.mRange[(int)eRange].GetSensorType() == E_SENSOR_TYPE.ABSOLUTE || 
								Program.mMainView.mRange[(int)eRange].GetSensorType() == E_SENSOR_TYPE.BAROMETER1300 || 
								Program.mMainView.mRange[(int)eRange].GetSensorType() == E_SENSOR_TYPE.BAROMETER2600) bQC = true;

							break;
						}
						case Instrument.E_AERONAUTICAL_MODE.CAS:
						{
							eRange = Program.MyInstrument.GetAirspeedRange();
							break;
						}
					}
				}
				else if (Program.MyInstrument.GetTask() == Instrument.E_INSTRUMENT_TASK.AIRFIELD)
				{
					ItemAvailable(E_ARTICLE.STATUS_RANGE, true);
					eRange = Range.GetBarometerRange();
				}
				else
				{
					// For tasks other than aeronautical and airfield, the range comes from
					// GetStatusRange and the STATUS_RANGE flag is left as it was.
					eRange = Program.MyInstrument.GetStatusRange();
				}

				if (bQC)
				{
					if (!IsQCZeroAllowed(eRange, E_DISPLAY_AREA.STATUS)) ItemAvailable(E_ARTICLE.PRESSURE_ZERO_STATUS, false);
					else ItemAvailable(E_ARTICLE.PRESSURE_ZERO_STATUS, true);
				}
				else
				{
					if (!IsZeroAllowed(eRange, E_DISPLAY_AREA.STATUS)) ItemAvailable(E_ARTICLE.PRESSURE_ZERO_STATUS, false);
					else ItemAvailable(E_ARTICLE.PRESSURE_ZERO_STATUS, true);
				}

				switch (Program.MyInstrument.GetTask())
				{
					case Instrument.E_INSTRUMENT_TASK.AIRFIELD:
						ItemAvailable(E_ARTICLE.UNITS_STATUS, false);
						break;
					case Instrument.E_INSTRUMENT_TASK.AERONAUTICAL:
					{
						if (Program.MyInstrument.GetStatusAeronauticalMode() == Instrument.E_AERONAUTICAL_MODE.MACH || 
						    Program.MyInstrument.GetStatusAeronauticalMode() == Instrument.E_AERONAUTICAL_MODE.RTMACH)
						{
							ItemAvailable(E_ARTICLE.UNITS_STATUS, false);
						}
						else
						{
							ItemAvailable(E_ARTICLE.UNITS_STATUS, true);
						}

						break;
					}
					case Instrument.E_INSTRUMENT_TASK.BASIC:
					{
						// Under BASIC, status units are offered only when GetStatusAreaCondition
						// returns 3. Every other unlisted task has them off.
						if (Program.MyInstrument.GetStatusAreaCondition() == 3) ItemAvailable(E_ARTICLE.UNITS_STATUS, true);
						else ItemAvailable(E_ARTICLE.UNITS_STATUS, false);
						break;
					}
					default:
					{
						ItemAvailable(E_ARTICLE.UNITS_STATUS, false);
						break;
					}
				}
			}
			else if (iMenuIndex == Program.mMainView.mMenu.mFUNCTION_AREA_SETUP)
			{
				bool bQC = false;
				E_RANGE eRange = E_RANGE.RANGE_NULL;

				if (Program.MyInstrument.GetTask() == Instrument.E_INSTRUMENT_TASK.AERONAUTICAL)
				{
					ItemAvailable(E_ARTICLE.FUNCTION_RANGE, true);
                    switch (Program.MyInstrument.GetFunctionAeronauticalMode())
					{
						case Instrument.E_AERONAUTICAL_MODE.ALT:
						case Instrument.E_AERONAUTICAL_MODE.PS:
						{
							eRange = Program.MyInstrument.GetAltitudeRange();
							break;
						}
						case Instrument.E_AERONAUTICAL_MODE.PT:
						{
							break;
						}
						case Instrument.E_AERONAUTICAL_MODE.QC:
						{
							eRange = Program.MyInstrument.GetAirspeedRange();
							if (Program.mMainView.mRange[(int)eRange].GetSensorType() == E_SENSOR_TYPE.ABSOLUTE ||
								Program.mMainView.mRange[(int)eRange].GetSensorType() == E_SENSOR_TYPE.BAROMETER1300 || 
								Program.mMainView.mRange[(int)eRange].GetSensorType() == E_SENSOR_TYPE.BAROMETER2600) bQC = true;

							break;
						}
						case Instrument.E_AERONAUTICAL_MODE.CAS:
						{
							eRange = Program.MyInstrument.GetAirspeedRange();
							break;
						}
					}
				}
				else if (Program.MyInstrument.GetTask() == Instrument.E_INSTRUMENT_TASK.AIRFIELD)
				{
					// Unlike the status area, the airfield task does not change the FUNCTION_RANGE
					// flag here.
					eRange = Range.GetBarometerRange();
				}
				else
				{
					eRange = Program.MyInstrument.GetFunctionRange();
				}
				if (bQC)
				{
					if (!IsQCZeroAllowed(eRange, E_DISPLAY_AREA.FUNCTION)) ItemAvailable(E_ARTICLE.PRESSURE_ZERO_FUNCTION, false);
					else ItemAvailable(E_ARTICLE.PRESSURE_ZERO_FUNCTION, true);
				}
				else
				{
					if (!IsZeroAllowed(eRange, E_DISPLAY_AREA.FUNCTION)) ItemAvailable(E_ARTICLE.PRESSURE_ZERO_FUNCTION, false);
					else ItemAvailable(E_ARTICLE.PRESSURE_ZERO_FUNCTION, true);
				}
				switch (Program.MyInstrument.GetTask())
				{
					case Instrument.E_INSTRUMENT_TASK.AIRFIELD:
					{
						ItemAvailable(E_ARTICLE.UNITS_FUNCTION, false);
						break;
					}
					case Instrument.E_INSTRUMENT_TASK.AERONAUTICAL:
					{
						if (Program.MyInstrument.GetFunctionAeronauticalMode() == Instrument.E_AERONAUTICAL_MODE.MACH ||
							Program.MyInstrument.GetFunctionAeronauticalMode() == Instrument.E_AERONAUTICAL_MODE.RTMACH)
						{
							ItemAvailable(E_ARTICLE.UNITS_FUNCTION, false);
						}
						else
						{
							ItemAvailable(E_ARTICLE.UNITS_FUNCTION, true);
						}
						break;
					}
					case Instrument.E_INSTRUMENT_TASK.BASIC:
					{
						// Under BASIC, function units are available only when the function area
						// shows the third range.
						if (Program.MyInstrument.GetFunctionAreaCondition() == Instrument.E_FUNCTION_AREA.THIRD_RANGE)
						{
							ItemAvailable(E_ARTICLE.UNITS_FUNCTION, true);
						}
						else
						{
							ItemAvailable(E_ARTICLE.UNITS_FUNCTION, false);
						}
						break;
					}
					default:
					{
						ItemAvailable(E_ARTICLE.UNITS_FUNCTION, false);
						break;
					}
				}
			}
			else if (iMenuIndex == Program.mMainView.mMenu.mDISPLAY)
			{
				Instrument.E_INSTRUMENT_TASK eInst = Program.MyInstrument.GetTask();

				// Resolution is turned off for the aeronautical task and both leak-test tasks, and
				// turned on for all others.
				if ((eInst == Instrument.E_INSTRUMENT_TASK.AERONAUTICAL) ||
				    (eInst == Instrument.E_INSTRUMENT_TASK.AIRSPEED_LEAK_TEST) ||
				    (eInst == Instrument.E_INSTRUMENT_TASK.ALTITUDE_LEAK_TEST))
				{
					ItemAvailable(E_ARTICLE.RESOLUTION, false);
				}
				else
				{
					ItemAvailable(E_ARTICLE.RESOLUTION, true);
				}
			}
		}

		#endregion Dynamic Sub-Menu Stuff

	}
}
