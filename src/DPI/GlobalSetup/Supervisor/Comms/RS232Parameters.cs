/*
 * Shows the RS-232 settings as a main page of eight "description = value" rows, read live from the
 * instrument, plus one choice page per editable setting. Choosing a row on the main page opens its
 * choice page, with the instrument's current code passed as the selected row. Each choice page
 * writes the chosen row index straight back to the instrument as the setting's code. It then
 * reopens the main page, passing that setting's row number. Row 7 is the pseudo hash tag when the
 * protocol is SCPI and the checksum for any other protocol, and the constructor, GetData and
 * ModifyHandler all make this same choice.
 */
using DPI.Classes;

namespace DPI.GlobalSetup.Supervisor.Comms
{
	#region RS232Parameters
	/// <summary>
	/// Summary description for RS232parameters.
	/// </summary>
	internal class RS232Parameters : BaseParameters
	{
		/// <summary>
		/// Builds the main page: the row count and row labels are set first, and Initialise is
		/// called last.
		/// </summary>
		public RS232Parameters(int selected_parameter) : base(selected_parameter)
		{
			// Rows 0 to 7 are protocol, baud rate, parity, data bits, stop bits, flow control,
			// terminator, and then either the hash tag or the checksum.
			PEV.iNumberOfParameters = 8;
			PEV.lTitle.Text = (string) View.DView.CurrentLanguageTable["ID_RS232"];
			PEV.sDescription[0] = (string) View.DView.CurrentLanguageTable["ID_PROTOCOL"];
			PEV.sDescription[1] = (string) View.DView.CurrentLanguageTable["ID_BAUD_RATE"];
			PEV.sDescription[2] = (string) View.DView.CurrentLanguageTable["ID_PARITY"];
			PEV.sDescription[3] = (string) View.DView.CurrentLanguageTable["ID_DATA_BITS"];
			PEV.sDescription[4] = (string) View.DView.CurrentLanguageTable["ID_STOP_BITS"];
			PEV.sDescription[5] = (string) View.DView.CurrentLanguageTable["ID_FLOW_CONTROL"];
			PEV.sDescription[6] = (string) View.DView.CurrentLanguageTable["ID_TERMINATOR"];

			ePROTOCOL iProtocol = Program.MyInstrument.GetRS232Protocol();

			// The label for row 7 follows the current protocol, so it must match the branch taken
			// in GetData and ModifyHandler.
			if(iProtocol == ePROTOCOL.SCPI)
				PEV.sDescription[7] = (string) View.DView.CurrentLanguageTable["ID_RS232_PESUDO_HASH_TAG"];
			else
				PEV.sDescription[7] = (string) View.DView.CurrentLanguageTable["ID_CHECKSUM"];

			Initialise();
		}


