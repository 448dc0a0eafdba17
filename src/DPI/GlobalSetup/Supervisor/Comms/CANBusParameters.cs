/*
 * Two-choice CAN bus protocol picker that drives the shared parameter entry page directly rather
 * than through a base class. The constructor sets the row count to 2, shows labels 0 and 1, hides
 * labels 2 to 5, fills the rows and selects the row equal to DkCANBusProtocol. Protocol values
 * therefore double as row indexes 0 and 1. ModifyHandler refreshes the labels and highlight, then
 * hides the page.
 */
#region Using directives


using DPI.View;
using DPI.Classes;
using DPI.Task.Aeronautical;

#endregion

namespace DPI.GlobalSetup.Supervisor.Comms
{
	class CANBusParameters
    {
        #region CANBusParameters
        public CANBusParameters()
		{
			Program.mMainView.mParameterEntry.iNumberOfParameters = 2;
			Program.mMainView.mParameterEntry.lTitle.Text = (string)DView.CurrentLanguageTable["ID_CANBUS_PARAMETERS"];
			Program.mMainView.mParameterEntry.sDescription[0] = (string)DView.CurrentLanguageTable["ID_PROTOCOL"];
			Program.mMainView.mParameterEntry.sDescription[1] = (string)DView.CurrentLanguageTable["ID_PROTOCOL"];
			Program.mMainView.mParameterEntry.LabelItems[0].Visible = true;
			Program.mMainView.mParameterEntry.LabelItems[1].Visible = true;
			Program.mMainView.mParameterEntry.LabelItems[2].Visible = false;
			Program.mMainView.mParameterEntry.LabelItems[3].Visible = false;
			Program.mMainView.mParameterEntry.LabelItems[4].Visible = false;
			Program.mMainView.mParameterEntry.LabelItems[5].Visible = false;

			GetData();
			Program.mMainView.mParameterEntry.iSelectedParameter = Program.MyInstrument.DkCANBusProtocol;
			Program.mMainView.mParameterEntry.WhichParameterToHighlight();
			FormatLabelsHandler();
		}
		#endregion

		#region Initialise parameters
		private void GetData()
		{
			Program.mMainView.mParameterEntry.sData[0] = (string)DView.CurrentLanguageTable["ID_DPI500"];
			Program.mMainView.mParameterEntry.sData[1] = (string)DView.CurrentLanguageTable["ID_DPI520"];
		}
        #endregion

        #region Format Function
        private void FormatLabelsHandler()
        {
            // Every label is filled from sData starting at 0, hidden labels included, so sData
            // needs an entry for each label.
            int i = 0;

            foreach (DPI.Controls.ClickLabel label in Program.mMainView.mParameterEntry.LabelItems)
            {
                label.Text = Program.mMainView.mParameterEntry.sData[i];
                i++;
            }
        }
        #endregion

        #region Modify Function
        public void ModifyHandler()
        {
            int iState = (int)Program.mMainView.mParameterEntry.iSelectedParameter;

			GetData();
			FormatLabelsHandler();
			Program.mMainView.mParameterEntry.HighLightLabels();
			Program.mMainView.mParameterEntry.Hide();
        }
        #endregion
    }
}
