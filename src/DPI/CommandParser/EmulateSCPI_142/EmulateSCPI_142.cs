/*
 * Emulates the remote SCPI interface of a pressure indicator by passing bytes from one host port
 * (IEEE, VXI, RS232, USB or TCP) into a native SCPI parser DLL and sending its replies back out.
 * Each instance runs a worker thread that reads bytes and buffers them in the DLL. On a newline it
 * asks the DLL to parse, and the DLL calls handleSCPIMessage with a shared transit struct, which
 * reads or writes instrument state through the get/set data objects. Every DLL call first selects
 * this instance's parser by port number, under a static lock. The DLL is initialised once per
 * process by whichever worker thread starts first.
 */
namespace DPI.CommandParser.EmulateSCPI_142
{
	using System;
	using System.Threading;
	using System.Runtime.InteropServices;
	using System.Text;
    using System.Diagnostics;

    /// <summary>
    /// One parser per port; the constructor starts the worker thread, and the DLL-facing callbacks
    /// all run on that thread.
    /// </summary>
    public class EmulateSCPI_142 : GenericParser
	{
		/// <summary>
		/// Set by SENS_PWDPROT, cleared by SENS_PWDUNPR and reported by SENS_PWDREQUESTED; no other
		/// command in this class reads it.
		/// </summary>
		private bool bHaveFauxPass;
		/// <summary>
		/// Calibration password flag: set by SYST_PASSCEN with the matching password, and cleared
		/// by SYST_PASSCDIS or by SYST_PASSWREQ with the config password. While false, CAL_PRESACC
		/// writes are rejected and CAL_PRESVAL writes are ignored.
		/// </summary>
		private bool bHaveCalPWD;
		/// <summary>
		/// Config password flag: set by INST_CFGPWD or SYST_PASSWREQ, cleared by INST_CFGPROT and
		/// reported by INST_CFGREQUESTED. Writes to INST_SN are ignored while it is false.
		/// </summary>
		private bool bHaveCFGPWD;
		/// <summary>
		/// Last byte returned by GetRemoteByte, kept per instance so that a run of newline bytes
		/// collapses to a single one.
		/// </summary>
		private char cLastChar;
		// Indicates if this is the first command found with the parser 
		// data buffers
		private bool bBufferEmpty;

        /// <summary>
        /// All command queries go through this object, and all command writes go through sdSetData
        /// below.
        /// </summary>
        GetData_SCPI_142 gdGetData = new GetData_SCPI_142();
        SetData_SCPI_142 sdSetData = new SetData_SCPI_142();

        private double[] dCalValues = new double[3];

        // Holds the SRQ delegate registered with the DLL for as long as this parser exists
        private CallBackSRQ cbSRQHeld;

        [DllImport("SCPI_DLL_142Emu.dll")]
		public static extern void SCPI_DLL_setOperCondReg(UInt16 reg, UInt16 state);
		[DllImport("SCPI_DLL_142Emu.dll")]
		public static extern int SCPI_DLL_parseSCPI(ref SCPI_TransitStruct142 tStruct, CallBackTS cbMyCallback,
			CallBackGC cbGetQChar);
		[DllImport("SCPI_DLL_142Emu.dll")]
		public static extern void SCPI_DLL_PutInBuffer(Int16 cInChar);
		[DllImport("SCPI_DLL_142Emu.dll")]
		public static extern void SCPI_DLL_parserHardReset();
		[DllImport("SCPI_DLL_142Emu.dll")]
		public static extern void SCPI_DLL_PrepareNewCommand();
		[DllImport("SCPI_DLL_142Emu.dll")]
		public static extern void SCPI_DLL_sendError(Int16 iErrorNo);
		[DllImport("SCPI_DLL_142Emu.dll")]
		public static extern void SCPI_DLL_setupCallBack(CallBackSRQ cbHandleSRQ);
		[DllImport("SCPI_DLL_142Emu.dll")]
		public static extern void SCPI_DLL_initScpi();
		[DllImport("SCPI_DLL_142Emu.dll")]
		public static extern char SCPI_DLL_getFromBuff(); 
		[DllImport("SCPI_DLL_142Emu.dll")]
		public static extern void SCPI_DLL_selectParser(Int16 iParser);

		/// <summary>
		/// Static, so initScpi runs once for all instances; it is also checked by setSignalState so
		/// no register is written before the DLL exists.
		/// </summary>
		static bool bSSParserInit = false;
		/// <summary>
		/// Static and auto-reset: one Set from a worker thread releases one waiting constructor.
		/// </summary>
		static AutoResetEvent autoEvent = new AutoResetEvent(false);
		
		// Locking/synchronization for the critical section
		protected static object SignalLockDLL = new object();

		//***************************************************************************
		// Function: EmulateSCPI_142(enParserPorts eParam)
		//***************************************************************************
		public EmulateSCPI_142(enParserPorts eParam) : base()
		{
			// Must be set before the thread starts, because Parser and GetRemoteByte choose the
			// DLL parser and the input device from it.
			eParserPort = eParam;	

			tEmulate = new Thread(new ThreadStart(Parser));

			// Only IEEE and USB workers get raised priority; the other ports keep the default.
			if(eParserPort == enParserPorts.eppIEEE || eParserPort == enParserPorts.eppUSB)
				tEmulate.Priority = ThreadPriority.Highest;
			
            // Clears any leftover signal, so the wait below returns only for this thread's Set or
            // after the timeout.
            autoEvent.Reset();

			tEmulate.Start();
            // Waits at most 3000 ms for Parser to finish DLL setup; if the thread is slower, the
            // constructor still returns, with bReady possibly still false.
            autoEvent.WaitOne(3000, false);

			return;
		}		// EmulateSCPI_142(enParserPorts eParam)
	    