		protected override void GetData()
		{
			// Each setting is read from the instrument as an integer code and turned into display
			// text; a code with no matching branch leaves that sData entry unchanged.
			int iData = 0;

			//Protocol
			ePROTOCOL iProtocol = Program.MyInstrument.GetRS232Protocol();

			if(iProtocol == ePROTOCOL.SCPI)
				PEV.sData[0] = (string) View.DView.CurrentLanguageTable["ID_SCPI"];
			else if(iProtocol == ePROTOCOL.DPI142_150)
				PEV.sData[0] = (string) View.DView.CurrentLanguageTable["ID_DPI142_150"];
			else if(iProtocol == ePROTOCOL.DPI141)
				PEV.sData[0] = (string) View.DView.CurrentLanguageTable["ID_DPI141"];

			//BaudRate
			iData = Program.MyInstrument.GetRS232BaudRate();
			// The baud code indexes the same list that RS232BaudRateParameters shows, so a code of
			// 2 is displayed as "9600".
			if(iData == 0)
				PEV.sData[1] = "2400";
			else if(iData == 1)
				PEV.sData[1] = "4800";
			else if(iData == 2)
				PEV.sData[1] = "9600";
			else if(iData == 3)
				PEV.sData[1] = "19200";
			else if(iData == 4)
				PEV.sData[1] = "38400";
			else if(iData == 5)
				PEV.sData[1] = "57600";
			else if(iData == 6)
				PEV.sData[1] = "115200";

			//Parity
			iData = Program.MyInstrument.GetRS232Parity();
			// Parity codes 0, 1 and 2 follow the row order of RS232ParityParameters.
			if(iData == 0)
				PEV.sData[2] = (string) View.DView.CurrentLanguageTable["ID_NONE"];
			else if(iData == 1)
				PEV.sData[2] = (string) View.DView.CurrentLanguageTable["ID_ODD"];
			else if(iData == 2)
				PEV.sData[2] = (string) View.DView.CurrentLanguageTable["ID_EVEN"];
			
			//DataBits
			iData = Program.MyInstrument.GetRS232DataBits();
			// Data bits and stop bits are shown as plain numbers formatted with FormatSpec(0); no
			// choice page exists for them.
			PEV.sData[3] = iData.ToString(Program.MyInstrument.FormatSpec(0));
			//StopBits
			iData = Program.MyInstrument.GetRS232StopBits();
			PEV.sData[4] = iData.ToString(Program.MyInstrument.FormatSpec(0));

			//FlowControl
			iData = Program.MyInstrument.GetRS232FlowControl();
			// Flow control codes 0, 1 and 2 follow the row order of RS232FlowControlParameters.
			if(iData == 0)
				PEV.sData[5] = (string) View.DView.CurrentLanguageTable["ID_NONE"];
			else if(iData == 1)
				PEV.sData[5] = (string) View.DView.CurrentLanguageTable["ID_XON_XOFF"];
			else if(iData == 2)
				PEV.sData[5] = (string) View.DView.CurrentLanguageTable["ID_RTS_CTS"];

			//Terminator
			iData = Program.MyInstrument.GetRS232Terminator();
			// Terminator codes 0, 1 and 2 follow the row order of RS232TerminatorParameters.
			if(iData == 0)
				PEV.sData[6] = (string) View.DView.CurrentLanguageTable["ID_CR"];
			else if(iData == 1)
				PEV.sData[6] = (string) View.DView.CurrentLanguageTable["ID_LF"];
			else if(iData == 2)
				PEV.sData[6] = (string) View.DView.CurrentLanguageTable["ID_CR_LF"];

			if(iProtocol == ePROTOCOL.SCPI)
			{
				//Pesudo Hash Tag
				iData = Program.MyInstrument.GetRS232PseudoHashTag();
				// Code 0 shows Enabled and code 1 shows Disabled, which matches the row order of
				// RS232PesudoRangeHashParameters.
				if(iData == 0)
					PEV.sData[7] = (string) View.DView.CurrentLanguageTable["ID_ENABLED"];
				if(iData == 1)
					PEV.sData[7] = (string) View.DView.CurrentLanguageTable["ID_DISABLED"];
			}
			else
			{
				//Checksum
				iData = Program.MyInstrument.GetRS232Checksum();
				// Checksum codes 0, 1 and 2 are Off, On and Auto, which matches
				// RS232ChecksumParameters.
				if(iData == 0)
					PEV.sData[7] = (string) View.DView.CurrentLanguageTable["ID_OFF"];
				else if(iData == 1)
					PEV.sData[7] = (string) View.DView.CurrentLanguageTable["ID_ON"];
				else if(iData == 2)
					PEV.sData[7] = (string) View.DView.CurrentLanguageTable["ID_AUTO"];
			}


		}

		/// <summary>
		/// Labels show a window of rows that starts at iStartingParameter, so with a start of 3 the
		/// first label shows row 3, the next row 4, and so on.
		/// </summary>
		public override void FormatLabelsHandler()
		{
			int j = PEV.iStartingParameter;
			foreach (Controls.ClickLabel item in PEV.LabelItems)
			{
				item.Text  = PEV.sDescription[j] + " = " +  PEV.sData[j];
				j++;
			}
		}

