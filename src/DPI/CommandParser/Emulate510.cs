using System;

namespace DPI.CommandParser
{
	/// <summary>
	/// The Emulate510 class handles commands defined for the virtual DPI 510
	/// </summary>
	public partial class Emulate510:GenericParser
	{
		#region Various defines

		/// <summary>
		/// Number of unit codes, which is also the length of dpiUnitStr and of both index
		/// conversion tables.
		/// </summary>
		private const int NUMUNITS=32;
        private const int FIELD_WIDTH = 8;

		// Defines for instrument status bytes
		private const int ERPROG=1;
		private const int ERNOPT=2;
		private const int ERNDAV=4;
		private const int ERINLIM=8;
		private const int EROVER=16;
		/// <summary>
		/// ERENDC and ERRSCALE have the same bit value, so a set bit 32 cannot be told apart
		/// between them.
		/// </summary>
		private const int ERENDC=32;
		private const int ERRSCALE=32;
		private const int ERTEMP=64;
		private const int ERNCSUM=128;

		// Defines for flags validity 
		private const int VALID_FLAG=21930;

		#endregion

		#region Enumerations

        /// <summary>
        /// Control flag for the parser to set how the checksum to be used
        /// </summary> 
		private enum checksums:int
		{
            /// <summary>
            /// Checksums are ignored
            /// </summary>
			NONE=0,

            /// <summary>
            /// Checksums are validated if they exist
            /// </summary>
			AUTO=(int)(0x01 << 0),

            /// <summary>
            /// Checksums must be present and validated for lines to be parsed
            /// </summary>
			ALWAYS=(int)(0x01 << 1)

		}

		#endregion

		#region Member Variables

		// Variables to do with 510 emulation

		private int currentChecksumValue;

		/// <summary>
		/// Running sum of the characters sent while checksums are enabled.
		/// </summary>
		private int currentOutChecksumValue = 0;

		// How checksums are handled on this port
		private checksums checksumType;

		// Waiting for serial poll indicator
		// for handling remote controls over IEEE (which sometimes only check the serial poll line
		// when they see the SRQ line go active (true))
		private int waitingForSpoll = 0;

		// Detect status transition into limits
		private bool wasInLimits = false;

		private bool iInLimitsTrigger=false;
		private bool DkInLimitsTrigger
		{
			get{ return iInLimitsTrigger;}
			set{ iInLimitsTrigger=value;}
		}

		private int cmderr;

		private bool in_limit;

		private bool overrange;
		private bool overpressure;

		private int wait_time;
		private bool miss_next_reply;

		private int secondaryAddress;

		// Status bits for sending over IEEE
		private static int code_d_val,
			code_f_val,
			code_i_val,
			code_n_val,
			code_r_val,
			code_s_val,
			code_w_val,
			code_at_val;

		// Doubles
		private static double code_b_val,
			code_p_val,
			code_v_val;

		/// <summary>
		/// Every entry is six characters wide so that a unit string fits a fixed-width reply field.
		/// </summary>
		private string[] dpiUnitStr =
		{
			/* 00  */  "    Pa", 
			/* 01  */  "   kPa", 
			/* 02  */  "   MPa", 
			/* 03  */  "  mbar", 
			/* 04  */  "   bar", 
		    /* 05  */  "kg/cm2", 
			/* 06  */  " kg/m2", 
			/* 07  */  "  mmHg", 
			/* 08  */  "  cmHg", 
			/* 09  */  "   mHg", 
			/* 10  */  " mmH2O", 
			/* 11  */  " cmH2O", 
			/* 12  */  "  mH2O", 
			/* 13  */  "  torr",		 
			/* 14  */  "   atm", 
			/* 15  */  "   psi", 
			/* 16  */  "lb/ft2", 
			/* 17  */  "  inHg", 
			/* 18  */  "\"H2O04", 
			/* 19  */  "'H2O04", 
			/* 20  */  "SPEC'L", 
			/* 21  */  "\"H2O20", 
			/* 22  */  "'H2O20", 
			/* 23  */  "   hPa", 
			/* 24  */  "\"H2O60", 
			/* 25  */  "'H2O60", 
			/* 26  */  " USER2", 
			/* 27  */  " USER3", 
			/* 28  */  " USER4", 
            /* 29  */  "mmH2Ot", 
            /* 30  */  "cmH2Ot", 
            /* 31  */  " mH2Ot"
		};

		private System.Collections.Queue qIncoming=new System.Collections.Queue();

		// Possibilities for the current state of the parsers
		private enum eParserState
		{
			Building=0,
			Clear,
			Checked,
			Terminated
		}

		private eParserState eState=eParserState.Clear;

		/// <summary>
		/// The two tables map unit indexes in opposite directions; for example PACE index 0 maps to
		/// DPI index 3, and DPI index 3 maps back to PACE index 0.
		/// </summary>
		private static readonly int[] paceIndexDPIOutArray=
			{
				3, 4, 0, 23, 1, 2, 7, 8,
				9, 17, 5, 6, 10, 11, 12, 29,
				30, 31, 13, 14, 15, 16, 18, 21,
				24, 19, 22, 25, 20, 26, 27, 28
			};

		private static readonly int[] dpiIndexPaceOutArray=
			{
				2, 4, 5, 0, 1, 10, 11, 6,
				7, 8, 12, 13, 14, 18, 19, 20,
				21, 9, 22, 25, 28, 23, 26, 3,
				24, 27, 29, 30, 31, 15, 16, 17
			};

