/*
 * Interprets a test-program text file, one command per line, and drives the instrument and the
 * task view from it. The constructor opens the named file. Step and Run both save the current run
 * status, read every line and call ParseFile. ParseFile walks the lines with iPC as a program
 * counter. Each line is split into a command tag and parameters. The tag's text is shown on the
 * task view, then the command sets instrument values, sends controller commands, changes two
 * counters, branches with GOTO or IF, or waits in a polling loop that pumps UI events until a
 * condition is met or the run is stopped. FindBreak separately scans the loaded lines for break
 * markers.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.IO;
using System.Threading;
using Utils.MessageBoxExLib;
using Instrument;
using Maths.Units;
using Utils;
using DPI.Sounds;
using DPI.View;

namespace DPI.Task.TestProgram
{
    class TestProgramRun
    {
        /// <summary>
        /// Lines are split on this exact sequence, so a file whose lines end with a lone "\n" reads
        /// as one long line.
        /// </summary>
        const string CRLF = "\r\n";
    	private String sFileName;
    	private String[] sFileLines;
    	/// <summary>
    	/// Set to FILE_EDIT in the constructor, so the constructor's check always opens the file.
    	/// </summary>
    	private Instrument.E_FILE_MODE eFileMode;
    	/// <summary>
    	/// Opened read-only in the constructor. FileRead wraps it in a reader, and closing that
    	/// reader also closes this stream.
    	/// </summary>
    	private FileStream programFile;
    	private StreamReader sr;
    	/// <summary>
    	/// Start tick and length in milliseconds of the current DWELL wait.
    	/// </summary>
    	private int iMSStart, iMSInterval;
    	/// <summary>
    	/// Counts FindBreak calls. Only the first call searches.
    	/// </summary>
    	private int break_count;
    	/// <summary>
    	/// Run status when Step or Run began. ParseFile puts it back after the status has become
    	/// BREAK.
    	/// </summary>
    	BaseTaskView.E_STATUS save_prog_status;	
    	
    	public TestProgramRun(string fileName)
		{
			this.sFileName = fileName;
			this.eFileMode = Instrument.E_FILE_MODE.FILE_EDIT;
			
			if (this.eFileMode == Instrument.E_FILE_MODE.FILE_EDIT)
			{
				// Relative path: the file name is appended to a fixed Test Programs folder.
				this.programFile = new FileStream("Intel\\DPI\\Test Programs\\" + this.sFileName, FileMode.Open, FileAccess.Read);
			}
			this.break_count = 0;
		}

		// ************************************************
		private void FileRead()
		// ************************************************
		{
			sr = new StreamReader(this.programFile);
			String sText = sr.ReadToEnd();
			// Split the file into lines.
			sFileLines = Regex.Split(sText, CRLF);
			sr.Close();
		}

		// ************************************************
		public bool Step()
		// ************************************************
		{
    		// Step and Run do the same work. Single-stepping comes from ParseFile checking for a
    		// DkStopRun of STEP after each line.
    		save_prog_status = Program.mMainView.mTaskView.DkStopRun;
			FileRead();
			return ParseFile();
		}
		
		// ************************************************
		public bool Run()
		// ************************************************
		{
    		save_prog_status = Program.mMainView.mTaskView.DkStopRun;
			FileRead();
			return ParseFile();
		}
	
		// ************************************************
		public bool ParseFile()
		// ************************************************
		{		
			// Line counter. GOTO and a false IF change it inside the loop, and the loop end adds
			// 1.
			this.iPC = 0;
			int count_1=0;
			int count_2=0;
			int stop_count_1;
			
			// Started before the loop and stopped after it. The break statements for STOP_COUNT
			// and for a stop only leave the loop, so they still reach StopSWTChangeUpdates.
			Program.mMainView.StartSWTChangeUpdates();
    		this.iPC = 0;
    		while (this.iPC < sFileLines.Length)
    		{
    			//-------------------------------------------------------------
    			// Display text
    			//-------------------------------------------------------------
    			int loop;
    			// Each line waits about 100 ms (10 × 10 ms) while pumping UI events, so the
    			// display updates and stop or pause presses are handled.
    			for (loop = 0; loop < 10; loop++)
    			{
	    			Application.DoEvents();
		    		Thread.Sleep(10);
		    	}
    			String sProgText = sFileLines[this.iPC];
    			// Splitting on both '=' and ',' means "ID_PROG_IF=2,5" gives ["ID_PROG_IF", "2",
    			// "5"]. The tag must match the first token exactly.
    			String[] sParams = sProgText.Split('=', ',');

    			String sShowText = Program.mMainView.mGeneral.TEXT(sParams[0]);
    			if (sParams.GetLength(0) >= 2)
    			{
					if (sParams[0].Equals("ID_PROG_ISO_VALVE"))
					{
						int iIsoMode = DInstrument.ToInt32(sParams[1]);
						// Mode 0 shows the isolated text, and any other value shows non-isolated.
						if (iIsoMode == 0)
						{
							sShowText += " " + Program.mMainView.mGeneral.TEXT("ID_ISOLATED");
						}
						else
						{
							sShowText += " " + Program.mMainView.mGeneral.TEXT("ID_NON_ISOLATED");
						}
					}
					else if (sParams[0].Equals("ID_PROG_IF"))
					{
						int ifparam = DInstrument.ToInt32(sParams[1]);
						// The IF display shows the condition's text followed by the compared
						// value. It reads a third token, sParams[2].
						sShowText += " (" + Program.mMainView.mGeneral.TEXT((IfStatementParameters.IfStatementTags[ifparam])) + sParams[2] + ")";
					}
					else if (sParams[0].Equals("ID_PROG_UNITS"))
		 			{
	 					int iUnits = DInstrument.ToInt32(sParams[1]);
						sShowText += " " + Program.mMainView.mGeneral.TEXT(DPressureUnits.PressureUnitsTags[iUnits]);
		 			}
	 				else if (sParams[0].Equals("ID_PROG_RATE_VALUE"))
	 				{
	 					int iRateUnits = 0;
	 					String sRateUnits = Program.mMainView.mGeneral.TEXT("ID_PER_SEC");
	 					// A third token of 1 selects per-minute text, and anything else keeps per
	 					// second. For example, "ID_PROG_RATE_VALUE=60,1" shows "60" plus the
	 					// per-minute text.
	 					if (sParams.GetLength(0) == 3)
	 					{
		 					iRateUnits = DInstrument.ToInt32(sParams[2]);
							if (iRateUnits == 1)
							{
			 					sRateUnits = Program.mMainView.mGeneral.TEXT("ID_PER_MIN");
			 				}
						}
						sShowText += " " + sParams[1] + sRateUnits;
	 				}
	 				else if (sParams[0].Equals("ID_PROG_VENT_RATE"))
	 				{
	 					int iRateUnits = 0;
	 					String sRateUnits = Program.mMainView.mGeneral.TEXT("ID_PER_SEC");
	 					if (sParams.GetLength(0) == 3)
	 					{
		 					iRateUnits = DInstrument.ToInt32(sParams[2]);
							if (iRateUnits == 1)
							{
			 					sRateUnits = Program.mMainView.mGeneral.TEXT("ID_PER_MIN");
			 				}
						}
						sShowText += " " + sParams[1] + sRateUnits;

					}
	 				else if (sParams[0].Equals("ID_PROG_RANGE"))
	 				{
		 				int iRange = DInstrument.ToInt32(sParams[1]);
	 					// The range is shown as the sensor's full scale with no decimals, always
	 					// labelled with the mbar unit text whatever the current units are.
	 					double dRange = Program.MyInstrument.mController.GetSensorBasePosFS((byte)iRange);
						String sRangeUnits = Program.mMainView.mGeneral.TEXT("ID_UNITS_MBAR");
						sShowText += " " + dRange.ToString(Program.MyInstrument.FormatSpec(0)) + " " + sRangeUnits;
	 				}
	 				else if (sParams[0].Equals("ID_PROG_VFC_RELAYS"))
	 				{
  	    				int iRelayIndex = DInstrument.ToInt32(sParams[1]);
  	    				String sRelayTag = String.Empty;
  	    				String sRelayState = String.Empty;
	 					sRelayTag = Program.mMainView.mGeneral.TEXT(VfcRelaysParameters.VfcRelaysTags[iRelayIndex]);
		 				if (sParams[2] == "0")
		 				{
		 					sRelayState = Program.mMainView.mGeneral.TEXT("ID_OFF");
		 				}
		 				else
		 				{
		 					sRelayState = Program.mMainView.mGeneral.TEXT("ID_ON");
		 				}
						// For relays the whole display text is replaced by "relay=state". A state
						// of "0" shows off and any other value shows on.
						sShowText = sRelayTag + "=" + sRelayState;
	 				}
	 				else
	 				{
						// For any other tag with a parameter, the first parameter is appended
						// after the tag text.
						sShowText += " " + sParams[1];
    				}
    			}
    			Program.mMainView.mTaskView.PressureSetpointUpdate(sShowText, Controls.Buttons.bcBase.Font12Bold); 
    			// Check if we pressed "Resume Run" if the Test Program was stopped...
    			if (Program.mMainView.mTaskView.DkStopRun == BaseTaskView.E_STATUS.BREAK)
    			{
    				Program.mMainView.mTaskView.DkStopRun = save_prog_status;
    			}
				// The beep is a separate check, so the command chain below is still tested for
				// this line.
				if (sParams[0].Equals("ID_PROG_BEEP"))
				{
					Sound.PlaySound(DMainView.TchLoudWav);
			 		Thread.Sleep(100);
			 	}
 				// From BREAK through IF, only one branch can run per line. The commands after IF
 				// use separate checks.
 				if (sParams[0].Equals("ID_PROG_BREAK"))
				{
			 		Thread.Sleep(100);
			 	}
				else if (sParams[0].Equals("ID_PROG_CONTROL"))
	 			{
					// CONTROL writes 1 to the controller on/off command. MEASURE writes 0.
					Program.mCAN.ControllerOnOff(CANReadWrite.WRITE, 1);
				}
				else if (sParams[0].Equals("ID_PROG_COUNT"))
				{
					// Both counters are local to this ParseFile call and start at 0 on each run.
					count_1++;
					Program.mMainView.mTaskView.DoFileNameUpdate(Program.mMainView.mGeneral.TEXT("ID_COUNT_1") + "=" + count_1.ToString());
				}
				else if (sParams[0].Equals("ID_PROG_COUNT_2"))
				{
					count_2++;
					Program.mMainView.mTaskView.DoFileNameUpdate(Program.mMainView.mGeneral.TEXT("ID_COUNT_2") + "=" + count_2.ToString());
				}
				else if (sParams[0].Equals("ID_PROG_DWELL"))
				{
	    			// DWELL needs exactly one parameter, in seconds. For example,
	    			// "ID_PROG_DWELL=5" gives 5000 ms.
	    			if (sParams.GetLength(0) == 2)
	    			{
						this.iMSStart = Program.MyInstrument.GetStartMSTickCount();
		    			ulong dwTime = DInstrument.ToUInt64(sParams[1]);
						this.iMSInterval = (int)(dwTime * 1000);
						String sTimeLeft = null;
						while (true)
						{
		 					Program.MyInstrument.GetMSIntervalLeftString(this.iMSStart, this.iMSInterval, ref sTimeLeft);
		 					Program.mMainView.mTaskView.PressureSetpointUpdate(sTimeLeft, Controls.Buttons.bcBase.Font30Bold);
		    				Thread.Sleep(10);
		    				Application.DoEvents();

		 					// The wait ends when the interval has elapsed, when the run is stopped
		 					// (NORMAL) or when the status is BREAK. The remaining time is redrawn
		 					// every 10 ms.
		 					if (Program.MyInstrument.HasMSIntervalElapsed(this.iMSStart, this.iMSInterval) || 
		 						(Program.mMainView.mTaskView.DkStopRun == BaseTaskView.E_STATUS.NORMAL))
		 					{
		 						break;
			    			}
							if (Program.mMainView.mTaskView.DkStopRun == BaseTaskView.E_STATUS.BREAK)
							{
		 						break;
			    			}
						}
					}	    			
				}
				else if (sParams[0].Equals("ID_PROG_END"))
				{
					// Marks the end of the program.
				}
				else if (sParams[0].Equals("ID_PROG_GOTO"))
				{
	    			if (sParams.GetLength(0) == 2)
	    			{
		    			// Subtract 2 since there is a new line between goto
		    			// and where we want to go.
		            	this.iPC = DInstrument.ToInt32(sParams[1]) - 2;
					}
				}
				else if (sParams[0].Equals("ID_PROG_IF"))
				{
	    			if (sParams.GetLength(0) >= 2)
	    			{
		    			bool bTest = false;
						int iIfIndex = DInstrument.ToInt32(sParams[1]);
						// The index chooses the comparison. An index matching no case leaves bTest
						// false, which skips the next line.
						switch(iIfIndex)
						{
							case (int)Constants.IfParam.COUNT_EQ:
							{
								int iParam2e = DInstrument.ToInt32(sParams[2]);
								if (count_1 == iParam2e)
								{
									bTest = true;
								}
								break;
							}
							case (int)Constants.IfParam.COUNT_2_EQ:
							{
								int iParam2e = DInstrument.ToInt32(sParams[2]);
								if (count_2 == iParam2e)
								{
									bTest = true;
								}
								break;
							}
							case (int)Constants.IfParam.SETPOINT_GT:
							{
								double dParam2e = DInstrument.ToDouble(sParams[2]);
								// Setpoint comparisons read the processed control pressure.
								double dsetpoint = Program.MyInstrument.mController.DkProcessedControlPressure;
								if (dsetpoint > dParam2e)
								{
									bTest = true;
								}
								break;
							}
							case (int)Constants.IfParam.SETPOINT_LT:
							{
								double dParam2e = DInstrument.ToDouble(sParams[2]);
								double dsetpoint = Program.MyInstrument.mController.DkProcessedControlPressure;
								if (dsetpoint < dParam2e)
								{
									bTest = true;
								}
								break;
							}
							case (int)Constants.IfParam.PRESSURE_GT:
							{
								double dParam2e = DInstrument.ToDouble(sParams[2]);
								// Pressure comparisons read the positive-source pressure in
								// current units.
								double dPressure = Program.MyInstrument.mController.DkCurrentUnitsPosSourcePressure;
								if (dPressure > dParam2e)
								{
									bTest = true;
								}
								break;
							}
							case (int)Constants.IfParam.PRESSURE_LT:
							{
								double dParam2e = DInstrument.ToDouble(sParams[2]);
								double dPressure = Program.MyInstrument.mController.DkCurrentUnitsPosSourcePressure;
								if (dPressure < dParam2e)
								{
									bTest = true;
								}
								break;
							}
							case (int)Constants.IfParam.ABS_PRESSURE_GT:
							{
								double dParam2e = DInstrument.ToDouble(sParams[2]);
								// The absolute comparisons read the negative-source pressure.
								double dPressure = Program.MyInstrument.mController.DkCurrentUnitsNegSourcePressure;
								if (dPressure > dParam2e)
								{
									bTest = true;
								}
								break;
							}
							case (int)Constants.IfParam.ABS_PRESSURE_LT:
							{
								double dParam2e = DInstrument.ToDouble(sParams[2]);
								double dPressure = Program.MyInstrument.mController.DkCurrentUnitsNegSourcePressure;
								if (dPressure < dParam2e)
								{
									bTest = true;
								}
                            	break;
                        	}			
						}
						// A false condition adds 1 here and 1 more at the loop end, so the IF
						// guards only the single line that follows it.
						if (bTest == false)
						{
	    					this.iPC += 1;
						}
					}			
				}
				if (sParams[0].Equals("ID_PROG_IN_LIMITS"))
				{
	    			if (sParams.GetLength(0) == 2)
	    			{
		    			double dInLimits = DInstrument.ToDouble(sParams[1]);
						Program.MyInstrument.SetInLimitsValue(Program.MyInstrument.GetRange(), dInLimits);
					}			
				}
				if (sParams[0].Equals("ID_PROG_IN_LIMITS_TIMER"))
				{
	    			if (sParams.GetLength(0) == 2)
	    			{
		    			ulong dwInLimitsTimer = DInstrument.ToUInt64(sParams[1]);
		    			SYSTEMTIME stInLimitsTimer = new SYSTEMTIME();
						// The whole-number parameter is converted to a SYSTEMTIME before it is
						// stored for the current range.
						stInLimitsTimer = Program.MyInstrument.ConvertULToTime(dwInLimitsTimer);
						Program.MyInstrument.SetInLimitsTimer(Program.MyInstrument.GetRange(), stInLimitsTimer);
					}			
				}
				if (sParams[0].Equals("ID_PROG_IP_LOGIC"))
				{
		 			// Waits until the SWT status flips in either direction, or until the run is
		 			// stopped. A BREAK status does not end this wait.
		 			bool bTheState = Program.MyInstrument.mController.DkSWTStatus;
		 			while(true)
					{
	   					Thread.Sleep(10);
				    	Application.DoEvents();
						// Break loop when status changes
						if (bTheState != Program.MyInstrument.mController.DkSWTStatus)
						{
							break;
						}
						if (Program.mMainView.mTaskView.DkStopRun == BaseTaskView.E_STATUS.NORMAL)
						{
							break;
						}
					}
				}
				if (sParams[0].Equals("ID_PROG_ISO_VALVE"))
				{
	    			if (sParams.GetLength(0) == 2)
	    			{
		    			int iIsoMode = DInstrument.ToInt32(sParams[1]);
  						Program.MyInstrument.SetZeroIsolationStatus(Program.MyInstrument.GetRange(), iIsoMode);
					}
				}

                if (sParams[0].Equals("ID_PROG_MEASURE"))
                {
                    Program.mCAN.ControllerOnOff(CANReadWrite.WRITE, 0);
                }
				
				if (sParams[0].Equals("ID_PROG_PAUSE"))
				{
    				Program.mMainView.mTaskView.PressureSetpointUpdate(Program.mMainView.mGeneral.TEXT("ID_PRESS_TO_CONTINUE"), Controls.Buttons.bcBase.Font12Bold);
		    		// PAUSE shows a prompt, marks the view PAUSED and waits for GO or a stop. It
		    		// always leaves the pause status OFF.
		    		Program.mMainView.mTaskView.DkPaused = BaseTaskView.E_PAUSE_STATUS.PAUSED;
	    			while(Program.mMainView.mTaskView.DkPaused != BaseTaskView.E_PAUSE_STATUS.GO &&
	    				  Program.mMainView.mTaskView.DkStopRun != BaseTaskView.E_STATUS.NORMAL)
	    			{
   						Thread.Sleep(10);
				    	Application.DoEvents();
	    			}
		    		Program.mMainView.mTaskView.DkPaused = BaseTaskView.E_PAUSE_STATUS.OFF;
				}
				if (sParams[0].Equals("ID_PROG_RANGE"))
				{
	    			if (sParams.GetLength(0) == 2)
	    			{
		    			// A wait message with a 3000 ms timeout is raised before the range is
		    			// changed.
		    			MessageBoxArgs mba = new MessageBoxArgs("ID_PLEASE_WAIT", "ID_RANGE_CHANGING", MessageBoxExButtons.None, MessageBoxExIcon.Wait, 3000, TimeoutResult.Timeout, null, false);
						Program.mMessageBoxControl.OnEventMessageBox(mba);
						int param1r = DInstrument.ToInt32(sParams[1]);
						Program.MyInstrument.SetRange((E_RANGE) param1r);
					}			
				}
				if (sParams[0].Equals("ID_PROG_RATE_MAX"))
				{
					// Mode 0 selects the maximum rate. RATE_VALUE sets a linear rate and then mode
					// 1.
					Program.MyInstrument.SetSlewRateMaxRateOrValue(Program.MyInstrument.GetRange(), 0);
				}
				if (sParams[0].Equals("ID_PROG_RATE_VALUE"))
				{
	    			if (sParams.GetLength(0) >= 2)
	    			{
		    			double dSlewRate = DInstrument.ToDouble(sParams[1]);
		    			int iRateUnits = 0;
	 					if (sParams.GetLength(0) == 3)
	 					{
		 					iRateUnits = DInstrument.ToInt32(sParams[2]);
							if (iRateUnits == 1)
							{
								// A per-minute rate becomes per-second. For example,
								// "ID_PROG_RATE_VALUE=60,1" sets 1.0.
								dSlewRate = dSlewRate / 60.0;
			 				}
						}
						Program.MyInstrument.SetSlewRateLinear(Program.MyInstrument.GetRange(), dSlewRate);
					}	
					// Mode 1 is set even when the line carries no rate value.
					Program.MyInstrument.SetSlewRateMaxRateOrValue(Program.MyInstrument.GetRange(), 1);
				}
				if (sParams[0].Equals("ID_PROG_VENT_RATE"))
				{
	    			if (sParams.GetLength(0) >= 2)
	    			{
		    			double dSlewRate = DInstrument.ToDouble(sParams[1]);
		    			int iRateUnits = 0;
	 					if (sParams.GetLength(0) == 3)
	 					{
		 					iRateUnits = DInstrument.ToInt32(sParams[2]);
							if (iRateUnits == 1)
							{
								dSlewRate = dSlewRate / 60.0;
			 				}
						}
						Program.MyInstrument.SetVentSlewRate(Program.MyInstrument.GetRange(), dSlewRate);
					}			
				}
				if (sParams[0].Equals("ID_PROG_RESOLUTION"))
				{
	    			if (sParams.GetLength(0) == 2)
	    			{
		    			int iDigits = DInstrument.ToInt32(sParams[1]);
						Program.MyInstrument.SetNumberOfDigits(iDigits);
					}			
				}
				if (sParams[0].Equals("ID_PROG_SET_COUNT_1"))
				{
					if (sParams.GetLength(0) == 2)
					{
						count_1 = DInstrument.ToInt32(sParams[1]);
					}
				}
				if (sParams[0].Equals("ID_PROG_SET_COUNT_2"))
				{
					if (sParams.GetLength(0) == 2)
					{
						count_2 = DInstrument.ToInt32(sParams[1]);
					}
				}
				if (sParams[0].Equals("ID_PROG_SETPOINT"))
				{
	    			if (sParams.GetLength(0) == 2)
	    			{
		    			double dSetpoint = DInstrument.ToDouble(sParams[1]);
	    				Program.mCAN.SetPoint(CANReadWrite.WRITE, dSetpoint);
					}			
				}
				if (sParams[0].Equals("ID_PROG_SETTLING_FAST"))
				{
					// Mode 0 selects fast settling, and mode 1, for either of two tags, selects no
					// overshoot.
					Program.MyInstrument.SetSlewRateFastOrNoOvershoot(Program.MyInstrument.GetRange(), 0);
				}
				// This check starts a new if/else-if chain running through UNITS, so at most one
				// of these branches runs.
				if (sParams[0].Equals("ID_PROG_SETTLING_N_O") ||
					sParams[0].Equals("ID_PROG_SETTLING_NO_OVERSHOOT"))
				{
					Program.MyInstrument.SetSlewRateFastOrNoOvershoot(Program.MyInstrument.GetRange(), 1);
				}
				else if (sParams[0].Equals("ID_PROG_START"))
				{
					// Ignore. It just marks the beginning.
				}
				else if (sParams[0].Equals("ID_PROG_STOP_COUNT"))
				{
	    			if (sParams.GetLength(0) == 2)
	    			{
	    				// Ends the run once count_1 has reached the limit. With COUNT run once per
	    				// pass, "ID_PROG_STOP_COUNT=3" exits on the pass where count_1 becomes 3.
	    				stop_count_1 = DInstrument.ToInt32(sParams[1]);
	    			    if (count_1 >= stop_count_1)
		    			{
							break;
		    			}
					}
				}
				else if (sParams[0].Equals("ID_PROG_TEXT"))
			 	{
	    			if (sParams.GetLength(0) == 2)
	    			{
			       		// Shows the parameter text in a box titled with the file name and an OK
			       		// button. ReplyTextOK receives the answer.
			       		MessageBoxArgs mba = new MessageBoxArgs(this.sFileName, sParams[1], MessageBoxExButtons.OK,
												      				MessageBoxExIcon.None, 0, TimeoutResult.Timeout, new ResponseDelegate(ReplyTextOK), false);
						Program.mMessageBoxControl.OnEventMessageBox(mba);
    					//-------------------------
						// Delay to show message
						bContinue = false;
						while (true)
						{
	    					Thread.Sleep(10);
				    		Application.DoEvents();
	    					if (bContinue == true)
	    					{
	    						break;
	    					}
	    					if (Program.mMainView.mTaskView.DkStopRun == BaseTaskView.E_STATUS.NORMAL)
	    					{
		    					break;
	    					}
						}	    			
					}			
				}
				else if (sParams[0].Equals("ID_PROG_UNITS"))
				{
		 			if (sParams.GetLength(0) == 2)
		 			{
	    				int iUnits = DInstrument.ToInt32(sParams[1]);
						Program.MyInstrument.mPressureUnits.SetPressureUnits(iUnits);
					}
		 		}
				if (sParams[0].Equals("ID_PROG_VENT"))
				{				
					// Sends a vent, then waits until DkTestProgContinue becomes true or the run is
					// stopped.
					Program.mCAN.PerformVent(CANReadWrite.WRITE, 0, 1, false);
	    			Program.mMainView.mTaskView.DkTestProgContinue = false;
					while(Program.mMainView.mTaskView.DkTestProgContinue == false &&
	    				  Program.mMainView.mTaskView.DkStopRun != BaseTaskView.E_STATUS.NORMAL)
	    			{
   						Thread.Sleep(10);
				    	Application.DoEvents();
	    			}
				}
				if (sParams[0].Equals("ID_PROG_VFC_OFF"))
				{				
					Program.mMainView.mTaskView.TriggerRelay = false;
				}
				if (sParams[0].Equals("ID_PROG_VFC_ON"))
				{				
					Program.mMainView.mTaskView.TriggerRelay = true;
				}
				if (sParams[0].Equals("ID_PROG_VFC_RELAYS"))
				{
	    			if (sParams.GetLength(0) >= 2)
	    			{
		    			int iRelayNumber = DInstrument.ToInt32(sParams[1]);
		    			int iRelayState = DInstrument.ToInt32(sParams[2]);
		    			int iRelayIndex = 0;
						// Maps the program's relay numbering to the task view's relay index. A
						// number matching no case leaves index 0.
						switch (iRelayNumber)
						{
							case (int)Constants.VfcRelays.AUX_1: 
							{
								iRelayIndex = (int) Instrument.E_VFC_RELAY.AUX_1;
								break;
							}
							case (int)Constants.VfcRelays.AUX_2:
							{
								iRelayIndex = (int) Instrument.E_VFC_RELAY.AUX_2;
								break;
							}
							case (int)Constants.VfcRelays.SPEAKER: 
							{
								iRelayIndex = (int) Instrument.E_VFC_RELAY.SPEAKER;
								break;
							}
						}
	    				if (iRelayState == 0)
		    		  	{
		      				Program.mMainView.mTaskView.VfcRelays[iRelayIndex] = false;
	    			  	}
	    			  	else
		    			{
	      					Program.mMainView.mTaskView.VfcRelays[iRelayIndex] = true;
						}
					}			
				}
				if (sParams[0].Equals("ID_PROG_WAIT_IN_LIMITS"))
				{
		
		 			while(true)
					{
	   					Thread.Sleep(10);
				    	Application.DoEvents();
						// Waits until the process reports in-limits, the run is stopped, or the
						// status is BREAK.
						if (Program.MyInstrument.mProcess.InLimits() == true)
						{
							break;
						}
		    			if (Program.mMainView.mTaskView.DkStopRun == BaseTaskView.E_STATUS.NORMAL)
		    			{
		    				break;
						}
		    			if (Program.mMainView.mTaskView.DkStopRun == BaseTaskView.E_STATUS.BREAK)
		    			{
							break;
		    			}
					}
				}
				if (sParams[0].Equals("ID_PROG_ZERO"))
				{				
					// Sends a zero, then waits for the same continue flag as VENT.
					Program.mCAN.PerformZero(CANReadWrite.WRITE, 0, 1, 0, false);
	    			Program.mMainView.mTaskView.DkTestProgContinue = false;
					while(Program.mMainView.mTaskView.DkTestProgContinue == false &&
	    				  Program.mMainView.mTaskView.DkStopRun != BaseTaskView.E_STATUS.NORMAL)
	    			{
   						Thread.Sleep(10);
				    	Application.DoEvents();
	    			}
				}
				// In STEP mode each line waits for a key press before the counter advances.
				if (Program.mMainView.mTaskView.DkStopRun == BaseTaskView.E_STATUS.STEP)
				{
	    			Program.mMainView.mTaskView.DkKBHit = false;
					while(Program.mMainView.mTaskView.DkKBHit == false &&
    	  				  Program.mMainView.mTaskView.DkStopRun != BaseTaskView.E_STATUS.NORMAL)
	    			{
   						Thread.Sleep(10);
				    	Application.DoEvents();
		    		}
				}
    			// A stop leaves the loop without advancing iPC, so iPC still points at the last
    			// line run.
    			if (Program.mMainView.mTaskView.DkStopRun == BaseTaskView.E_STATUS.NORMAL)
    			{
	    			break;
    			}
    			this.iPC += 1;
    		}
    		Program.mMainView.StopSWTChangeUpdates();
			return true;
		}	

		private void ReplyTextOK(String reply)
		{
    		// Only the OK button text releases the TEXT wait.
    		if (reply == Program.mMainView.mGeneral.TEXT("ID_BUTTON_OK"))
    		{
    			bContinue = true;
    		}
    	}

    	private bool bContinue;
    	/// <summary>
    	/// Returns the index of the last BREAK line, or -1 when there is none. For example, breaks
    	/// at indexes 3 and 7 give 7. Only the first call searches, and later calls return -1.
    	/// sFileLines must already be loaded by Step or Run. Lines are split on '=' only.
    	/// </summary>
    	public int FindBreak()
		{
			int i = -1;
			break_count++;
			if (break_count < 2)
			{
	    		for (int curr = 0; curr < this.sFileLines.Length; curr++)
	    		{
		    		String sProgText = this.sFileLines[curr];
		    		String[] sParams = sProgText.Split('=');
		    		if (sParams[0].Equals("ID_PROG_BREAK"))
		    		{
						i = curr;
		    		}
		    	}
		    }
			return i;
		}	
		
		/// <summary>
		/// Program counter over sFileLines. ParseFile resets it to 0 at the start of each run.
		/// </summary>
		public int iPC
		{
			get 
			{
				return this.i_pc;
			}
			set
			{
				this.i_pc = value;
			}
		}

		private int i_pc;
	}
}