		/// <summary>
		/// The page that opens is built with the instrument's current code, so its matching row
		/// starts out selected.
		/// </summary>
		public override void ModifyHandler()
		{
			int i = PEV.iSelectedParameter;
			
			if(i == 0)//Protocol
			{
				Program.mMainView.ShowParametersPage(new RS232ProtocolParameters((int)Program.MyInstrument.GetRS232Protocol()));
			}
			else if(i == 1)//Baudrate
			{
				Program.mMainView.ShowParametersPage(new RS232BaudRateParameters((int) Program.MyInstrument.GetRS232BaudRate()));
			}
			else if(i == 2)//Parity
			{
				Program.mMainView.ShowParametersPage(new RS232ParityParameters((int) Program.MyInstrument.GetRS232Parity()));
			}
			else if(i == 3)//DataBits
			{
			
			}
			else if(i == 4)//StopBits
			{
			
			}
			else if(i == 5)//FlowControl
			{
				Program.mMainView.ShowParametersPage(new RS232FlowControlParameters((int) Program.MyInstrument.GetRS232FlowControl()));
			}
			else if(i == 6)//Terminator
			{
				Program.mMainView.ShowParametersPage(new RS232TerminatorParameters((int) Program.MyInstrument.GetRS232Terminator()));
			}
			else if(i == 7)//Checksum
			{
				ePROTOCOL iProtocol = Program.MyInstrument.GetRS232Protocol();

				// The protocol is read again here, so row 7 opens the same kind of page that its
				// label describes.
				if(iProtocol == ePROTOCOL.SCPI)
					Program.mMainView.ShowParametersPage(new RS232PesudoRangeHashParameters((int) Program.MyInstrument.GetRS232PseudoHashTag()));
				else
					Program.mMainView.ShowParametersPage(new RS232ChecksumParameters((int) Program.MyInstrument.GetRS232Checksum()));
			}
		}

	}
	#endregion

	#region Protocol Options
	/// <summary>
	/// Summary description for RS232Protocolparameters.
	/// </summary>
	internal class RS232ProtocolParameters : BaseParameters
	{
		/// <summary>
		/// Three rows, in the order SCPI, DPI142_150 and DPI141; the row index is used as the
		/// ePROTOCOL value.
		/// </summary>
		public RS232ProtocolParameters(int selected_parameter) : base(selected_parameter)
		{
			PEV.iNumberOfParameters = 3;
			PEV.lTitle.Text = (string) View.DView.CurrentLanguageTable["ID_RS232"];

			// Every row gets the same description; FormatLabelsHandler shows only the data text.
			for(int i = 0; i < PEV.iNumberOfParameters; i++)
				PEV.sDescription[i] = (string) View.DView.CurrentLanguageTable["ID_PROTOCOL"];

			Initialise();
		}


		protected override void GetData()
		{
			PEV.sData[0] = (string) View.DView.CurrentLanguageTable["ID_SCPI"];
			PEV.sData[1] = (string) View.DView.CurrentLanguageTable["ID_DPI142_150"];
			PEV.sData[2] = (string) View.DView.CurrentLanguageTable["ID_DPI141"];
		}

		public override void FormatLabelsHandler()
		{
			int i = 0;
			// The DPI141 mode is read once per redraw and appended to the third row only, as
			// Computer or Printer.
			eDPI141MODE mode = Program.MyInstrument.GetDPI141Mode(0);
			string sMode = mode == eDPI141MODE.COMPUTER ? "ID_COMPUTER" : "ID_PRINTER";

			foreach (Controls.ClickLabel item in PEV.LabelItems)
			{
				item.Text  = PEV.sData[i];

				if(i==2)
					item.Text += " = " + Program.mMainView.mGeneral.TEXT(sMode);

				i++;
			}
		}

