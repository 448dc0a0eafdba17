/*
 * Offers two string lengths, 7 and 8, and stores the chosen row index (0 or 1) as the RS232 string
 * length setting. The 510 emulation's double formatting checks for 1, the eight-character layout.
 */
using System;
using System.Windows.Forms;
using DPI.Controls;
using DPI.Classes;
using DPI.Utilities;

namespace DPI.GlobalSetup.Supervisor.Comms
{
	// The RS232 String Length Parameters page
	// 2 choices are displayed; selecting one sets the string length
	internal class RS232StringLengthParameters:BaseParameters
	{

		public RS232StringLengthParameters(int selected_parameter):base(selected_parameter)
		{
            
			PEV.iNumberOfParameters = 2;
	   
			// Set up any parameter screen related stuff
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_RS232");
            PEV.sDescription[0] = Program.mMainView.mGeneral.TEXT("ID_STRING_LENGTH");
            PEV.sDescription[1] = Program.mMainView.mGeneral.TEXT("ID_STRING_LENGTH");

			Initialise();
        }

		protected override void GetData()
		{
			PEV.sData[0]="7";
			PEV.sData[1]="8";
		}

		public override void FormatLabelsHandler()
		{
			// Labels are filled from iStartingParameter, so a scrolled page shows the matching
			// entries.
			int item=PEV.iStartingParameter;
			foreach(ClickLabel LabelItem in PEV.LabelItems)
			{
				LabelItem.Text=PEV.sData[item];
				item++;
			}

		}

		public override void ModifyHandler()
		{ 
			int selected_item=PEV.iSelectedParameter;

			Program.MyInstrument.SetRS232StringLength(selected_item);

            BackHandler(string.Empty);
		}

        public override void BackHandler(string s)
        {
            // Goes back to the RS232 page with row 8 selected.
            Program.mMainView.ShowParametersPage(new RS232Parameters(8));
        }


    }
}