		// These are the EPROM storages values
		public partial struct torverio_ee_def
		{
			public j units;
			public GenericParser.terminators termination;
			public int valid;
			[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=16)]

			public struct j
			{
				public int FixedElementField;
			}
		}

		// Keep a copy of Data device-specific communication settings
		private torverio_ee_def torverio_ee=new torverio_ee_def(1,17,4,0);

		// Create classes for processing commands and read queries
		private DPI.CommandParser.DPI510.GetData_DPI510 gdGetData=new DPI.CommandParser.DPI510.GetData_DPI510();
		private DPI.CommandParser.DPI510.SetData_DPI510 sdSetData=new DPI.CommandParser.DPI510.SetData_DPI510();

		private int save_char=-1;

        // The UI Event Handler
        Input.Mouse UIMouse = new Input.Mouse();

		#endregion

		/// <summary>
        ///   The Emulate510 constructor
        ///   
		/// </summary>
		public Emulate510(GenericParser.enParserPorts eParam)
		{
   			
			// Set the port this parser will respond to
            eParserPort = eParam;

			// Ensure things are set as if initialised
			reset_emulator_local();

			// Start Parser thread for any port
  			tEmulate=new System.Threading.Thread(new System.Threading.ThreadStart(Parser));

			// Only the IEEE port thread runs at the highest priority.
			if (eParserPort==GenericParser.enParserPorts.eppIEEE)
			{
				// Give IEEE priority for speed
				tEmulate.Priority=System.Threading.ThreadPriority.Highest;
			}

			// Set things going
			autoEvent.Reset();
			tEmulate.Start();
			// Waits up to three seconds for the parser thread to signal that it has started, and
			// carries on even if it has not.
			autoEvent.WaitOne(3000,false);
		}

        // Ensure that the parser threads are effectively terminated at shutdown
        private void CloseThread()
        {
            if (tEmulate != null)
            {
                tEmulate.Abort();
            }
        }

		// Wait until thread indicates it is running
		private static System.Threading.AutoResetEvent autoEvent=new System.Threading.AutoResetEvent(false);

		#region The abstract functions for the 510 emulation

		// Build up the identification response
		private void RetrieveResponse()
		{
			response_510(0);
		}

		// Build the identification response for the current secondary address
		private void response_510(ushort mode)
		{

			// mode could be 0 = normal, non-0 = spontaneous message from serial poll

			if (mode!=0)
			{
				// Spontaneous replies are wrapped in braces, except for secondary address 6.
				if (secondaryAddress!=6)
				{
					torverio_response((char)'{');
				}
			}

			// Secondary address 0 picks the identification string from the n code; any value
			// outside 0 to 10 adds nothing.
			if (secondaryAddress==0)
			{
				switch(code_n_val)
				{
					case 0:		// '1'DPIBAR
					build_response("01RSD3");
						break;
					case 1:		// 'one'NBAR
					build_response("03");
						break;
					case 2:		// '2'DPIGAUGE
					build_response("1RSDCIF");
						break;
					case 3:		// 'two'NGAUGE
					build_response("23");
						break;
					case 4:		// 'three'NCONT
					build_response("@EJVU");
						break;
					case 5:		// 'four'NCE
					build_response("4");
						break;
					case 6:		// '5'DPIGENE
					build_response("01RSDu");
						break;
					case 7:		// '6'DPIMULTI
					build_response("1RSDCINW");
						break;
					case 8:		// '7'DPIFLAGS
					build_response("1RSDCINW@EJVUTB");
						break;
					case 9:		// 'DPIBARO'
					build_response("93");
						break;
					case 10:		// NDKINTGAGX
					build_response("05");
						break;
					default:
						break;
				}

			}
            else if (secondaryAddress == 6 && Program.MyInstrument.mSCM.DKAvailable)
            {
                build_response("83");
            }
			else if (secondaryAddress==9 && Program.MyInstrument.mController.DkBarometerAvailable)
			{
				build_response("93");
			}
            else if (secondaryAddress == 15)
            {
                build_response("1RSDCINW");
            }
            else if (secondaryAddress == 16)
            {
                build_response("1RSDCINW@EJVUTB");
            }


			if (mode!=0)
			{
				if (secondaryAddress!=6)
				{
					torverio_response((char)'}');
				}
			}


		}					   

		// Add a character to the response
		protected override void torverio_response(char ch)
		{
			PutRemoteMsg( ch.ToString());
		    
		}

