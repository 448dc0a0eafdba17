/*
 * Area of use editor. The constructor sets the row count, title and row descriptions, then calls
 * Initialise. GetData turns each key into display text. FormatLabelsHandler fills the visible
 * labels, and ModifyHandler applies the chosen row to the instrument and then closes the editor
 * and menus.
 */
using DPI.Classes;
using DPI.Controls;
using DPI.View;

namespace DPI.GlobalSetup.Calibration.Configuration
{
    /// <summary>
    /// Picks the area of use; rows follow E_AREA_OF_USE. As with the remote command, a new area
    /// puts each display area back on the prime unit of its sensor.
    /// </summary>
    class AreaOfUseParameters : BaseParameters
    {
        /// <summary>
        /// The index of each key must match its E_AREA_OF_USE value, because ModifyHandler casts
        /// the selected row number straight to that enum.
        /// </summary>
        private static string[] AreaTags = { "ID_EUROPE", "ID_NORTH_AMERICA", "ID_JAPAN", "ID_ASIA", "ID_ROW" };

        public AreaOfUseParameters(int selected_parameter) : base(selected_parameter)
        {
            // The row count comes from the key list, so adding a key adds a row.
            PEV.iNumberOfParameters = AreaTags.Length;
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_AREA_OF_USE");
            for (int i = 0; i < AreaTags.Length; i++)
                PEV.sDescription[i] = PEV.lTitle.Text;
            Initialise();
        }

        protected override void GetData()
        {
            for (int i = 0; i < AreaTags.Length; i++)
                PEV.sData[i] = Program.mMainView.mGeneral.TEXT(AreaTags[i]);
        }

        /// <summary>
        /// Labels show a window onto sData that starts at iStartingParameter. For example, a start
        /// of 2 puts rows 2, 3 and 4 on the first three labels.
        /// </summary>
        public override void FormatLabelsHandler()
        {
            int i = PEV.iStartingParameter;
            foreach (ClickLabel l in PEV.LabelItems)
            {
                l.Text = PEV.sData[i];
                i++;
            }
        }

        public override void ModifyHandler()
        {
            Instrument.E_AREA_OF_USE eArea = (Instrument.E_AREA_OF_USE)PEV.iSelectedParameter;
            Program.MyInstrument.SetAreaOfUse(eArea);

            // Each range read from the instrument indexes mRange, so every display area ends on
            // its own sensor's prime unit. For Japan, a main unit index from 6 to 27 then falls
            // back to 0, while 28 and above stay as they are.
            Program.MyInstrument.SetMainPressureUnit(Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()].GetSensorPrimeUnitIndex());
            Program.MyInstrument.SetStatusPressureUnit(Program.mMainView.mRange[(int)Program.MyInstrument.GetStatusRange()].GetSensorPrimeUnitIndex());
            Program.MyInstrument.SetFunctionPressureUnit(Program.mMainView.mRange[(int)Program.MyInstrument.GetFunctionRange()].GetSensorPrimeUnitIndex());
            // Japan offers only the first six units and the user units.
            if (eArea == Instrument.E_AREA_OF_USE.AREA_JAPAN && Program.MyInstrument.GetMainPressureUnit() >= 6 && Program.MyInstrument.GetMainPressureUnit() < 28)
                Program.MyInstrument.SetMainPressureUnit(0);

            // The editor is hidden only after the area and units have been written.
            PEV.Hide();
            Program.mMainView.mMenu.HideAll();
        }
    }
}