		public override void ModifyHandler()
		{
			int i = PEV.iSelectedParameter;

			// The protocol is changed only when the chosen row differs from the current one; after
			// a change the parsers are stopped and then started again. Choosing DPI141 (row 2)
			// then opens the mode page, passing this page along with it; any other choice returns
			// straight to the main page.
			if((int) Program.MyInstrument.GetRS232Protocol() != i)
			{
				//Set new mode as current
				Program.MyInstrument.SetRS232Protocol((ePROTOCOL)i);
				Program.apParsers.stopParsers();
				Program.apParsers.startParsers();
			}

			//Display 141 options?
			if(i == 2)
				Program.mMainView.ShowParametersPage(new DPI140ModeParameters(
					(int) Program.MyInstrument.GetDPI141Mode(0), this));
			else
				BackHandler(string.Empty);
		}

		/// <summary>
		/// Returns to the main page with row 0 (protocol) passed to it.
		/// </summary>
		public override void BackHandler(string s)
		{
			Program.mMainView.ShowParametersPage(new RS232Parameters(0));
		}

	}
	#endregion

	#region Baud Rate Options
	/// <summary>
	/// Summary description for RS232BaudRateparameters.
	/// </summary>
	internal class RS232BaudRateParameters : BaseParameters
	{
		/// <summary>
		/// Seven rows; the chosen index becomes the baud code that the main page's GetData maps
		/// back to a rate.
		/// </summary>
		public RS232BaudRateParameters(int selected_parameter) : base(selected_parameter)
		{
			PEV.iNumberOfParameters = 7;
			PEV.lTitle.Text = (string) View.DView.CurrentLanguageTable["ID_RS232"];

			for(int i = 0; i < PEV.iNumberOfParameters; i++)
				PEV.sDescription[i] = (string) View.DView.CurrentLanguageTable["ID_BAUD_RATE"];

			Initialise();
		}

		protected override void GetData()
		{
			PEV.sData[0] = "2400";
			PEV.sData[1] = "4800";
			PEV.sData[2] = "9600";
			PEV.sData[3] = "19200";
			PEV.sData[4] = "38400";
			PEV.sData[5] = "57600";
			PEV.sData[6] = "115200";
		}

		public override void FormatLabelsHandler()
		{
			// Unlike the other choice pages, labels here start at iStartingParameter, so a window
			// over the seven rates can be shown.
			int i = PEV.iStartingParameter;
			foreach (Controls.ClickLabel item in PEV.LabelItems)
			{
				item.Text  = PEV.sData[i];
				i++;
			}
		}

		public override void ModifyHandler()
		{
			int i = PEV.iSelectedParameter;
			// The row index is stored as the baud code; for example, row 3 stores 3, which the
			// main page shows as "19200".
			Program.MyInstrument.SetRS232BaudRate(i);

			BackHandler(string.Empty);
		}

		public override void BackHandler(string s)
		{
			// Returns to the main page with row 1 (baud rate) passed to it.
			Program.mMainView.ShowParametersPage(new RS232Parameters(1));
		}

	}

	#endregion

	#region Parity Options
	/// <summary>
	/// Summary description for RS232ParityParameters.
	/// </summary>
	internal class RS232ParityParameters : BaseParameters
	{
		/// <summary>
		/// Three parity rows; each row index is the parity code stored on the instrument.
		/// </summary>
		public RS232ParityParameters(int selected_parameter) : base(selected_parameter)
		{
			PEV.iNumberOfParameters = 3;
			PEV.lTitle.Text = (string) View.DView.CurrentLanguageTable["ID_RS232"];

			for(int i = 0; i < PEV.iNumberOfParameters; i++)
				PEV.sDescription[i] = (string) View.DView.CurrentLanguageTable["ID_PARITY"];

			Initialise();
		}