		// Add a float to the response as a formatted number string.
		// IEEE uses a fixed eight-character field with a sign,
		// the other ports a seven-character field.
		// The number of decimal places depends on the fullscale in the current units.
		// A number that does not fit the field is reported as overrange.
		protected override void torverio_response(float d)
		{
			int field_width=0;
			string szNumberFormat;
			string szNumber;
			// The fullscale in the current units sets the decimal places; for example a fullscale
			// of 150 falls in the below-205 band and gives three places.
			double dModelFSMaxUnits=kpa_to_torverio(GetMaxRangeMbar() / 10.0);

			if (eParserPort==GenericParser.enParserPorts.eppIEEE)
			{
				// 1. If IEEE comm mode, display = fixed eight characters
				field_width=8;
				if (d>=0)
				{
					szNumberFormat="+";
				}
				else
				{
					// A negative value gets its minus sign from the formatter, so no prefix is
					// added.
					szNumberFormat="";
				}

                if (dModelFSMaxUnits < 2.05) 
				{
                    szNumberFormat += "0.00000";
                }
                else if (dModelFSMaxUnits < 20.5)
                {
                    szNumberFormat += "00.0000";
                }
                else if (dModelFSMaxUnits < 205.0)
                {
                    szNumberFormat += "000.000";
                }
                else if (dModelFSMaxUnits < 2050.0)
                {
                    szNumberFormat += "0000.00";
                }
                else if (dModelFSMaxUnits < 20500.0)
                {
                    szNumberFormat += "00000.0";
                }
                else
                {
                    szNumberFormat += "000000.";
                }

			}
			else
			{
				// 2. else it's a seven-character field
				field_width=7;
				szNumberFormat="";
                if (dModelFSMaxUnits < 2.05) 
				{
                    szNumberFormat += "0.00000";
                }
                else if (dModelFSMaxUnits < 20.5)
                {
                    szNumberFormat += "0.0000";
                }
                else if (dModelFSMaxUnits < 205.0)
                {
                    szNumberFormat += "0.000";
                }
                else if (dModelFSMaxUnits < 2050.0)
                {
                    szNumberFormat += "0.00";
                }
                else if (dModelFSMaxUnits < 20500.0)
                {
                    szNumberFormat += "0.0";
                }
                else
                {
                    szNumberFormat += "0";
                }
                				
			}	
			szNumber=d.ToString(szNumberFormat);
			// A trailing point is always added, so a value formatted with no decimals, such as
			// 12345, is sent as "12345.".
			if (szNumber.IndexOf('.')==-1)
			{
				szNumber += '.';
			}
			// Only IEEE and USB pad the number to the full field; the other ports send it at its
			// natural width.
			if (eParserPort==GenericParser.enParserPorts.eppIEEE || eParserPort==GenericParser.enParserPorts.eppUSB)
			{
				szNumber=szNumber.PadLeft(field_width);
			}
			// A value too wide for the field is replaced by all nines and the overrange flag is
			// set.
			if (szNumber.Length>field_width)
			{
				if (eParserPort==GenericParser.enParserPorts.eppIEEE)
				{
                    szNumber = "+999999.";
                    
				}
				else
				{
					szNumber="999999.";
				}
				overrange=true;
			}

            PutRemoteMsg(szNumber);

		}

		// Add a double to the response as a formatted number string.
		// With the eight-character string length a sign is always present,
		// otherwise IEEE uses an eight-character field with a sign and
		// the other ports a seven-character field.
		// The number of decimal places depends on the fullscale in the current units.
		// A number that does not fit the field is reported as overrange.
		protected override void torverio_response(double d)
		{
			int field_width=0;
			string szNumberFormat;
			string szNumber;
			double dModelFSMaxUnits=kpa_to_torverio(GetMaxRange());

            // String length setting 1 is the eight-character choice on the string length page.
            if (Program.MyInstrument.GetRS232StringLength() == 1)
            {
                if (eParserPort == GenericParser.enParserPorts.eppIEEE)
                {
                    // 1. If IEEE comm mode, display = fixed eight characters
                    field_width = 8;
                    if (d >= 0)
                    {
                        szNumberFormat = "+";
                    }
                    else
                    {
                        // The sign is written as a literal character, and the absolute value is
                        // formatted below, so the minus does not appear twice.
                        szNumberFormat = "-";
                    }

                    if (dModelFSMaxUnits < 2.05)
                    {
                        szNumberFormat += "00.0000";
                    }
                    else if (dModelFSMaxUnits < 20.5)
                    {
                        szNumberFormat += "00.0000";
                    }
                    else if (dModelFSMaxUnits < 205.0)
                    {
                        szNumberFormat += "000.000";
                    }
                    else if (dModelFSMaxUnits < 2050.0)
                    {
                        szNumberFormat += "0000.00";
                    }
                    else if (dModelFSMaxUnits < 20500.0)
                    {
                        szNumberFormat += "00000.0";
                    }
                    else
                    {
                        szNumberFormat += "000000.";
                    }

                }
                else
                {
                    field_width = 8;
                    if (d >= 0)
                    {
                        // Positive values outside IEEE get a leading space instead of a plus sign,
                        // which keeps the eight-character width.
                        szNumberFormat = " ";
                    }
                    else
                    {
                        szNumberFormat = "-";
                    }

                    if (dModelFSMaxUnits < 2.05)
                    {
                        szNumberFormat += "0.0000";
                    }
                    else if (dModelFSMaxUnits < 20.5)
                    {
                        szNumberFormat += "0.0000";
                    }
                    else if (dModelFSMaxUnits < 205.0)
                    {
                        szNumberFormat += "0.000";
                    }
                    else if (dModelFSMaxUnits < 2050.0)
                    {
                        szNumberFormat += "0.00";
                    }
                    else if (dModelFSMaxUnits < 20500.0)
                    {
                        szNumberFormat += "0.0";
                    }
                    else
                    {
                        szNumberFormat += "0";
                    }

                }
                szNumber = Math.Abs(d).ToString(szNumberFormat);

            }
            else
            {
                if (eParserPort == GenericParser.enParserPorts.eppIEEE)
                {
                    // 1. If IEEE comm mode, display = fixed eight characters
                    field_width = 8;
                    if (d >= 0)
                    {
                        szNumberFormat = "+";
                    }
                    else
                    {
                        szNumberFormat = "";
                    }

                    if (dModelFSMaxUnits < 2.05)
                    {
                        szNumberFormat += "0.00000";
                    }
                    else if (dModelFSMaxUnits < 20.5)
                    {
                        szNumberFormat += "00.0000";
                    }
                    else if (dModelFSMaxUnits < 205.0)
                    {
                        szNumberFormat += "000.000";
                    }
                    else if (dModelFSMaxUnits < 2050.0)
                    {
                        szNumberFormat += "0000.00";
                    }
                    else if (dModelFSMaxUnits < 20500.0)
                    {
                        szNumberFormat += "00000.0";
                    }
                    else
                    {
                        szNumberFormat += "000000.";
                    }

                }
                else
                {
                    // 2. else it's a seven-character field
                    field_width = 7;
                    szNumberFormat = "";
                    if (dModelFSMaxUnits < 2.05)
                    {
                        szNumberFormat += "0.00000";
                    }
                    else if (dModelFSMaxUnits < 20.5)
                    {
                        szNumberFormat += "0.0000";
                    }
                    else if (dModelFSMaxUnits < 205.0)
                    {
                        szNumberFormat += "0.000";
                    }
                    else if (dModelFSMaxUnits < 2050.0)
                    {
                        szNumberFormat += "0.00";
                    }
                    else if (dModelFSMaxUnits < 20500.0)
                    {
                        szNumberFormat += "0.0";
                    }
                    else
                    {
                        szNumberFormat += "0";
                    }

                }
                szNumber = d.ToString(szNumberFormat);
            }
			if (szNumber.IndexOf('.')==-1)
			{
				szNumber += '.';
			}
			if (eParserPort==GenericParser.enParserPorts.eppIEEE || eParserPort==GenericParser.enParserPorts.eppUSB)
			{
				szNumber=szNumber.PadLeft(field_width);
			}
			if (szNumber.Length>field_width)
			{
				if (eParserPort==GenericParser.enParserPorts.eppIEEE)
				{
					szNumber="+999999.";
				}
				else
				{
					szNumber="999999.";
				}
				overrange=true;
			}

            // This step runs after the overrange check, so an overrange value is also stripped
            // this way.
            if (GetProtocol() == ePROTOCOL.DPI500)
            {
                // The 500 protocol has no decimal point. After it is removed, on the IEEE and USB
                // ports, which pad the number, the character at index 1 is also dropped while
                // index 0, the sign or padding, is kept.
                szNumber = szNumber.Replace(".", ""); // Remove for 500
                // Shift space on front of number
                if (eParserPort == GenericParser.enParserPorts.eppIEEE || eParserPort == GenericParser.enParserPorts.eppUSB)
                {
                    szNumber = szNumber[0] + szNumber.Substring(2, szNumber.Length - 2);
                }

            }

			PutRemoteMsg( szNumber);

		}

