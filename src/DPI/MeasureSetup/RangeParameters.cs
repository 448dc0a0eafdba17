/*
 * Builds a list of the instrument's measuring ranges so one can be chosen for the main, status or
 * function display area. Each row shows an alias, the sensor description and a serial number with
 * grade. The current range of the area is preselected. Row numbers equal positions in eListRanges,
 * and each range records its row through SetMenuIndex. Selecting a row sets the area's range and
 * moves any analogue output that follows that area to the same range.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DPI.Classes;
using DPI.View;

namespace DPI.MeasureSetup
{

	public class RangeParameters : BaseParameters
	{
        /// <summary>
        /// Filled from Range.GetNumberOfRanges on each GetData.
        /// </summary>
        protected int iNumberOfRanges;
		protected E_DISPLAY_AREA eDisplayArea;
        protected List<E_RANGE> eRanges = new List<E_RANGE>();
        protected string[] sSerial = new string[11]; // to display grade
		protected string[] sAliases = new string[11]; // to display range alias

		public RangeParameters(int selected_parameter, E_DISPLAY_AREA eArea) : base(selected_parameter)
		{             				
            // GetData counts rows upward from here, so the count must start at zero.
            PEV.iNumberOfParameters = 0;	// set this inside the GetData method. not static	
            this.eDisplayArea = eArea;
			PEV.lTitle.Text = (string)DView.CurrentLanguageTable["ID_RANGE"];				
            Initialise();
		}

		/// <summary>
		/// GetData must run first: it sets iNumberOfParameters and SelectedParameter, which the
		/// visibility and highlight steps read.
		/// </summary>
		protected override void Initialise()
		{
            GetData(); // num_params set here
			PEV.WhichParametersVisible();	
			PEV.iSelectedParameter = SelectedParameter;
			PEV.WhichParameterToHighlight();			
			FormatLabelsHandler();
		}	
		
		protected override void GetData() // is called from Initialise for each new page constructed
		{		
			iNumberOfRanges = Range.GetNumberOfRanges();

			string alias = String.Empty;
            byte pev_index = 0, range_index = 0;

            // Both counters are bytes and step together, so a row is always the same as its list
            // position. The loop stops at the smaller of the range count and mRange.Length.
            for (pev_index = 0, range_index = 0; pev_index < iNumberOfRanges && range_index < Program.mMainView.mRange.Length; pev_index++, range_index++)
			{
                // put sensor range descriptions into PEV data onto constructed pages PEV, eq: 0 to  10bar
                // index of range list is used to access Ranges, not index of PEV page parameters                				
                Program.mMainView.mParameterEntry.sData[pev_index] = Program.mMainView.eListRanges[range_index].GetSensorDescription();            

                // if an alias has been set in supp menu, cache it and show it on setpoint ranges screen
                alias = Program.MyInstrument.GetRangeAlias(Program.mMainView.eListRanges[range_index].GetRangeIndex());		                
				// An alias equal to the language text for ID_MEASURE is shown as blank.
				if (alias != (string)DView.CurrentLanguageTable["ID_MEASURE"])
                {					
					this.sAliases[range_index] = alias;
                }
                else
                {
                    this.sAliases[range_index] = string.Empty;
                }
                                
                // Every row gets the serial and grade, whether or not the sensor is duplicated.
                sSerial[range_index] = Program.mMainView.mGeneral.TEXT("ID_SN") + " "
                                         + Program.mMainView.eListRanges[range_index].GetSerialNumber().ToString() + " "
                                         + Program.mMainView.eListRanges[range_index].GetValidGrade();                

                Program.mMainView.eListRanges[range_index].SetMenuIndex(pev_index);

                PEV.iNumberOfParameters++; // Counted the number of sensors on the instrument                
			}

            // obtain the sensor index inside the ranges array.
            Range range = Program.mMainView.mRange[(int)GetRange()];
            
            // sensor not found use default index. This is when we change the supplies configuration.
            // default is the first sensor on the list.
            if (range.GetRangeIndex() != E_RANGE.RANGE_NULL)                    
            {
                // The current range becomes the preselected row. When it is RANGE_NULL, the row
                // passed to the constructor stays selected.
                this.SelectedParameter = Program.mMainView.eListRanges.IndexOf(range);
            }								
		}

        /// <summary>
        /// Counts list entries matching the entry at index. Barometers match on range type alone,
        /// and other types also need equal positive full scale and sensor type. The entry matches
        /// itself, so two sensors of the same type and full scale give a count of 2 and return
        /// true.
        /// </summary>
        protected bool SameRangeExists(byte index)
        {
            Range range = Program.mMainView.eListRanges[index];
            byte count = 0;

            for(int i = 0; i < Program.mMainView.eListRanges.Count; i++)
            {
                if(range.GetRangeType() != E_RANGE_TYPE.BAROMETER)
                {
                    if(range.GetRangeType() == Program.mMainView.eListRanges[i].GetRangeType() &&
                        range.GetPosFS() == Program.mMainView.eListRanges[i].GetPosFS() &&
                        range.GetSensorType() == Program.mMainView.eListRanges[i].GetSensorType())
                    {
                        count++;
                    }
                }
                else if(range.GetRangeType() == Program.mMainView.eListRanges[i].GetRangeType())
                {
                    count++;
                }
            }
            
            if(count <= 1) return false;

            return true;
        }

		public override void FormatLabelsHandler()
		{                                            	             
			// Starts at iStartingParameter so scrolled labels still index the matching list entry.
			int i = Program.mMainView.mParameterEntry.iStartingParameter;
			foreach (DPI.Controls.ClickLabel PEVLabel in Program.mMainView.mParameterEntry.LabelItems)
			{                                
				PEVLabel.Text = this.sAliases[i] + " " + Program.mMainView.mParameterEntry.sData[i] + " " + this.sSerial[i];
				i++;
			}
		}
		
		public override void ModifyHandler()
		{			
            int index = Program.mMainView.mParameterEntry.iSelectedParameter;
            // The row index goes straight into eListRanges, which GetData keeps equal to the list
            // position.
            E_RANGE range_index = Program.mMainView.eListRanges[index].GetRangeIndex();
			
			AO_INPUT_E_RANGE Ao_range;

			switch (eDisplayArea)
			{
				case E_DISPLAY_AREA.MAIN:
					Program.MyInstrument.SetRange(range_index);
                    Program.MyInstrument.SetBarographRange(range_index);
					
					// Each of analogue outputs 0 and 1 follows one display area: top for main,
					// middle for status, bottom for function. It is updated only when it follows
					// the area being changed.
					Ao_range = Program.MyInstrument.GetAOInputPressureRange(0);
					if (Ao_range == AO_INPUT_E_RANGE.AO_TOP_RANGE)
					{
                        Program.MyInstrument.SetAOPressureRange(0, range_index);
					}

					Ao_range = Program.MyInstrument.GetAOInputPressureRange(1);
					if (Ao_range == AO_INPUT_E_RANGE.AO_TOP_RANGE)
					{
                        Program.MyInstrument.SetAOPressureRange(1, range_index);
					}
					break;
				case E_DISPLAY_AREA.STATUS:
                    Program.MyInstrument.SetStatusRange(range_index);
					
					Ao_range = Program.MyInstrument.GetAOInputPressureRange(0);
					if (Ao_range == AO_INPUT_E_RANGE.AO_MIDDLE_RANGE)
					{
                        Program.MyInstrument.SetAOPressureRange(0, range_index);
					}

					Ao_range = Program.MyInstrument.GetAOInputPressureRange(1);
					if (Ao_range == AO_INPUT_E_RANGE.AO_MIDDLE_RANGE)
					{
                        Program.MyInstrument.SetAOPressureRange(1, range_index);
					}
					break;
				case E_DISPLAY_AREA.FUNCTION:
                    Program.MyInstrument.SetFunctionRange(range_index);
					
					Ao_range = Program.MyInstrument.GetAOInputPressureRange(0);
					if (Ao_range == AO_INPUT_E_RANGE.AO_BOTTOM_RANGE)
					{
                        Program.MyInstrument.SetAOPressureRange(0, range_index);
					}

					Ao_range = Program.MyInstrument.GetAOInputPressureRange(1);
					if (Ao_range == AO_INPUT_E_RANGE.AO_BOTTOM_RANGE)
					{
                        Program.MyInstrument.SetAOPressureRange(1, range_index);
					}
					break;
				// Any other area sets the main and barograph ranges but leaves the analogue
				// outputs alone.
				default:
                    Program.MyInstrument.SetRange(range_index);
					Program.MyInstrument.SetBarographRange(range_index);
					break;
			}
		
			// Selecting a range also hides the parameter page and all menus.
			Program.mMainView.mParameterEntry.Hide();
			Program.mMainView.mMenu.HideAll();
		}

		/// <summary>
		/// Returns the current range of the page's display area. Any area other than status or
		/// function uses the main range.
		/// </summary>
		protected virtual E_RANGE GetRange()
		{
			E_RANGE RangeIndex = E_RANGE.RANGE_NULL;

			switch (eDisplayArea)
			{
				case E_DISPLAY_AREA.MAIN:
					RangeIndex = Program.MyInstrument.GetRange();
			        break;
				case E_DISPLAY_AREA.STATUS:
					RangeIndex = Program.MyInstrument.GetStatusRange();
			        break;
				case E_DISPLAY_AREA.FUNCTION:
					RangeIndex = Program.MyInstrument.GetFunctionRange();
			        break;
				default:
					RangeIndex = Program.MyInstrument.GetRange();
			        break;
			}

			return RangeIndex;
		}
	}
}