		protected override void GetData()
		{
			PEV.sData[0] = (string) View.DView.CurrentLanguageTable["ID_NONE"];
			PEV.sData[1] = (string) View.DView.CurrentLanguageTable["ID_ODD"];
			PEV.sData[2] = (string) View.DView.CurrentLanguageTable["ID_EVEN"];
		}

		public override void FormatLabelsHandler()
		{
			int i = 0;
			foreach (Controls.ClickLabel item in PEV.LabelItems)
			{
				item.Text  = PEV.sData[i];
				i++;
			}
		}

		public override void ModifyHandler()
		{
			int i = PEV.iSelectedParameter;
			Program.MyInstrument.SetRS232Parity(i);

			BackHandler(string.Empty);
		}

		public override void BackHandler(string s)
		{
			// Returns to the main page with row 2 (parity) passed to it.
			Program.mMainView.ShowParametersPage( new RS232Parameters( 2) );
		}

	}
	#endregion

	#region Flow Control Options
	/// <summary>
	/// Summary description for RS232FlowControlParameters.
	/// </summary>
	internal class RS232FlowControlParameters : BaseParameters
	{
		/// <summary>
		/// Three flow-control rows; each row index is the flow-control code stored on the
		/// instrument.
		/// </summary>
		public RS232FlowControlParameters(int selected_parameter) : base(selected_parameter)
		{
			PEV.iNumberOfParameters = 3;
			PEV.lTitle.Text = (string) View.DView.CurrentLanguageTable["ID_RS232"];

			for(int i = 0; i < PEV.iNumberOfParameters; i++)
				PEV.sDescription[i] = (string) View.DView.CurrentLanguageTable["ID_FLOW_CONTROL"];

			Initialise();
		}

		protected override void GetData()
		{
			PEV.sData[0] = (string) View.DView.CurrentLanguageTable["ID_NONE"];
			PEV.sData[1] = (string) View.DView.CurrentLanguageTable["ID_XON_XOFF"];
			PEV.sData[2] = (string) View.DView.CurrentLanguageTable["ID_RTS_CTS"];
		}

		public override void FormatLabelsHandler()
		{
			int i = 0;
			foreach (Controls.ClickLabel item in PEV.LabelItems)
			{
				item.Text  = PEV.sData[i];
				i++;
			}
		}

		public override void ModifyHandler()
		{
			int i = PEV.iSelectedParameter;
			Program.MyInstrument.SetRS232FlowControl(i);

			BackHandler(string.Empty);
		}

		public override void BackHandler(string s)
		{
			// Returns to the main page with row 5 (flow control) passed to it.
			Program.mMainView.ShowParametersPage(new RS232Parameters(5));
		}
	}
	#endregion

	#region Terminator Options
	/// <summary>
	/// Summary description for RS232TerminatorParameters.
	/// </summary>
	internal class RS232TerminatorParameters : BaseParameters
	{
		/// <summary>
		/// Three terminator rows; each row index is the terminator code stored on the instrument.
		/// </summary>
		public RS232TerminatorParameters(int selected_parameter) : base(selected_parameter)
		{
			PEV.iNumberOfParameters = 3;
			PEV.lTitle.Text = (string) View.DView.CurrentLanguageTable["ID_RS232"];

			for(int i = 0; i < PEV.iNumberOfParameters; i++)
				PEV.sDescription[i] = (string) View.DView.CurrentLanguageTable["ID_TERMINATOR"];

			Initialise();
		}

		protected override void GetData()
		{
			PEV.sData[0] = (string) View.DView.CurrentLanguageTable["ID_CR"];
			PEV.sData[1] = (string) View.DView.CurrentLanguageTable["ID_LF"];
			PEV.sData[2] = (string) View.DView.CurrentLanguageTable["ID_CR_LF"];
		}

		public override void FormatLabelsHandler()
		{
			int i = 0;
			foreach (Controls.ClickLabel item in PEV.LabelItems)
			{
				item.Text  = PEV.sData[i];
				i++;
			}
		}

