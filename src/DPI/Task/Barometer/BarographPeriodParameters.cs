/*
 * Lets the user pick the barograph period from three fixed choices or a fourth user-defined
 * interval. Rows 0 to 2 follow BarographPeriodTags, and row 3 shows the stored interval as hours,
 * minutes and seconds. Picking a fixed row stores it and returns to the graph setup page; picking
 * row 3 stores it, asks for a time and redraws this page in place.
 */
using DPI.Classes;
using DPI.Utilities;

namespace DPI.Task.Barometer
{
    class BarographPeriodParameters : BaseParameters
    {
        /// <summary>
        /// Text Tag names for period selections. 
        /// </summary>
        public static string[] BarographPeriodTags = new string[] 
        {
            "ID_PERIOD_1DAY", "ID_PERIOD_2DAYS", "ID_PERIOD_5DAYS"
        };

        public BarographPeriodParameters(int selected_parameter) : base(selected_parameter)
        {
            this.PEV.iNumberOfParameters = 4;
            this.PEV.lTitle.Text = (string)DPI.View.DView.CurrentLanguageTable["ID_GRAPH_PERIOD"];

            for (int i = 0; i < BarographPeriodTags.Length; i++)
            {
                this.PEV.sDescription[i] = (string)DPI.View.DView.CurrentLanguageTable["ID_GRAPH_PERIOD"];
            }

            // Row 3 is fixed as the user period, just after the three tag rows.
            this.PEV.sDescription[3] = (string)DPI.View.DView.CurrentLanguageTable["ID_USER"];
            Initialise();
        }

        protected override void GetData()
        {
            // Retrieve the user period
            Instrument.SYSTEMTIME t = Program.MyInstrument.GetBarographInterval();

            for (int i = 0; i < BarographPeriodTags.Length; i++)
            {
                this.PEV.sData[i] = (string)DPI.View.DView.CurrentLanguageTable[BarographPeriodTags[i]];
            }

            // Each part is zero-padded to two digits, so 1 h 5 min 0 s reads "01:05:00".
            PEV.sData[3] = string.Format("{0:d2}:{1:d2}:{2:d2}", t.wHour, t.wMinute, t.wSecond);
        }

		public override void FormatLabelsHandler()
		{
			int i = 0;

			foreach (Controls.ClickLabel rtb in this.PEV.LabelItems)
			{
				// Only the user row shows both description and value; the fixed rows show just
				// their period text from sData.
				if (i == 3)
				{
					rtb.Text = PEV.sDescription[i]+" = "+PEV.sData[i];
				}
				else
				{
					rtb.Text = PEV.sData[i];
				}
				i++;
			}
		}
        /// <summary>
        /// Modify event handler from the general page
        /// </summary>
        public override void ModifyHandler()
        {
            int iSelected = this.PEV.iSelectedParameter;

            // Select the new interval period and return, or get the user selected time
            Program.MyInstrument.SetBarographPeriod(iSelected);

            if (iSelected < 3)
            {
                // Cancel the parameters page (no need to 'back' the screen modes)
				BackHandler("");
            }
            else
            {
                // Show the time 
                Instrument.SYSTEMTIME tTime = new Instrument.SYSTEMTIME();
                if (Program.mMainView.mNumberEntry.Show(
                    NumberEntry.E_EntryMode.TIME_WITH_LIMITS,
                    this.PEV.sDescription[iSelected],
                    this.PEV.bcModify.DkL1Text,
                    "",
                    359999, 60,
                    0, 0,
                    Instrument.E_PIN.NULL) == System.Windows.Forms.DialogResult.OK)
                {

                    // The entered time reaches the instrument only when the entry ends with OK.
                    Program.mMainView.mNumberEntry.GetResultTime(ref tTime.wHour, ref tTime.wMinute, ref tTime.wSecond);
                    Program.MyInstrument.SetBarographInterval(tTime);
                }

                // Rebuilds and redraws the rows so row 3 shows the stored interval, whether or not
                // the entry was accepted.
                GetData();
                FormatLabelsHandler();
                PEV.HighLightLabels();
            }
        }


        public override void BackHandler(string s)
        {
            // Back always returns to the setup page with its first row, the period, selected.
            Program.mMainView.ShowParametersPage(new BarographParameters(0));
        }

    }
}