		// Respond to an atmospheric pressure request
		private void torverio_atmospheric_response(double d)
		{
			// Need to get the full number first, so we can
			// see if there is a desire to limit the number of 
			// decimal places
			double dModelFSMaxUnits;
			int decplaces;
			int actual_places;

			char[] szNumber=new char[20];
			string tmpString=null;

			// Sensor 3 provides the fullscale that sets the decimal places of the barometer
			// reading.
			dModelFSMaxUnits=Program.MyInstrument.mController.GetSensorCurrentUnitsPosFS(3);

			if (dModelFSMaxUnits < 2.05)
			{
				decplaces=5;
			}
			else if (dModelFSMaxUnits < 20.5)
			{
				decplaces=4;
			}
			else if (dModelFSMaxUnits < 205)
			{
				decplaces=3;
			}
			else if (dModelFSMaxUnits < 2050)
			{
				decplaces=2;
			}
			else if (dModelFSMaxUnits < 20500)
			{
				decplaces=1;
			}
			else
			{
				decplaces=0;
			}

			// Only tmpString is sent; the szNumber buffer below does not change the reply.
			tmpString=d.ToString(Program.MyInstrument.FormatSpec(decplaces));

			actual_places=tmpString.Length;

			int from=0;
			int to=0;


			// Skip leading zeros
			while(szNumber[from]=='0' && actual_places > 7)
			{
				from++;
				actual_places--;
			}

			// Now copy
			while (szNumber[from]!=0)
			{
				szNumber[to++]=szNumber[from++];
			}
			szNumber[7]=(char)0;


			if (GetProtocol()==ePROTOCOL.DPI500)
			{
				// The decimal point is removed, and the trimmed string is sent.
				tmpString=tmpString.Replace(".", "");
				tmpString=tmpString.Trim();

				PutRemoteMsg(tmpString);
			}
			else
			{
				PutRemoteMsg(tmpString);
			}

		}