		/// <summary>
		/// Called back by the DLL during SCPI_DLL_parseSCPI with one decoded command in tStruct. It
		/// branches on iCommand and then on iDirection (SCPI_G_SET means write; anything else is a
		/// query). Results go back through tStruct: iError for write status, iVal1/dVal1 for
		/// numeric replies, and cBlock for NUL-terminated text. Commands with no matching case
		/// return with tStruct unchanged.
		/// </summary>
		private unsafe void handleSCPIMessage(ref SCPI_TransitStruct142 tStruct)
		{
			byte[]		bTempStrBytes;
			int			i, iMin;
			string		sTempString;
			double		dTempDouble;
			
			// This check comes before everything else, so in logging mode every command, query or
			// write, fails with error -7 and remote mode is not changed.
			if(gdGetData.LoggingMode())
			{	       
				tStruct.iError = -7;
				return;
			}
			// Any accepted command moves the instrument into remote mode first.
			if(!gdGetData.RemoteMode())
			{
				sdSetData.RemoteMode(true);
			}
			
			switch(tStruct.iCommand)
			{
				case SCPI_DPISIM_CMD.LOCAL:
				case SCPI_CMD.LOCKOUT:
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
						tStruct.iError = sdSetData.Loc();
					}
					return;
				    
				case SCPI_DPISIM_CMD.REMOTE:
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
						tStruct.iError = sdSetData.Rem();
					}
					return;
				// Builds the identity reply from fixed text, the instrument serial number and
				// version 0.
				case SCPI_CMD.IdentQ: //68
					if(tStruct.iDirection != SCPI_DIRECTION.SCPI_G_SET)
					{
						bTempStrBytes = new byte[256];
						i = 0;
						
						sTempString = "*IDN Contoso Instruments,DPI 142 Indicator," + 
							gdGetData.InstSn().ToString() + "," + gdGetData.InstVers(0);
						
						try
						{
							bTempStrBytes = ASCIIEncoding.ASCII.GetBytes(sTempString);
							
							// The copy length is the smaller of the string and byte lengths, and
							// also at most icBlockLen - 1, so there is room for the terminator.
							// For example, with icBlockLen 10 and a 40-character string, bytes 0
							// to 8 are copied and cBlock[9] becomes 0.
							iMin = Math.Min(sTempString.Length, bTempStrBytes.Length);
							iMin = Math.Min(iMin, tStruct.icBlockLen - 1); //0 index at end of str
							
							while(i < iMin)
							{
								tStruct.cBlock[i] = bTempStrBytes[i];
								i++;
							}
						}
						catch{}	
						
						// Written even if encoding threw, so cBlock always ends at the last byte
						// copied; i is 0 if nothing was copied, which gives an empty reply.
						tStruct.cBlock[i] = (byte) 0;
					}
					return;
					
				case SCPI_DPISIM_CMD.DISP_WIND: //2
					if(tStruct.iDirection != SCPI_DIRECTION.SCPI_G_SET)
					{
						bTempStrBytes = new byte[256];
						i = 0;
						
						try
						{
							// Same bounded copy-and-terminate pattern as the identity reply; every
							// text query below follows it.
							sTempString = gdGetData.DispWind();
							bTempStrBytes = ASCIIEncoding.ASCII.GetBytes(sTempString);
							
							iMin = Math.Min(sTempString.Length, bTempStrBytes.Length);
							iMin = Math.Min(iMin, tStruct.icBlockLen - 1); //0 index at end of str
							
							while(i < iMin)
							{
								tStruct.cBlock[i] = bTempStrBytes[i];
								i++;
							}
						}
						catch{}	
						
						tStruct.cBlock[i] = (byte) 0;
					}
					return;
					
				case SCPI_DPISIM_CMD.SOUR_VAL: //3
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
						// Writes report the setter's status in iError; queries overwrite dVal1
						// with the current value for the given index.
						tStruct.iError = (int) sdSetData.SourVal(tStruct.iIndex, tStruct.dVal1);
					}
					else
					{
						tStruct.dVal1 = gdGetData.SourVal(tStruct.iIndex);
					}
					
					return;
				    
