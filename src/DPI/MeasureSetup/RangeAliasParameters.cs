/*
 * A range list page edits the alias of each measurement range. Each entry shows the sensor
 * description, its serial number and grade, and the current alias. Choosing an entry opens the
 * text entry dialog preloaded with that alias. An empty result resets the alias to the language's
 * Measure text. A non-empty one is stored only if DoNameCheck accepts it. After a store the units
 * label tag is refreshed and the list is reloaded and redrawn.
 */
using System;

using DPI.Controls;
using DPI.View;


namespace DPI.MeasureSetup
{
    #region public class RangeAliasParameters : RangeParameters

    internal class RangeAliasParameters : RangeParameters
    {
        /// <summary>
        /// Holds the alias for each menu position, filled by the second loop in GetData and shown
        /// by FormatLabelsHandler.
        /// </summary>
        protected String[] sRangeAlias = new String[11];
        public RangeAliasParameters(int selected_parameter, E_DISPLAY_AREA eArea)
            : base(selected_parameter, eArea)
        {
            PEV.lTitle.Text = (string)DView.CurrentLanguageTable["ID_RANGE_ALIAS"];
        }
        protected override void GetData()
        {
            // initialise the list of ranges, sensor specific or sensor generic
            iNumberOfRanges = Range.GetNumberOfRanges();

            byte eRangeData; // data to access, mRange
            byte eRangeIndex; // index to access into mParameterEntry

            // Both counters advance together, so menu position i always matches eListRanges[i];
            // SetMenuIndex records that position on the range, and iNumberOfParameters ends at the
            // number of ranges copied.
            for (eRangeData = 0, eRangeIndex = 0; eRangeData < iNumberOfRanges && eRangeData < Program.mMainView.mRange.Length; eRangeData++, eRangeIndex++)
            {
                Program.mMainView.mParameterEntry.sData[eRangeIndex] = Program.mMainView.eListRanges[eRangeData].GetSensorDescription();
                sSerial[eRangeIndex] = Program.mMainView.mGeneral.TEXT("ID_SN") + " " +
                                       Program.mMainView.eListRanges[eRangeData].GetSerialNumber().ToString() + " " +
                                       Program.mMainView.eListRanges[eRangeData].GetValidGrade();
                Program.mMainView.eListRanges[eRangeData].SetMenuIndex(eRangeIndex);
                PEV.iNumberOfParameters = eRangeIndex + 1;
            }

            // determine which range is selected
            Range selected_range = Program.mMainView.mRange[(int)GetRange()];

            if (selected_range.GetRangeIndex() != E_RANGE.RANGE_NONE)
            {
                SelectedParameter = Program.mMainView.eListRanges.IndexOf(selected_range); //we have a valid range
            }

            for (eRangeData = 0, eRangeIndex = 0; eRangeData < iNumberOfRanges && eRangeData < Program.mMainView.mRange.Length; eRangeData++, eRangeIndex++)
            {
                // Aliases are looked up by each range's absolute E_RANGE index, not by its menu
                // position.
                sRangeAlias[eRangeIndex] = Program.MyInstrument.GetRangeAlias(Program.mMainView.eListRanges[eRangeData].GetRangeIndex());
            }
        }
        public override void FormatLabelsHandler()
        {
            int index = Program.mMainView.mParameterEntry.iStartingParameter;

            foreach (ClickLabel cl in Program.mMainView.mParameterEntry.LabelItems)
            {
                // Each label reads as description, serial text, "= ", then alias.
                cl.Text = Program.mMainView.mParameterEntry.sData[index] + " " + sSerial[index] + "= " + sRangeAlias[index];
                index++;
            }
        }

        public override void ModifyHandler()
        {
            bool bSuccess;
            // Get index of selected sensor
            int selected_item = PEV.iSelectedParameter;

            // Adjust selected sensor to absolute range index
            E_RANGE range_index = Program.mMainView.eListRanges[selected_item].GetRangeIndex();

            string name = null;

            // Cancelling the dialog, or any result other than OK, leaves the alias and the list
            // unchanged.
            if (Program.mMainView.mAlphaEntry.Show_AllowEmptyResult(sRangeAlias[selected_item], 10) == System.Windows.Forms.DialogResult.OK)
            {
                name = Program.mMainView.mAlphaEntry.GetResultString();
                if (name == String.Empty)
                {
                    // The default Measure text is stored without a duplicate check, so several
                    // ranges may share it.
                    name = (string)DView.CurrentLanguageTable["ID_MEASURE"];
                    Program.MyInstrument.SetRangeAlias(range_index, name);
                    Program.mMainView.mTaskView.SetUnitsLabelTag();
                    // reset the parameters
                    GetData();
                    FormatLabelsHandler();
                    PEV.HighLightLabels();
                }
                else
                {
                    // A rejected name is dropped silently and the list is not redrawn.
                    if (DoNameCheck(name))
                    {
                        Program.MyInstrument.SetRangeAlias(range_index, name);
                        Program.mMainView.mTaskView.SetUnitsLabelTag();
                        // reset the parameters
                        GetData();
                        FormatLabelsHandler();
                        PEV.HighLightLabels();
                    }
                }
            }
        }

        /// <summary>
        /// Returns true at once for the default Measure text. Any other name fails if it matches
        /// the alias of any listed range when both are upper-cased, and this includes the range
        /// being edited; for example, typing "pitot" while some range has "PITOT" returns false.
        /// </summary>
        private bool DoNameCheck(string s)
        {
            bool bNameCheckOk = true;
            if (s != (string)DView.CurrentLanguageTable["ID_MEASURE"])
            {
                foreach (Range r in Program.mMainView.eListRanges)
                {
                    if (s.ToUpper() == Program.MyInstrument.GetRangeAlias(r.GetRangeIndex()).ToUpper())
                    {
                        bNameCheckOk = false;
                    }
                }
            }
            return bNameCheckOk;
        }
    }
    #endregion
}