		// Respond to an SCM request
		private void torverio_scm_response()
		{
			double dDisplaySCMUnits;

			int decplaces;

			int actual_places;

			char[] szNumber=new char[20];
			char cPrefix;
			string tmpString=null;


			// The SCM range selects the prefix letter and the decimal places; an unknown range is
			// sent with a space prefix and five places.
			switch (Program.MyInstrument.mSCM.DKRange)
			{
				case 0:
					decplaces = 5;
					cPrefix='A';
					break;
				case 3:
					decplaces = 5;
					cPrefix='B';
					break;
				case 1:
					decplaces = 6;
					cPrefix='V';
					break;
                case 2:
                    decplaces = 5;
                    cPrefix = 'I';
                    break;

				default:
					decplaces = 5;
					cPrefix=' ';
					break;
			}

			dDisplaySCMUnits=Program.MyInstrument.mSCM.DKReading;
			tmpString=dDisplaySCMUnits.ToString(Program.MyInstrument.FormatSpec( decplaces));

			// Not sure if all of this formatting is necessary, but it
			// gives responses equivalent to the previous 510 firmware
			actual_places=tmpString.Length;

			int from=0;
			int to=0;

			// Skip leading zeros
			while (szNumber[from]=='0' && actual_places > 7)
			{
				from++;
				actual_places--;
			}
			to=0;
			while (szNumber[from]!=0)
			{
				szNumber[to++]=szNumber[from++];
			}
			szNumber[7]=(char)0;

			if (GetProtocol()==ePROTOCOL.DPI500)
			{
				torverio_response(cPrefix);
				tmpString=tmpString.Replace(".", "");
				tmpString=tmpString.Trim();
				PutRemoteMsg(tmpString);
			}
			else
			{
				actual_places=tmpString.Length;
				// Convert a string like " 00-100.5" to "   010.5"
				bool negative_exists=false;
				// Skip leading zeros, adding a negative sign before any nonzero digit second
				from=0;
				for(;from < actual_places;from++)
				{
					if (szNumber[from]=='0')
					{
						szNumber[from]=' ';
					}
					else if (szNumber[from]=='-')
					{
						negative_exists=true;
						szNumber[from]=' ';
					}
					else
					{
						break;
					}
				}

				// Fix for seven-significant-digit-leading-to-one-sig-fig bug
				if (szNumber[from]=='.')
				{
					if (from > 0)
					{
						szNumber[from-1]='0';
					}
				}

				if (negative_exists)
				{
					if (szNumber[from-1]=='0' && from > 1)
					{
						szNumber[from-2]='-'; // add the negative
					}
					else if (from > 0)
					{
						szNumber[from-1]='-'; // add the negative
					}
				}
				torverio_response(cPrefix);
				PutRemoteMsg(tmpString);
			}

		}

		// This function resets the variables regarding emulation
		protected override void reset_emulator(  )
		{
            reset_emulator_local();
			base.reset_emulator();
		}

		// Reset the InLimits transition
		private void reset_inlimit_510()
		{
			// The w code counts in tenths of a second when converted to hundredths; for example a
			// w of 2 gives 200.
			wait_time=code_w_val * 100;
			in_limit=false;
		}

		// Update the emulator status and raise the serial poll status
		// when one of the enabled conditions occurs
		public override void update_emulator(int hundredths,bool device_clear)
		{
			bool bTot=false;

			uint lSerialPollStatus=0;
			uint lFilter=0;

			// Update the InLimits bit
			if (Program.MyInstrument.mProcess.InLimitsDPI520())
			{
				// in_limit is true only for the first update after entering limits, so each entry
				// into limits is reported once.
				if (wasInLimits)
				{
					in_limit=false;
				}
				else
				{
					wasInLimits=true;
					in_limit=true;
				}
			}
			else
			{
				wasInLimits=false;
				in_limit=false;
			}
		
			// Make sure we only see one high state on SRQ line
			if (hundredths > 0 )
			{
				bTot=true;
			}
			else
			{
				bTot=false;
			}
			
			lSerialPollStatus=0;


			// Handle special case of clearing a waiting for SPOLL barrier
			if (waitingForSpoll==1 && DPI.IEEE488.IEEEControl.GetSerialPoll() ==false)
			{
				waitingForSpoll=0;
				cmderr=0;
			}
            

			if ((cmderr & ERPROG)!=0)
			{
				lSerialPollStatus=ERPROG;
			}
			if (in_limit)
			{
				in_limit=false;
				lSerialPollStatus |= ERINLIM;
			}
			if (bTot)
			{
				bTot=false;
				lSerialPollStatus |= ERENDC;
			}

			// The i code is a bit mask of enabled conditions: 1 enables in-limits, 2 enables
			// command error and 4 enables end of cycle. Values above 7 leave the filter at 0, so
			// no status is raised.
			switch(code_i_val)
			{
				case 0:
					lFilter=0;
					break;
				case 2:
					lFilter=ERPROG;
					break;
				case 1:
					lFilter=ERINLIM;
					break;
				case 3:
					lFilter=ERPROG | ERINLIM;
					break;
				case 4:
					lFilter=ERENDC;
					break;
				case 5:
					lFilter=ERPROG | ERENDC;
					break;
				case 6:
					lFilter=ERINLIM | ERENDC;
					break;
				case 7:
					lFilter=ERPROG | ERINLIM | ERENDC;
			    break;
			}
			// Return a serial poll message if the system
			// set a flag (& is a logical bit operation)
			if ((lSerialPollStatus & lFilter)!=0)
			{
                
				// Bit 64 is always added to a raised status.
				RemoteStatus((char)((int)(lSerialPollStatus & lFilter)| ERTEMP));
				// Now waiting for SPOLL to happen
				waitingForSpoll=1;
			}
			
			// A device clear puts the codes back to their default values and clears the poll
			// status.
			if (device_clear)
			{
				cmderr=0;
				code_n_val=0;
				code_d_val=0;
				code_i_val=0;
				code_at_val=1;
				code_w_val=2;
				RemoteStatus('\0');
			}

		}