				case SCPI_DPISIM_CMD.SOUR_CURRUSER2A: //4
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
						tStruct.iError = (int) sdSetData.SourCurrUser(tStruct.iIndex, tStruct.dVal1, tStruct.dVal2);
					}
					else
					{
						dTempDouble = tStruct.dVal2;
						gdGetData.SourCurrUser(tStruct.iIndex, tStruct.dVal1, dTempDouble);
					}
					return;
				    
				case SCPI_DPISIM_CMD.SOUR_VOLTUSER2A: //5
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
						tStruct.iError = (int) sdSetData.SourVoltUser(tStruct.iIndex, tStruct.dVal1, tStruct.dVal2);
					}
					else
					{
						dTempDouble = tStruct.dVal2;
						gdGetData.SourVoltUser(tStruct.iIndex, tStruct.dVal1, dTempDouble);
					}
					return;
				
				case SCPI_DPISIM_CMD.SOUR_MODE: //6
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
						tStruct.iError = (int) sdSetData.SourMode(tStruct.iIndex, tStruct.iVal1);
					}
					else
					{
						tStruct.iVal1 = gdGetData.SourMode(tStruct.iIndex);
					}
					return;
				    
				case SCPI_DPISIM_CMD.INST_MODE: //8
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
						tStruct.iError = sdSetData.InstMode(tStruct.iVal1);
					}
					else
					{
						tStruct.iVal1 = gdGetData.InstMode();
					}
					return;
				case SCPI_DPISIM_CMD.INST_CFGPWD: //9
					// Only a write whose iVal1 equals the config password constant grants config
					// access; a wrong value leaves the flag unchanged and sets no error.
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET && tStruct.iVal1 == SCPI_DEF.SCPI_CFG_PASSWORD)
					{ 
						bHaveCFGPWD = true;
					}
					return;
				case SCPI_DPISIM_CMD.INST_CFGPROT: //10
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET && tStruct.iVal1 == SCPI_DEF.SCPI_CFG_PASSWORD)
					{ 
						bHaveCFGPWD = false;
					}
					return;
				
				case SCPI_DPISIM_CMD.INST_CFGREQUESTED: //11
					if(tStruct.iDirection != SCPI_DIRECTION.SCPI_G_SET)
					{
						if(bHaveCFGPWD)
							tStruct.iVal1 = 1;
						else
							tStruct.iVal1 = 0;
					}
					return;
				case SCPI_DPISIM_CMD.INST_SN: //12
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
						// Without config access the write is ignored and iError keeps whatever the
						// DLL put there.
						if(bHaveCFGPWD)
						{
							tStruct.iError = (int) sdSetData.InstSn(tStruct.iVal1);
						}
					}
					else
					{
						tStruct.iVal1 = (int)gdGetData.InstSn();
					}
					return;
				case SCPI_DPISIM_CMD.INST_CAT: //13
					if(tStruct.iDirection != SCPI_DIRECTION.SCPI_G_SET)
					{
						bTempStrBytes = new byte[256];
						i = 0;

						try
						{
							sTempString = "";
							gdGetData.InstCat(ref sTempString);
							bTempStrBytes = ASCIIEncoding.ASCII.GetBytes(sTempString);
							iMin = Math.Min(sTempString.Length, bTempStrBytes.Length);
							iMin = Math.Min(iMin, tStruct.icBlockLen-1); //0 index at end of str
							while(i < iMin)
							{
								tStruct.cBlock[i] = bTempStrBytes[i];
								i++;
							}
						}
						catch
						{
						}
						tStruct.cBlock[i] = (byte) 0;
					}
					return;

				case SCPI_DPISIM_CMD.CAL_PRESZERO: //16
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
						// Zero calibration and the sample-start and point queries below act on the
						// range returned by the instrument's GetRange, not on a value from the
						// command.
						tStruct.iError = (int) sdSetData.CalPresZero(Program.MyInstrument.GetRange());
					}
					return;
				    
				case SCPI_DPISIM_CMD.CAL_PRESABOR: // 17
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
						tStruct.iError = (int) sdSetData.CalPresAbor();
					}
					return;
				    
				case SCPI_DPISIM_CMD.CAL_PRESACC: //18
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
						// Accepting a calibration needs the calibration password, otherwise error
						// -203 is returned; CAL_PRESVAL below is ignored silently instead.
						if(bHaveCalPWD)
						{
							tStruct.iError = (int) sdSetData.CalPresAcc();
						}
						else
						{
							tStruct.iError = -203;
						}
					}
					return;
				    
				case SCPI_DPISIM_CMD.CAL_PRESSAMP: //19
					if(tStruct.iDirection != SCPI_DIRECTION.SCPI_G_SET)
					{
						tStruct.iVal1 = (int) gdGetData.CalPresSamp();
					}
					return;
				    
				case SCPI_DPISIM_CMD.CAL_PRESSAMPSTAR: //20
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
						tStruct.iError = (int) sdSetData.CalPresSampStar((int) Program.MyInstrument.GetRange());
					}
					else
					{
						tStruct.dVal1 = (double)gdGetData.CalPresSampStar((int) Program.MyInstrument.GetRange());
					}
					return;
				    
				case SCPI_DPISIM_CMD.CAL_PRESVAL: //21
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
						if(bHaveCalPWD)
						{
							tStruct.iError = (int) sdSetData.CalPresVal(tStruct.iIndex, tStruct.dVal1);
						}
					}
					else
					{
						tStruct.dVal1 = (double)gdGetData.CalPresVal(tStruct.iIndex);
					}
					return;
				    
				case SCPI_DPISIM_CMD.CAL_PRESPOIN: //22
					if(tStruct.iDirection != SCPI_DIRECTION.SCPI_G_SET)
					{
						tStruct.iVal1 = (int) gdGetData.CalPresPoin((int) Program.MyInstrument.GetRange());
					}
					return;
				    
				case SCPI_DPISIM_CMD.SENS_MACH: //23
					if(tStruct.iDirection != SCPI_DIRECTION.SCPI_G_SET)
					{
						// The reading is given only when InstMode returns 5. A sensor result equal
						// to -999999.9 is also reported as an error. SENS_SPEE and SENS_ALT below
						// follow the same pattern with modes 4 and 3.
						if(gdGetData.InstMode() == 5)
						{						
							tStruct.dVal1 = gdGetData.SensMach();
							if(tStruct.dVal1 == -999999.9)
							{
								tStruct.iError = -4;
							}
						}
						else
						{
							tStruct.iError = -4;
						}
					}
					return;
				    
				case SCPI_DPISIM_CMD.SENS_SPEE: //24
					if(tStruct.iDirection != SCPI_DIRECTION.SCPI_G_SET)
					{
						if(gdGetData.InstMode() == 4)
						{
							tStruct.dVal1 = gdGetData.SensSpe();
							if(tStruct.dVal1 == -999999.9)
							{
								tStruct.iError = -2;
							}
						}
						else
						{
							tStruct.iError = -2;
						}
					}
					return;
				    
				case SCPI_DPISIM_CMD.SENS_ALT: //25
					if(tStruct.iDirection != SCPI_DIRECTION.SCPI_G_SET)
					{	
						if(gdGetData.InstMode() == 3)
						{
							tStruct.dVal1 = gdGetData.SensAlt();
							if(tStruct.dVal1 == -999999.9)
							{
								tStruct.iError = -3;
							}
						}
						else
						{
							tStruct.iError = -3;
						}
					}
					return;
				    
				case SCPI_DPISIM_CMD.SENS_STAT: //26
					if(tStruct.iDirection != SCPI_DIRECTION.SCPI_G_SET)
					{	
						tStruct.iVal1 = gdGetData.SensStat();
					}
					return;
				    
				case SCPI_DPISIM_CMD.SENS_VERS: //27
					if(tStruct.iDirection != SCPI_DIRECTION.SCPI_G_SET)
					{
						bTempStrBytes = new byte[256];
						i = 0;
						
						try
						{
							sTempString = gdGetData.SensVers((int) Program.MyInstrument.GetRange());
							bTempStrBytes = ASCIIEncoding.ASCII.GetBytes(sTempString);
							
							iMin = Math.Min(sTempString.Length, bTempStrBytes.Length);
							iMin = Math.Min(iMin, tStruct.icBlockLen - 1); //0 index at end of str
							
							while(i < iMin)
							{
								tStruct.cBlock[i] = bTempStrBytes[i];
								i++;
							}
						}
						catch{}	
						
						tStruct.cBlock[i] = (byte) 0;
					}
					return;
				    
				case SCPI_DPISIM_CMD.SENS_SN: //28
					if(tStruct.iDirection != SCPI_DIRECTION.SCPI_G_SET)
					{
						bTempStrBytes = new byte[256];
						i = 0;
						
						try
						{
							sTempString = gdGetData.SensSn((int) Program.MyInstrument.GetRange());
							bTempStrBytes = ASCIIEncoding.ASCII.GetBytes(sTempString);
							
							iMin = Math.Min(sTempString.Length, bTempStrBytes.Length);
							iMin = Math.Min(iMin, tStruct.icBlockLen - 1); //0 index at end of str
							
							while(i < iMin)
							{
								tStruct.cBlock[i] = bTempStrBytes[i];
								i++;
							}
						}
						catch{}	
						
						tStruct.cBlock[i] = (byte) 0;
					}
					return;
				    
				case SCPI_DPISIM_CMD.SENS_BRANSELINDEX: //29
					if(tStruct.iDirection != SCPI_DIRECTION.SCPI_G_SET)
					{
						bTempStrBytes = new byte[256];
						i = 0;
						
						try
						{
							sTempString = gdGetData.SensBran(tStruct.iIndex);
							bTempStrBytes = ASCIIEncoding.ASCII.GetBytes(sTempString);
							
							iMin = Math.Min(sTempString.Length, bTempStrBytes.Length);
							iMin = Math.Min(iMin, tStruct.icBlockLen - 1); //0 index at end of str
							
							while(i < iMin)
							{
								tStruct.cBlock[i] = bTempStrBytes[i];
								i++;
							}
						}
						catch{}	
						
						tStruct.cBlock[i] = (byte) 0;
					}
					return;
				case SCPI_DPISIM_CMD.SENS_PWDPROT: //30
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{ 
						bHaveFauxPass = true;
					}
					return;
				case SCPI_DPISIM_CMD.SENS_PWDUNPR: //31
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{ 
						bHaveFauxPass = false;
					}
					return;
				case SCPI_DPISIM_CMD.SENS_PWDREQUESTED: //32
					if(tStruct.iDirection != SCPI_DIRECTION.SCPI_G_SET)
					{
						if(bHaveFauxPass)
							tStruct.iVal1 = 1;
						else
							tStruct.iVal1 = 0;
					}
					return;
				case SCPI_DPISIM_CMD.SENS_RANGELIST: //33
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
						try
						{
							unsafe
							{
								// For a write, the range name arrives as a NUL-terminated string
								// in cBlock. It is copied byte by byte, at most 64 bytes; a longer
								// string is cut at 64 with no error.
								byte* cLocData = tStruct.cBlock;
								byte[] cTemp = new byte[64];
								int iNumChars = 0;
								while(*cLocData != '\0' && iNumChars < 64)
									cTemp[iNumChars++] = *cLocData++;
							
								// An empty string (cBlock starting with NUL) is not passed to
								// SensRang, so iError stays unchanged.
								if(iNumChars > 0)
								{
									sTempString = (new ASCIIEncoding()).GetString(cTemp, 0, iNumChars);
									tStruct.iError = sdSetData.SensRang(sTempString);
								}
							}
						}
						catch{}
					}
					else
					{
						bTempStrBytes = new byte[256];
						i = 0;
						
						try
						{
							sTempString = gdGetData.SensRang();
							bTempStrBytes = ASCIIEncoding.ASCII.GetBytes(sTempString);
							
							iMin = Math.Min(sTempString.Length, bTempStrBytes.Length);
							iMin = Math.Min(iMin, tStruct.icBlockLen - 1); //0 index at end of str
							
							while(i < iMin)
							{
								tStruct.cBlock[i] = bTempStrBytes[i];
								i++;
							}
						}
						catch{}	
						
						tStruct.cBlock[i] = (byte) 0;
					}
					return;
				case SCPI_DPISIM_CMD.SENS_PRES: //34
					if(tStruct.iDirection != SCPI_DIRECTION.SCPI_G_SET)
					{
						tStruct.dVal1 = gdGetData.SensPres();
					}
					return;
				    
				case SCPI_DPISIM_CMD.SENS_PRESPERCON: //35
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
						tStruct.iError = (int) sdSetData.SensPresPerc(tStruct.iVal1);
					}
					else
					{
						tStruct.iVal1 = (int) gdGetData.SensPresPerc();
					}
					return;
				    
				case SCPI_DPISIM_CMD.SENS_PRESPERCSPAN: //36
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
						tStruct.iError = (int) sdSetData.SensPresPercSpan(tStruct.iIndex, tStruct.dVal1);
					}
					else
					{
						tStruct.dVal1 = gdGetData.SensPresPercSpan(tStruct.iIndex);
					}
					return;
				    
				case SCPI_DPISIM_CMD.SENS_PRESPERCSTAT: //37
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
						tStruct.iError = (int) sdSetData.SensPresPercStat(tStruct.iVal1);
					}
					else
					{
						tStruct.iVal1 = (int) gdGetData.SensPresPercStat();
					}
					return;
				    
				case SCPI_DPISIM_CMD.SENS_PRESPEAKLEVEL: //38
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
						tStruct.iError = (int) sdSetData.SensPresPeak(tStruct.iVal1);
					}
					else
					{
						tStruct.iVal1 = (int) gdGetData.SensPresPeak();
					}
					return;
				    
				case SCPI_DPISIM_CMD.SENS_PRESPEAKRES: //39
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
						tStruct.iError = (int) sdSetData.SensPresPeakRes();
					}
					return;
				    
				case SCPI_DPISIM_CMD.SENS_PRESPEAKVAL: //40
					if(tStruct.iDirection != SCPI_DIRECTION.SCPI_G_SET)
					{
						tStruct.dVal1 = gdGetData.SensPresPeakVal(tStruct.iIndex);
					}
					return;
				    
				case SCPI_DPISIM_CMD.SENS_PRESTARELEVEL: //41
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
						tStruct.iError = (int) sdSetData.SensPresTare(tStruct.iVal1);
					}
					else
					{
						tStruct.iVal1 = (int) gdGetData.SensPresTare();
					}
					return;
				    
				case SCPI_DPISIM_CMD.SENS_PRESTAREREAD: //42
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
						tStruct.iError = (int) sdSetData.SensPresTareRead();
					}
					return;
				    
				case SCPI_DPISIM_CMD.SENS_PRESTAREVAL: //43
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
						tStruct.iError = (int) sdSetData.SensPresTareVal(tStruct.dVal1);
					}
					else
					{
						tStruct.dVal1 = (double) gdGetData.SensPresTareVal();
					}
					return;
				    
				case SCPI_DPISIM_CMD.SENS_PRESPFIL: //44
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
						tStruct.iError = (int) sdSetData.SensPresFilt(tStruct.iVal1);
					}
					else
					{
						tStruct.iVal1 = (int) gdGetData.SensPresFilt();
					}
					return;
				    
				case SCPI_DPISIM_CMD.SENS_PRESPFILBAND: //45
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
						tStruct.iError = (int) sdSetData.SensPresFiltBand(tStruct.dVal1);
					}
					else
					{
						tStruct.dVal1 = (double) gdGetData.SensPresFiltBand();
					}
					return;
				    
				case SCPI_DPISIM_CMD.SENS_PRESPFILVAL://46
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
						tStruct.iError = (int) sdSetData.SensPresFiltVal(tStruct.dVal1);
					}
					else
					{
						tStruct.dVal1 = (double) gdGetData.SensPresFiltVal();
					}
					return;
				    
				case SCPI_DPISIM_CMD.SENS_QRES: //47
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
        				return;
					}
					return;
				    
				
				case SCPI_DPISIM_CMD.SYST_OPTANALBENAB: //49
					if(tStruct.iDirection != SCPI_DIRECTION.SCPI_G_SET)
					{
						tStruct.iVal1 = (int) gdGetData.SystOptAnalEnab();
					}
					return;
				    
				case SCPI_DPISIM_CMD.SYST_OPTANALBDIS: //50
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
						// not suppose to do anything.  "This is a hidden command for factory use only"
					}
					return;
				    			    
				case SCPI_DPISIM_CMD.SYST_PASSCEN: //52
					// The password is checked against iVal1, but uiVal1 is what is passed to
					// SystPassCEN.
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET && tStruct.iVal1 == SCPI_DEF.SCPI_CAl_PASSWORD)
					{
						bHaveCalPWD = true;
						sdSetData.SystPassCEN(tStruct.uiVal1);
					}
					return;
				
				case SCPI_DPISIM_CMD.SYST_PASSCDIS: //53
					// Leaving calibration mode also aborts any calibration in progress through
					// CalPresAbor.
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET && tStruct.iVal1 == SCPI_DEF.SCPI_CAl_PASSWORD)
					{
						bHaveCalPWD = false;
						sdSetData.CalPresAbor();
					}
					return;
				    
				case SCPI_DPISIM_CMD.SYST_PASSWREQ: //54
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
						// Unlike the other password commands, this one compares uiVal1. A match
						// switches from calibration access to config access.
						if(tStruct.uiVal1 == SCPI_DEF.SCPI_CFG_PASSWORD)
						{
							bHaveCalPWD = false;
							bHaveCFGPWD = true;
						}
						else
						{
						  // don't allow - no other commands to provide config
						}
					}
					else
					{
						// The query reports the calibration flag, not the config flag.
						if(bHaveCalPWD)
							tStruct.iVal1 = 1;
						else
							tStruct.iVal1 = 0;
					}
					return;
				
				case SCPI_DPISIM_CMD.SYST_SPER: //55  
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
						// "This is a hidden command for factory use only"
					}
					else
					{
						// nothing.  "This is a hidden command for factory use only"
					}
						
					return;
				    
				case SCPI_DPISIM_CMD.SYST_VERS: // 56
					if(tStruct.iDirection != SCPI_DIRECTION.SCPI_G_SET)
					{
						gdGetData.SystVers(tStruct.iIndex);
					}
					return;
				    
				case SCPI_DPISIM_CMD.SYST_MULTNOT: //57
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
					}
					return;
				    
				case SCPI_DPISIM_CMD.SYST_STDACEN: //58
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
					}
					return;
				    
				case SCPI_DPISIM_CMD.SYST_STDACDIS: //59
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
					}
					return;
				case SCPI_DPISIM_CMD.SYST_STDAEENAB: //60
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
					}
					return;
				    
				case SCPI_DPISIM_CMD.SYST_STDAEDIS: //61
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
					}
					return;
				    
				case SCPI_DPISIM_CMD.SYST_STDAGEN: //62
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
					}
					return;
				    
				case SCPI_DPISIM_CMD.SYST_STDARST: //63
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
					}
					return;
				    
				case SCPI_DPISIM_CMD.UNIT_SPE: //64
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
						tStruct.iError = (int) sdSetData.UnitSpe(tStruct.iVal1);
					}
					else
					{
						tStruct.iVal1 = (int) gdGetData.UnitSpe();
					}
					return;
				    
				case SCPI_DPISIM_CMD.UNIT_ALT: //65
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
						tStruct.iError = (int) sdSetData.UnitAlt(tStruct.iVal1);
					}
					else
					{
						tStruct.iVal1 = (int) gdGetData.UnitAlt();
					}
					return;
				    
				case SCPI_DPISIM_CMD.UNIT_PRES: //66
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
						tStruct.iError = (int) sdSetData.UnitPres(tStruct.iVal1);
					}
					else
					{
						tStruct.iVal1 = (int) gdGetData.UnitPres();
					}
					return;
				    
				case SCPI_DPISIM_CMD.UNIT_PRESDEF: //67
					if(tStruct.iDirection == SCPI_DIRECTION.SCPI_G_SET)
					{
						unsafe
						{
							try
							{
								// Same bounded NUL-terminated read as SENS_RANGELIST; the unit
								// name, its index and the factor in dVal1 are passed together to
								// UnitPresDef.
								byte* cLocData = tStruct.cBlock;

								byte[] cTemp = new byte[64];
								int iNumChars = 0;

								while (*cLocData != '\0' && iNumChars < 64)
								{
									cTemp[iNumChars++] = *cLocData++;
								}

								if (iNumChars > 0)
								{
									sTempString = (new ASCIIEncoding()).GetString(cTemp, 0, iNumChars);
									tStruct.iError = (int)sdSetData.UnitPresDef(tStruct.iIndex, sTempString, tStruct.dVal1);
								}
							}
							catch
							{
							}
						}
					}
					else
					{
						unsafe
						{
							bTempStrBytes = new byte[256];
							i = 0;

							try
							{
								sTempString = String.Empty;
								// The query fills dVal1 by reference and returns the unit name
								// through the usual bounded copy into cBlock.
								gdGetData.UnitPresDef(tStruct.iIndex, ref sTempString, ref tStruct.dVal1);
								bTempStrBytes = ASCIIEncoding.ASCII.GetBytes(sTempString);

								iMin = Math.Min(sTempString.Length, bTempStrBytes.Length);
								iMin = Math.Min(iMin, tStruct.icBlockLen - 1); //0 index at end of str

								while (i < iMin)
								{
									tStruct.cBlock[i] = bTempStrBytes[i];
									i++;
								}
							}
							catch
							{
							}

							tStruct.cBlock[i] = (byte)0;
						}
					}
						
					
					return;
				    
			}

		} // handleSCPIMessage

        protected override void reset_emulator()
        {
            base.reset_emulator();
        }

        /// <summary>
        /// Reflects an instrument signal state in the DLL's operation condition register, then
        /// always passes the state on to the base class.
        /// </summary>
        public override void setSignalState(eSignalStates eNewState)
        {
            // Before any worker has initialised the DLL, only the base class is told.
            if (bSSParserInit)
            {
                // This takes SignalLockDLL, while Parser uses GenericParser.LockDLL; the parser
                // selection below is made under this lock only.
                lock (SignalLockDLL)
                {
                    SCPI_DLL_selectParser((Int16)eParserPort);

                    // In-limits states set or clear register argument 4, and alarm states set or
                    // clear the alarm condition; any other state changes nothing in the DLL.
                    switch (eNewState)
                    {
                        case eSignalStates.inLimits: SCPI_DLL_setOperCondReg(4, 1); break;
                        case eSignalStates.notInLimits: SCPI_DLL_setOperCondReg(4, 0); break;
                        case eSignalStates.highLowAlarm: SCPI_DLL_setOperCondReg((UInt16)SCPI_DPISIM_DEF.eOperCond.SCPI_OCOND_ALARM, 1); break;
                        case eSignalStates.notHighLowAlarm: SCPI_DLL_setOperCondReg((UInt16)SCPI_DPISIM_DEF.eOperCond.SCPI_OCOND_ALARM, 0); break;
                    }
                }
            }
            base.setSignalState(eNewState);
        }

        //***************************************************************************
        // Function: Parser (NONE)  - Worker function which processes commands 
        //							and sends responses
        //***************************************************************************
        public void Parser()
		{
			// Buffer for bytes received from port
			int iCh = 10;
			// A single transit struct is reused for every command parsed on this thread.
			SCPI_TransitStruct142 tStruct;
			// These delegates are created once and passed to the DLL on every parse call; the SRQ
			// delegate is also registered with the DLL once, below.
			CallBackTS myCallback = new CallBackTS(handleSCPIMessage);
			CallBackGC cbGetQChar = new CallBackGC(getAndQueueChar);
			CallBackSRQ cbHandleSRQ = new CallBackSRQ(handleSRQ);
			cbSRQHeld = cbHandleSRQ;
			
			tStruct = new SCPI_TransitStruct142();
			
			// Setup is serialised with the other instances' workers, because the DLL holds a
			// single current-parser selection.
			lock(GenericParser.LockDLL) // Only one thread can be in the critical section at a time
			{
				if(!bSSParserInit)
				{
					bSSParserInit = true;
					SCPI_DLL_initScpi();
				}
				
				// Selects this port's parser before registering the SRQ callback and clearing its
				// command state, so those calls affect this port only.
				SCPI_DLL_selectParser((Int16)eParserPort);
				SCPI_DLL_setupCallBack(cbHandleSRQ);
				SCPI_DLL_PrepareNewCommand();
			}


			// Marks the parser ready and releases the constructor that is waiting on autoEvent.
			bReady = true;
			autoEvent.Set();


			// get until will start with starting sequence or we want to quit.
			do 
			{
				// Bytes are thrown away until a ':' or '*' arrives, so noise before the first
				// command is never buffered; shutdown also ends the wait.
				iCh = GetRemoteByte();
			}while(iCh != SCPI_CHAR.COLON && iCh != SCPI_CHAR.ASTERISK && !bShutdown);
			
			// once we see the starting sequence and that it is in the WaitForCmd state, push it to the
			// buffer and start watching for the terminator.
			lock(GenericParser.LockDLL) // Only one thread can be in the critical section at a time
			{
                // The starting byte itself is buffered, so the first command keeps its leading ':'
                // or '*'.
                SCPI_DLL_selectParser((Int16)eParserPort);
				SCPI_DLL_PutInBuffer((Int16)iCh);
			}
			
			// when bBufferEmpty = true, the following actions cause a response to
			// be sent: TX_BUFFER or EOL
			bBufferEmpty = false;
			// Main loop: one byte per pass, with every DLL call for that byte made under the
			// shared lock.
			while(!bShutdown)
			{
				// Wait to recieve remote commands
				iCh = GetRemoteByte();
				terminatorType = getTerminator();

				// Process the command recieved based upon its type
				lock(GenericParser.LockDLL) // Only one thread can be in the critical section at a time
				{
					SCPI_DLL_selectParser((Int16)eParserPort);
					// Bytes at or above space are command text and go into the DLL buffer; lower
					// values are handled as control codes below.
					if(iCh >= (int) SCPI_CHAR.SPACE)
					{
						SCPI_DLL_PutInBuffer((Int16)iCh);
						bBufferEmpty = false;
					}
					else 
					{
						// Control bytes with no case here, including the 0 returned after a read
						// failure, are dropped.
						switch(iCh)
						{
							
							case (int)SCPI_CHAR.REM: 
								sdSetData.RemoteMode(false);
								break;
							case (int)SCPI_CHAR.SOH: 
								sdSetData.RemoteMode(true);
                                break;
							// An explicit request flushes any pending DLL output to the host.
							case (int)SCPI_CHAR.ENQ:
								txBuffer();
								break;
							
							//This is for faulty controllers that only send a \n u
							//for the end of line bit and nothing else.  In this
							//case, there is no \r to complete the EOL signal
							case (int)SCPI_CHAR.NL:
								// A newline parses the buffered command only if text arrived since
								// the last parse, so blank lines cause no empty parse.
								if(!bBufferEmpty)
								{
									handleEOL(ref tStruct, myCallback, cbGetQChar);
									// IEEE and VXI replies are held in the DLL until ENQ asks for
									// them; other ports send the reply right after parsing.
									if(eParserPort != enParserPorts.eppIEEE && eParserPort != enParserPorts.eppVXI)
									{
										txBuffer();
									}
									// Reset here and set false again by the next printable byte,
									// so only one parse happens per command line.
									bBufferEmpty = true;
								}
								break;
						}
					}
				}
 
            }
			bReady = false;

		}
		
		/// <summary>
		/// Registered with the DLL as its service-request callback. It sends the request value to
		/// the host as text, for example bValue 64 gives ":SRQ 64" plus the port terminator.
		/// </summary>
		private void handleSRQ(byte bValue)
		{
			// A VXI port sends no SRQ message.
			if (eParserPort == enParserPorts.eppVXI)
			{
				// don't have an SRQ over VXI.  Rather, we'd have to respond to the serial poll
				return;
			}

            PutRemoteMsg(":SRQ " + bValue);
            PutRemoteTerminator();
		}


		//***************************************************************************
		// Function: getAndQueueChar() - Cal back for the DLL code -- if the dll requests to
		// see the next character, get the next character and pass it along to the DLL code
		//***************************************************************************
		private void getAndQueueChar()
		{
			// Runs on the worker thread while Parser holds LockDLL inside parseSCPI, so it may
			// read from the port and buffer directly.
			int LocChar = GetRemoteByte();

            // Translate return carriage to neural line feed to accomodate
            // later parsing
            if (LocChar == '\r')
            {
                LocChar = SCPI_CHAR.NL;
            }
            // A carriage return reaches the DLL as NL, so CR-terminated input ends a command the
            // same way as a newline.
            SCPI_DLL_PutInBuffer((Int16)LocChar);
		}

		//***************************************************************************
		// Function: handleEOL()
		// Processes the end of line character
		//***************************************************************************
		private void handleEOL(ref SCPI_TransitStruct142 tStruct, CallBackTS myCallBack, CallBackGC cbGetQChar)
		{
			// Puts the value 522 into the buffer after the command text, then runs the DLL parse
			// on what has been buffered.
			SCPI_DLL_PutInBuffer(522);
			// The transit struct is passed by reference, along with the command and next-character
			// callbacks, for use during this parse.
			SCPI_DLL_parseSCPI(ref tStruct, myCallBack, cbGetQChar);
		}
		
		//***************************************************************************
		// Function: txBuffer()    Sends out the recieve buffer to the controller.  
		//***************************************************************************
		private void txBuffer()
		{
			// Collects the DLL's pending output one character at a time until it returns NUL.
			char cInChar;
			String sTemp ="";

			while ((cInChar = SCPI_DLL_getFromBuff()) > '\0')
			{
				sTemp = sTemp + cInChar;
			}

			// An empty output sends nothing, not even a terminator, but the DLL is still prepared
			// for the next command after this block.
			if(sTemp.Length > 0)
			{
				PutRemoteMsg(sTemp);
                PutRemoteTerminator(); 
			}

			// Clear out the old stuff and prepare for the next command
			SCPI_DLL_PrepareNewCommand();
		}
		

		//***************************************************************************
		// Function: GetRemoteByte()	This function retrieves a single byte from the
		//								parent parser object or will timeout.  If the
		//								"remote" end has closed, bShutDown is set.
		//***************************************************************************
		override protected char GetRemoteByte()
		{
			// Blocks on the port selected at construction for one byte and returns it in
			// normalised form. Printable bytes (space to 127) pass through unchanged, each port
			// keeps its own small set of control codes, and every other byte becomes NL. A read
			// exception gives 0.
			char cTempByte = '\0';
			
			// The loop repeats while both this byte and the previous one are NL. For example,
			// RS232 input "\r\n" maps both bytes to NL, and only the first one is returned.
			do 
			{
				try
				{
					// An unknown port leaves cTempByte at '\0', which the normalising switch below
					// turns into NL.
					switch(eParserPort)
					{
						case enParserPorts.eppIEEE:
							cTempByte = (char)Program.mIEEE488.GetRxData();
							break;
						case enParserPorts.eppVXI:
							cTempByte = (char)Program.mVxi.GetRxData();
							break;
						case enParserPorts.eppRS232:
							cTempByte = (char)Program.mSerial.GetRxData();
							break;
						case enParserPorts.eppUSB:
							cTempByte = (char)Program.mUsb.GetRxData();
							break;
						case enParserPorts.eppTCP:
							cTempByte = (char)Program.mTcp.GetRxData();
							break;
					}

                    switch (eParserPort)
                    {
                        case enParserPorts.eppTCP:      // TCP and VXI aren't conforming to
                        case enParserPorts.eppVXI:      // standard since they provide their own <NL> already!
                            // TCP and VXI keep printable bytes, the acquire, EOS, EOI, clear, GET
                            // and MTA codes, and map everything else to NL.
                            if (cTempByte >= SCPI_CHAR.SPACE && cTempByte <= 127)
								break;
							switch(cTempByte)
							{
								case SCPI_CHAR.ACQUIRE: //ACQ
								case SCPI_CHAR.EOS: //EOS
								case SCPI_CHAR.EOI: //EOI
								case SCPI_CHAR.CLR: //UCL
								case SCPI_CHAR.GET: //GET
								case SCPI_CHAR.MTA: //MTA
									break;
								default:
									cTempByte = SCPI_CHAR.NL;  //'\n' was being marked as a bad char so changed to NL
									break;
							}
							break;
						case enParserPorts.eppIEEE:
							if ((cTempByte >= SCPI_CHAR.SPACE && cTempByte <= 127))
								break;
							// IEEE keeps a different set of control codes: EOI, acquire, BEL, BS
							// and TAB.
							switch(cTempByte)
							{
								case SCPI_CHAR.EOI: //EOI
								case SCPI_CHAR.ACQUIRE: //ACK
								case SCPI_CHAR.BEL:  //BEL
								case SCPI_CHAR.BS:   //BS
								case SCPI_CHAR.TAB:  //TAB
									break;
								default:
									cTempByte = SCPI_CHAR.NL;  //'\n' was being marked as a bad char so changed to NL
									break;
							}
							break;
						case enParserPorts.eppUSB:
						default:
							// USB, RS232 and any other port keep only printable bytes.
							if (cTempByte >= SCPI_CHAR.SPACE && cTempByte <= 127)
								break;
							else
								cTempByte = SCPI_CHAR.NL;
							break;
					}
				}
				catch(System.Exception)
				{
					// A failed read returns 0 instead of throwing; Parser drops it as an unhandled
					// control byte.
					cTempByte = (char)0;	
				}
			} while (cTempByte == (int)SCPI_CHAR.NL && cLastChar == (int)SCPI_CHAR.NL);

			// Recorded after filtering, so the NL collapse compares normalised values.
			cLastChar = cTempByte;

			return(cTempByte);
		}	// GetRemoteByte()
	}
}
