/*
 * Lets the user pick which range a slot of the range table uses. The list puts a null-range entry
 * at row 0, and each measuring range n in eListRanges goes at row n+1. The chosen row is written
 * back to the instrument for the slot, and the page returns to CommsSetupParameters.
 */
using System;
using DPI.View;
using DPI.MeasureSetup;

namespace DPI.GlobalSetup.Supervisor.Comms
{
    class ScpiRangeParameters : RangeParameters
    {
        private int iScpiIndex;

        public ScpiRangeParameters(int selected_parameter, int ScpiIndex)
            : base(selected_parameter, E_DISPLAY_AREA.MAIN)
		{ 
            this.iScpiIndex = ScpiIndex;            
		}

        protected override void GetData() // is called from Initialise for each new page constructed
        {
            // The base constructor has already set iNumberOfParameters to 0, so the null row plus
            // one per range gives ranges+1 rows.
            iNumberOfRanges = Range.GetNumberOfRanges();

            Program.mMainView.mParameterEntry.sData[0] = Program.mMainView.mGeneral.TEXT("ID_NULL_RANGE");
            PEV.iNumberOfParameters++;

            // pev_index is always range_index+1, which is why ModifyHandler subtracts one.
            for (byte pev_index = 1, range_index = 0; pev_index < iNumberOfRanges + 1 && range_index < Program.mMainView.mRange.Length; pev_index++, range_index++)
            {
                // This override never fills sAliases, so the inherited FormatLabelsHandler adds
                // nothing for them.
                Program.mMainView.mParameterEntry.sData[pev_index] = Program.mMainView.eListRanges[range_index].GetSensorDescription();

                // Only ambiguous sensors get a serial number, unlike the base class, which adds a
                // serial and grade to every row.
                if (SameRangeExists(range_index))
                {
                    sSerial[pev_index] = Program.mMainView.mGeneral.TEXT("ID_SN") + " " + Program.mMainView.eListRanges[range_index].GetSerialNumber().ToString();
                }               
                            
                Program.mMainView.eListRanges[range_index].SetMenuIndex(pev_index);

                PEV.iNumberOfParameters++; // Counted the number of sensors on the instrument
            }
        }

		public override void ModifyHandler()
		{
			int index = PEV.iSelectedParameter;	
                                                         		    
            // Row 0 stores RANGE_NULL, and row n stores the range index of eListRanges[n-1].
            Program.MyInstrument.SetScpiRange(this.iScpiIndex, (index == 0) ? E_RANGE.RANGE_NULL : Program.mMainView.eListRanges[index - 1].GetRangeIndex());	            

			BackHandler(string.Empty);
		}

		public override void BackHandler(string s)
		{
			// The slot number doubles as the selected parameter, so the edited slot is highlighted
			// on return.
			Program.mMainView.ShowParametersPage(new CommsSetupParameters(this.iScpiIndex));
		}
    }
}