		// Report the status: serial poll over IEEE,
		// "!0" followed by the terminator on the other ports
		private void RemoteStatus(char b)
		{
			if (eParserPort==GenericParser.enParserPorts.eppIEEE)
			{
                DPI.IEEE488.IEEEControl.SetSerialPoll((Byte)b);
			}
            else if (eParserPort == 0 || eParserPort == GenericParser.enParserPorts.eppUSB)
            {
				PutRemoteMsg("!0");
				switch(terminatorType)
				{
					case terminators.CRLF:
						torverio_response((char)'\r');
						torverio_response((char)'\n');
						break;
					case terminators.CR:
						torverio_response((char)'\r');
						break;
					case terminators.LF:
						torverio_response((char)'\n');
						break;
					default:
						break;
				}
			}
		}

        public override unsafe void TransmitCanRs232Message(byte MsgCANAddress, UInt32 CommandID, CAN.Hardware.CANControl.CAN_MSG objMessage)
        {
            char cData;
            Byte b;
            UInt16 usData;
            Int16 iData;
            UInt32 ulData;
            Int32 lData;
            Double dData;
            string strCANMessage = "";

            // Extract the binary data
            Byte offset = 0;
            byte[] rawData = new byte[8];
            int i;
            for (i = 0; i < 8; i++)
            {
                rawData[i] = objMessage.Data[i];
            }

            // Bit 28 is cleared and the value is shifted down by 18, which leaves the command
            // number used for the type lookup.
            CommandID &= 0xEFFFFFFF;
            CommandID >>= 18;
            UInt32 ulDataType = CAN.Hardware.CANControl.CANGetType(MsgCANAddress, CommandID);
            byte[] bTypeData = new byte[8];

            // For each byte in the CAN message:
            for (int bCount = 0; bCount < objMessage.Length; bCount++)
            {
                // Each byte of the message takes the next four-bit type code from the lowest bits
                // upward, and offset moves by the width of that type.
                bTypeData[bCount] = (Byte)(ulDataType & 0x0F);
                ulDataType >>= 4;
                switch (bTypeData[bCount])
                {
                    case 0:	// No type
                        break;
                    case 1:	// Byte
                        b = rawData[offset];
                        strCANMessage += string.Format("{0:G}", b) + ",";
                        offset++;
                        break;
                    case 2: //Char
                        cData = (char)rawData[offset];
                        strCANMessage += string.Format("{0}", cData.ToString()) + ",";
                        offset++;
                        break;
                    case 3:	// Uword
                        usData = System.BitConverter.ToUInt16(rawData,offset);
                        strCANMessage += string.Format("{0:D}", usData) + ",";
                        offset += 2;
                        break;
                    case 4:	// Word
                        iData = System.BitConverter.ToInt16(rawData, offset);
                        strCANMessage += string.Format("{0:D}", iData) + ",";
                        offset += 2;
                        break;
                    case 5:	// Ulong
                        ulData = System.BitConverter.ToUInt32(rawData, offset);
                        strCANMessage += string.Format("{0:D}", ulData) + ",";
                        offset += 4;
                        break;
                    case 6:	// Long
                        lData = System.BitConverter.ToInt32(rawData, offset);
                        strCANMessage += string.Format("{0:D}", lData) + ",";
                        offset += 4;
                        break;
                    case 7:	// Six Byte Double
                        dData = Program.mCAN.SixByteDouble(rawData, offset);
                        strCANMessage += string.Format("{0:F}", dData) + ",";
                        offset += 6;
                        break;
                    case 8:  // full double
                        dData = System.BitConverter.ToDouble(rawData, offset);
                        strCANMessage += string.Format("{0:F}", dData) + ",";
                        offset += 8;
                        break;
                    default:
                        break;
                }
            }
            
            // Every field, including the last one, is followed by a comma before the CRLF.
            PutRemoteMsg(strCANMessage += "\r\n");

        }

		// Send the IEEE response and reset the secondary address
        private void SendRemoteMsg()
        {
            base.IEEESendRemoteMsg();
            secondaryAddress = 0;
            sTxIEEE = "";
        }   


		// Support for handling checksums
		protected override void PutRemoteMsg(string s)
		{
			// The outgoing checksum is accumulated
			// as the data is being sent
			if (checksumType==checksums.ALWAYS | checksumType==checksums.AUTO)
			{
				for (int i=0; i < s.Length; i++)
				{
					currentOutChecksumValue += System.Convert.ToInt32(s[i]);
				}
			}
            base.PutRemoteMsg(s);
        }

