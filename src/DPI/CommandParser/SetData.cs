/*
 * Applies remote-interface commands to the instrument by writing to Program.MyInstrument, the CAN
 * analogue-output and VFC modules, or the calibration DLL. Integer-returning methods give 0 on
 * success or a negative code, and the three private checkers return -222 for any value outside
 * inclusive limits. Analogue-output commands share the static AO arrays from GetSetData, and a
 * manual value or output mode first stops live pressure updates on that output. A calibration runs
 * StartCal, then CalPressureValue for each point, then AcceptCal or AbortCal, both of which clear
 * dCalPressure.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DPI;
using DPI.View;
using DPI.Controls;

namespace DPI.CommandParser
{
public	class	SetData	: GetSetData
	{
	
	/// <summary>
	/// Stores the remote flag before touching the view, so it is kept even when no task view exists
	/// yet; always returns 0.
	/// </summary>
	public virtual	int RemoteMode(bool remote_mode)
	{
	Program.MyInstrument.mUI.Remote = remote_mode;
	if	(Program.mMainView.mTaskView != null)
		Program.mMainView.mTaskView.SetRemote();
	return(0);
	}
	
	public virtual int LocalLockoutMode(bool bMode)
	{
	Program.MyInstrument.mUI.LocalLockout = bMode;
	return (0);
	}

	/// <summary>
	/// Returns -1 for an index outside the two AO slots or when no module is present. Otherwise any
	/// live pressure updates are stopped and the output is switched with AN_OP_OutputOffOn(…, 0)
	/// before the new value is sent.
	/// </summary>
	public virtual	int AnalaogueOut(int ao_index, double Value)
		{
		if	(ao_index >= 0 && ao_index < AOUpdates.Length && Program.GetAnalogueOP(ao_index) != null)
			{
			if	(AOUpdates[ao_index])
				{
				Program.GetAnalogueOP(ao_index).StopPressureUpdates();
				Program.mCAN.AN_OP_OutputOffOn(Program.GetAnalogueOP(ao_index).CANAddress, CANReadWrite.WRITE, 0);
				AOUpdates[ao_index] = false;
               	}
			
			// Only when the output's range code is 3 is the value clamped to the stored limits;
			// e.g. with limits 0 and 10, 12.5 is sent as 10 and -1 as 0.
			if (Program.MyInstrument.GetAORange(ao_index, Program.MyInstrument.GetAOPressureRange(ao_index)) == 3)
				{
				Value = Math.Min(AOUpperLimit[ao_index], Value);
				Value = Math.Max(AOLowerLimit[ao_index], Value);
				}
			
			// Kept so AnalogueOutMode can send the last value again after a mode change.
			AOValue[ao_index] = Value;
			Program.mCAN.AN_OP_SetOutput(Program.GetAnalogueOP(ao_index).CANAddress, CANReadWrite.WRITE, (byte)Program.GetAnalogueOP(ao_index).CalParameter, Value);			
			return	0;
			}	
		return	-1;
		}	

	/// <summary>
	/// Modes 0, 1, 4, 5 and 6 set the AO range code for the current range to 5, 4, 1, 2 and 3; e.g.
	/// mode 4 calls SetAORange(…, 1). Modes 2, 3, 7 and 8 only stop live updates. Any other mode
	/// changes nothing, but the stored value is still sent.
	/// </summary>
	public virtual	int AnalogueOutMode(int ao_index, int Mode)
		{
		if	(ao_index >= 0 && ao_index < AOUpdates.Length && Program.GetAnalogueOP(ao_index) != null)
			{
			switch(Mode)
				{
				case 0: //NOMINAL
					Program.MyInstrument.SetAORange(ao_index, Program.MyInstrument.GetRange(), 5);
					break;
				case 1: //CALIBRATED
					Program.MyInstrument.SetAORange(ao_index, Program.MyInstrument.GetRange(), 4);
					break;
				case 2: //SET OUTPUT
					if	(AOUpdates[ao_index])
						{
						Program.GetAnalogueOP(ao_index).StopPressureUpdates();
						Program.mCAN.AN_OP_OutputOffOn(Program.GetAnalogueOP(ao_index).CANAddress, CANReadWrite.WRITE, 0);
						AOUpdates[ao_index] = false;
               			}
					break;
				case 3: //OUTPUT OFF
					if	(AOUpdates[ao_index])
						{
						Program.GetAnalogueOP(ao_index).StopPressureUpdates();
						Program.mCAN.AN_OP_OutputOffOn(Program.GetAnalogueOP(ao_index).CANAddress, CANReadWrite.WRITE, 0);
						AOUpdates[ao_index] = false;
               			}
					break;
				case 4: //LINEARISED
					Program.MyInstrument.SetAORange(ao_index, Program.MyInstrument.GetRange(), 1);
					break;
				case 5: //RAW
					Program.MyInstrument.SetAORange(ao_index, Program.MyInstrument.GetRange(), 2);
					break;
				case 6: //CURRENT
					Program.MyInstrument.SetAORange(ao_index, Program.MyInstrument.GetRange(), 3);
					break;
				case 7: //UPPER LIMITED
					if	(AOUpdates[ao_index])
						{
						Program.GetAnalogueOP(ao_index).StopPressureUpdates();
						Program.mCAN.AN_OP_OutputOffOn(Program.GetAnalogueOP(ao_index).CANAddress, CANReadWrite.WRITE, 0);
						AOUpdates[ao_index] = false;
               			}
					break;
				case 8: //LOWER LIMITED
					if	(AOUpdates[ao_index])
						{
						Program.GetAnalogueOP(ao_index).StopPressureUpdates();
						Program.mCAN.AN_OP_OutputOffOn(Program.GetAnalogueOP(ao_index).CANAddress, CANReadWrite.WRITE, 0);
						AOUpdates[ao_index] = false;
               			}
					break;
				}	
			
			// Sent for every valid index whatever the mode, using the module's calibration
			// parameter.
			Program.mCAN.AN_OP_SetOutput(
								Program.GetAnalogueOP(ao_index).CANAddress, 
								CANReadWrite.WRITE, 
								(byte)Program.GetAnalogueOP(ao_index).CalParameter, 
								AOValue[ao_index]);			
			return	0;
			}
		else
			return	-1;
		}

	/// <summary>
	/// Reads the calibration date for range into the UI after the DLL call, then clears the stored
	/// points.
	/// </summary>
	public virtual	void AcceptCal(byte range)
		{
		DMainView.DLL.DPIAcceptCal();	// Save data sent last in case cal aborted

		Program.MyInstrument.mUI.GetCaldate(range);
			
		InitCalData();
		}
	
	/// <summary>
	/// Accepts 0 to 2 only; out of range returns -222 and leaves the head-correction test port
	/// unchanged.
	/// </summary>
	public virtual	int Medium(medium_def medium)
		{
		int i = INT32Check((int)medium, 2, 0);
		if	(i == 0)
			Program.MyInstrument.SetHeadCorrTestPort(GetRange, (int)medium);
		return	i;
		}	
	
	/// <summary>
	/// The allowed head height is ±3000 in when the area of use is North America, otherwise ±100 m; it is stored in metres.
	/// </summary>
	public virtual	int HeadHeight(double height)
		{
		double q,	r;

		if	(UseImperial())
			{
			q = 3000.0;
			r = -3000.0;
			}
		else
			{
			q = 100.0;
			r = -100.0;
			}

		// An imperial 2500 passes and is converted with InchesTom before storing, while a metric
		// 150 is rejected with -222 and nothing is stored.
		int i = DOUBLECheck(height, q, r);
		if	(i == 0)
			Program.MyInstrument.SetHeadCorrHead(GetRange, UseImperial() ? Program.MyInstrument.InchesTom(height) : height);
		return	i;
		}	
	
	public virtual	void ResetPeak()
		{
		// Expects the task view to exist.
		Program.mMainView.mTaskView.ResetPeak();
		}

	public virtual	int AverageTime(uint time)
		{
		// Accepts 1 to 1000 inclusive, so 0 is rejected with -222.
		uint q = 1000,	r = 1;
		int i = UINT32Check(time, q, r);
		if	(i == 0)
			Program.MyInstrument.SetAverageTimeConstant(time);
		return	i;
		}


	/// <summary>
	/// Picks the range for the main display from the task. Airfield uses the barometer range. In
	/// aeronautical mode, ALT and PS use the altitude range and QC and CAS use the airspeed range,
	/// while PT leaves RANGE_NULL. Leak tests use their own range, and any other task uses the
	/// instrument range.
	/// </summary>
	private	E_RANGE	GetMainRange()
		{
		E_RANGE eRange = E_RANGE.RANGE_NULL;

		switch(Program.MyInstrument.GetTask())
			{
			case	Instrument.E_INSTRUMENT_TASK.AIRFIELD:
				   eRange  =  Range.GetBarometerRange();
				   break;

			case	Instrument.E_INSTRUMENT_TASK.AERONAUTICAL:
				switch(Program.MyInstrument.GetMainAeronauticalMode())
				    {
				    case	Instrument.E_AERONAUTICAL_MODE.PT:
				        break;
    
				    case	Instrument.E_AERONAUTICAL_MODE.ALT:
				    case	Instrument.E_AERONAUTICAL_MODE.PS:
				        eRange = Program.MyInstrument.GetAltitudeRange();
				        break;

				    case	Instrument.E_AERONAUTICAL_MODE.QC:
				        eRange = Program.MyInstrument.GetAirspeedRange();
				        break;

				    case	Instrument.E_AERONAUTICAL_MODE.CAS:
				        eRange = Program.MyInstrument.GetAirspeedRange();
				        break;
				    }
				break;

			case	Instrument.E_INSTRUMENT_TASK.AIRSPEED_LEAK_TEST:
				eRange = Program.MyInstrument.GetAirspeedRange();
				break;

			case	Instrument.E_INSTRUMENT_TASK.ALTITUDE_LEAK_TEST:
				eRange = Program.MyInstrument.GetAltitudeRange();
				break;

			case	Instrument.E_INSTRUMENT_TASK.LEAK_TEST:
				eRange = Program.MyInstrument.GetRange();
				break;

			default:
			   eRange = Program.MyInstrument.GetRange();
				break;
			}

		return(eRange);
		}	

	/// <summary>
	/// Does nothing unless eRange is the main range. If zeroing is allowed, the zero message is
	/// posted with the range number. Otherwise the zero state is set to aborted and the parsers are
	/// signalled as complete at once.
	/// </summary>
	public virtual	void PressureZero(E_RANGE eRange)
		{
		if	(eRange == GetMainRange())
			{
			if	(Program.mMainView.IsZeroAllowed(eRange, DPI.View.E_DISPLAY_AREA.MAIN))
				DView.SendMessage(MyMessageWindow.eMessageID.MSG_PERFORMING_ZERO, (int)eRange);
			else
			    {
			    Program.MyInstrument.mUI.DkPerformingZero = E_ZERO_CONDITION.ZERO_ABORTED;
				Program.apParsers.SignalZeroComplete();
			    }
			}
		}
	
	/// <summary>
	/// Sets the zero condition to aborted, ends DLL calibration mode and clears the points; always
	/// returns 0.
	/// </summary>
	public virtual	int	AbortCal()
		{
		Program.MyInstrument.mUI.DkPerformingZero = E_ZERO_CONDITION.ZERO_ABORTED;
		DMainView.DLL.DPIEndCalMode();
		InitCalData();
		return(0);
		}

	/// <summary>
	/// p is passed to the DLL without any check.
	/// </summary>
	public virtual	int	StartCal(int p)
		{
		DMainView.DLL.DPISetCalMode(p);
		return(0);
		}

	/// <summary>
	/// For absolute and barometer sensors the index is shifted up by one, so only 0 and 1 are
	/// accepted, filling slots 1 and 2 (e.g. Iindex 0 writes slot 1), and slot 0 is not written.
	/// Gauge sensors use the index directly within 0 to 2. Values are converted to base units
	/// before being stored and sent. Other sensor types are ignored.
	/// </summary>
	public virtual	void CalPressureValue(int Iindex, double dVal, int p)
		{
		double	dConvertedVal = 0;

		if	(Program.mMainView.mRange[p].GetSensorType() == E_SENSOR_TYPE.ABSOLUTE || 
				Program.mMainView.mRange[p].GetSensorType() == E_SENSOR_TYPE.BAROMETER ||
				Program.mMainView.mRange[p].GetSensorType() == E_SENSOR_TYPE.BAROMETER1300 ||
				Program.mMainView.mRange[p].GetSensorType() == E_SENSOR_TYPE.BAROMETER2600)
			{
			Iindex = Iindex + 1;
			if  ((Iindex == 1) || (Iindex == 2))
				{
				dConvertedVal = Program.MyInstrument.ConvertToBaseUnits(dVal, false);
				dCalPressure[Iindex] = dConvertedVal;
				DMainView.DLL.DPISetCalpoint(Iindex, dConvertedVal);
				}
			}
		else if	(Program.mMainView.mRange[p].GetSensorType() == E_SENSOR_TYPE.GAUGE &&
				Iindex >= 0 && Iindex < dCalPressure.Length)
			{
			dConvertedVal = Program.MyInstrument.ConvertToBaseUnits(dVal, false);
			dCalPressure[Iindex] = dConvertedVal;
			DMainView.DLL.DPISetCalpoint(Iindex, dConvertedVal);
			}
		}

	/// <summary>
	/// Ignores indices outside 0 to 2 and stores at the given index with no sensor-type shift.
	/// </summary>
	public virtual	void CalPressureValue(int Iindex, double dVal)
		{
		if	(Iindex < 0 || Iindex >= dCalPressure.Length)
			return;
		double	dConvertedVal = Program.MyInstrument.ConvertToBaseUnits(dVal, false);
		dCalPressure[Iindex] = dConvertedVal;
		DMainView.DLL.DPISetCalpoint(Iindex, dConvertedVal);
		}

	/// <summary>
	/// Compares sRange with the range string of every connected range from SPI1 through
	/// PSEUDO_GAUGE_2. Window 1 sets the status range, 2 the function range, and anything else the
	/// main range. If several match, each is set in turn, so the last match stays selected. Returns
	/// 0 if any matched, else -224.
	/// </summary>
	public virtual	int	SenseRange(int iWindow, string sRange)
		{
		int	i = -224;

		for(E_RANGE eRange = E_RANGE.RANGE_SPI1;  eRange <= E_RANGE.RANGE_PSEUDO_GAUGE_2;  eRange++)
			{
			if	(Program.mMainView.mRange[(int)eRange].GetSensorConnected() && sRange == Program.mMainView.mRange[(int)eRange].GetRangeString())
				{
				switch(iWindow)
					{
					case 1 :	Program.MyInstrument.SetStatusRange(eRange);		break;
					case 2 :	Program.MyInstrument.SetFunctionRange(eRange);		break;
					default :	Program.MyInstrument.SetRange(eRange);				break;
					}

				i = 0;
				}
			}

		return(i);
		}	
	
	public virtual	int	SenseRange(int iWindow, string sRange, GenericParser.enParserPorts CallingPortIn)
		{
		int			hashIndex = -1;
		bool		rnge;//To avoid the problem in barometer range selection
		GenericParser.enParserPorts	CallingPort = CallingPortIn;
		int			iIndex = -224;
		int			port = 0;

		hashIndex = sRange.IndexOf("#");
		rnge = true;

		// The port's pseudo hash-tag setting, 1 meaning enabled, decides whether '#' in the range
		// string is handled; ports not listed use 0.
		switch	(CallingPort)
			{
			case	GenericParser.enParserPorts.eppIEEE:
				port	=	Program.MyInstrument.GetIEEE488PseudoHashTag();
				break;
				
			case	GenericParser.enParserPorts.eppRS232:
				port	=	Program.MyInstrument.GetRS232PseudoHashTag();
				break;
				
			case	GenericParser.enParserPorts.eppVXI:
			case	GenericParser.enParserPorts.eppTCP:			
				port	=	Program.MyInstrument.GetEthernetPseudoHashTag();
				break;
			
			case GenericParser.enParserPorts.eppUSB:
				port=Program.MyInstrument.GetUSBPseudoHashTag();
				break;

			default	:
				port	=	0;
				break;
			}

		for(E_RANGE eRange = E_RANGE.RANGE_SPI1;  eRange <= E_RANGE.RANGE_PSEUDO_GAUGE_2;  eRange++)
			{
			// When enabled, each pseudo range visited strips one '#' from sRange and clears rnge.
			// From then on comparisons use the string without it, and the fallback below is
			// skipped.
			if	(port	==	1)//hash tag is enabled for all interface other than RS232 ,IEEE etc,
				{
				if	(eRange	==	E_RANGE.RANGE_PSEUDO_ABS_1 ||
					eRange	==	E_RANGE.RANGE_PSEUDO_ABS_2 ||
					eRange	==	E_RANGE.RANGE_PSEUDO_GAUGE_1 ||
					eRange	==	E_RANGE.RANGE_PSEUDO_GAUGE_2)
					{
					int indexofhashtagabs1= sRange.IndexOf("#");
					int indexofhashtagabs2= sRange.IndexOf("#");
					if(indexofhashtagabs1> -1)
						{
						sRange = sRange.Remove(indexofhashtagabs1, 1);
						rnge=false;
						}
					else if(indexofhashtagabs2> -1)
						{
						sRange = sRange.Remove(indexofhashtagabs2, 1);
						rnge=false;
						}
					}
				}

			// A match also clears rnge, so the bar fallback runs only when nothing matched and no
			// '#' was removed.
			if	(Program.mMainView.mRange[(int)eRange].GetSensorConnected() && sRange == Program.mMainView.mRange[(int)eRange].GetRangeString())
				{
				switch(iWindow)
					{
					case 1 :	Program.MyInstrument.SetStatusRange(eRange);		rnge=false;break;
					case 2 :	Program.MyInstrument.SetFunctionRange(eRange);		rnge=false;break;
					default :	Program.MyInstrument.SetRange(eRange);				rnge=false;break;
					}

				iIndex = 0;
				}
			}
		///To temporary seletion of barometer pressure points without hash tag#
		if	(rnge==true)
			{
			// With hash tags enabled, '#' is inserted after "bar" and the scan is repeated; e.g.
			// "2bara" has "bara" at index 1, so the insert at 4 gives "2bar#a". "bara" is used
			// when both suffixes appear.
			int indexofbara = sRange.IndexOf("bara");
			int indexofbarg = sRange.IndexOf("barg");
			if	(indexofbara	>-1 || indexofbarg	>-1)
				{
				if	(port	==1)
					{
					if	(indexofbara	>-1)
						{
						sRange = sRange.Insert(indexofbara+ 3, "#");
						}
					else
						{
						sRange = sRange.Insert(indexofbarg+ 3, "#");
						}

					for(E_RANGE eRange = E_RANGE.RANGE_SPI1;  eRange <= E_RANGE.RANGE_PSEUDO_GAUGE_2;  eRange++)
						{
						if	(Program.mMainView.mRange[(int)eRange].GetSensorConnected() && sRange == Program.mMainView.mRange[(int)eRange].GetRangeString())
							{
							switch(iWindow)
								{
								case 1 :	Program.MyInstrument.SetStatusRange(eRange);		break;
								case 2 :	Program.MyInstrument.SetFunctionRange(eRange);		break;
								default :	Program.MyInstrument.SetRange(eRange);				break;
								}

							iIndex = 0;
							}
						}

					}
				}
			}
		// 0 if either scan matched, otherwise -224.
		return(iIndex);
		}	

	/// <summary>
	/// Looks only at connected SPI1 to SPI6 sensors, stopping at the first whose serial number
	/// matches; pseudo ranges are never chosen.
	/// </summary>
	public virtual	int	SensePresRangeSN(int iWindow, int iSerialNumber)
		{
		int	i = -224;

		E_RANGE	eRange = E_RANGE.RANGE_NULL;
		E_RANGE	eNotRange = E_RANGE.RANGE_SPI1;

		for(;  eNotRange <= E_RANGE.RANGE_SPI6;  eNotRange++)
			{
			if	(Program.mMainView.mRange[(int)eNotRange].GetSensorConnected() && iSerialNumber == Program.mMainView.mRange[(int)eNotRange].GetSerialNumber())
				{
				eRange = eNotRange;
				break;
				}
			}

		// eNotRange still points at the matched sensor, because the loop left through break. The
		// method returns 0 once a matching connected sensor is found.
		if	(eRange != E_RANGE.RANGE_NULL && (eRange >= E_RANGE.RANGE_SPI1 && eRange <= E_RANGE.RANGE_SPI6) && Program.mMainView.mRange[(int)eNotRange].GetSensorConnected())		
			{
			// Window 1 switches only when the status area condition is 3, and window 2 only when
			// the function area has a third range selected. In both cases 0 is returned even when
			// no switch happened.
			switch(iWindow)
				{
				case 1 :
					if	(Program.MyInstrument.GetStatusAreaCondition() == 3)
						Program.MyInstrument.SetStatusRange(eRange);
					break;
				case 2 :
					if	(Program.MyInstrument.IsThirdRangeSelected(Program.MyInstrument.GetFunctionAreaCondition()))
						Program.MyInstrument.SetFunctionRange(eRange);
					break;
				default :
					Program.MyInstrument.SetRange(eRange);
					break;
				}

			i = 0;
			}

		return(i);
		}	

	public virtual	void PercentageCondition(int iRange, int iVal)
		{
		// Always applies iVal to the current instrument range.
		Program.MyInstrument.SetPercentageCondition(GetRange, iVal);
		}
		
	/// <summary>
	/// iSpan 0 sets the top span and any other value the bottom span, on the current range.
	/// </summary>
	public virtual	void PercentageSpan(int iSpan, double dVal)
		{
		if	(iSpan == 0)
			Program.MyInstrument.SetPercentageTopSpan(GetRange, dVal);
		else
			Program.MyInstrument.SetPercentageBottomSpan(GetRange, dVal);
		}

	/// <summary>
	/// Same rule as the overload above, but on the given range.
	/// </summary>
	public virtual	void PercentageSpan(E_RANGE eRange, int iSpan, double dVal)
		{
		if	(iSpan == 0)
			Program.MyInstrument.SetPercentageTopSpan(eRange, dVal);
		else
			Program.MyInstrument.SetPercentageBottomSpan(eRange, dVal);
		}

	/// <summary>
	/// Limits are the current range's positive and negative full scale; e.g. with -1 and 2, a tare
	/// of 2.5 returns -222 and is not stored.
	/// </summary>
	public virtual	int TareValue(double value)
		{
		double upperlimit = Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()].GetPosFS();
		double lowerlimit = Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()].GetNegFS();
		int i = DOUBLECheck(value,upperlimit, lowerlimit);
		if	(i == 0)
			Program.MyInstrument.SetTareValue(GetRange, value); 
		return i;
		}

	/// <summary>
	/// The factor is checked before the slot, so a bad factor returns -222 whatever the slot. Slot
	/// n (0 to 3) writes the name and factor of user unit n+1.
	/// </summary>
	public virtual	int UserUnits(int unit, double value, string name)
		{
		int i;
		i = DOUBLECheck(value, 9.999999e+06, -9.999999e+06);
		if	(i == 0)
			{
			i = INT32Check(unit, 3, 0);
			if	(i == 0)
				{
				switch	(unit)
					{
					case 0:
						Program.MyInstrument.SetUserDefUnitName1(name);
						Program.MyInstrument.SetUserDefUnitConv1(value);
						break;
					case 1:
						Program.MyInstrument.SetUserDefUnitName2(name);
						Program.MyInstrument.SetUserDefUnitConv2(value);
						break;
					case 2:
						Program.MyInstrument.SetUserDefUnitName3(name);
						Program.MyInstrument.SetUserDefUnitConv3(value);
						break;
					case 3:
						Program.MyInstrument.SetUserDefUnitName4(name);
						Program.MyInstrument.SetUserDefUnitConv4(value);
						break;
					}
				}
			}

		return(i);
		}
	
	public virtual	int NumberOfDigits(int resolution)
		{
		// Accepts 4 to 7 digits.
		int i = INT32Check(resolution, 7, 4);
		if	(i == 0)
			Program.MyInstrument.SetNumberOfDigits(resolution);
		return	i;
		}	
	
	/// <summary>
	/// Returns -120 when the soft-option key check fails, otherwise 0.
	/// </summary>
	public virtual	int	OPTIONCheck(uint key)
		{
		int	iMessage = 0;
		if	(!Program.MyInstrument.mSoftOptions.DoOptionKeyCheck(key))
			iMessage = -120;
	
		return	iMessage;
		}

	
	/// <summary>
	/// Accepts 0 to 4, cast straight to E_AREA_OF_USE. Afterwards the main, status and function
	/// pressure units are each reset to the prime unit index of the sensor on that area's range.
	/// </summary>
	public virtual	int AreaOfUse(int area)
		{
		int Temp;
		int i = INT32Check(area, 4, 0);
		if	(i == 0)
			{
			Instrument.E_AREA_OF_USE eEnum = (Instrument.E_AREA_OF_USE) area;

			Program.MyInstrument.SetAreaOfUse(eEnum);
			//Change all pressure references for non-volatile unit memory
			Temp = Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()].GetSensorPrimeUnitIndex();
			Program.MyInstrument.SetMainPressureUnit(Temp);
			
			Temp = Program.mMainView.mRange[(int)Program.MyInstrument.GetStatusRange()].GetSensorPrimeUnitIndex();
			Program.MyInstrument.SetStatusPressureUnit(Temp);
				
			Temp = Program.mMainView.mRange[(int)Program.MyInstrument.GetFunctionRange()].GetSensorPrimeUnitIndex();
			Program.MyInstrument.SetFunctionPressureUnit(Temp);
			// In Japan a main unit index of 6 or above is replaced with index 0; Units likewise
			// refuses 6 to 27 while in Japan.
			if ( eEnum == Instrument.E_AREA_OF_USE.AREA_JAPAN)
				{
				Temp = Program.MyInstrument.GetMainPressureUnit();
				if ( Temp >=6)
					{
					Temp = 0;
					Program.MyInstrument.mPressureUnits.SetPressureUnits(Temp);
					}
				}
			}	
		return	i;
		}	

	public virtual int IEEE488Address(uint address)
		{
		// Accepts addresses 1 to 31.
		int i = UINT32Check(address, 31, 1);
		if	(i == 0)
			Program.MyInstrument.SetIEEE488Address(address);
		return	i;
		}	

	public virtual	int PressureFilterBand(double band)
		{
		// Accepts 0 to 100 inclusive.
		int i = DOUBLECheck(band, 100.0, 0);
		if	(i == 0)
			Program.MyInstrument.SetPressureFilterBand(GetRange, band);
		return	i;
		}	

	public virtual	int PressureFilterFreq(double freq)
		{
		// Accepts 0.0125 to 100 and stores it through SetPressureFilterTimeConstant.
		int i = DOUBLECheck(freq, 100.0, 0.0125);
		if	(i == 0)
			Program.MyInstrument.SetPressureFilterTimeConstant(GetRange, freq);
		return	i;
		}	
	
	/// <summary>
	/// Month numbers outside E_MONTH's listed months fall to default and return -222. February
	/// allows day 29 when uiYY is a multiple of 4, otherwise 28.
	/// </summary>
	protected int DATECheck(ushort uiDD, ushort uiMM, ushort uiYY)
		{

			Instrument.E_MONTH eMM = (Instrument.E_MONTH)uiMM;
			int iMessage = 0;
    		switch(eMM)
		        {
		        case	Instrument.E_MONTH.JANUARY:
		        case	Instrument.E_MONTH.MARCH:
		        case	Instrument.E_MONTH.MAY:
		        case	Instrument.E_MONTH.JULY:
		        case	Instrument.E_MONTH.AUGUST:
		        case	Instrument.E_MONTH.OCTOBER:
		        case	Instrument.E_MONTH.DECEMBER:
		            if	(uiDD < 1 || uiDD > 31)
		                iMessage = -222;
		            break;
 
		        case	Instrument.E_MONTH.FEBRUARY:
		            if	(uiYY % 4 != 0)
		                {
		                if	(uiDD > 28)
		                    iMessage = -222;
		                }
		            else	
		                {
		                if	(uiDD > 29)
		                    iMessage = -222;
		                }
		            break;
 
		        case	Instrument.E_MONTH.APRIL:
		        case	Instrument.E_MONTH.JUNE:
		        case	Instrument.E_MONTH.SEPTEMBER:
		        case	Instrument.E_MONTH.NOVEMBER:
		            if	(uiDD < 1 || uiDD > 30)
		                iMessage = -222;
		            break;
		        default:
		           iMessage = -222;
		            break;
		        }

		return(iMessage);
		}
	
	/// <summary>
	/// Each field is checked on its own and any failure gives -222; e.g. 23:60:00 fails on the
	/// minutes.
	/// </summary>
	protected int TIMECheck(ushort uiHH, ushort uiMM, ushort uiSS)
		{
		int	iMessage = 0;
		if	(uiHH > 23)
			iMessage = -222;
				
		if	(uiMM > 59)
			iMessage = -222;
					
		if	(uiSS > 59)
			iMessage = -222;
			
		return	iMessage;
		}
	
	public virtual	int Units(int iWindow, int i)
		{
		int	iMessage = 0;
		// In Japan, indices 6 to 27 return -221 before the general check; e.g. 10 gives -221,
		// while 30 passes the 0 to 32 check and is set.
		if	(Program.MyInstrument.GetAreaOfUse() == Instrument.E_AREA_OF_USE.AREA_JAPAN && i > 5 && i < 28)
			iMessage = -221;
		if	(iMessage == 0)
			{
			iMessage = INT32Check(i, 32, 0);
			if	(iMessage == 0)
				Program.MyInstrument.mPressureUnits.SetPressureUnits(iWindow, i);
			}
		return	iMessage;
		}

	/// <summary>
	/// Bounds are inclusive, so a value equal to either limit passes; NaN compares false both ways
	/// and passes too.
	/// </summary>
	private	int	DOUBLECheck(double data, double upper_limit, double lower_limit)
		{
		int	i = 0;
		if	(data > upper_limit || data < lower_limit)
			i = -222; 
		return(i);
		}
		
	private	int	UINT32Check(uint data, uint upper_limit, uint lower_limit)
		{
		int	i = 0;
		if	(data > upper_limit || data < lower_limit)
			i = -222; 
		return(i);
		}		
	
	private	int	INT32Check(int data, int upper_limit, int lower_limit)
		{
		int	i = 0;
		if	(data > upper_limit || data < lower_limit)
			i = -222; 
		return(i);
		}
	
	
	protected	void Task(Instrument.E_INSTRUMENT_TASK eTask)
		{
		Program.MyInstrument.SetTask(eTask);
		}
		
	/// <summary>
	/// p 0 targets the UI, 3 the first analogue output and 5 the first VFC; other values do
	/// nothing. The signed value is reinterpreted bit for bit, so -1 becomes 4294967295. For CAN
	/// modules the stored serial is updated, then a PasswordProtection write precedes the
	/// SerialNumber write to the module's address.
	/// </summary>
	protected	void SerialNumber(int p, int SN)
		{
		uint uSN = unchecked((uint)SN);
		switch(p)
			{
			case 0:
				Program.MyInstrument.SetUISerialNumber(uSN);
				break;
			case 3: //Analogue Out
				Program.GetAnalogueOP(0).SerialNumber = uSN;
				
				Program.mCAN.PasswordProtection(Program.GetAnalogueOP(0).CANAddress, CANReadWrite.WRITE, 151264);
				Program.mCAN.SerialNumber(Program.GetAnalogueOP(0).CANAddress, CANReadWrite.WRITE, uSN);
				break;
			case 5:
				Program.GetVFC(0).SerialNumber = uSN;
			
				Program.mCAN.PasswordProtection(Program.GetVFC(0).CANAddress, CANReadWrite.WRITE, 151264);
				Program.mCAN.SerialNumber(Program.GetVFC(0).CANAddress, CANReadWrite.WRITE, uSN);
				break;
			}
		}

	/// <summary>
	/// Unlike Units, these setters make no range or area-of-use check before writing.
	/// </summary>
	protected	void PressureUnit(int p)
		{
		Program.MyInstrument.SetMainPressureUnit(p);
		}
		
	protected	void AltitudeUnit(int p)
		{
		Program.MyInstrument.SetAltitudeUnit(p);
		}	

	protected	void SpeedUnit(int p)
		{
		Program.MyInstrument.SetAirspeedUnit(p);
		}

	public virtual	void InstrumentAliasName(string alias_name)
	{
			Program.MyInstrument.SetInstrumentAliasName(alias_name);
	}
	}
}
