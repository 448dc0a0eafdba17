/*
 * Provides the shared base form for the instrument's screens, plus helpers that load settings
 * files and route live readings to whichever view is active. Language strings are read once into a
 * static table, and each view's Load handler then uses that table to fill in the text of its
 * tagged controls. Readings reach the views through SetMainReading, which picks a target from the
 * main view's parameter entry page, correction view or task view. The update methods are empty
 * virtual hooks that derived views override. The remaining helpers cover message posting, log
 * trimming, zero permission checks and message boxes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO.Ports;
using Microsoft.WindowsCE.Forms;
using System.Collections;
using System.IO;
using static DPI.Task.ParameterEntry;
using DPI.Classes;
using DPI.Controls;
using DPI.Controls.Buttons;
using Utils.MessageBoxExLib;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
using Message = Microsoft.WindowsCE.Forms.Message;

namespace DPI.View
{
	/// <summary>
	/// Base class for every view used in this application. The main view is of class DMainView
	/// and inherits from this, as does every other view displayed in the main view.
	/// </summary>
	public partial class DView : Form
	{
		#region TYPEDEFS

		/// <summary>
		/// Full-scale value paired with the unit it is expressed in.
		/// </summary>
		public struct range
		{
			public double FS;
			public string units;
		}

		/// <summary>
		/// One row of Ranges.csv. In RangesLoad, ID.FS is converted to mbar while ID.units keeps
		/// the unit from the file; the regional entries keep their values as read.
		/// </summary>
		public struct ranges
		{
			public range ID;
			public range Europe;
			public range Japan;
			public range USA;
		}
		public enum eLogStatus
		{
			RECEIVE,
			TRANSMIT
		}
		#endregion

		/// <summary>
		/// Static, so every view shares the table that LanguageLoad last built. It maps a tag alias
		/// to display text and is null until a language file has been loaded.
		/// </summary>
		public static Hashtable CurrentLanguageTable;
		/// <summary>
		/// Per instance and null until RangesLoad finds the file. Slots that no line of the file
		/// fills stay at default values: FS 0 and units null.
		/// </summary>
		public ranges[] RangesTable;

		private System.ComponentModel.IContainer components;

		public DView()
		{
			// SetTextStrings runs later from the Load event wired here, so CurrentLanguageTable
			// must already be loaded before the first view is shown.
			InitializeComponent();
			// Windows CE shows every form at the top left of the screen.
			StartPosition = FormStartPosition.Manual;
		}
		protected void AddChildDView(DView ChildView)
		{
			// A form must stop being top level before it can be added to another control's
			// Controls collection. WinForms rejects adding a top-level control.
			ChildView.TopLevel = false;
			this.Controls.Add(ChildView);
			// Brings the new child in front of any views already added, so it is the one
			// displayed.
			ChildView.BringToFront();
			ChildView.Show();
		}
		/// <summary>
		/// Function for posting a message to all other windows.
		/// </summary>
		public static void SendMessage(MyMessageWindow.eMessageID eMessageID, int iMessageData)
		{
			// The message ID travels in wParam and the data in lParam. Receivers must check for
			// MSG_DPI to tell these apart from other messages.
			Message MyMessage = Message.Create((IntPtr)0xFFFF, (int)MyMessageWindow.MSG_DPI, (IntPtr)eMessageID, (IntPtr)iMessageData);
			// PostMessage queues the message and returns without waiting for any receiver to
			// handle it.
			MessageWindow.PostMessage(ref MyMessage);
		}
		/// <summary>
		/// Empty hook for derived views that need to act on a message box reply.
		/// </summary>
		protected virtual void MessageBoxReply(string reply) { }

		protected void RangesLoad()
		{
			// This path is relative, unlike the rooted paths in LanguageLoad.
			string filename = Path.Combine(@"Intel\DPI\Settings", "Ranges.csv");

			// Open the ranges file reader, if it exists
			if (File.Exists(filename))
			{
				using (StreamReader file = new StreamReader(filename))
				{
					// Have to assume one hundred ranges maximum
					RangesTable = new ranges[100];
					int Count = 0;
					string strLine = String.Empty;
					while ((strLine = file.ReadLine()) != null)
					{
						double RangeConverted = 0;

						// Splits on both commas and spaces, so a space beside a comma adds an
						// empty column and shifts every later field. Each line needs at least
						// eight fields.
						string[] COL = strLine.Split(new char[] { ',', ' ' });

						// For a line such as "2,bar,...", the value 2 bar is converted to mbar for
						// ID.FS, while ID.units still records "bar".
						RangeConverted = Program.MyInstrument.ConvertUnits(Convert.ToDouble(COL[0]), COL[1], "mbar");
						RangesTable[Count].ID.FS = RangeConverted;
						RangesTable[Count].ID.units = COL[1];

						RangesTable[Count].Europe.FS = Convert.ToDouble(COL[2]);
						RangesTable[Count].Europe.units = COL[3];

						RangesTable[Count].Japan.FS = Convert.ToDouble(COL[4]);
						RangesTable[Count].Japan.units = COL[5];

						RangesTable[Count].USA.FS = Convert.ToDouble(COL[6]);
						RangesTable[Count].USA.units = COL[7];

						// Advance count
						Count++;
					} // while
				} // using
			} // if
		} // function
		protected void LanguageLoad()
		{
			string filename;
			// Any language without a case of its own, and any missing file, falls back to the
			// English file below.
			Instrument.E_LANGUAGE eLanguage = Program.MyInstrument.GetLanguage();
			switch (eLanguage)
			{
				case Instrument.E_LANGUAGE.LANGUAGE_ENGLISH:
					filename = @"\Intel\DPI\Languages\LanguageEnglish.lng";
					break;
				case Instrument.E_LANGUAGE.LANGUAGE_FRENCH:
					filename = @"\Intel\DPI\Languages\LanguageFrench.lng";
					break;
				case Instrument.E_LANGUAGE.LANGUAGE_GERMAN:
					filename = @"\Intel\DPI\Languages\LanguageGerman.lng";
					break;
				case Instrument.E_LANGUAGE.LANGUAGE_ITALIAN:
					filename = @"\Intel\DPI\Languages\LanguageItalian.lng";
					break;
				case Instrument.E_LANGUAGE.LANGUAGE_PORTUGUESE:
					filename = @"\Intel\DPI\Languages\LanguagePortuguese.lng";
					break;
				case Instrument.E_LANGUAGE.LANGUAGE_SPANISH:
					filename = @"\Intel\DPI\Languages\LanguageSpanish.lng";
					break;
				case Instrument.E_LANGUAGE.LANGUAGE_CHINESE:
					filename = @"\Intel\DPI\Languages\LanguageChinese.lng";
					break;
				case Instrument.E_LANGUAGE.LANGUAGE_JAPANESE:
					filename = @"\Intel\DPI\Languages\LanguageJapanese.lng";
					break;
				case Instrument.E_LANGUAGE.LANGUAGE_RUSSIAN:
					filename = @"\Intel\DPI\Languages\LanguageRussian.lng";
					break;
				case Instrument.E_LANGUAGE.LANGUAGE_USER_1:
					filename = @"\Intel\DPI\Languages\LanguageUser1.lng";
					break;
				case Instrument.E_LANGUAGE.LANGUAGE_USER_2:
					filename = @"\Intel\DPI\Languages\LanguageUser2.lng";
					break;
				case Instrument.E_LANGUAGE.LANGUAGE_USER_3:
					filename = @"\Intel\DPI\Languages\LanguageUser3.lng";
					break;
				case Instrument.E_LANGUAGE.LANGUAGE_USER_4:
					filename = @"\Intel\DPI\Languages\LanguageUser4.lng";
					break;
				case Instrument.E_LANGUAGE.LANGUAGE_USER_5:
					filename = @"\Intel\DPI\Languages\LanguageUser5.lng";
					break;
				case Instrument.E_LANGUAGE.LANGUAGE_USER_6:
					filename = @"\Intel\DPI\Languages\LanguageUser6.lng";
					break;
				case Instrument.E_LANGUAGE.LANGUAGE_USER_7:
					filename = @"\Intel\DPI\Languages\LanguageUser7.lng";
					break;
				default:
					filename = @"\Intel\DPI\Languages\LanguageEnglish.lng";
					break;
			}

			if (!File.Exists(filename))
			{
				filename = @"\Intel\DPI\Languages\LanguageEnglish.lng";
				// When the chosen file is missing but English exists, the instrument setting is
				// switched to English as well.
				if (File.Exists(filename))
				{
					Program.MyInstrument.SetLanguage(Instrument.E_LANGUAGE.LANGUAGE_ENGLISH);
				}
				else
				{
					// Shows a fixed English message and exits. The check below then fails, so no
					// table is built.
					AbortProgram();	
				}
			}

			if (File.Exists(filename))
			{
				// A fresh table replaces the old one, so switching language reloads every entry.
				CurrentLanguageTable = new Hashtable();
				using (StreamReader file = File.OpenText(filename))
				{
					string strLine = "";
					while ((strLine = file.ReadLine()) != null)
					{
						// Only the text between the first and second comma is used, so display
						// text cannot contain a comma. A line without a comma fails at Strings[1].
						string[] Strings = strLine.Split(new char[] { ',' });
						// Hashtable.Add throws on a key that already exists, so each alias may
						// appear only once in the file.
						CurrentLanguageTable.Add(Strings[0], Strings[1]);
					}
				}
			}

			
		}
		protected void AbortProgram()
		{
			// Uses literal text instead of language IDs, because this runs exactly when no
			// language file could be found.
			MessageBoxArgs Args = new MessageBoxArgs("Language Not Available", "Application Aborted", MessageBoxExButtons.OK, MessageBoxExIcon.Stop, 0, TimeoutResult.Timeout, null, true);
			Program.mMessageBoxControl.OnEventMessageBox(Args);

			Application.Exit();
		}
		/// <summary>
		/// Walks only the direct children of ctr. A child container is descended into only if its
		/// Tag is "ID_SUB_CONTROL".
		/// </summary>
		public void SetTextStrings(Control ctr)
		{
			foreach (Control c in ctr.Controls)
			{
				// Controls with no Tag or a non-string Tag keep their designer text.
				if (c.Tag != null && c.Tag.GetType() == typeof(string))
				{
					if (c.Tag.ToString() == "ID_SUB_CONTROL")
					{
						SetTextStrings(c);
					}
					else
					{
						string allias = c.Tag.ToString();
						try
						{
							// The Hashtable indexer returns null for an alias that is not in the
							// table, so the control's text is set to null rather than left
							// unchanged.
							c.Text = (string)CurrentLanguageTable[allias];
						} // try
						catch
						{
							throw;
						} // catch
					} // else
				} // if
			} // for
		} // function
		/// <summary>
		/// Only direct children are initialised; buttons nested inside panels are not reached.
		/// </summary>
		protected void ButtonsInitialise()
		{
			foreach (Control theControl in Controls)
			{
				if (theControl is ButtonControl)
				{
					((ButtonControl)theControl).Initialise();
				}
			}
		}
		/// <summary>
		/// Standard function for displaying the generic parameter entry page.
		/// </summary>
		public void ShowParametersPage(BaseParameters p)
		{
			// Wraps seven of the parameter object's handlers and hands them to the single
			// parameter entry page owned by the main view. The back handler is the only one taking
			// a string.
			Program.mMainView.mParameterEntry.Show(
					new DPI.Task.ParameterEntry.UH_Void(p.ModifyHandler),
					new DPI.Task.ParameterEntry.UH_Void(p.FormatLabelsHandler),
					new DPI.Task.ParameterEntry.UH_Void(p.UpdateHandler),
					new DPI.Task.ParameterEntry.UH_Void(p.FK1Handler),
					new DPI.Task.ParameterEntry.UH_Void(p.FK2Handler),
					new DPI.Task.ParameterEntry.UH_Void(p.FKVisibleHandler),
					new UH_String(p.BackHandler)
					);
		}

		private void DoFormLoad(object sender, EventArgs e)
		{
			SetTextStrings(this);
		}
		/// <summary>
		/// Entry point for a new reading in one display area. The static lock drops any call made
		/// while another is still running; such calls are not queued.
		/// </summary>
		public void SetMainReading(E_DISPLAY_AREA eArea, E_RANGE eType, double dReading, double dMax, double dMin)
		{
			if (DMainView.bLockUpdates == false)
			{
				DMainView.bLockUpdates = true;

				switch (eArea)
				{
					// Only one target receives the main reading, in this priority: the parameter
					// entry page when it allows updates, then the correction view, then the task
					// view.
					case E_DISPLAY_AREA.MAIN:
						// Correction, Sens Cal, Calibration and pressure adjust update use this
						if (Program.mMainView.mParameterEntry.DkAllowUpdate)
						{
							Program.MyInstrument.DkBasePressureReading = dReading;
							// At this point the processed reading is simply a copy of the base
							// reading.
							Program.MyInstrument.DkProcessedPressureReading = Program.MyInstrument.DkBasePressureReading;
							Program.mMainView.mParameterEntry.PressureReadingUpdate(eType, dReading);
						}
						else if (Program.mMainView.mCorrection != null)
						{
							Program.MyInstrument.DkBasePressureReading = dReading;
							Program.MyInstrument.DkProcessedPressureReading = Program.MyInstrument.DkBasePressureReading;
							Program.mMainView.mCorrection.DoPressureReadingUpdate(eType, dReading);
						}
						else if (Program.mMainView.mTaskView != null)
						{
							Program.MyInstrument.DkBasePressureReading = dReading;
							Program.MyInstrument.DkProcessedPressureReading = Program.MyInstrument.DkBasePressureReading;

							// Main View Task can be Leak Test or one of the PC tasks - not just Static as before
							Program.mMainView.mTaskView.DoPressureReadingUpdate(eArea, eType, dReading, dMax, dMin);

							// Process checks run only for the task view route, not for the
							// parameter entry or correction routes.
							Program.MyInstrument.mProcess.Checks(Program.MyInstrument.DkProcessedPressureReading);
						}
						break;
					case E_DISPLAY_AREA.STATUS:
						{
							// Pressure being measured by range selected. 
							Program.MyInstrument.DkBaseSecondaryPressureReading = dReading;
							// Update Status Area.
							if (Program.mMainView.mTaskView != null)
							{
								// The status area is redrawn for every task view, but the main
								// area is only redrawn for the aeronautical and airspeed task
								// views.
								Program.mMainView.mTaskView.StatusAreaUpdate();
							}
							// Update Main Area if in Aero or Airspeed modes
							if (Program.mMainView.mTaskView != null &&
								(Program.mMainView.mTaskView.GetType() == typeof(DPI.Task.Aeronautical.AeronauticalTaskView) ||
								Program.mMainView.mTaskView.GetType() == typeof(DPI.Task.LKT.AirspeedLKTTaskView)))
							{
								Program.mMainView.mTaskView.DoPressureReadingUpdate(eArea, eType, dReading, dMax, dMin);
							}
						}
						break;
					case E_DISPLAY_AREA.FUNCTION:
						{
							if (Program.mMainView.mTaskView != null)
							{
								// The tertiary reading is stored only when a task view exists to
								// show it.
								Program.MyInstrument.DkBaseTertiaryReading = dReading;
								Program.mMainView.mTaskView.DoPressureReadingUpdate(eArea, eType, dReading, dMax, dMin);
							}
						}
						break;
					case E_DISPLAY_AREA.BAROGRAPH:
						Program.MyInstrument.DkBarometerReading = dReading;

						// Update Status Area.
						if (Program.mMainView.mTaskView != null)
						{
							Program.mMainView.mTaskView.StatusAreaUpdate();
						}
						break;
				}
				DMainView.bLockUpdates = false;
			}
		}

		public delegate void PressureReadingUpdateHandler(E_RANGE Area, double d);
		/// <summary>
		/// mTaskView must be set, because its type is checked unconditionally.
		/// </summary>
		public void PressureReadingUpdate(E_RANGE eType, double d)
		{
			int Format = -1;

			// For altitude views, d is converted to an altitude with Format 0. Otherwise d is
			// ignored, the stored processed reading is used instead, and Format stays -1.
			if (Program.mMainView.mTaskView.GetType() == typeof(DPI.Task.Aeronautical.AeronauticalTaskView) ||
				Program.mMainView.mTaskView.GetType() == typeof(DPI.Task.LKT.AltitudeLKTTaskView))
			{
				d = GetAeronauticalReading(Instrument.E_AERONAUTICAL_MODE.ALT, ref Format, d);
			}
			else
			{
				d = Program.MyInstrument.DkProcessedPressureReading;
			}
			DoPressureReadingUpdate(eType, d, Format);
		}
		/// <summary>
		/// Empty hook called by PressureReadingUpdate. The five-argument overload below is the one
		/// SetMainReading calls on the task view.
		/// </summary>
		public virtual void DoPressureReadingUpdate(E_RANGE Type, double d, int Format)
		{
		}
		public virtual void DoPressureReadingUpdate(E_DISPLAY_AREA Area, E_RANGE Type, double d, double dMax, double dMin)
		{
		}
		public virtual void DoPressureReadingUpdate(E_RANGE Type, double d)
		{
		}
		/// <summary>
		/// In ALT mode the reading is converted to Ps and then to altitude, and the altitude is
		/// returned. In PS mode the argument is ignored and the stored Ps reading is returned. Any
		/// other mode returns 0 and leaves Format unchanged.
		/// </summary>
		private double GetAeronauticalReading(Instrument.E_AERONAUTICAL_MODE eMode, ref int Format, double dReading)
		{			
			double dReading2 = 0;

			switch (eMode)
			{
				case Instrument.E_AERONAUTICAL_MODE.ALT:
					dReading = Program.MyInstrument.mProcess.CalculatePs(dReading);
					dReading2 = Program.MyInstrument.mProcess.CalculateAltitude(dReading);
					Format = 0;
					break;
				case Instrument.E_AERONAUTICAL_MODE.PS:
					dReading2 = Program.MyInstrument.DkProcessedPsReading;
					// The resolution is computed from the range chosen by the instrument's
					// altitude range setting and its digit count.
					Format = Program.MyInstrument.CalcResolution(Program.mMainView.mRange[(int)(Program.MyInstrument.GetAltitudeRange())], Program.MyInstrument.GetNumberOfDigits(), eMode);
					break;
			}
			return dReading2;
		}
		/// <summary>
		/// Virtual, so a derived view can do its own work before closing.
		/// </summary>
		public virtual void DoClose()
		{
			Close();
		}
		/// <summary>
		/// This function will try and trim a given log file to a given number of lines.
		/// It will only do this if it detects that the file is bigger than the max size (measured in lines)
		/// </summary>
		protected void TrimLogFile(string filename, int max, int trimTo)
		{
			// A trim target at or above max would never shorten the file, so nothing is done.
			if (max <= trimTo)
				return;

			List<string> listBuffer = new List<string>(max);
			if (File.Exists(filename))
			{
				// Read in all lines from the log file
				string strLine;
				using (StreamReader file = File.OpenText(filename))
					while ((strLine = file.ReadLine()) != null)
						listBuffer.Add(strLine);

				// If the list of lines is longer than the max
				// Remove the appropriate number of lines from the head of file
				// Write all remaining lines out again to overwrite it
				if (listBuffer.Count > max)
				{
					// Example: with max 1000, trimTo 800 and 1001 lines, the oldest 201 lines are
					// removed and the newest 800 are kept. A file of 1000 lines or fewer is not
					// touched.
					listBuffer.RemoveRange(0, listBuffer.Count - trimTo);
					// CreateText truncates the file, so it is rewritten from the kept lines alone.
					using (StreamWriter file = File.CreateText(filename))
						for (int i = 0; i < listBuffer.Count; i++)
							file.WriteLine(listBuffer[i]);
				}
			}
		}
		/// <summary>
		/// Starts from true, and each check can only clear it. Sensor types not listed, such as
		/// gauge types, stay zeroable unless the display area check below refuses.
		/// </summary>
		public bool IsZeroAllowed(E_RANGE range, E_DISPLAY_AREA display_area)
		{
			bool zero = true;

			// Which sensor type
			switch (Program.mMainView.mRange[(int)range].GetSensorType())
			{
				case E_SENSOR_TYPE.NONE:
					zero = false;
					break;
				// Absolute can be zeroed
				case E_SENSOR_TYPE.ABSOLUTE:
				case E_SENSOR_TYPE.BAROMETER1300:
				case E_SENSOR_TYPE.BAROMETER2600:
					// Absolute and barometer-backed ranges can be zeroed only when the positive
					// full scale is at least 210000 and a barometer is present.
					if (Program.mMainView.mRange[(int)range].GetPosFS() < 210000)
						zero = false;
					if (Range.GetBarometerAvailability() == E_AVAILABILITY.NOT_PRESENT)
						zero = false;
					break;

				case E_SENSOR_TYPE.BAROMETER:
					zero = false;
					break;

			}

			// Which display area
			switch (display_area)
			{
				case E_DISPLAY_AREA.STATUS:
					// The task enums are compared through their names. In the calibrate task, the
					// status area can zero only while it shows the sensor type.
					if (Program.MyInstrument.GetTask().ToString() == Instrument.E_TASK.CALIBRATE.ToString()
						&& Program.MyInstrument.GetStatusAreaCondition() != (uint)Instrument.E_STATUS_AREA.SENSOR_TYPE)
						zero = false;
					break;
				case E_DISPLAY_AREA.FUNCTION:
					// In the calibrate task, the function area can zero only while it shows the
					// third range.
					if (Program.MyInstrument.GetTask().ToString() == Instrument.E_TASK.CALIBRATE.ToString()
						&& Program.MyInstrument.GetFunctionAreaCondition() != Instrument.E_FUNCTION_AREA.THIRD_RANGE)
						zero = false;
					break;
			}
			return zero;
		}
		/// <summary>
		/// Same display area rules as IsZeroAllowed. The sensor rules differ: absolute ranges have
		/// no full-scale or barometer check, and the listed pseudo and barometer types leave the
		/// result unchanged.
		/// </summary>
		public bool IsQCZeroAllowed(E_RANGE range, E_DISPLAY_AREA display_area)
		{
			bool zero = true;

			// Which sensor type
			switch (Program.mMainView.mRange[(int)range].GetSensorType())
			{
				case E_SENSOR_TYPE.NONE:
					zero = false;
					break;
				case E_SENSOR_TYPE.BAROMETER:
					zero = false;
					break;
				case E_SENSOR_TYPE.PSEUDO_ABSOLUTE:
				case E_SENSOR_TYPE.PSEUDO_GAUGE:
				case E_SENSOR_TYPE.BAROMETER1300:
				case E_SENSOR_TYPE.BAROMETER2600:
					break;
			}

			// Which display area
			switch (display_area)
			{
				case E_DISPLAY_AREA.STATUS:
					if (Program.MyInstrument.GetTask().ToString() == Instrument.E_TASK.CALIBRATE.ToString()
						&& Program.MyInstrument.GetStatusAreaCondition() != (uint)Instrument.E_STATUS_AREA.SENSOR_TYPE)
						zero = false;
					break;
				case E_DISPLAY_AREA.FUNCTION:
					if (Program.MyInstrument.GetTask().ToString() == Instrument.E_TASK.CALIBRATE.ToString()
						&& Program.MyInstrument.GetFunctionAreaCondition() != Instrument.E_FUNCTION_AREA.THIRD_RANGE)
						zero = false;
					break;
			}
			return zero;
		}
		public static void ShowMbFileCopyComplete()
		{
			// Passes language IDs rather than literal text, unlike AbortProgram.
			Utils.MessageBoxExLib.MessageBoxArgs Args = new MessageBoxArgs("ID_FILE_COPY_COMPLETE", "ID_FILE_COPIED_TO_USB", MessageBoxExButtons.OK, MessageBoxExIcon.Information, 0, TimeoutResult.Timeout, null, false);
			Program.mMessageBoxControl.OnEventMessageBox(Args);
		}
		/// <summary>
		/// Empty hook for views that show process status icons.
		/// </summary>
		public virtual void UpdateProcessIcons()
		{

		}

		/// <summary>
		/// Disposes the designer component container along with the form.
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
		/// Fixes every view at 480 by 272 with no border or control box, and wires the Load event
		/// that applies the language strings.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.ClientSize = new Size(480, 272);
			this.ControlBox = false;
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "DView";
			this.Text = "DView";
			this.Load += new EventHandler(this.DoFormLoad);
			this.ResumeLayout(false);
		}
	}
}
