/*
 * Shows and edits five burst-test values for the instrument's current range: the start and end
 * setpoints, the start and end slew rates, and the return setpoint. GetData reads each value from
 * the instrument for GetRange() and formats it as text. FormatLabelsHandler reloads the unit
 * strings and appends pressure units or pressure-per-second units to each row. ModifyHandler opens
 * a number entry for the selected row and writes an accepted value for the current range. It then
 * re-reads and re-formats all rows. The unit fields are set only in FormatLabelsHandler, so
 * ModifyHandler prompts with the units from that method's last call.
 */
using System.Windows.Forms;
using Instrument;
using DPI.Utilities;
using Utils;
using DPI.Controls;
using DPI.Controls.Buttons;
using DPI.Classes;
using DPI.View;

namespace DPI.Task.BT
{
    class BTParameters : BaseParameters
    {
		/// <summary>
		/// Pressure unit text from the instrument. It is refreshed on every FormatLabelsHandler
		/// call and used for the three setpoint rows.
		/// </summary>
		private string sUnits;
		/// <summary>
		/// Pressure unit text followed by the per-second text, used for both slew-rate rows.
		/// </summary>
		private string sTimeUnits;

        public BTParameters(int selected_parameter) : base(selected_parameter)
        {
            // All five rows are visible at once. The count does not depend on any instrument
            // setting.
            this.PEV.iNumberOfParameters = (int) Constants.MainParameters.TOTAL_PARAMS;

            this.PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_BURST_TEST");

            this.PEV.sDescription[(int)Constants.MainParameters.START_SETPOINT] = Program.mMainView.mGeneral.TEXT("ID_START_SETPOINT");
            this.PEV.sDescription[(int)Constants.MainParameters.START_SLEW_RATE] = Program.mMainView.mGeneral.TEXT("ID_START_SLEW_RATE");
            this.PEV.sDescription[(int)Constants.MainParameters.END_SETPOINT] = Program.mMainView.mGeneral.TEXT("ID_END_SETPOINT");
            this.PEV.sDescription[(int)Constants.MainParameters.END_SLEW_RATE] = Program.mMainView.mGeneral.TEXT("ID_END_SLEW_RATE");
            this.PEV.sDescription[(int)Constants.MainParameters.RETURN_SETPOINT] = Program.mMainView.mGeneral.TEXT("ID_RETURN_SETPOINT");

            Initialise();
        }

        protected override void GetData()
        {
			double d = 0.0;
  			// Each read passes the current range, so the values shown are those of whichever range
  			// is selected when GetData runs.
  			d = Program.MyInstrument.GetBTStartSetPoint(Program.MyInstrument.GetRange());
			// FormatSpec() with no argument sets the displayed decimals from the instrument,
			// unlike the fixed three decimals used for volume.
			PEV.sData[(int)Constants.MainParameters.START_SETPOINT] = d.ToString(Program.MyInstrument.FormatSpec());
  			d = Program.MyInstrument.GetBTStartSlewRate(Program.MyInstrument.GetRange());
			PEV.sData[(int)Constants.MainParameters.START_SLEW_RATE] = d.ToString(Program.MyInstrument.FormatSpec());
  			d = Program.MyInstrument.GetBTEndSetPoint(Program.MyInstrument.GetRange());
			PEV.sData[(int)Constants.MainParameters.END_SETPOINT] = d.ToString(Program.MyInstrument.FormatSpec());
  			d = Program.MyInstrument.GetBTEndSlewRate(Program.MyInstrument.GetRange());
			PEV.sData[(int)Constants.MainParameters.END_SLEW_RATE] = d.ToString(Program.MyInstrument.FormatSpec());
  			d = Program.MyInstrument.GetBTReturnSetPoint(Program.MyInstrument.GetRange());
			PEV.sData[(int)Constants.MainParameters.RETURN_SETPOINT] = d.ToString(Program.MyInstrument.FormatSpec());
		}
	
		// ************************************************
		public override void FormatLabelsHandler()
		// ************************************************
		{			
			// Units are reloaded on every format, so a change of pressure units shows on the next
			// refresh without rebuilding the page.
			this.sUnits = Program.MyInstrument.mPressureUnits.GetUnitsString();
			this.sTimeUnits = this.sUnits + Program.mMainView.mGeneral.TEXT("ID_PER_SECOND");
		
			// Counting starts at 0, so the label in position k shows parameter index k.
			int i = 0;
			foreach (ClickLabel cl in this.PEV.LabelItems)
			{
	        	// Setpoint rows get plain pressure units, for example "<value> bar".
	        	if (i == (int)Constants.MainParameters.START_SETPOINT ||
	        		i == (int)Constants.MainParameters.END_SETPOINT ||
	        		i == (int)Constants.MainParameters.RETURN_SETPOINT)
				{    				
					cl.Text = this.PEV.sDescription[i]+" = "+this.PEV.sData[i]+" "+this.sUnits;
    		    }
	        	else if (i == (int)Constants.MainParameters.START_SLEW_RATE ||
	        		 i == (int)Constants.MainParameters.END_SLEW_RATE)
				{
					cl.Text = this.PEV.sDescription[i]+" = "+this.PEV.sData[i]+" "+this.sTimeUnits;
    		    }    		    
				i++;
			}	
		}

