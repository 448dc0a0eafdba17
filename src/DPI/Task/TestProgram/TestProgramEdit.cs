/*
 * Provides an on-screen editor for a test program file. The file holds one command per
 * CRLF-separated line, in the form ID, ID=value, ID=value,flag or ID=value=value. The constructor
 * opens the file and the Load handler reads it into a hidden list box that keeps the raw stored
 * lines. UpdateProgramListBox rebuilds the visible program list from that hidden list as numbered,
 * translated and indented text, one display line per stored line, so the two lists share indexes.
 * The Insert, Delete and Edit buttons change the hidden list at the selected index: each Prog*
 * helper prompts for a value and leaves it in the shared sValue field, and the list is then
 * reformatted. On exit the user can write the changes back to the file before the view returns to
 * the test program parameters.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using PACE6000.Images;

using Instrument;

using Utils.MessageBoxExLib;
using Maths.Units;

using DPI;
using DPI.MeasureSetup;
using DPI.GlobalSetup;
using DPI.Utilities;
using DPI.Controls;
using DPI.Controls.Buttons;

namespace DPI.Task.TestProgram
{
	// -------------------------------------------------------------------------
	// Class definition
	/// <summary>
	/// Editor view for a test program file.
	/// </summary>
	public class TestProgramEdit : DPI.View.DView
	{
		// ---------------------------------------------------------------------
		// Constants
		private const string CRLF = "\r\n";

		// ---------------------------------------------------------------------
		// File name data
		private string sFileName;
		/// <summary>
		/// Shared result slot. Each Prog* helper and ModifyHandler* writes the entered value here
		/// as text, and DoInsertCommand and DoEditCommand read it afterwards to build the stored
		/// line. An empty string means the command is stored without "=value".
		/// </summary>
		private string sValue;

		// Private flags
		private bool ProgramHasChanged = false;

		/// <summary>
		/// Set to FILE_EDIT in the constructor, which then opens the file for reading.
		/// </summary>
		private Instrument.E_FILE_MODE eFileMode;

		// ---------------------------------------------------------------------
		// File access
		private System.IO.FileStream programFile;
		/// <summary>
		/// Created in TestProgramEdit_Load over programFile and closed there once the whole file
		/// has been read.
		/// </summary>
		private System.IO.StreamReader sr;
		/// <summary>
		/// Created only when the user chooses to save in ReplySaveFile, over a stream reopened with
		/// FileMode.Create so the old contents are replaced.
		/// </summary>
		private System.IO.StreamWriter sw;

		// ---------------------------------------------------------------------
		// Images
		private static ImageTable riButtonImages;

		// ---------------------------------------------------------------------
		// UI Definition
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Holds the raw stored lines exactly as they are written back to disk. It is never shown,
		/// and each index matches the same line in ProgramListBox after every rebuild.
		/// </summary>
		private System.Windows.Forms.ListBox HiddenListBox;
		/// <summary>
		/// Shows the translated names of CommandArray in the same order, so its SelectedIndex
		/// indexes CommandArray directly.
		/// </summary>
		private System.Windows.Forms.ListBox CommandListBox;
		/// <summary>
		/// Display copy of the program, rebuilt by UpdateProgramListBox. Its selection decides
		/// where commands are inserted, deleted or edited.
		/// </summary>
		private System.Windows.Forms.ListBox ProgramListBox;
		private System.Windows.Forms.Label FileNameLabel;
		private System.Windows.Forms.Label CommandLabel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Button wiring: bcExit runs CancelButton_Click, bc1 and bc2 move the program selection up
		/// and down, and bc3 and bc4 move the command selection.
		/// </summary>
		private bcBase bcExit;
		private bcBase bc4;
		private bcBase bc3;
		private bcBase bc1;
		private bcBase bc2;
		private bcBase bcInsert;
		private bcBase bcDelete;
		private bcBase bcEdit;
		/// <summary>
		/// Each flag below is cleared by its Prog* helper before the parameter entry screen opens,
		/// and set by the matching ModifyHandler* when a value is picked. The helper returns the
		/// flag, which tells whether a selection was made. vfc_relays_modified serves both VFC
		/// relay steps.
		/// </summary>
		bool if_modified = false;
		bool iso_status_modified = false;
		bool resolution_modified = false;
		bool units_modified = false;
		bool range_modified = false;
		bool vfc_relays_modified = false;

		/// <summary>
		/// Raw command IDs as stored in the file. This order fixes the order of CommandListBox and
		/// is how DoInsertCommand maps a selected row to an ID. A command that takes a value is
		/// also handled by name in DoInsertCommand, DoEditCommand, UpdateProgramListBox and the
		/// switch in ProgramListBox_SelectedIndexChanged.
		/// </summary>
		private string[] CommandArray = new string[] { "ID_PROG_BEEP", "ID_PROG_BREAK",
			"ID_PROG_CONTROL", "ID_PROG_COUNT", "ID_PROG_COUNT_2", "ID_PROG_DWELL", "ID_PROG_GOTO",
            "ID_PROG_IF", "ID_PROG_IN_LIMITS", "ID_PROG_IN_LIMITS_TIMER", "ID_PROG_IP_LOGIC", "ID_PROG_ISO_VALVE", "ID_PROG_MEASURE",
			"ID_PROG_PAUSE", "ID_PROG_RANGE", "ID_PROG_RATE_MAX", "ID_PROG_RATE_VALUE", "ID_PROG_RESOLUTION",
			"ID_PROG_SET_COUNT_1", "ID_PROG_SET_COUNT_2", "ID_PROG_SETPOINT", "ID_PROG_SETTLING_FAST",
            "ID_PROG_SETTLING_NO_OVERSHOOT", "ID_PROG_STOP_COUNT", "ID_PROG_TEXT", "ID_PROG_UNITS", "ID_PROG_VENT", "ID_PROG_VENT_RATE",
			"ID_PROG_VFC_OFF", "ID_PROG_VFC_ON", "ID_PROG_VFC_RELAYS", "ID_PROG_WAIT_IN_LIMITS", "ID_PROG_ZERO" };

        // -----------------------------------------------------------------
        // Drawing tools
        private Pen PenBlack = new Pen(Color.Black, 2);

        
        // -------------------------------------------------------------------------
        // Properties

        // RiButtonImages
        /// <summary>
        /// Sets the value of the ipu(RiButtonImages).
        /// </summary>
        public static ImageTable RiButtonImages
        {
            // Write-only. It must be set before the first instance is constructed, because the
            // constructor fetches button images from this table.
            set { riButtonImages = value; }
        }

        // -------------------------------------------------------------------------
        // Constructor
        public TestProgramEdit(string fileName)
		{
			// Required for Designer support
			InitializeComponent();

            // Set the user button images
            this.bcExit.DkPB1Image     = riButtonImages.GetImage("Escape2");
            // bc1 and bc2 scroll the program list and bc3 and bc4 scroll the command list, so each
            // pair gets an up arrow and a down arrow.
            this.bc1.DkPB1Image        = riButtonImages.GetImage("UpArrow");
            this.bc2.DkPB1Image        = riButtonImages.GetImage("DownArrow");
            this.bc3.DkPB1Image        = riButtonImages.GetImage("UpArrow");
            this.bc4.DkPB1Image        = riButtonImages.GetImage("DownArrow");

            // The folder prefix has no drive or leading backslash, so the path resolves against
            // the working directory. fileName is the bare name: for example "abc" gives
            // "Intel\DPI\Test Programs\abc".
            sFileName = "Intel\\DPI\\Test Programs\\" + fileName;
			eFileMode = Instrument.E_FILE_MODE.FILE_EDIT;
			
			// Strips the folder part for the title. LastIndexOf finds the final backslash and
			// Remove drops everything up to and including it, which leaves just fileName.
			int nLastIndex = sFileName.LastIndexOf("\\");
			FileNameLabel.Text = sFileName.Remove(0, nLastIndex + 1);

            // Button captions come from the translation table at run time.
            bcInsert.DkL1Text = Program.mMainView.mGeneral.TEXT("ID_INSERT");
            bcDelete.DkL1Text = Program.mMainView.mGeneral.TEXT("ID_DELETE");
            bcEdit.DkL1Text   = Program.mMainView.mGeneral.TEXT("ID_EDIT");

			// eFileMode is set to FILE_EDIT just above, so the file is opened read-only here. The
			// stream stays open until TestProgramEdit_Load reads it, and DoClose closes
			// programFile later.
			if (eFileMode == Instrument.E_FILE_MODE.FILE_EDIT)
			{
				programFile = new System.IO.FileStream(sFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			}
		}

		// ---------------------------------------------------------------------
		// Routine Name: TestProgramEdit_Load
		//
		// Description:  load the list box with the program
		//
		private void TestProgramEdit_Load(object sender, System.EventArgs e)
		{
			// Load the ListBox
			sr = new System.IO.StreamReader(programFile);
			// The whole file is read as one string and split on CRLF, so each line becomes one
			// stored command. A trailing CRLF would produce an empty final entry.
			string ProgramList = sr.ReadToEnd();
			string[] Split = System.Text.RegularExpressions.Regex.Split(ProgramList, CRLF);

			// Put the contents of the file into a hidden ListBox
			int i = 0;
			foreach(string s in Split)
			{
				// A line with the short ID ID_PROG_SETTLING_N_O is stored under
				// ID_PROG_SETTLING_NO_OVERSHOOT, the form used in CommandArray, so a later save
				// writes the long form.
				if (s == "ID_PROG_SETTLING_N_O")
				{
					HiddenListBox.Items.Insert(i, "ID_PROG_SETTLING_NO_OVERSHOOT");
				}
				else
				{
					HiddenListBox.Items.Insert(i, s);
				}
				
				i++;
			}

			UpdateProgramListBox(1);
						
			// Fill the command list box
			for (int j = 0; j < this.CommandArray.Length; j++)
			{
				// Rows are added in CommandArray order, which keeps CommandListBox.SelectedIndex a
				// valid index into CommandArray.
				CommandListBox.Items.Insert(j, Program.mMainView.mGeneral.TEXT(this.CommandArray[j]));
			}
			
			// Select the first listbox item
			CommandListBox.SelectedIndex = 0;

			// Close the file
			sr.Close();
		}

		// -------------------------------------------------------------------------
		// Reply to the "save file" question
		private void ReplySaveFile(string reply)
		{
			// The reply arrives as translated button text, so it is compared with the translated
			// Yes and No labels. Any other reply, such as Cancel, matches neither branch and
			// leaves the editor open.
			if (reply == Program.mMainView.mGeneral.TEXT("ID_BUTTON_YES")) 
			{
				// Open the file for edit and write
				programFile = new System.IO.FileStream(sFileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);

				// FileMode.Create creates or truncates the file. The read stream held in
				// programFile is replaced by this write stream.
				sw = new System.IO.StreamWriter(programFile);

                // Copy out the contents of the HiddenListBox
                string strData = null;
				// Lines are joined with CRLF, the separator TestProgramEdit_Load splits on. The
				// last line is found through ProgramListBox's count, which equals HiddenListBox's
				// after each rebuild, so no CRLF follows the final line. For example, lines A, B
				// and C become "A\r\nB\r\nC".
				for (int i = 0; i < HiddenListBox.Items.Count; i++)
				{
					if (i == ProgramListBox.Items.Count - 1) 
					{
						strData = strData + HiddenListBox.Items[i];
					}
					else
					{
						strData = strData + HiddenListBox.Items[i] + CRLF;
					}
				}
				
				// Write the file out to disk
				sw.Write(strData);
				
				// Closing the writer flushes the text to disk before DoClose runs.
				sw.Close();
				
				// Go back to the main menu
				DoClose();
			}
			
			if (reply == Program.mMainView.mGeneral.TEXT("ID_BUTTON_NO"))
			{
				// Go back to the main menu without saving
				DoClose();
			}
		}
		
		// -------------------------------------------------------------------------
		// handler for the cancel button
		private void CancelButton_Click(object sender, System.EventArgs ev)
		{
			// ProgramHasChanged is set only by a completed insert, edit or delete. Without it the
			// editor closes at once with no prompt.
			if (ProgramHasChanged)
			{
				// The Yes/No/Cancel reply is delivered to ReplySaveFile through the response
				// delegate, not returned here.
				MessageBoxArgs mboxArgs = new MessageBoxArgs("ID_PROGRAM_HAS_CHANGED",
					                                         "ID_DO_YOU_WANT_TO_SAVE_THIS_FILE",
                                                              MessageBoxExButtons.YesNoCancel, MessageBoxExIcon.Question,
                                                              0, TimeoutResult.Timeout,
					                                         new ResponseDelegate(this.ReplySaveFile), false);

                Program.mMessageBoxControl.OnEventMessageBox(mboxArgs);
			}
			else
			{
				DoClose();
			}
		}
		
		// -------------------------------------------------------------------------
		// Close the editor and return to the test program parameters
		public override void DoClose()
		{			
			// Close the file
			programFile.Close();
			
			// The form is closed first and the main view is switched afterwards. The bare file
			// name is derived again from sFileName in the same way as in the constructor.
			Close();

			int nLastIndex = sFileName.LastIndexOf("\\");
			string fileName = sFileName.Remove(0, nLastIndex + 1);
						
			// Request switch to test program parameters
			Program.mMainView.mTP = new TestProgramParameters(fileName);
			// A new TestProgramParameters is built for the file, and its handlers are passed to
			// the shared parameter entry screen. The task view handles Back.
			Program.mMainView.mParameterEntry.Show(new ParameterEntry.UH_Void(Program.mMainView.mTP.ModifyHandler),
				new ParameterEntry.UH_Void(Program.mMainView.mTP.FormatLabelsHandler),
				new ParameterEntry.UH_Void(Program.mMainView.mTP.UpdateHandler),
				new ParameterEntry.UH_Void(Program.mMainView.mTP.FK1Handler),
				new ParameterEntry.UH_Void(Program.mMainView.mTP.FK2Handler),
				new ParameterEntry.UH_Void(Program.mMainView.mTP.FKVisibleHandler),
				new ParameterEntry.UH_String(Program.mMainView.mTaskView.BackHandler));
		}
		
		// -------------------------------------------------------------------------
		// Format the program list box from the hidden list box
		private void UpdateProgramListBox(int index)
		{
                       
			ushort iIndent         = 0;

			// Format the listbox
			ProgramListBox.Items.Clear();
			for (int i = 0; i < HiddenListBox.Items.Count; i++)
			{
				// Isolate the value
				string line = HiddenListBox.Items[i].ToString();
	            string line2 = line;
				// Splitting on both '=' and ',' turns "ID_PROG_IF=2=1.5" into three parts, and
				// "ID_PROG_RATE_VALUE=1.5,1" into ID, "1.5" and "1". The first part is the command
				// ID, which is translated for display.
				string[] parts = line2.Split('=', ',');
				
                // A line with no '=' or ',' yields a single part and is shown by its translated
                // name only.
                string sLine = Program.mMainView.mGeneral.TEXT(parts[0]);
                string ss;
				
				// If this is a command with a value
				if (parts.GetLength(0) >= 2)
				{
					// A stored range is a sensor index. The display shows that sensor's positive
					// full scale, formatted with FormatSpec(0), instead of the index.
					if (parts[0].Equals("ID_PROG_RANGE"))
					{
						int n = DInstrument.ToInt32(parts[1]);
						double val = Program.MyInstrument.mController.GetSensorBasePosFS((byte) n);
						parts[1] = val.ToString(Program.MyInstrument.FormatSpec(0));
                        sLine += " = " + parts[1];
					}
					else if (parts[0].Equals("ID_PROG_ISO_VALVE"))
					{
						int n = DInstrument.ToInt32(parts[1]);
						// Only 0 is shown as isolated; any other stored value is shown as
						// non-isolated.
						if (n == 0)
						{
							parts[1] = Program.mMainView.mGeneral.TEXT("ID_ISOLATED");
						}
						else
						{
							parts[1] = Program.mMainView.mGeneral.TEXT("ID_NON_ISO");
						}
                        sLine += " = " + parts[1];
					}
					else if (parts[0].Equals("ID_PROG_IF"))
					{
						// Stored as a condition index followed by a compare value. The index picks
						// a tag from IfStatementParameters.IfStatementTags and the value is
						// appended directly, so "ID_PROG_IF=1=2.5" shows as the IF text plus " ("
						// + condition text + "2.5)".
						int n = DInstrument.ToInt32(parts[1]);
						parts[1] = Program.mMainView.mGeneral.TEXT(IfStatementParameters.IfStatementTags[n]);
                        sLine += " (" + parts[1] + parts[2] + ")";
					}
					else if (parts[0].Equals("ID_PROG_RATE_VALUE"))
					{
                        int n = 0;
                        string pUnits = Program.mMainView.mGeneral.TEXT("ID_PER_SEC");
                        // The units flag is optional. Only a third part equal to 1 switches the
                        // suffix to per minute; a missing flag or any other value keeps per
                        // second. For example, "ID_PROG_RATE_VALUE=1.5,1" shows "= 1.5" followed
                        // by the per-minute text.
                        if (parts.GetLength(0) == 3)
                        {
                            n = DInstrument.ToInt32(parts[2]);
                            if (n == 1)
                            {
                                pUnits = Program.mMainView.mGeneral.TEXT("ID_PER_MIN");
                            }
                        }
                        sLine += " = " + parts[1] + pUnits;
                    }
					else if (parts[0].Equals("ID_PROG_VENT_RATE"))
					{
                        int n = 0;
                        string pUnits = Program.mMainView.mGeneral.TEXT("ID_PER_SEC");
                        // Same units-flag handling as the rate value: a third part of 1 gives per
                        // minute, otherwise per second.
                        if (parts.GetLength(0) == 3)
                        {
                            n = DInstrument.ToInt32(parts[2]);
                            if (n == 1)
                            {
                                pUnits = Program.mMainView.mGeneral.TEXT("ID_PER_MIN");
                            }
                        }
                        sLine += " = " + parts[1] + pUnits;
					}
					else if (parts[0].Equals("ID_PROG_UNITS"))
					{
						int n = DInstrument.ToInt32(parts[1]);
						// The stored unit is an index into DPressureUnits.PressureUnitsTags and is
						// shown as that tag's translated name.
						parts[1] = Program.mMainView.mGeneral.TEXT(Maths.Units.DPressureUnits.PressureUnitsTags[n]);
                        sLine += " = " + parts[1];
					}
					else if (parts[0].Equals("ID_PROG_DWELL") || parts[0].Equals("ID_PROG_IN_LIMITS_TIMER"))
					{
						// Both timed commands store their time as an unsigned integer. It is
						// turned back into a SYSTEMTIME and shown as hh:mm:ss with two digits per
						// field.
						ulong l = DInstrument.ToUInt64(parts[1]);
						SYSTEMTIME st = Program.MyInstrument.ConvertULToTime(l);
						parts[1] = String.Format("{0:d2}:{1:d2}:{2:d2}", st.wHour, st.wMinute, st.wSecond);
                        sLine += " = " + parts[1];
                    }
					else if (parts[0].Equals("ID_PROG_VFC_RELAYS"))
					{
						// The stored relay index picks a tag from
						// VfcRelaysParameters.VfcRelaysTags, and a state of "0" means off while
						// anything else means on. The line shows relay=state in place of the
						// command name.
						int n = DInstrument.ToInt32(parts[1]);
						parts[1] = Program.mMainView.mGeneral.TEXT(VfcRelaysParameters.VfcRelaysTags[n]);
						if (parts[2] == "0") 
						{
							parts[2] = Program.mMainView.mGeneral.TEXT("ID_OFF");
						}
						else
						{
							parts[2] = Program.mMainView.mGeneral.TEXT("ID_ON");
						}
                        sLine   = parts[1] + "=" + parts[2];
					}
                    else if (parts[1].Length > 8)
                    {
                        // Any other value longer than 8 characters is cut to its first 8 and
                        // marked with "...", so "Hello world" shows as "Hello wo...". parts[1]
                        // holds only the text before the next '=' or ','.
                        parts[1] = parts[1].Substring(0, 8);
                        parts[1] = parts[1] + "...";
                        sLine = sLine + " = " + parts[1];
                    }
					else
					{
                        sLine = sLine + " = " + parts[1];
                    }
                }

                // Insert the index
                string sLine2 = (i+1).ToString() + " " + sLine;
			
				// Apply indent
				for (ushort j = iIndent; j > 0; j--)
				{
					// One space is prefixed per indent level. This happens after the one-based
					// line number is added, so the number itself is indented.
					sLine2 = " " + sLine2;
				}

				// Increase indent after "IF", otherwise reset it
				if (sLine.StartsWith(Program.mMainView.mGeneral.TEXT("ID_PROG_IF")))
				{
					// The IF test is made on sLine, before the number and indent are added, so it
					// matches the translated IF text at the start of the line.
					iIndent++;
				} 
				else
				{
					iIndent = 0;
				}
			
                // insert into list box
				ProgramListBox.Items.Insert(i, sLine2);
			}
			
			// Point to the last updated line
			if (index < 1)
			{
				ProgramListBox.SelectedIndex = 1;
			}
			else if (index > ProgramListBox.Items.Count - 1)
			{
				ProgramListBox.SelectedIndex = ProgramListBox.Items.Count - 1;
			}
			else
			{
				ProgramListBox.SelectedIndex = index;
			}
		}
		
		// -------------------------------------------------------------------------
		// Insert the selected command into the program
		private void DoInsertCommand(object sender, System.EventArgs e)
		{
			// Can only insert between element #0 (HOLD) and the last element
			if (ProgramListBox.SelectedIndex < 1 || ProgramListBox.SelectedIndex > ProgramListBox.Items.Count - 1)
			{
				DisplayErrorMessage("ID_CANNOT_INSERT_COMMAND_HERE");
				return;
			}

			// sValue is cleared so that a command without a value, or a cancelled entry, leaves it
			// empty. The insert below then stores the bare ID.
			sValue = string.Empty;
			
			bool entryDone;
			
			if (CommandArray[CommandListBox.SelectedIndex] == "ID_PROG_BREAK")
			{
				// ProgBreak only checks for an existing break and opens no entry screen, so sValue
				// stays empty and the new break line is stored bare.
				entryDone = ProgBreak();
				if (entryDone == false)
				{
					// Only one "break" command allowed in the program
					DisplayErrorMessage("ID_CANNOT_HAVE_MORE_THAN_ONE_BREAK_COMMAND");
				}
			}
			else if (CommandArray[CommandListBox.SelectedIndex] == "ID_PROG_DWELL")
			{
                // Each branch opens its entry screen at a default value. The helper returns true
                // only when the user confirms, and leaves the chosen value in sValue.
                entryDone = ProgDwell("00:00:00");
			}
			else if (CommandArray[CommandListBox.SelectedIndex] == "ID_PROG_GOTO")
			{
				entryDone = ProgGoTo("1");
			}
			else if (CommandArray[CommandListBox.SelectedIndex] == "ID_PROG_IF")
			{
				// Do Parameters.
				int i = 0;
				// IF takes two entry steps. The condition index is captured before ProgSetIf
				// overwrites sValue. Both steps must be accepted for entryDone, and a
				// cancelled condition skips the value step.
				entryDone = ProgIf(i);
				string strReturnedValue = sValue;

				// Do Value
				entryDone = entryDone && ProgSetIf("0");
				sValue = strReturnedValue + "=" + sValue;
			}
			else if (CommandArray[CommandListBox.SelectedIndex] == "ID_PROG_IN_LIMITS")
			{
				entryDone = ProgInLimits("1.0");
			}
			else if (CommandArray[CommandListBox.SelectedIndex] == "ID_PROG_IN_LIMITS_TIMER")
			{
				entryDone = ProgInLimitsTimer("00:00:00");
			}
			else if (CommandArray[CommandListBox.SelectedIndex] == "ID_PROG_ISO_VALVE")
			{
				// The isolation, units, range and resolution screens open at the instrument's
				// current setting, using the current range where one is needed.
				int i = Program.MyInstrument.GetZeroIsolationStatus(Program.MyInstrument.GetRange());
				entryDone = ProgIsoStatus(i);
			}
			else if (CommandArray[CommandListBox.SelectedIndex] == "ID_PROG_RATE_VALUE")
			{
                int n = Program.MyInstrument.GetSlewRateUnits(Program.MyInstrument.GetRange());
                // The starting field carries the units flag for the current range: slew rate units
                // of 0 give "0.0,0" and any other value gives "0.0,1". ProgRateValue splits the
                // flag back off.
                string pUnits = (n == 0) ? ",0" : ",1";
                string sField = "0.0" + pUnits;
				

				entryDone = ProgRateValue(sField);
			}
            else if (CommandArray[CommandListBox.SelectedIndex] == "ID_PROG_VENT_RATE")
            {
                int n = Program.MyInstrument.GetVentRateUnits(Program.MyInstrument.GetRange());
                string pUnits = (n == 0) ? ",0" : ",1";
                string sField = "0.0" + pUnits;
                

				entryDone = ProgVentRate(sField);
			}
			else if (CommandArray[CommandListBox.SelectedIndex] == "ID_PROG_RESOLUTION")
			{
				// The resolution screen uses a zero-based row while stored values are digit
				// counts, so 4 is subtracted here and added back in ModifyHandlerResolution. For
				// example, 6 digits opens at row 2.
				int i = Program.MyInstrument.GetNumberOfDigits() - 4;
				entryDone = ProgResolution(i);
			}
			else if (CommandArray[CommandListBox.SelectedIndex] == "ID_PROG_SET_COUNT_1")
			{
				entryDone = ProgSetCount1("0");
			}
			else if (CommandArray[CommandListBox.SelectedIndex] == "ID_PROG_SET_COUNT_2")
			{
				entryDone = ProgSetCount2("0");
			}
			else if (CommandArray[CommandListBox.SelectedIndex] == "ID_PROG_SETPOINT")
			{
				entryDone = ProgSetpoint("0.0");
			}
			else if (CommandArray[CommandListBox.SelectedIndex] == "ID_PROG_STOP_COUNT")
			{
				entryDone = ProgStopCount("1");
			}
			else if (CommandArray[CommandListBox.SelectedIndex] == "ID_PROG_TEXT")
			{
				entryDone = ProgText();
			}
			else if (CommandArray[CommandListBox.SelectedIndex] == "ID_PROG_UNITS")
			{
				int i = Program.MyInstrument.GetPressureUnit();
				entryDone = ProgUnits(i);
			}
			else if (CommandArray[CommandListBox.SelectedIndex] == "ID_PROG_RANGE")
			{
				int newSelectedRange = (int)Program.MyInstrument.GetRange();
				entryDone = ProgRange(newSelectedRange);
			}
			else if (CommandArray[CommandListBox.SelectedIndex] == "ID_PROG_VFC_RELAYS")
			{
				// Do Parameters.
				int i = 0;
				// Same two-step pattern as IF: the relay is chosen first, then its state through
				// ProgSetVfcRelays, and the line is stored as "relay=state".
				entryDone = ProgVfcRelays(i);
				string strReturnedValue = sValue;

				// Do Value
				entryDone = entryDone && ProgSetVfcRelays(0);
				sValue = strReturnedValue + "=" + sValue;
			}
			else
			{
				// Commands without a value are accepted at once with no prompt.
				entryDone = true;
			}

			// Range and units need a value
			if (sValue == "" && (CommandArray[CommandListBox.SelectedIndex] == "ID_PROG_RANGE" || CommandArray[CommandListBox.SelectedIndex] == "ID_PROG_UNITS"))
			{
				// A range or units screen left without a choice leaves sValue empty, and the
				// method returns before anything changes.
				return;
			}

			if (entryDone == true)
			{				
				// Program has changed
				ProgramHasChanged = true;
				
				// Insert a command without a value or with a value
				if (sValue == string.Empty)
				{
					// The new line takes the selected index and pushes the selected line down.
					// Passing SelectedIndex+1 to UpdateProgramListBox keeps that same line
					// selected after the rebuild.
					HiddenListBox.Items.Insert(ProgramListBox.SelectedIndex, CommandArray[CommandListBox.SelectedIndex]);
				}
				else
				{
					HiddenListBox.Items.Insert(ProgramListBox.SelectedIndex, CommandArray[CommandListBox.SelectedIndex] + "=" + sValue);
				}

				// Format the listbox
				UpdateProgramListBox(ProgramListBox.SelectedIndex+1);
			}
		}
		
		// -------------------------------------------------------------------------
		// Isolation status selected
		private void ModifyHandlerIsoStatus()
		{
			// Called by the parameter entry screen when a value is chosen. It stores the chosen
			// row as sValue, sets the flag that ProgIsoStatus returns, and hides the screen.
			iso_status_modified = true;
			int selection = Program.mMainView.mParameterEntry.iSelectedParameter;
			sValue = selection.ToString();  
			Program.mMainView.mParameterEntry.Hide();
		}

		// -------------------------------------------------------------------------
		// Units selected
		public void ModifyHandlerUnits()
		{
			// The chosen row is stored as the units index, which UpdateProgramListBox reads back
			// through PressureUnitsTags.
			units_modified = true;
			int selection = Program.mMainView.mParameterEntry.iSelectedParameter;
			sValue = selection.ToString();  
			Program.mMainView.mParameterEntry.Hide();
		}

		// -------------------------------------------------------------------------
		// "If" condition selected
		private void ModifyHandlerIf()
		{
			// The chosen row is the condition index, which DoInsertCommand and DoEditCommand place
			// before the compare value.
			if_modified = true;
			int selection = Program.mMainView.mParameterEntry.iSelectedParameter;
			sValue = selection.ToString();  
			Program.mMainView.mParameterEntry.Hide();
		}

		// -------------------------------------------------------------------------
		// Range selected
		public void ModifyHandlerRange()
		{
			range_modified = true;
			int selection = Program.mMainView.mParameterEntry.iSelectedParameter;
			// When the controller reports absolute available, row 1 is stored as range 6. Every
			// other row is stored as its own index.
			if (Program.MyInstrument.mController.DkAbsoluteAvailable && selection == 1)
			{
				selection = 6;
			}
			sValue = selection.ToString();  
			Program.mMainView.mParameterEntry.Hide();
		}

		// -------------------------------------------------------------------------
		// Resolution selected
		public void ModifyHandlerResolution()
		{
			resolution_modified = true;
			// Rows are zero-based but stored values are digit counts, so row 0 stores 4 and row 2
			// stores 6.
			int selection = Program.mMainView.mParameterEntry.iSelectedParameter + 4;
			sValue = selection.ToString();  
			Program.mMainView.mParameterEntry.Hide();
		}

		// -------------------------------------------------------------------------
		// VFC relays selected
		public void ModifyHandlerVfcRelays()
		{
			// This handler is used for both the relay step and the state step, so sValue holds
			// whichever value was chosen last.
			vfc_relays_modified = true;
			int selection = Program.mMainView.mParameterEntry.iSelectedParameter;
			sValue = selection.ToString();  
			Program.mMainView.mParameterEntry.Hide();
		}

		// -------------------------------------------------------------------------
		// Delete the selected command from the program
		private void DoDeleteCommand(object sender, System.EventArgs e)
		{
			// Can not delete element #0 (HOLD)
			// Can not delete last element #n
			if (ProgramListBox.SelectedIndex < 1 || ProgramListBox.SelectedIndex >= ProgramListBox.Items.Count - 1)
			{
				DisplayErrorMessage("ID_CANNOT_DELETE_THIS_COMMAND");
				return;
			}

			// Program has changed
			ProgramHasChanged = true;
			
			// Remove the command from the hidden list box
			HiddenListBox.Items.RemoveAt(ProgramListBox.SelectedIndex);
			
			// Format the listbox
			UpdateProgramListBox(ProgramListBox.SelectedIndex);
		}
		
		// -------------------------------------------------------------------------
		// Edit the value of the selected command
		private void DoEditCommand(object sender, System.EventArgs e)
		{
			// Point at the hidden list box for editing
			HiddenListBox.SelectedIndex = ProgramListBox.SelectedIndex;

			// Only '=' is used to split here, so a rate value keeps "1.5,1" together in parts[1]
			// and ProgRateValue splits off the units flag itself.
			string line = HiddenListBox.SelectedItem.ToString();
			string[] parts = line.Split('=');

			bool entryDone;
			
			if (parts[0].Equals("ID_PROG_DWELL"))
			{
				// The stored integer is turned back into hh:mm:ss so the time entry opens at the
				// current value.
				ulong l = DInstrument.ToUInt64(parts[1]);

				SYSTEMTIME st = Program.MyInstrument.ConvertULToTime((uint) l);
				string s     = String.Format("{0:d2}:{1:d2}:{2:d2}", st.wHour, st.wMinute, st.wSecond);

                entryDone = ProgDwell(s);
			}
			else if (parts[0].Equals("ID_PROG_GOTO"))
			{
				entryDone = ProgGoTo(parts[1]);
			}
			else if (parts[0].Equals("ID_PROG_IF"))
			{
				//Do Parameters.
				int i = 0;
				// IF and VFC relay edits don't reuse the stored values. Both steps start again
				// from row 0 and a value of "0" (or relay state 0).
				entryDone = ProgIf(i);
				string strReturnedValue = sValue;

				// Do Value
				entryDone = entryDone && ProgSetIf("0");
				sValue = strReturnedValue + "=" + sValue;
			}
			else if (parts[0].Equals("ID_PROG_IN_LIMITS"))
			{
				entryDone = ProgInLimits(parts[1]);
			}
			else if (parts[0].Equals("ID_PROG_IN_LIMITS_TIMER"))
			{
				ulong l = DInstrument.ToUInt64(parts[1]);
				SYSTEMTIME st = Program.MyInstrument.ConvertULToTime((uint) l);
                String s = String.Format("{0:d2}:{1:d2}:{2:d2}", st.wHour, st.wMinute, st.wSecond);

                entryDone = ProgInLimitsTimer(s);
			}
			else if (parts[0].Equals("ID_PROG_ISO_VALVE"))
			{
				int i = DInstrument.ToInt32(parts[1]);
				entryDone = ProgIsoStatus(i);
			}
			else if (parts[0].Equals("ID_PROG_RATE_VALUE"))
			{
				entryDone = ProgRateValue(parts[1]);
			}
            else if (parts[0].Equals("ID_PROG_VENT_RATE"))
            {
                entryDone = ProgVentRate(parts[1]);
            }
			else if (parts[0].Equals("ID_PROG_RESOLUTION"))
			{
				// The stored digit count minus 4 gives the screen row; ModifyHandlerResolution
				// reverses this.
				int i = DInstrument.ToInt32(parts[1]) - 4;
				entryDone = ProgResolution(i);
			}
			else if (parts[0].Equals("ID_PROG_SET_COUNT_1"))
			{
				entryDone = ProgSetCount1(parts[1]);
			}
			else if (parts[0].Equals("ID_PROG_SET_COUNT_2"))
			{
				entryDone = ProgSetCount2(parts[1]);
			}
			else if (parts[0].Equals("ID_PROG_SETPOINT"))
			{
				entryDone = ProgSetpoint(parts[1]);
			}
			else if (parts[0].Equals("ID_PROG_STOP_COUNT"))
			{
				entryDone = ProgStopCount(parts[1]);
			}
			else if (parts[0].Equals("ID_PROG_TEXT"))
			{
				// The text entry opens empty rather than at the current text.
				entryDone = ProgText();
			}
			else if (parts[0].Equals("ID_PROG_UNITS"))
			{
				int i = DInstrument.ToInt32(parts[1]);
				entryDone = ProgUnits(i);
			}
			else if (parts[0].Equals("ID_PROG_RANGE"))
			{
				int n = DInstrument.ToInt32(parts[1]);
				entryDone = ProgRange(n);
			}
			else if (parts[0].Equals("ID_PROG_VFC_RELAYS"))
			{
				//Do Parameters.
				int i = 0;
				entryDone = ProgVfcRelays(i);
				string strReturnedValue = sValue;

				// Do Value
				entryDone = entryDone && ProgSetVfcRelays(0);
				sValue = strReturnedValue + "=" + sValue;
			}
			else
			{
				entryDone = true;
			}

			// The old line is removed and a new one with the same ID is inserted at the same
			// index, so its position doesn't change. The rebuild keeps that index selected.
			if (entryDone == true)
			{				
				// Program has changed
				ProgramHasChanged = true;
				
				// Remove the command from the hidden list box
				HiddenListBox.Items.RemoveAt(ProgramListBox.SelectedIndex);
				
				// Insert the new command
				if (sValue == "")
				{
					HiddenListBox.Items.Insert(ProgramListBox.SelectedIndex, parts[0]);
				}
				else
				{
					HiddenListBox.Items.Insert(ProgramListBox.SelectedIndex, parts[0] + "=" + sValue);
				}
				
				// Format the listbox
				UpdateProgramListBox(ProgramListBox.SelectedIndex);
			}
		}
		
		// -------------------------------------------------------------------------
		// Show a programming error message
		private void DisplayErrorMessage(string errorMessage)
		{
			// Shows an OK-only warning under the ID_PROGRAMMING_ERROR title with 5000 as its
			// timeout argument. errorMessage is a text ID, and no reply handler is given.
			MessageBoxArgs mboxArgs = new MessageBoxArgs("ID_PROGRAMMING_ERROR",
                                                          errorMessage,
                                                          MessageBoxExButtons.OK,
                                                          MessageBoxExIcon.Exclamation,
                                                          5000, TimeoutResult.Timeout,
                                                          null, false);

            Program.mMessageBoxControl.OnEventMessageBox(mboxArgs);
        }

        				
        // -------------------------------------------------------------------------
        // Fixed lines on the display
        // -------------------------------------------------------------------------
        public void TestProgramEdit_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Paint memory allocation
            Graphics g = this.CreateGraphics();

            // Draw a line between list boxes
            g.DrawLine(this.PenBlack, 240, 0, 240, 272);

            // Free the memory allocation
            g.Dispose();
        }

        // -------------------------------------------------------------------------
        // Move the program selection up
		private void DoProgramUp(object sender, System.EventArgs e)
		{
			// Moving the selection stops at the ends of the list and doesn't wrap around; the
			// command list buttons below work the same way.
			if (ProgramListBox.SelectedIndex > 0)
			{
				ProgramListBox.SelectedIndex = ProgramListBox.SelectedIndex - 1;
			}
		}

        // -------------------------------------------------------------------------
        // Move the program selection down
		private void DoProgramDown(object sender, System.EventArgs e)
		{
			if (ProgramListBox.SelectedIndex < ProgramListBox.Items.Count - 1)
			{
				ProgramListBox.SelectedIndex = ProgramListBox.SelectedIndex + 1;
			}
		}

        // -------------------------------------------------------------------------
        // Move the command selection up
		private void DoCommandUp(object sender, System.EventArgs e)
		{
			if (CommandListBox.SelectedIndex > 0)
			{
				CommandListBox.SelectedIndex = CommandListBox.SelectedIndex - 1;
			}
		}

        // -------------------------------------------------------------------------
        // Move the command selection down
		private void DoCommandDown(object sender, System.EventArgs e)
		{
			if (CommandListBox.SelectedIndex < CommandListBox.Items.Count - 1)
			{
				CommandListBox.SelectedIndex = CommandListBox.SelectedIndex + 1;
			}
		}
		/// <summary>
		/// No action is needed when the command selection changes; the chosen command is read when
		/// Insert is pressed.
		/// </summary>
		private void CommandListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Keeps HiddenListBox's selection on the same index as the display list, and shows the
		/// Edit button only for commands that have an entry screen. Commands without a value, such
		/// as BEEP or ZERO, hide it.
		/// </summary>
		private void ProgramListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Point at the hidden list box for editing
			HiddenListBox.SelectedIndex = ProgramListBox.SelectedIndex;

			string line = HiddenListBox.SelectedItem.ToString();
			string[] parts = line.Split('=');
			string cmd = parts[0];

            // To edit/view command values
            switch (cmd)
            {
                // Each ID listed here has its own branch in DoEditCommand.
                case "ID_PROG_DWELL":
                case "ID_PROG_GOTO":
                case "ID_PROG_IF":
                case "ID_PROG_IN_LIMITS":
                case "ID_PROG_IN_LIMITS_TIMER":
                case "ID_PROG_ISO_VALVE":
                case "ID_PROG_RATE_VALUE":
                case "ID_PROG_VENT_RATE":
                case "ID_PROG_RESOLUTION":
                case "ID_PROG_SET_COUNT_1":
                case "ID_PROG_SET_COUNT_2":
                case "ID_PROG_SETPOINT":
                case "ID_PROG_STOP_COUNT":
                case "ID_PROG_TEXT":
                case "ID_PROG_UNITS":
                case "ID_PROG_VFC_RELAYS":
                case "ID_PROG_RANGE":
                    bcEdit.Visible = true;
                    break;

                default:
                    bcEdit.Visible = false;
                    break;
            }
		}

		// -------------------------------------------------------------------------
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed components are disposed only when disposing is true; the base class is
			// called in both cases.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		// -------------------------------------------------------------------------
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestProgramEdit));
            this.HiddenListBox = new System.Windows.Forms.ListBox();
            this.CommandListBox = new System.Windows.Forms.ListBox();
            this.ProgramListBox = new System.Windows.Forms.ListBox();
            this.FileNameLabel = new System.Windows.Forms.Label();
            this.CommandLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.bcExit = new bcBase();
            this.bc4 = new bcBase();
            this.bc3 = new bcBase();
            this.bc1 = new bcBase();
            this.bc2 = new bcBase();
            this.bcInsert = new bcBase();
            this.bcDelete = new bcBase();
            this.bcEdit = new bcBase();
            this.SuspendLayout();
            // 
            // HiddenListBox
            // 
            this.HiddenListBox.Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 11F, System.Drawing.FontStyle.Regular);
            this.HiddenListBox.Location = new System.Drawing.Point(61, 72);
            this.HiddenListBox.Name = "HiddenListBox";
            this.HiddenListBox.Size = new System.Drawing.Size(80, 62);
            this.HiddenListBox.TabIndex = 9;
            this.HiddenListBox.Visible = false;
            // 
            // CommandListBox
            // 
            this.CommandListBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.CommandListBox.Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Regular);
            this.CommandListBox.Location = new System.Drawing.Point(241, 20);
            this.CommandListBox.Name = "CommandListBox";
            this.CommandListBox.Size = new System.Drawing.Size(165, 176);
            this.CommandListBox.TabIndex = 8;
            this.CommandListBox.SelectedIndexChanged += new System.EventHandler(this.CommandListBox_SelectedIndexChanged);
            // 
            // ProgramListBox
            // 
            this.ProgramListBox.BackColor = System.Drawing.Color.Yellow;
            this.ProgramListBox.Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Regular);
            this.ProgramListBox.Location = new System.Drawing.Point(0, 20);
            this.ProgramListBox.Name = "ProgramListBox";
            this.ProgramListBox.Size = new System.Drawing.Size(239, 176);
            this.ProgramListBox.TabIndex = 7;
            this.ProgramListBox.SelectedIndexChanged += new System.EventHandler(this.ProgramListBox_SelectedIndexChanged);
            // 
            // FileNameLabel
            // 
            this.FileNameLabel.BackColor = System.Drawing.Color.Yellow;
            this.FileNameLabel.Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.FileNameLabel.Location = new System.Drawing.Point(0, 0);
            this.FileNameLabel.Name = "FileNameLabel";
            this.FileNameLabel.Size = new System.Drawing.Size(239, 20);
            // 
            // CommandLabel
            // 
            this.CommandLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.CommandLabel.Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.CommandLabel.Location = new System.Drawing.Point(241, 0);
            this.CommandLabel.Name = "CommandLabel";
            this.CommandLabel.Size = new System.Drawing.Size(165, 20);
            this.CommandLabel.Tag = "ID_COMMANDS";
            this.CommandLabel.Text = "Commands";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Yellow;
            this.label1.Location = new System.Drawing.Point(0, 180);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(239, 92);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.label2.Location = new System.Drawing.Point(241, 180);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(165, 92);
            // 
            // bcExit
            // 
            this.bcExit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.bcExit.DkButtonSize = bcBase.E_BUTTON_SIZE.NUMERAL_WITH_ICON;
            this.bcExit.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcExit.DkL1Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bcExit.DkL1Location = new System.Drawing.Point(6, 26);
            this.bcExit.DkL1Size = new System.Drawing.Size(62, 26);
            this.bcExit.DkL1Text = "More...";
            this.bcExit.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcExit.DkL1Visible = false;
            this.bcExit.DkL2Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.bcExit.DkL2Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bcExit.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcExit.DkL2Size = new System.Drawing.Size(114, 39);
            this.bcExit.DkL2Text = "";
            this.bcExit.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcExit.DkL2Visible = false;
            this.bcExit.DkPB1Image = null;
            this.bcExit.DkPB1Location = new System.Drawing.Point(6, 6);
            this.bcExit.DkPB1Size = new System.Drawing.Size(62, 62);
            this.bcExit.DkPB1Visible = true;
            this.bcExit.DkPBGreyImage = null;
            this.bcExit.DkPBGreyLocation = new System.Drawing.Point(6, 6);
            this.bcExit.DkPBGreySize = new System.Drawing.Size(62, 62);
            this.bcExit.DkPBGreyVisible = false;
            this.bcExit.Location = new System.Drawing.Point(403, 198);
            this.bcExit.Name = "bcExit";
            this.bcExit.Size = new System.Drawing.Size(74, 74);
            this.bcExit.TabIndex = 104;
            this.bcExit.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.CancelButton_Click);
            // 
            // bc4
            // 
            this.bc4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.bc4.DkButtonSize = bcBase.E_BUTTON_SIZE.NUMERAL_WITH_ICON;
            this.bc4.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bc4.DkL1Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bc4.DkL1Location = new System.Drawing.Point(6, 26);
            this.bc4.DkL1Size = new System.Drawing.Size(62, 26);
            this.bc4.DkL1Text = "More...";
            this.bc4.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bc4.DkL1Visible = false;
            this.bc4.DkL2Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.bc4.DkL2Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bc4.DkL2Location = new System.Drawing.Point(7, 76);
            this.bc4.DkL2Size = new System.Drawing.Size(114, 39);
            this.bc4.DkL2Text = "";
            this.bc4.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bc4.DkL2Visible = false;
            this.bc4.DkPB1Image = null;
            this.bc4.DkPB1Location = new System.Drawing.Point(6, 6);
            this.bc4.DkPB1Size = new System.Drawing.Size(62, 62);
            this.bc4.DkPB1Visible = true;
            this.bc4.DkPBGreyImage = null;
            this.bc4.DkPBGreyLocation = new System.Drawing.Point(6, 6);
            this.bc4.DkPBGreySize = new System.Drawing.Size(62, 62);
            this.bc4.DkPBGreyVisible = false;
            this.bc4.Location = new System.Drawing.Point(326, 198);
            this.bc4.Name = "bc4";
            this.bc4.Size = new System.Drawing.Size(74, 74);
            this.bc4.TabIndex = 109;
            this.bc4.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.DoCommandDown);
            // 
            // bc3
            // 
            this.bc3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.bc3.DkButtonSize = bcBase.E_BUTTON_SIZE.NUMERAL_WITH_ICON;
            this.bc3.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bc3.DkL1Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bc3.DkL1Location = new System.Drawing.Point(6, 26);
            this.bc3.DkL1Size = new System.Drawing.Size(62, 26);
            this.bc3.DkL1Text = "More...";
            this.bc3.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bc3.DkL1Visible = false;
            this.bc3.DkL2Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.bc3.DkL2Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bc3.DkL2Location = new System.Drawing.Point(7, 76);
            this.bc3.DkL2Size = new System.Drawing.Size(114, 39);
            this.bc3.DkL2Text = "";
            this.bc3.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bc3.DkL2Visible = false;
            this.bc3.DkPB1Image = null;
            this.bc3.DkPB1Location = new System.Drawing.Point(6, 6);
            this.bc3.DkPB1Size = new System.Drawing.Size(62, 62);
            this.bc3.DkPB1Visible = true;
            this.bc3.DkPBGreyImage = null;
            this.bc3.DkPBGreyLocation = new System.Drawing.Point(6, 6);
            this.bc3.DkPBGreySize = new System.Drawing.Size(62, 62);
            this.bc3.DkPBGreyVisible = false;
            this.bc3.Location = new System.Drawing.Point(246, 198);
            this.bc3.Name = "bc3";
            this.bc3.Size = new System.Drawing.Size(74, 74);
            this.bc3.TabIndex = 114;
            this.bc3.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.DoCommandUp);
            // 
            // bc1
            // 
            this.bc1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.bc1.DkButtonSize = bcBase.E_BUTTON_SIZE.NUMERAL_WITH_ICON;
            this.bc1.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bc1.DkL1Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bc1.DkL1Location = new System.Drawing.Point(6, 26);
            this.bc1.DkL1Size = new System.Drawing.Size(62, 26);
            this.bc1.DkL1Text = "More...";
            this.bc1.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bc1.DkL1Visible = false;
            this.bc1.DkL2Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.bc1.DkL2Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bc1.DkL2Location = new System.Drawing.Point(7, 76);
            this.bc1.DkL2Size = new System.Drawing.Size(114, 39);
            this.bc1.DkL2Text = "";
            this.bc1.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bc1.DkL2Visible = false;
            this.bc1.DkPB1Image = null;
            this.bc1.DkPB1Location = new System.Drawing.Point(6, 6);
            this.bc1.DkPB1Size = new System.Drawing.Size(62, 62);
            this.bc1.DkPB1Visible = true;
            this.bc1.DkPBGreyImage = null;
            this.bc1.DkPBGreyLocation = new System.Drawing.Point(6, 6);
            this.bc1.DkPBGreySize = new System.Drawing.Size(62, 62);
            this.bc1.DkPBGreyVisible = false;
            this.bc1.Location = new System.Drawing.Point(4, 198);
            this.bc1.Name = "bc1";
            this.bc1.Size = new System.Drawing.Size(74, 74);
            this.bc1.TabIndex = 116;
            this.bc1.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.DoProgramUp);
            // 
            // bc2
            // 
            this.bc2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.bc2.DkButtonSize = bcBase.E_BUTTON_SIZE.NUMERAL_WITH_ICON;
            this.bc2.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bc2.DkL1Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bc2.DkL1Location = new System.Drawing.Point(6, 26);
            this.bc2.DkL1Size = new System.Drawing.Size(62, 26);
            this.bc2.DkL1Text = "More...";
            this.bc2.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bc2.DkL1Visible = false;
            this.bc2.DkL2Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.bc2.DkL2Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bc2.DkL2Location = new System.Drawing.Point(7, 76);
            this.bc2.DkL2Size = new System.Drawing.Size(114, 39);
            this.bc2.DkL2Text = "";
            this.bc2.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bc2.DkL2Visible = false;
            this.bc2.DkPB1Image = null;
            this.bc2.DkPB1Location = new System.Drawing.Point(6, 6);
            this.bc2.DkPB1Size = new System.Drawing.Size(62, 62);
            this.bc2.DkPB1Visible = true;
            this.bc2.DkPBGreyImage = null;
            this.bc2.DkPBGreyLocation = new System.Drawing.Point(6, 6);
            this.bc2.DkPBGreySize = new System.Drawing.Size(62, 62);
            this.bc2.DkPBGreyVisible = false;
            this.bc2.Location = new System.Drawing.Point(82, 198);
            this.bc2.Name = "bc2";
            this.bc2.Size = new System.Drawing.Size(74, 74);
            this.bc2.TabIndex = 115;
            this.bc2.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.DoProgramDown);
            // 
            // bcInsert
            // 
            this.bcInsert.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.bcInsert.DkButtonSize = bcBase.E_BUTTON_SIZE.NUMERAL_WITH_TEXT;
            this.bcInsert.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcInsert.DkL1Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bcInsert.DkL1Location = new System.Drawing.Point(6, 26);
            this.bcInsert.DkL1Size = new System.Drawing.Size(62, 26);
            this.bcInsert.DkL1Text = "";
            this.bcInsert.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcInsert.DkL1Visible = true;
            this.bcInsert.DkL2Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.bcInsert.DkL2Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bcInsert.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcInsert.DkL2Size = new System.Drawing.Size(114, 39);
            this.bcInsert.DkL2Text = "";
            this.bcInsert.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcInsert.DkL2Visible = false;
            this.bcInsert.DkPB1Image = null;
            this.bcInsert.DkPB1Location = new System.Drawing.Point(213, 12);
            this.bcInsert.DkPB1Size = new System.Drawing.Size(0, 0);
            this.bcInsert.DkPB1Visible = false;
            this.bcInsert.DkPBGreyImage = null;
            this.bcInsert.DkPBGreyLocation = new System.Drawing.Point(213, 12);
            this.bcInsert.DkPBGreySize = new System.Drawing.Size(0, 0);
            this.bcInsert.DkPBGreyVisible = false;
            this.bcInsert.Location = new System.Drawing.Point(406, 20);
            this.bcInsert.Name = "bcInsert";
            this.bcInsert.Size = new System.Drawing.Size(74, 74);
            this.bcInsert.TabIndex = 121;
            this.bcInsert.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.DoInsertCommand);
            // 
            // bcDelete
            // 
            this.bcDelete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.bcDelete.DkButtonSize = bcBase.E_BUTTON_SIZE.NUMERAL_WITH_TEXT;
            this.bcDelete.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcDelete.DkL1Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bcDelete.DkL1Location = new System.Drawing.Point(6, 26);
            this.bcDelete.DkL1Size = new System.Drawing.Size(62, 26);
            this.bcDelete.DkL1Text = "";
            this.bcDelete.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcDelete.DkL1Visible = true;
            this.bcDelete.DkL2Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.bcDelete.DkL2Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bcDelete.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcDelete.DkL2Size = new System.Drawing.Size(114, 39);
            this.bcDelete.DkL2Text = "";
            this.bcDelete.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcDelete.DkL2Visible = false;
            this.bcDelete.DkPB1Image = null;
            this.bcDelete.DkPB1Location = new System.Drawing.Point(213, 12);
            this.bcDelete.DkPB1Size = new System.Drawing.Size(0, 0);
            this.bcDelete.DkPB1Visible = false;
            this.bcDelete.DkPBGreyImage = null;
            this.bcDelete.DkPBGreyLocation = new System.Drawing.Point(213, 12);
            this.bcDelete.DkPBGreySize = new System.Drawing.Size(0, 0);
            this.bcDelete.DkPBGreyVisible = false;
            this.bcDelete.Location = new System.Drawing.Point(406, 100);
            this.bcDelete.Name = "bcDelete";
            this.bcDelete.Size = new System.Drawing.Size(74, 74);
            this.bcDelete.TabIndex = 122;
            this.bcDelete.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.DoDeleteCommand);
            // 
            // bcEdit
            // 
            this.bcEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.bcEdit.DkButtonSize = bcBase.E_BUTTON_SIZE.NUMERAL_WITH_TEXT;
            this.bcEdit.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcEdit.DkL1Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bcEdit.DkL1Location = new System.Drawing.Point(6, 26);
            this.bcEdit.DkL1Size = new System.Drawing.Size(62, 26);
            this.bcEdit.DkL1Text = "";
            this.bcEdit.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcEdit.DkL1Visible = true;
            this.bcEdit.DkL2Color = System.Drawing.SystemColors.ControlText;
            this.bcEdit.DkL2Font = new System.Drawing.Font(Program.mMainView.mGeneral.GeneralFont, 12F, System.Drawing.FontStyle.Bold);
            this.bcEdit.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcEdit.DkL2Size = new System.Drawing.Size(114, 39);
            this.bcEdit.DkL2Text = "";
            this.bcEdit.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcEdit.DkL2Visible = false;
            this.bcEdit.DkPB1Image = null;
            this.bcEdit.DkPB1Location = new System.Drawing.Point(213, 12);
            this.bcEdit.DkPB1Size = new System.Drawing.Size(0, 0);
            this.bcEdit.DkPB1Visible = false;
            this.bcEdit.DkPBGreyImage = null;
            this.bcEdit.DkPBGreyLocation = new System.Drawing.Point(213, 12);
            this.bcEdit.DkPBGreySize = new System.Drawing.Size(0, 0);
            this.bcEdit.DkPBGreyVisible = false;
            this.bcEdit.Location = new System.Drawing.Point(160, 198);
            this.bcEdit.Name = "bcEdit";
            this.bcEdit.Size = new System.Drawing.Size(74, 74);
            this.bcEdit.TabIndex = 127;
            this.bcEdit.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.DoEditCommand);
            // 
            // TestProgramEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(480, 272);
            this.Controls.Add(this.bcEdit);
            this.Controls.Add(this.bcDelete);
            this.Controls.Add(this.bcInsert);
            this.Controls.Add(this.bc1);
            this.Controls.Add(this.bc2);
            this.Controls.Add(this.bc3);
            this.Controls.Add(this.bc4);
            this.Controls.Add(this.bcExit);
            this.Controls.Add(this.CommandLabel);
            this.Controls.Add(this.FileNameLabel);
            this.Controls.Add(this.HiddenListBox);
            this.Controls.Add(this.CommandListBox);
            this.Controls.Add(this.ProgramListBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TestProgramEdit";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.TestProgramEdit_Paint);
            this.Load += new System.EventHandler(this.TestProgramEdit_Load);
            this.ResumeLayout(false);

		}

        // -------------------------------------------------------------------------
        // Program the "Break" command
		private bool ProgBreak()
		{
			// Scans the display text of each line for one that ends with the translated break
			// name. Any match makes the result false, so Insert adds at most one break.
			bool entryDone = true;

			// Look for the Break already programmed in to the list box
			for (int i = 0; i < ProgramListBox.Items.Count; i++)
			{
				string item = ProgramListBox.Items[i].ToString();
				
				if (item.EndsWith(Program.mMainView.mGeneral.TEXT("ID_PROG_BREAK")))
				{
					entryDone = false;
				}
			}

            return entryDone;
		}

        // -------------------------------------------------------------------------
        // Program the "Dwell" command
		private bool ProgDwell(string s)
		{
            // Shows a time entry starting at s in hh:mm:ss, with 359999 and 0 passed as its
            // limits. On OK, the hours, minutes and seconds are read into a SYSTEMTIME and
            // converted to the stored integer.
            SYSTEMTIME time;
            ulong UItime;

            if (Program.mMainView.mNumberEntry.Show(
                DPI.Utilities.NumberEntry.E_EntryMode.TIME_WITH_LIMITS,
                                    Program.mMainView.mGeneral.TEXT("ID_DWELL_TIME"),
                                    s,
                                    "", 359999,
                                    0,
                                    0,
                                    0,
                                    Instrument.E_PIN.NULL) == System.Windows.Forms.DialogResult.OK)
            {
                time = new SYSTEMTIME();
                Program.mMainView.mNumberEntry.GetResultTime(ref time.wHour, ref time.wMinute, ref time.wSecond);
                UItime = Program.MyInstrument.ConvertTimeToUL(time);
                sValue = UItime.ToString();
                return true;
            }
            else
            {
                // On cancel the starting string is converted instead, so sValue still holds a
                // stored-form value even though false is returned.
                UItime = Program.MyInstrument.ConvertTimeStringToUL(s);
                sValue = UItime.ToString();
                return false;
            }
		}
		
        // -------------------------------------------------------------------------
        // Program the "GoTo" command
		private bool ProgGoTo(string s)
		{
            // Whole-number entry with 100 and 1 passed as the limits. On cancel, sValue keeps the
            // starting label.
            if (Program.mMainView.mNumberEntry.Show(
                DPI.Utilities.NumberEntry.E_EntryMode.UINT32,
                                    Program.mMainView.mGeneral.TEXT("ID_GOTO_LABEL"),
                                    s,
                                    "", 100, 1,
                                    3,
                                    0,
                                    Instrument.E_PIN.NULL) == System.Windows.Forms.DialogResult.OK)
            {
                sValue = Program.mMainView.mNumberEntry.GetResultString();
                return true;
            }
            else
            {
                sValue = s;
                return false;
            }
		}
		
        // -------------------------------------------------------------------------
        // Program the "If" command
		private bool ProgIf(int i)
		{
			// Cleared first so that a true left over from an earlier selection isn't returned.
			// Only ModifyHandlerIf sets it again.
			this.if_modified = false;

			IfStatementParameters anotherParamEntry = new IfStatementParameters(i);

			Program.mMainView.mParameterEntry.Show(new ParameterEntry.UH_Void(ModifyHandlerIf),
				new ParameterEntry.UH_Void(anotherParamEntry.FormatLabelsHandler),
				new ParameterEntry.UH_Void(anotherParamEntry.UpdateHandler),
				new ParameterEntry.UH_Void(anotherParamEntry.FK1Handler),
				new ParameterEntry.UH_Void(anotherParamEntry.FK2Handler),
				new ParameterEntry.UH_Void(anotherParamEntry.FKVisibleHandler),
				new ParameterEntry.UH_String(anotherParamEntry.BackHandler), true);

			return this.if_modified;
		}

        // -------------------------------------------------------------------------
        // Program the "SetIf" command
		private bool ProgSetIf(string s)
		{
			int resolution = 0;
            
            // The instrument's current resolution is fetched and passed to the entry screen for
            // the compare value.
            Program.MyInstrument.GetResolution(ref resolution, true);
            
			// Compare value entry with 9999999.0 and -9999999.0 as limits and a null units text.
			if (Program.mMainView.mNumberEntry.Show(
                DPI.Utilities.NumberEntry.E_EntryMode.DOUBLE,
									Program.mMainView.mGeneral.TEXT("ID_IF_VALUE"),
									s,
									null, 9999999.0, -9999999.0,
									7,
									resolution,
									Instrument.E_PIN.NULL) == System.Windows.Forms.DialogResult.OK)
			{
                sValue = Program.mMainView.mNumberEntry.GetResultString();
                return true;
            }
			else
			{
				sValue = s;
				return false;
			}
		}

        // -------------------------------------------------------------------------
        // Program the "InLimits" command
		private bool ProgInLimits(string s)
		{
			// The in-limits band is entered with the ID_PC_FS units text, 10.0 and 0.0001 as
			// limits, and 4 as the resolution argument.
			if (Program.mMainView.mNumberEntry.Show(
                DPI.Utilities.NumberEntry.E_EntryMode.DOUBLE,
									Program.mMainView.mGeneral.TEXT("ID_IN_LIMITS"),
									s,
									Program.mMainView.mGeneral.TEXT("ID_PC_FS"),
									10.0, 0.0001,
									8,
									4,
									Instrument.E_PIN.NULL) == System.Windows.Forms.DialogResult.OK)
			{
                sValue = Program.mMainView.mNumberEntry.GetResultString();
                return true;
            }
			else
			{
				sValue = s;
				return false;
			}
		}

        // -------------------------------------------------------------------------
        // Program the "InLimitsTimer" command
		private bool ProgInLimitsTimer(string s)
		{
            // Same flow as ProgDwell, under the in-limits timer title.
            SYSTEMTIME time;
            ulong UItime;

			if (Program.mMainView.mNumberEntry.Show(
                DPI.Utilities.NumberEntry.E_EntryMode.TIME_WITH_LIMITS,
									Program.mMainView.mGeneral.TEXT("ID_IN_LIMITS_TIMER"),
									s,
									"", 359999,
									0,
									0,
									0,
                                    Instrument.E_PIN.NULL) == System.Windows.Forms.DialogResult.OK)
            {
                time = new SYSTEMTIME();
                Program.mMainView.mNumberEntry.GetResultTime(ref time.wHour, ref time.wMinute, ref time.wSecond);
                UItime = Program.MyInstrument.ConvertTimeToUL(time);
                sValue = UItime.ToString();
                return true;
            }
			else
			{
                UItime = Program.MyInstrument.ConvertTimeStringToUL(s);
                sValue = UItime.ToString();
				return false;
			}
		}

        // -------------------------------------------------------------------------
        // Program the "IsoStatus" command
		private bool ProgIsoStatus(int i)
		{
			// Cleared so that only a selection made in this screen, through
			// ModifyHandlerIsoStatus, can make the result true.
			this.iso_status_modified = false;

			ZeroSetupIsolationStatusParameters anotherParamEntry = new ZeroSetupIsolationStatusParameters(i);

			Program.mMainView.mParameterEntry.Show(new ParameterEntry.UH_Void(ModifyHandlerIsoStatus),
				new ParameterEntry.UH_Void(anotherParamEntry.FormatLabelsHandler),
				new ParameterEntry.UH_Void(anotherParamEntry.UpdateHandler),
				new ParameterEntry.UH_Void(anotherParamEntry.FK1Handler),
				new ParameterEntry.UH_Void(anotherParamEntry.FK2Handler),
				new ParameterEntry.UH_Void(anotherParamEntry.FKVisibleHandler),
				new ParameterEntry.UH_String(anotherParamEntry.BackHandler), true);

			return this.iso_status_modified;
		}

        // -------------------------------------------------------------------------
        // Program the "RateValue" command
		private bool ProgRateValue(string s)
		{
            // s is "value,flag" or just "value"; without a flag, n stays 0 and the units are per
            // second. For example, "2.5,1" opens at 2.5 with the pressure units plus the
            // per-minute text.
            string[] parts = s.Split('=', ',');
			int resolution = 0;
			
			Program.MyInstrument.GetResolution(ref resolution, true);
            string pUnits = Program.MyInstrument.mPressureUnits.GetUnitsString();
            int n = 0;
            if (parts.GetLength(0) == 2)
            {
                n = DInstrument.ToInt32(parts[1]);
            }
            string tag = (n == 0) ? Program.mMainView.mGeneral.TEXT("ID_PER_SECOND") : Program.mMainView.mGeneral.TEXT("ID_PER_MINUTE");
            // The limits are sensor 0's processed positive full scale and the controller's minimum
            // slew rate.
            if (Program.mMainView.mNumberEntry.Show(
                DPI.Utilities.NumberEntry.E_EntryMode.DOUBLE,
									Program.mMainView.mGeneral.TEXT("ID_PROG_RATE_VALUE"),
					                parts[0],
                                    pUnits + tag,
                                    Program.MyInstrument.mController.GetSensorProcessedPosFS(0),
									Program.MyInstrument.mController.GetMinimumSlewRate(),
									8,
									resolution,
									Instrument.E_PIN.NULL) == System.Windows.Forms.DialogResult.OK)
			{
                // The units flag is appended again to the entered number, so the stored value
                // keeps its per-second or per-minute setting, for example "3.0,1".
                if (n == 1)
                        tag = ",1";
                    else
                        tag = ",0";

                sValue = Program.mMainView.mNumberEntry.GetResultString() + tag;
				return true;
			}
			else
			{
				// On cancel, sValue gets the number without its flag. Insert and edit only use
				// sValue when true is returned.
				sValue = parts[0];
				return false;
			}
		}

        // -------------------------------------------------------------------------
        // Program the "Resolution" command
		private bool ProgResolution(int i)
		{
			// Cleared so that only ModifyHandlerResolution, run from this screen, can make the
			// result true.
			this.resolution_modified = false;

			DPI.GlobalSetup.Display.ResolutionParameters anotherParamEntry = new DPI.GlobalSetup.Display.ResolutionParameters(i);

			Program.mMainView.mParameterEntry.Show(new ParameterEntry.UH_Void(ModifyHandlerResolution),
				new ParameterEntry.UH_Void(anotherParamEntry.FormatLabelsHandler),
				new ParameterEntry.UH_Void(anotherParamEntry.UpdateHandler),
				new ParameterEntry.UH_Void(anotherParamEntry.FK1Handler),
				new ParameterEntry.UH_Void(anotherParamEntry.FK2Handler),
				new ParameterEntry.UH_Void(anotherParamEntry.FKVisibleHandler),
				new ParameterEntry.UH_String(anotherParamEntry.BackHandler), true);

			return this.resolution_modified;
		}

        // -------------------------------------------------------------------------
        // Program the "SetCount1" command
		private bool ProgSetCount1(string s)
		{
			// Count entry with 999999 and 0 as limits; on cancel the starting text is restored.
			// ProgSetCount2 below works the same way.
			if (Program.mMainView.mNumberEntry.Show(
                DPI.Utilities.NumberEntry.E_EntryMode.UINT32,
									Program.mMainView.mGeneral.TEXT("ID_PROG_SET_COUNT_1"),
									s,
									"", 999999,
									0,
									8,
									0,
									Instrument.E_PIN.NULL) == System.Windows.Forms.DialogResult.OK)
			{
				this.sValue = Program.mMainView.mNumberEntry.GetResultString();
				return true;
			}
			else
			{
				this.sValue = s;
				return false;
			}

		}

        // -------------------------------------------------------------------------
        // Program the "SetCount2" command
		private bool ProgSetCount2(string s)
		{
			if (Program.mMainView.mNumberEntry.Show(
                DPI.Utilities.NumberEntry.E_EntryMode.UINT32,
									Program.mMainView.mGeneral.TEXT("ID_PROG_SET_COUNT_2"),
									s,
									"", 999999,
									0,
									8,
									0,
									Instrument.E_PIN.NULL) == System.Windows.Forms.DialogResult.OK)
			{
				this.sValue = Program.mMainView.mNumberEntry.GetResultString();
				return true;
			}
			else
			{
				this.sValue = s;
				return false;
			}
		}

        // -------------------------------------------------------------------------
        // Program the "Setpoint" command
		private bool ProgSetpoint(string s)
		{
		    // SetSetpointLimits fills both limits through its ref parameters before the entry
		    // screen opens.
		    double high_limit = 0;
		    double low_limit = 0;
		    
		    Program.MyInstrument.mController.SetSetpointLimits(ref high_limit, ref low_limit);
			
			int resolution = 0;			
			Program.MyInstrument.GetResolution(ref resolution, true);
	
			if (Program.mMainView.mNumberEntry.Show(
                DPI.Utilities.NumberEntry.E_EntryMode.DOUBLE,
									Program.mMainView.mGeneral.TEXT("ID_SETPOINT"),
									s,
									Program.MyInstrument.mPressureUnits.GetUnitsString(), high_limit,
									low_limit,
									8,
									resolution,
									Instrument.E_PIN.NULL) == System.Windows.Forms.DialogResult.OK)
			{
				this.sValue = Program.mMainView.mNumberEntry.GetResultString();
				return true;
			}
			else
			{
				this.sValue = s;
				return false;
			}
		}

        // -------------------------------------------------------------------------
        // Program the "StopCount" command
		private bool ProgStopCount(string s)
		{
			// Stop count entry with 9999999 and 1 as limits.
			if (Program.mMainView.mNumberEntry.Show(
                DPI.Utilities.NumberEntry.E_EntryMode.UINT32,
									Program.mMainView.mGeneral.TEXT("ID_PROG_STOP_COUNT"),
									s,
									"", 9999999, 1,
									7,
									0,
									Instrument.E_PIN.NULL) == System.Windows.Forms.DialogResult.OK)
			{
				this.sValue = Program.mMainView.mNumberEntry.GetResultString();
				return true;
			}
			else
			{
				this.sValue = s;
				return false;
			}
		}

        // -------------------------------------------------------------------------
        // Program the "Text" command
		private bool ProgText()
		{
			// Free text entry with 50 as its length argument. On cancel, sValue is left as it was.
			if (Program.mMainView.mAlphaEntry.Show(Program.mMainView.mGeneral.TEXT("ID_MESSAGE_TEXT"), 50) == System.Windows.Forms.DialogResult.OK)
			{
				this.sValue = Program.mMainView.mAlphaEntry.GetResultString();
				return true;
			}
			else
			{
				return false;
			}
		}
		
        // -------------------------------------------------------------------------
        // Program the "Units" command
		private bool ProgUnits(int i)
		{
			// Cleared so that only ModifyHandlerUnits, run from this screen, can make the result
			// true.
			this.units_modified = false;

			PressureUnitsParameters anotherParamEntry = new PressureUnitsParameters(i);

			Program.mMainView.mParameterEntry.Show(new ParameterEntry.UH_Void(ModifyHandlerUnits),
				new ParameterEntry.UH_Void(anotherParamEntry.FormatLabelsHandler),
				new ParameterEntry.UH_Void(anotherParamEntry.UpdateHandler),
				new ParameterEntry.UH_Void(anotherParamEntry.FK1Handler),
				new ParameterEntry.UH_Void(anotherParamEntry.FK2Handler),
				new ParameterEntry.UH_Void(anotherParamEntry.FKVisibleHandler),
				new ParameterEntry.UH_String(anotherParamEntry.BackHandler), true);

			return this.units_modified;
		}
		
        // -------------------------------------------------------------------------
        // Program the "Range" command
		private bool ProgRange(int i)
		{
			this.range_modified = false;
			
			// Opens the range screen for the main display area at range i.
			DPI.MeasureSetup.RangeParameters anotherParamEntry = new RangeParameters(i, DPI.View.E_DISPLAY_AREA.MAIN);

			Program.mMainView.mParameterEntry.Show(new ParameterEntry.UH_Void(ModifyHandlerRange),
				new ParameterEntry.UH_Void(anotherParamEntry.FormatLabelsHandler),
				new ParameterEntry.UH_Void(anotherParamEntry.UpdateHandler),
				new ParameterEntry.UH_Void(anotherParamEntry.FK1Handler),
				new ParameterEntry.UH_Void(anotherParamEntry.FK2Handler),
				new ParameterEntry.UH_Void(anotherParamEntry.FKVisibleHandler),
				new ParameterEntry.UH_String(anotherParamEntry.BackHandler), true);

			return this.range_modified;
		}

        // -------------------------------------------------------------------------
        // Program the "VentRate" command
		private bool ProgVentRate(string s)
		{
            // Mirrors ProgRateValue, except that the controller's minimum vent rate is used as the
            // lower limit.
            string[] parts = s.Split('=', ',');
			int resolution = 0;
			
			Program.MyInstrument.GetResolution(ref resolution, true);
            string pUnits = Program.MyInstrument.mPressureUnits.GetUnitsString();
            int n = 0;
            if (parts.GetLength(0) == 2)
            {
                n = DInstrument.ToInt32(parts[1]);
            }
            string tag = (n == 0) ? Program.mMainView.mGeneral.TEXT("ID_PER_SECOND") : Program.mMainView.mGeneral.TEXT("ID_PER_MINUTE");
            if (Program.mMainView.mNumberEntry.Show(
                DPI.Utilities.NumberEntry.E_EntryMode.DOUBLE,
									Program.mMainView.mGeneral.TEXT("ID_PROG_VENT_RATE"),
					                parts[0],
                                    pUnits + tag,
                                    Program.MyInstrument.mController.GetSensorProcessedPosFS(0),
									Program.MyInstrument.mController.GetMinimumVentRate(),
									8,
									resolution,
									Instrument.E_PIN.NULL) == System.Windows.Forms.DialogResult.OK)
			{
                if (n == 1)
                        tag = ",1";
                    else
                        tag = ",0";

                sValue = Program.mMainView.mNumberEntry.GetResultString() + tag;
				return true;
			}
			else
			{
				sValue = parts[0];
				return false;
			}
		}

        // -------------------------------------------------------------------------
        // Program the "VfcRelays" command
		private bool ProgVfcRelays(int i)
		{
			// Cleared so that only ModifyHandlerVfcRelays, run from the relay screen, can make the
			// result true.
			this.vfc_relays_modified = false;

			VfcRelaysParameters anotherParamEntry = new VfcRelaysParameters(i);

			Program.mMainView.mParameterEntry.Show(new ParameterEntry.UH_Void(ModifyHandlerVfcRelays),
				new ParameterEntry.UH_Void(anotherParamEntry.FormatLabelsHandler),
				new ParameterEntry.UH_Void(anotherParamEntry.UpdateHandler),
				new ParameterEntry.UH_Void(anotherParamEntry.FK1Handler),
				new ParameterEntry.UH_Void(anotherParamEntry.FK2Handler),
				new ParameterEntry.UH_Void(anotherParamEntry.FKVisibleHandler),
				new ParameterEntry.UH_String(anotherParamEntry.BackHandler), true);

			return this.vfc_relays_modified;
		}

        // -------------------------------------------------------------------------
        // Program the "SetVfcRelays" command
		private bool ProgSetVfcRelays(int i)
		{
			// Cleared again because ProgVfcRelays set this same flag. Without clearing, the state
			// step would report true even if it were left without a choice.
			this.vfc_relays_modified = false;

			SetVfcRelaysParameters anotherParamEntry = new SetVfcRelaysParameters(i);

			Program.mMainView.mParameterEntry.Show(new ParameterEntry.UH_Void(ModifyHandlerVfcRelays),
				new ParameterEntry.UH_Void(anotherParamEntry.FormatLabelsHandler),
				new ParameterEntry.UH_Void(anotherParamEntry.UpdateHandler),
				new ParameterEntry.UH_Void(anotherParamEntry.FK1Handler),
				new ParameterEntry.UH_Void(anotherParamEntry.FK2Handler),
				new ParameterEntry.UH_Void(anotherParamEntry.FKVisibleHandler),
				new ParameterEntry.UH_String(anotherParamEntry.BackHandler), true);

			return this.vfc_relays_modified;
		}
	}
}
