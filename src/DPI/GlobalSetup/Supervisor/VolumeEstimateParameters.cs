/*
 * Shows and edits the volume-estimate setting on a supervisor parameters page. The constructor
 * reads the volume-estimate record from the instrument once and keeps it. GetData fills the page's
 * data strings from that kept copy and sets how many rows are visible. FormatLabelsHandler builds
 * the label text, and ModifyHandler either edits the volume or opens a separate page for the
 * condition. A volume edit writes the whole kept record back to the instrument and then refreshes
 * the rows.
 */
using System.Windows.Forms;
using Instrument;
using DPI.Utilities;
using Utils;
using DPI.Controls;
using DPI.Controls.Buttons;
using DPI.Classes;
using DPI.View;

namespace DPI.GlobalSetup.Supervisor
{
    class VolumeEstimateParameters : BaseParameters
    {
		/// <summary>
		/// Read only in the constructor. ModifyHandler changes the volume field and writes the
		/// whole record back, so every other field keeps the value read at construction.
		/// </summary>
		private DInstrument.VOLUME_ESTIMATE_STRUCT volume_estimate;
		private string sVolumeUnits = Program.mMainView.mGeneral.TEXT("ID_LITRES");

        public VolumeEstimateParameters(int selected_parameter) : base(selected_parameter)
        {
			volume_estimate = Program.MyInstrument.GetVolumeEstimate();
            this.PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_VOLUME_ESTIMATE");
            this.PEV.sDescription[(int)Constants.VolumeEstCon.ESTIMATE_FIXED] = Program.mMainView.mGeneral.TEXT("ID_CONDITION");
            this.PEV.sDescription[(int)Constants.VolumeEstCon.VOLUME] = Program.mMainView.mGeneral.TEXT("ID_VOLUME");
            Initialise();
        }

        protected override void GetData()
        {
			double val=0.0;
		
			// In estimated mode the row count is ONE, so only the condition row shows, and the
			// return leaves the volume data string as it was.
			if (volume_estimate.estimated_fixed == (int) Constants.VolEstEnabled.ESTIMATED)
			{
			    PEV.sData[(int)Constants.VolumeEstCon.ESTIMATE_FIXED] = Program.mMainView.mGeneral.TEXT("ID_ESTIMATED");
			    PEV.iNumberOfParameters = (int) Constants.VolumeEstCon.ONE;
			    return;
			}
			else
			{
			    PEV.sData[(int)Constants.VolumeEstCon.ESTIMATE_FIXED] = Program.mMainView.mGeneral.TEXT("ID_FIXED");
			    PEV.iNumberOfParameters = (int) Constants.VolumeEstCon.TOTAL;
			}
			val = volume_estimate.volume;
			// The volume is formatted with three decimal places through FormatSpec(3).
			PEV.sData[(int)Constants.VolumeEstCon.VOLUME] = val.ToString(Program.MyInstrument.FormatSpec(3));
		}
		
		// ************************************************
		public override void FormatLabelsHandler()
		// ************************************************
		{			
			// Counting starts at iStartingParameter rather than 0, so each label lines up with the
			// parameter index it shows, not with its position in LabelItems.
			int i = this.PEV.iStartingParameter;
			foreach (ClickLabel cl in this.PEV.LabelItems)
			{	       	
		        if (i == (int)Constants.VolumeEstCon.VOLUME) 
		        {
					cl.Text = this.PEV.sDescription[i]+" = "+this.PEV.sData[i]+" "+this.sVolumeUnits;
				}
		        else
		        {
					cl.Text = this.PEV.sDescription[i]+" = "+this.PEV.sData[i];
				}
				i++;
			}	
		}

		// ************************************************
		public override void ModifyHandler()
		// ************************************************
		{
			int pin_selected = this.PEV.iSelectedParameter;
			if (pin_selected == (int)Constants.VolumeEstCon.VOLUME)
			{
	    		// The entry dialog holds the volume between 0.015 and 17.0 in the litres unit
	    		// text, with at most 8 characters and 3 decimals.
	    		double dMin = 0.015;
	    		double dMax = 17.0;
				if (Program.mMainView.mNumberEntry.Show(NumberEntry.E_EntryMode.DOUBLE, this.PEV.sDescription[pin_selected], this.PEV.bcModify.DkL1Text, this.sVolumeUnits,
														dMax, dMin, Constants.ALLOW_MAXCHARS_8, Constants.ALLOW_FIXEDPOINT_3) == DialogResult.OK)
				{
					// Update the pressure module here
      				volume_estimate.volume = Program.mMainView.mNumberEntry.GetResultDouble();
  					Program.MyInstrument.SetVolumeEstimate(volume_estimate);
				}
    			// The rows are refreshed even when the entry is cancelled, so the labels always
    			// match the kept record.
    			GetData();
				FormatLabelsHandler();
				PEV.HighLightLabels();
			}
			if (pin_selected == (int)Constants.VolumeEstCon.ESTIMATE_FIXED)
			{
				// The condition row opens another parameters page, passing the current mode and
				// the kept record.
				Program.mMainView.ShowParametersPage(new VolumeOffOnParameters(volume_estimate.estimated_fixed, volume_estimate));
			}
		}	
    }
}
