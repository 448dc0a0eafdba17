/*
 * Shows a two-row parameter page whose rows both carry the condition text and show Disabled and
 * Enabled, and on Modify passes the selected row index, 0 or 1, to the instrument's debug setting
 * before going back.
 */
using DPI.Classes;

namespace DPI.GlobalSetup.Calibration.Engineering
{
	class DEBUGParameters:BaseParameters
	{
		#region Constructor

		/// <summary>
		/// DEBUGParameters
		/// </summary>
		/// <param name="selected_parameter"></param>
		public DEBUGParameters(int selected_parameter):base(selected_parameter)
		{
			PEV.iNumberOfParameters = 2;
			PEV.lTitle.Text = (string)View.DView.CurrentLanguageTable["ID_DEBUG_MESSAGES"];

			PEV.sDescription[0] = (string) View.DView.CurrentLanguageTable["ID_CONDITION"];
			PEV.sDescription[1] = (string) View.DView.CurrentLanguageTable["ID_CONDITION"];

		    Initialise();
		}
		#endregion
		
		#region Abstract Function Implementation
		
		/// <summary>
		/// Get Data
		/// </summary>
		protected override void GetData()
		{
			PEV.sData[0] = (string) View.DView.CurrentLanguageTable["ID_DISABLED"];
			PEV.sData[1] = (string) View.DView.CurrentLanguageTable["ID_ENABLED"];
		}

		/// <summary>
		/// Format the Labels
		/// </summary>
		public override void FormatLabelsHandler()
		{
			int l_iDataIndex = 0;

			// Fills labels from index 0 regardless of iStartingParameter, so the labels map
			// straight onto the two data entries.
			foreach (DPI.Controls.ClickLabel l_llabel in PEV.LabelItems)
			{
				l_llabel.Text = (string) PEV.sData[l_iDataIndex];
				l_iDataIndex++;
			}
		}

		/// <summary>
		/// Modify Handler
		/// </summary>
		public override void ModifyHandler()
		{
			int l_iTemp = PEV.iSelectedParameter;

            Program.MyInstrument.SetDEBUGOffOn(l_iTemp);

            // Leaves the page once the setting has been sent.
            BackHandler(string.Empty);
		}
		#endregion
	}
}
