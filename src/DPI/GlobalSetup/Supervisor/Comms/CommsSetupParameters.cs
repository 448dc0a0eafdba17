/*
 * Lists the instrument's range table, ten slots titled "Range 1" to "Range 10", each showing the
 * sensor description of the range assigned to it. A serial number is added only when another
 * sensor of the same kind makes the description ambiguous. Choosing a slot opens
 * ScpiRangeParameters with that slot's current range preselected, and that page comes back here
 * with the slot still highlighted.
 */
using System;
using DPI.Classes;
using DPI.View;
using DPI.Controls;

namespace DPI.GlobalSetup.Supervisor.Comms
{
	internal class CommsSetupParameters : BaseParameters
	{
        /// <summary>
        /// Serial-number suffixes indexed by slot. A slot whose range is unique keeps a null entry,
        /// which adds nothing when concatenated.
        /// </summary>
        private string[] sSerial = new string[11];

		public CommsSetupParameters(int selected_parameter) : base(selected_parameter)
		{
			PEV.iNumberOfParameters = 10;		
			PEV.lTitle.Text = (string)DView.CurrentLanguageTable["ID_COMMS_RANGE_SETUP"];
			
            for(int i = 0; i < 11; i++)
			{
                // Descriptions count from 1, so entry 0 reads "Range 1".
                PEV.sDescription[i] = (string)DView.CurrentLanguageTable["ID_RANGE"] + " " + (i+1).ToString();
			}
			Initialise();
		}
		
		protected override void GetData()
		{	                                                         		
            Range range = null;            
            E_RANGE range_index = E_RANGE.RANGE_NULL;        
        
            for(int i = 0; i < 10; i++)
            {            
                range_index = Program.MyInstrument.GetRangeFromTable(i);
                
                // The table returns an E_RANGE value, which is used directly as the index into
                // mRange.
                range = Program.mMainView.mRange[(int)range_index];                							
                                                                
                // only need to differentiate sensor if more than 1 have the same FS.
                
                string str = range.GetSensorDescription();
                
                if(SameRangeExists(range))
                {                              					
                    sSerial[i] = Program.mMainView.mGeneral.TEXT("ID_SN") + " " + range.GetSerialNumber().ToString();                       
                }                                               
                                   
                PEV.sData[i] = str;
            }                           
        }

		public override void FormatLabelsHandler()
		{
			int i = PEV.iStartingParameter;
			foreach (ClickLabel PEVLabel in PEV.LabelItems)
			{
				// Rows start at iStartingParameter so a scrolled page keeps description, data and
				// serial aligned with the same slot.
				PEVLabel.Text = PEV.sDescription[i] + " = " + PEV.sData[i] + " " + this.sSerial[i];
				i++;
			}
		}

		public override void ModifyHandler()
		{
			int iSelectedItem = PEV.iSelectedParameter;	

            // Looks up where the slot's range sits in eListRanges. A range not in the list gives
            // -1.
            int current_range_index = Program.mMainView.eListRanges.IndexOf(
                Program.mMainView.mRange[(int)Program.MyInstrument.GetRangeFromTable(iSelectedItem)]);

            // Shifts by one because ScpiRangeParameters puts the null range at row 0 and list
            // entry n at row n+1. For example, -1 becomes row 0 and list position 2 becomes row 3.
            if(current_range_index >= Range.GetNumberOfRanges())
            {
                current_range_index = 0;
            }        
            else
            {
                current_range_index++;
            }
                
		    // The slot number is passed too, so the chosen range is written back to this slot.
		    Program.mMainView.ShowParametersPage(new GlobalSetup.Supervisor.Comms.ScpiRangeParameters(current_range_index, iSelectedItem));
                                
		}
        
        /// <summary>
        /// Counts list entries with the same range type, positive full scale and sensor type. The
        /// range counts itself, so only a count of two or more means a duplicate. Barometer and
        /// NO_RANGE entries never match.
        /// </summary>
        private bool SameRangeExists(Range range)
        {
            int count =0;

            for(int i = 0; i < Program.mMainView.eListRanges.Count; i++)
            {
                if(range.GetRangeType() != E_RANGE_TYPE.BAROMETER &&
                    range.GetRangeType() != E_RANGE_TYPE.NO_RANGE &&        
                    range.GetRangeType() == Program.mMainView.eListRanges[i].GetRangeType() &&
                    range.GetPosFS() == Program.mMainView.eListRanges[i].GetPosFS() &&
                    range.GetSensorType() == Program.mMainView.eListRanges[i].GetSensorType())
                {
                    count++;
                }
            }
                                
            if(count <= 1) return false;

            return true;
        }
	}
}