		public override void ModifyHandler()
		{
			int pin_selected = this.PEV.iSelectedParameter;
			// Both limits start at 0 and are filled by SetSetpointLimits in each case. The
			// slew-rate rows are bounded by the same setpoint limits as the setpoint rows.
			double dMax = 0.0;
			double dMin = 0.0;
			int iRes = 0;
			
			switch (pin_selected)
			{
				case (int)Constants.MainParameters.START_SETPOINT:
			    {
					Program.MyInstrument.mController.SetSetpointLimits(ref dMax, ref dMin);		    
					// GetResolution fills iRes, which the dialog uses as its number of decimal
					// places. The dialog accepts at most 8 characters.
					Program.MyInstrument.GetResolution(ref iRes, true);
					if (Program.mMainView.mNumberEntry.Show(NumberEntry.E_EntryMode.DOUBLE, this.PEV.sDescription[pin_selected], this.PEV.bcModify.DkL1Text, this.sUnits,
															dMax, dMin, 8, iRes) == DialogResult.OK)
					{
						double dStartSetPoint = Program.mMainView.mNumberEntry.GetResultDouble();
  						// The accepted value is stored against the range that is current at the
  						// moment of writing.
  						Program.MyInstrument.SetBTStartSetPoint(Program.MyInstrument.GetRange(),dStartSetPoint);
					}
					break;
				}		
				case (int)Constants.MainParameters.START_SLEW_RATE:
			    {
					Program.MyInstrument.mController.SetSetpointLimits(ref dMax, ref dMin);		    
					Program.MyInstrument.GetResolution(ref iRes, true);
					// The prompt uses the per-second units because this row holds a rate.
					if (Program.mMainView.mNumberEntry.Show(NumberEntry.E_EntryMode.DOUBLE, this.PEV.sDescription[pin_selected], this.PEV.bcModify.DkL1Text, this.sTimeUnits,
															dMax, dMin, 8, iRes) == DialogResult.OK)
					{
						double dStartSlewRate = Program.mMainView.mNumberEntry.GetResultDouble();
  						Program.MyInstrument.SetBTStartSlewRate(Program.MyInstrument.GetRange(),dStartSlewRate);
					}
					break;
				}		
				case (int)Constants.MainParameters.END_SETPOINT:
			    {
					Program.MyInstrument.mController.SetSetpointLimits(ref dMax, ref dMin);		    
					Program.MyInstrument.GetResolution(ref iRes, true);
					if (Program.mMainView.mNumberEntry.Show(NumberEntry.E_EntryMode.DOUBLE, this.PEV.sDescription[pin_selected], this.PEV.bcModify.DkL1Text, this.sUnits,
															dMax, dMin, 8, iRes) == DialogResult.OK)
					{
						double dEndSetPoint = Program.mMainView.mNumberEntry.GetResultDouble();
  						Program.MyInstrument.SetBTEndSetPoint(Program.MyInstrument.GetRange(),dEndSetPoint);
					}
					break;
				}		
				case (int)Constants.MainParameters.END_SLEW_RATE:
			    {
					Program.MyInstrument.mController.SetSetpointLimits(ref dMax, ref dMin);		    
					Program.MyInstrument.GetResolution(ref iRes, true);
					if (Program.mMainView.mNumberEntry.Show(NumberEntry.E_EntryMode.DOUBLE, this.PEV.sDescription[pin_selected], this.PEV.bcModify.DkL1Text, this.sTimeUnits,
															dMax, dMin, 8, iRes) == DialogResult.OK)
					{
						double dEndSlewRate = Program.mMainView.mNumberEntry.GetResultDouble();
  						Program.MyInstrument.SetBTEndSlewRate(Program.MyInstrument.GetRange(),dEndSlewRate);
					}
					break;
				}		
				case (int)Constants.MainParameters.RETURN_SETPOINT:
			    {
					Program.MyInstrument.mController.SetSetpointLimits(ref dMax, ref dMin);		    
					Program.MyInstrument.GetResolution(ref iRes, true);
					if (Program.mMainView.mNumberEntry.Show(NumberEntry.E_EntryMode.DOUBLE, this.PEV.sDescription[pin_selected], this.PEV.bcModify.DkL1Text, this.sUnits,
															dMax, dMin, 8, iRes) == DialogResult.OK)
					{
						double dReturnSetPoint = Program.mMainView.mNumberEntry.GetResultDouble();
  						Program.MyInstrument.SetBTReturnSetPoint(Program.MyInstrument.GetRange(),dReturnSetPoint);
					}
					break;
				}		
			}
			// This refresh runs for every selection, including a cancelled entry or an index that
			// matches no case.
			GetData();
			FormatLabelsHandler();
			PEV.HighLightLabels();
		}	
    }
}
