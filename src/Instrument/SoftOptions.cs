namespace Instrument
{
	using System;
    using System.Windows.Forms;
    using DPI.Task.Aeronautical;
    using DPI.View;
    using DPI.Utilities;
	using DPI.Task;

	public class SoftOptions
	{
		//! Leak test soft option bit
		private const ushort LEAK_TEST = 0x0001;

		//! low current switch, electrical and relay test
		private const ushort SWITCH_TEST	= 0x0002;

		//! Test program
		private const ushort TEST_PROGRAM	= 0x0004;

		//! Aeronautical Pressure
		private const ushort AERONAUTICAL	= 0x0008;

		//! Not used
		private const ushort BURST_TEST	= 0x0010;

		//! Ethernet comms 
		private const ushort ETHERNET = 0x0020;

		//! Soft options obscure the PCB label 
		public const ushort OBSCURE_OPTIONS = 0x0080;

		//!  Aeronautical Military Pressure
		private const ushort AERONAUTICAL_MILITARY	= (LEAK_TEST|OBSCURE_OPTIONS);

        //! Counts the number of times the user has entered an invalid soft option key.
        uint uiOptionKeyFailCount;

		//! Call out to DLL. Returns the soft option bits for a key and serial number.
		[System.Runtime.InteropServices.DllImport("IEEEParser.dll", EntryPoint = "getOption")]
		static extern ushort getOption(uint SerialNumber, uint KeyID);

		//! Constructor
		public SoftOptions()
		{

		}

		//! Called each time the display shows information about soft options.
		public void DoOptionInstallationCheck()
		{
		   if ( DPI.Program.mMainView.mNumberEntry.Show(NumberEntry.E_EntryMode.OPTION, (string)DPI.View.DView.CurrentLanguageTable["ID_ENTER_NEW_OPTION_KEY"], string.Empty, string.Empty, UInt32.MaxValue,0,10,0,E_PIN.NULL) == DialogResult.OK )
		   {
			   uint SoftOptionKey = DPI.Program.mMainView.mNumberEntry.GetResultUInt32();
			   DoOptionKeyCheck(SoftOptionKey);
		   }
		}

		//! Disables all soft options.
		public void DisableSoftOptions()
		{
			DPI.Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.TASK_LEAK_TEST,false);
			DPI.Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AERONAUTICAL,false);
			DPI.Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AERONAUTICAL_SETUP,false);

			DPI.Program.MyInstrument.LeakTestTaskEnabled = false;
			DPI.Program.MyInstrument.SwitchTestTaskEnabled = false;
			DPI.Program.MyInstrument.AeronauticalTaskEnabled = false;
			DPI.Program.MyInstrument.EthernetEnabled = true;
		}

		//! Enables all fitted soft options.
		public void EnableSoftOptions()
		{
			uint NumberOfSoftOptions = DPI.Program.MyInstrument.GetNumberOfSoftOptionsFitted();
			uint SerialNumber = DPI.Program.MyInstrument.GetUISerialNumber();

			// Switch test is turned on whatever keys are stored, before any key is decoded.
			DPI.Program.MyInstrument.SwitchTestTaskEnabled = true;
			
			// Slots are numbered from 1 because StoreSoftOptions increments the count before
			// naming the slot. With zero keys fitted the loop does not run and nothing is enabled
			// here.
			for(int Index=1; Index <= NumberOfSoftOptions; Index++)
			{
				// The key name must match the one built in StoreSoftOptions character for
				// character, including the leading space, or the stored key is not found.
				string SoftOption = " SOFT OPTION FITTED "+Index.ToString();
					
				uint	TestKey = DPI.Program.MyInstrument.GetSoftOptionFitted(SoftOption);
	
				// Every stored key is decoded again against the current serial number, so a key is
				// only honoured for the serial it was issued for.
				ushort	TestStatus = getOption(SerialNumber, TestKey);

				// AERONAUTICAL_MILITARY is LEAK_TEST|OBSCURE_OPTIONS (0x0001|0x0080 = 0x0081), so
				// it must be tested before the single bits. A military key also carries the leak
				// test bit, and the else branch would otherwise enable leak test for it.
				if ( ( TestStatus&AERONAUTICAL_MILITARY ) == AERONAUTICAL_MILITARY )
				{
					DPI.Program.MyInstrument.AeronauticalMilitaryTaskEnabled = true;
					DPI.Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AERONAUTICAL,true);
					DPI.Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AERONAUTICAL_SETUP,true);
				}
				else
				{
					if ( ( TestStatus &LEAK_TEST ) == LEAK_TEST ) 
					{
						DPI.Program.MyInstrument.LeakTestTaskEnabled = true;
						DPI.Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.TASK_LEAK_TEST,true);
					}

					if ( ( TestStatus &SWITCH_TEST ) == SWITCH_TEST ) 
					{
						DPI.Program.MyInstrument.SwitchTestTaskEnabled = true;
					}
					
					if ( ( TestStatus &AERONAUTICAL ) == AERONAUTICAL )
				    {
						DPI.Program.MyInstrument.AeronauticalTaskEnabled = true;
						DPI.Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AERONAUTICAL,true);
						DPI.Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AERONAUTICAL_SETUP, true);
					} 
					
					DPI.Program.MyInstrument.EthernetEnabled = true;
					DPI.Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.ETHERNET_SCPI, true);
					DPI.Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.ETHERNET_HISTORY, true);
				}
			}
		}
		
		//! Called each time a valid option key is entered to allow the system to count the fitted options.
		public void StoreSoftOptions(uint Key)
		{
			uint Options = DPI.Program.MyInstrument.GetNumberOfSoftOptionsFitted();
			
			// The count is incremented before the slot name is built, so the first key goes to
			// slot 1 and slot N always holds the Nth key stored.
			Options++;
			DPI.Program.MyInstrument.SetNumberOfSoftOptionsFitted(Options);

			// Save the requested soft option.
			string SoftOption = " SOFT OPTION FITTED "+Options.ToString();
			DPI.Program.MyInstrument.SetSoftOptionFitted(SoftOption, Key);
		}

		//! Soft option key entered by User
		public bool DoOptionKeyCheck(uint key)
		{
            bool bValidKey = false;

			//! Get the UI serial number and pass it in as a key parameter
			uint serial_number = DPI.Program.MyInstrument.GetUISerialNumber();
	
			ushort features = getOption(serial_number, key);

			// It's a hit
			if (features != 0)
			{
                //! Save the successful key entered until the next call of this method, since one customer is using more than one soft key. 
                StoreSoftOptions(key);

                //! Check if the options are enabled
                EnableSoftOptions();

				string message = null;
				// Same ordering as in EnableSoftOptions. The military combination hides the leak
				// test message, which would otherwise also match.
				if ((features & AERONAUTICAL_MILITARY) == AERONAUTICAL_MILITARY)
				{
					DPI.Program.MyInstrument.AeronauticalMilitaryTaskEnabled = true;
                    message += ((string)DPI.View.DView.CurrentLanguageTable["ID_AERONAUTICAL_MILITARY_OPTION_IS_ENABLED"] + "\r\n");

				}
				else
				{
					if ((features & LEAK_TEST) == LEAK_TEST)
					{
						message += ((string)DPI.View.DView.CurrentLanguageTable["ID_LEAK_TEST_OPTION_IS_ENABLED"] + "\r\n");
					}
			
					if ( ( features & AERONAUTICAL ) == AERONAUTICAL )
					{
						message += ((string)DPI.View.DView.CurrentLanguageTable["ID_AERONAUTICAL_OPTION_IS_ENABLED"] + "\r\n");
                        AeronauticalTaskView.SetDefaultRanges();                  
					
                    }
			
					if ( ( features & ETHERNET) == ETHERNET )
					{
                        message += ((string)DPI.View.DView.CurrentLanguageTable["ID_ETHERNET_OPTION_IS_ENABLED"] + "\r\n");
                        DPI.Program.MyInstrument.SetShowLanStatus(true);
						DPI.Program.mWebInterface.CreateWebDataFiles();
					}
				}

				//! Only displays an information box to the user after a successful soft key is entered.
				Utils.MessageBoxExLib.MessageBoxArgs ea = new Utils.MessageBoxExLib.MessageBoxArgs("ID_VALID_OPTION_KEY",
					message,Utils.MessageBoxExLib.MessageBoxExButtons.OK, Utils.MessageBoxExLib.MessageBoxExIcon.Information, 5000, Utils.MessageBoxExLib.TimeoutResult.Timeout, null,false);

				DPI.Program.mMessageBoxControl.OnEventMessageBox(ea);

				bValidKey = true;
			}
			else //! If failed to enter a correct key, increment the fail count
			{
				// Nothing in this class resets the count, so from the third bad key on, every
				// further bad key raises the warning. This includes bad keys entered after a valid
				// one.
				uiOptionKeyFailCount++;

				//! After 3 failed guesses at the code the user is notified
				//! that an invalid option key has been entered.
				if (uiOptionKeyFailCount >= 3)
				{
					// This warning has no buttons and a zero timeout, unlike the information box
					// shown for a valid key.
					Utils.MessageBoxExLib.MessageBoxArgs ea = 
						new Utils.MessageBoxExLib.MessageBoxArgs("ID_INVALID_OPTION_KEY",
						"ID_AN_INVALID_OPTION_KEY_HAS_",
						Utils.MessageBoxExLib.MessageBoxExButtons.None, 
						Utils.MessageBoxExLib.MessageBoxExIcon.Error, 
						0, Utils.MessageBoxExLib.TimeoutResult.Timeout, null,false);

					DPI.Program.mMessageBoxControl.OnEventMessageBox(ea);
				}

				bValidKey = false;

			}
 
            return bValidKey;
		}
	}

 
}