		public override void ModifyHandler()
		{
			int i = PEV.iSelectedParameter;
			Program.MyInstrument.SetRS232Terminator(i);

			BackHandler(string.Empty);
		}

		public override void BackHandler(string s)
		{
			// Returns to the main page with row 6 (terminator) passed to it.
			Program.mMainView.ShowParametersPage(new RS232Parameters(6));
		}

	}

	#endregion

	#region Pesudo  and Checksum Options
	/// <summary>
	/// Summary description for RS232ChecksumParameters.
	/// </summary>
	internal class RS232ChecksumParameters : BaseParameters
	{
		/// <summary>
		/// Used for row 7 when the protocol is not SCPI; each row index is the checksum code.
		/// </summary>
		public RS232ChecksumParameters(int selected_parameter) : base(selected_parameter)
		{
			PEV.iNumberOfParameters = 3;
			PEV.lTitle.Text = (string) View.DView.CurrentLanguageTable["ID_RS232"];

			for(int i = 0; i < PEV.iNumberOfParameters; i++)
				PEV.sDescription[i] = (string) View.DView.CurrentLanguageTable["ID_CHECKSUM"];

			Initialise();
		}

		protected override void GetData()
		{
			PEV.sData[0] = (string) View.DView.CurrentLanguageTable["ID_OFF"];
			PEV.sData[1] = (string) View.DView.CurrentLanguageTable["ID_ON"];
			PEV.sData[2] = (string) View.DView.CurrentLanguageTable["ID_AUTO"];
		}

		public override void FormatLabelsHandler()
		{
			int i = 0;
			foreach (Controls.ClickLabel item in PEV.LabelItems)
			{
				item.Text  = PEV.sData[i];
				i++;
			}
		}

		public override void ModifyHandler()
		{
			int i = PEV.iSelectedParameter;
			Program.MyInstrument.SetRS232Checksum(i);

			BackHandler(string.Empty);
		}

		public override void BackHandler(string s)
		{
			// Returns to the main page with row 7 passed to it, the same row as the hash-tag page.
			Program.mMainView.ShowParametersPage( new RS232Parameters( 7) );
		}
	}

	/// <summary>
	/// Summary description for RS232PesudoRangeHashParameters.
	/// </summary>
	internal class RS232PesudoRangeHashParameters : BaseParameters
	{
		/// <summary>
		/// Used for row 7 under SCPI, with two rows: Enabled is index 0 and Disabled is index 1.
		/// </summary>
		public RS232PesudoRangeHashParameters(int selected_parameter) : base(selected_parameter)
		{
			PEV.iNumberOfParameters = 2;
			PEV.lTitle.Text = (string) View.DView.CurrentLanguageTable["ID_RS232"];

			for(int i = 0; i < PEV.iNumberOfParameters; i++)
				PEV.sDescription[i] = (string) View.DView.CurrentLanguageTable["ID_RS232_PESUDO_HASH_TAG"];

			Initialise();
		}

		protected override void GetData()
		{
			PEV.sData[0] = (string) View.DView.CurrentLanguageTable["ID_ENABLED"];
			PEV.sData[1] = (string) View.DView.CurrentLanguageTable["ID_DISABLED"];
			
		}

		public override void FormatLabelsHandler()
		{
			int i = 0;
			foreach (Controls.ClickLabel item in PEV.LabelItems)
			{
				item.Text  = PEV.sData[i];
				i++;
			}
		}

		public override void ModifyHandler()
		{
			int i = PEV.iSelectedParameter;
			Program.MyInstrument.SetRS232PseudoHashTag(i);

			BackHandler(string.Empty);
		}

		public override void BackHandler(string s)
		{
			// Returns to the main page with row 7 passed to it.
			Program.mMainView.ShowParametersPage( new RS232Parameters( 7) );
		}
	}

	#endregion
}
