/*
 * Lets the user view and edit the vent slew rate for the current range in either per-second or
 * per-minute form, and choose which of the two is used. The rate is read and written in per-second
 * form: GetData multiplies it by 60 for per-minute display, and ModifyHandler divides an entry by
 * 60 before storing it. Choosing the units row opens VentRateTimeParameters, which saves the new
 * units for the current range and then rebuilds this page.
 */
using System.Windows.Forms;
using DPI.Controls;
using DPI.Classes;
using DPI.ControlSetup;
using DPI.Utilities;

namespace DPI.ControlSetup
{
	// The Vent Rate Parameters page
	// Shows the vent slew rate for the current range and its time units
	internal class VentRateParameters:BaseParameters
	{
        /// <summary>
        /// Vent rate time units for the current range, read in GetData: 0 shows the per-second
        /// label, and 1 turns on the per-minute conversion both ways.
        /// </summary>
        int time_units;
		string sUnits=string.Empty;
        string sTimeUnits=string.Empty;

        public VentRateParameters(int selected_parameter):base(selected_parameter)
        {
            
        
            // Set up any parameter screen related stuff
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_VENT_SETUP");
            PEV.sDescription[ 0] = Program.mMainView.mGeneral.TEXT("ID_VENT_RATE");

            Initialise();
        }

		protected override void GetData()
		{
            double dData = 0.0;
            sUnits = Program.MyInstrument.mPressureUnits.GetUnitsString();
            // Units are kept per range, so changing range can change both the rate and its time
            // units.
            time_units = Program.MyInstrument.GetVentRateUnits(Program.MyInstrument.GetRange());

            sTimeUnits = (time_units == 0) ? Program.mMainView.mGeneral.TEXT("ID_PER_SECOND") : Program.mMainView.mGeneral.TEXT("ID_PER_MINUTE");// "/sec" : "/min";

            PEV.iNumberOfParameters = 2;

		    dData= Program.MyInstrument.GetVentSlewRate(Program.MyInstrument.GetRange());

            // Per-minute display, for example a stored 2.5 is shown as 150.
            if (time_units == 1)
            {
                dData = dData * 60.0;
            }
            PEV.sData[0] = dData.ToString(Program.MyInstrument.FormatSpec());

            PEV.sDescription[ 1] = Program.mMainView.mGeneral.TEXT("ID_UNITS");
			PEV.sData[ 1] = sTimeUnits;

		}

		public override void FormatLabelsHandler()
		{
			int item=0;

			// The first item also shows the rate units
			foreach(ClickLabel LabelItem in PEV.LabelItems)
			{
                if (item == 0)
                {
                    LabelItem.Text = PEV.sDescription[item] + " = " + PEV.sData[item] + " " + sUnits + sTimeUnits;
                }
                else
                {
                    LabelItem.Text = PEV.sDescription[item] + " = " + PEV.sData[item];
                }
				item++;
			}

		}

		public override void ModifyHandler()
		{ 
			int selected_item=PEV.iSelectedParameter;

            if (selected_item == 0)
            {
                double dData;
                int dec_places=0;

                // GetResolution fills dec_places through ref, and that value sets the number of
                // decimals accepted in the entry dialog.
                Program.MyInstrument.GetResolution(ref dec_places, true);

                if (Program.mMainView.mNumberEntry.Show(NumberEntry.E_EntryMode.DOUBLE, PEV.sDescription[selected_item], PEV.bcModify.DkL1Text, sUnits + sTimeUnits,
                    Program.MyInstrument.mController.GetMaximumVentRate(),
                    Program.MyInstrument.mController.GetMinimumVentRate(),
                    8, dec_places, Instrument.E_PIN.NULL ) == DialogResult.OK)
			    {
				    dData=Program.mMainView.mNumberEntry.GetResultDouble();
                    // Turns a per-minute entry back to per-second before storing, so an entry of
                    // 150 is saved as 2.5.
                    if (time_units == 1)
                    {
                        dData = dData / 60.0;
                    }

                    Program.MyInstrument.SetVentSlewRate(Program.MyInstrument.GetRange(), dData);
                }
			
				// Show the new values
				GetData();
				// Labels are rebuilt and highlighted again even when the dialog was cancelled, so
				// the page always shows the stored values.
				FormatLabelsHandler();
				PEV.HighLightLabels();
			}
            else if (selected_item == 1)
            {
                // The current units value is passed as the selected row, so the matching row is
                // preselected on the units page.
                Program.mMainView.ShowParametersPage(new VentRateTimeParameters(time_units));
            }
			
		}
    }


       /// <summary>
       /// Units choice page with row 0 for per second and row 1 for per minute. The chosen row
       /// index is stored directly as the vent rate units value.
       /// </summary>
       internal class VentRateTimeParameters : BaseParameters
    {


        public VentRateTimeParameters(int selected_parameter)
            : base(selected_parameter)
        {
            // Set up any parameter specific stuff
            PEV.iNumberOfParameters = 2;

            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_VENT_RATE");
            PEV.sDescription[0] = Program.mMainView.mGeneral.TEXT("ID_UNITS");
            PEV.sDescription[1] = Program.mMainView.mGeneral.TEXT("ID_UNITS");

            Initialise();
        }

        protected override void GetData()
        {
            PEV.sData[0] = Program.mMainView.mGeneral.TEXT("ID_PER_SECOND");
            PEV.sData[1] = Program.mMainView.mGeneral.TEXT("ID_PER_MINUTE");

        }

        public override void FormatLabelsHandler()
        {
            int item = 0;

            foreach (ClickLabel LabelItem in PEV.LabelItems)
            {
                LabelItem.Text = PEV.sData[item];
                item++;
            }

        }

        public override void ModifyHandler()
        {
            int selected_item = PEV.iSelectedParameter;

            Program.MyInstrument.SetVentRateUnits(Program.MyInstrument.GetRange(), selected_item);
            BackHandler(string.Empty);
        }

        public override void BackHandler(string s)
        {
            // Returns to a new vent rate page with row 1, the units row, selected.
            Program.mMainView.ShowParametersPage(new VentRateParameters(1));
        }
    }

}