		// Read a number from the incoming characters.
		// Spaces and '|' are skipped, as is a leading '='.
		// Any other non-numeric character ends the number.
		private double get_double_value()
		{
			int i;
			int j;
			short nDecPlaces,
                digitsInString;

			char[] szTmpNumber=new char[40];
			i=0;

		    double d;
            string szNumber;
            string szDptNumber;
			while  (true) 
			{
				j=chk_torverio_byte();
				// A character that is accepted stays in save_char until get_torverio_byte at the
				// bottom of the loop removes it; the terminating character is left unread for the
				// next parser.
				if (j >= '0' & j <= '9' | j==(int)'.' | j==(int)'+' | j==(int)'-'| j==(int)'e' | j==(int)'E')
				{
					if (i < szTmpNumber.Length - 1)
					{
						szTmpNumber[i++]=(char)j;
					}
					else
					{
						// Too many characters for a number
						cmderr=(cmderr | ERPROG);
					}
				}
				else if (j==(int)'=' && i==0)
				{
					// Skip a leading '='
				}
				else if (j==(int)' ' | j==(int)'|')
				{
					// Skip separators
				}
				else
				{
	                szTmpNumber[i]=(char)0;

					if (GetProtocol()==ePROTOCOL.DPI500)
					{
	                    // The 500 protocol sends no decimal point, so insert it
	                    // according to the fullscale in the current units
	                    d=kpa_to_torverio(GetMaxRange());
	                    if (d < 2.05)
	                    {
	                        nDecPlaces = 5;
	                    }
	                    else if (d < 20.5)
	                    {
	                        nDecPlaces = 4;
	                    }
	                    else if (d < 205)
	                    {
	                        nDecPlaces = 3;
	                    }
	                    else if (d < 2050)
	                    {
	                        nDecPlaces = 2;
	                    }
	                    else if (d < 20500)
	                    {
	                        nDecPlaces = 1;
	                    }
	                    else
	                    {
	                        nDecPlaces = 0;
	                    }
						szNumber=String.Empty;
						i=0;
						for(;i < szTmpNumber.Length;i++)
						{
							if (szTmpNumber[i]!=0)
							{
								szNumber += szTmpNumber[i];
							}
						}
	                    
	                    digitsInString = (short)(szNumber.Length);

	                    // The number of digits left of the point is the total digits minus the
	                    // decimal places; for example "12345" with three places becomes "12.345".
	                    // A sign or exponent also counts as a digit here.
	                    nDecPlaces = (short)(digitsInString - nDecPlaces);

	                    // When there are no more digits than decimal places, no point is inserted
	                    // and the digits are read as a whole number.
	                    if (nDecPlaces > 0)
	                    {
	                        szDptNumber = szNumber.Insert((int)nDecPlaces, ".");
	                    }
	                    else
	                    {
	                        szDptNumber = szNumber;
	                    }
	                    try
	                    {
	                        d = System.Convert.ToDouble(szDptNumber);
	                    }
	                    catch
	                    {
	                        // It was not a number
	                        cmderr = (cmderr | ERPROG);
	                        d = 0.0;
	                    }
					}
					else
					{
						// Extract only the valid digits from the temporary char array to make a string
						szNumber=String.Empty;
						i=0;
						for(;i < szTmpNumber.Length;i++)
						{
							if (szTmpNumber[i]==0)
							{
								break;
							}
							else
							{
								szNumber += szTmpNumber[i];
							}
						}
						try
						{
							d=System.Convert.ToDouble(szNumber);
						}
						catch
						{
							// It was not a number
							cmderr=(cmderr | ERPROG);
							d=0.0;
						}
					}

					break;
				}
				get_torverio_byte();
			}
            return d;
		}


		// This is called when a byte is required.
		// When checksums are enabled, a line is collected and its checksum,
		// which follows a '|', is checked before the line is delivered.
		// A line with a bad or missing checksum is thrown away.

		protected override char GetRemoteByte()
		{
			char cData = (char)(' ');
			bool bAgain=false;
			do
			{
				switch(checksumType)
				{
					case checksums.NONE:
						cData=base.GetRemoteByte();
						break;
					case checksums.AUTO: // Fall through
					case checksums.ALWAYS:
						// This has to check and remove checksums as a filter
						// as each byte is received
						switch(eState)
						{
							case eParserState.Building: // Have not made contact with terminators yet
								bAgain=true;
								cData=base.GetRemoteByte(); // Note that we need to be able to access the queue
								// A CR is turned into LF before the terminator test, so
								// CR-terminated lines end the same way.
								if (cData=='\r')
								{
									cData=(char)0x0A; // Treat CR as a newline
								}
								if (cData=='|')
								{
									// Start of the checksum
									if (get_checksum()==currentChecksumValue % 100)
									{
										// good
                                        eState=eParserState.Checked;

									}
									else
									{
										// bad
										cmderr=(cmderr=cmderr | ERNCSUM | ERPROG);
										eState=eParserState.Clear;
									}
									break;
								}
								else if (cData=='\n' || cData==0x03 || cData==0x04 || cData==0x05 || cData==0x06 || cData==0x07 || cData==0x08 || cData==0x09)	// terminator
								{
									// No checksum was seen
									if (checksumType==checksums.AUTO)
									{
										qIncoming.Enqueue(cData);
										eState=eParserState.Terminated;
									}
									// All submitted checksums are zero
									else if (currentChecksumValue==0)
									{
										qIncoming.Enqueue(cData);
										eState=eParserState.Terminated;
									}
									else
									{
										// bad
										cmderr |= ERNCSUM;
										eState=eParserState.Clear;
									}
									break;
								}
								else
								{
									qIncoming.Enqueue(cData);
									// Only printable characters count towards the checksum
									if (cData > 31 && cData < 127)
									{
										currentChecksumValue += System.Convert.ToInt16(cData);
									}
									break;
								}
							case eParserState.Clear:
								// reset all the checksum values
								bAgain=true;
								currentChecksumValue=0;
								eState=eParserState.Building;
								// Clearing drops any partly collected line, so a rejected line
								// never reaches the parser.
								qIncoming.Clear(); // Clear out queue
								break;
							case eParserState.Checked:
								bAgain=true;
								// Terminate the checked line
								qIncoming.Enqueue((char)0x0A);
								eState=eParserState.Terminated;
								break;
							case eParserState.Terminated:
								bAgain=false;
								// deliver terminated state long enough to indicate the complete line
								if (qIncoming.Count > 0)
								{
									cData=(char)qIncoming.Dequeue();
								}
								else
								{
									bAgain=true;
									eState=eParserState.Clear;
								}
								break;
							default:
								break;


						}
						break;
					default:
						break;
					
				}
			}
			while (bAgain);

			return(cData);
		}

		// Read the checksum digits that follow a '|'
		private int get_checksum()
		{
			// A value of -1 means no digit was seen. Because the zero test uses >0, any leading
			// zeros are dropped.
			int cTemp=-1;

			while  (true) 
			{
				// Checksum digits are read straight from the base port, so they are never added to
				// the sum or queued.
				int j=base.GetRemoteByte();
				if (j >= '0' & j <= '9') 
				{
					// While the value is still 0, a new digit replaces it instead of extending it,
					// so "05" reads as 5.
					if (cTemp > 0)
					{
						cTemp=(cTemp*10) + (j-'0');
					}
					else
					{
						cTemp=j - '0';
					}
				}
				else if (j!='=' & j!=' ' & j!='|')
				{
					break;
				}
			}
			return cTemp;
		}

		// Peek at the next byte, reading it if none is saved
		private int chk_torverio_byte()
		{
			if (save_char== - 1)
			{
				save_char=GetRemoteByte();
			}
			return save_char;
		}

		private int get_torverio_byte()
		{
			if (save_char== - 1)
			{
				chk_torverio_byte();
			}
			int iTmp=save_char;
			save_char= - 1;
			return(iTmp);
		}

		private int get_int_value()
		{
			// Returns -1 when no digit came before the first non-separator character; that
			// character is left unread.
			int iVal= - 1;


			while  (true) 
			{
				int j=chk_torverio_byte();
				if (j >= '0' & j <= '9') 
				{
					if (iVal > 0)
					{
						iVal=(iVal*10) + (j-'0');
					}
					else
					{
						iVal=j - '0';
					}
				}
				else if (j!='=' & j!=' ' & j!='|')
				{
					break;
				}
				get_torverio_byte();
			}
			return iVal;
		}

		private string get_str_value()
		{
			string szTmp=String.Empty;
			while  (true) 
			{
				int j=chk_torverio_byte();
				if (j=='\n')
				{
					get_torverio_byte();
					return szTmp;
				}
				else if (j=='!')
				{
					// A '!' throws away everything collected so far, so only the text after the
					// last '!' is returned.
					szTmp=String.Empty;
				}
				else
				{
					szTmp=szTmp + ((char)j).ToString();
				}
				get_torverio_byte(); // Eat the byte
			}
		}
		//		'===========================================================
		//		' Atmospheric pressure ("Baro") measurements
		//		'===========================================================
		// Returns the barometer reading in the current units
		private double GetAtmosphericPressure()
		{
            double dTemp = 0.0;
	    	dTemp=Program.MyInstrument.mController.DkCurrentUnitsBarometerPressure;
            return dTemp;
		}

		// Returns the processed setpoint
		private double GetSetpoint()
		{
			pressure=Program.MyInstrument.mController.DkProcessedSetpoint;
			pressure=mbarTokPa(pressure);
			return pressure;
            
		}

		private double mbarTokPa(double mbar)
		{
	      return mbar;
		}

		#endregion

		// Raise the in-limits serial poll status once when triggered
		public override void InLimits()
		{
			// The trigger is cleared after raising the status, so it is signalled only once for
			// each time the trigger is set.
			if (DkInLimitsTrigger==true)
			{
				DPI.IEEE488.IEEEControl.SetSerialPoll(ERINLIM | ERTEMP);
				DkInLimitsTrigger=false;
			}
		}

		#region 510 EMULATION FUNCTIONS

		/// <summary>Converts the pace unit num to dpi unit num.</summary>
		public int DPIUnitNum(int paceUnitNum)
		{
			// A unit number out of range maps to index 0 instead of throwing.
			if ( paceUnitNum >= 0 && paceUnitNum < NUMUNITS) 
			{
				return paceIndexDPIOutArray[ paceUnitNum];
			} 
			else
			{
				return 0;
			}
		}

        /// <summary>Converts the DPIUnitNum to the PACE index</summary>
		public int paceUnitNum(int DPIUnitNum)
		{
			if (DPIUnitNum >= 0 && DPIUnitNum < NUMUNITS) 
			{
				return dpiIndexPaceOutArray[ DPIUnitNum];
			}
			else
			{
				return 0;
			}
		}

        // Returns the protocol set via the user interface for this port
        public ePROTOCOL GetProtocol()
        {
            ePROTOCOL ePro;

            // The IEEE and USB ports each have their own protocol setting; any other port uses the
            // RS232 setting.
            if (eParserPort == GenericParser.enParserPorts.eppIEEE)
            {
                ePro = Program.MyInstrument.GetIEEE488Protocol();
            }
            else if (eParserPort == GenericParser.enParserPorts.eppUSB)
            {
                ePro = Program.MyInstrument.GetUSBProtocol();
            }
            else
            {
                ePro = Program.MyInstrument.GetRS232Protocol();
            }
            return ePro;
        }

        #endregion
    }

}
