/*
 * Maps between unit numbers, where the user units start at 28, and page rows, where they start
 * just after the standard units offered. The constructor turns the incoming unit number into a
 * row. GetData fills the standard unit names, then the four user unit names. ModifyHandler turns
 * the picked row back into a unit number, stores it for the chosen display area, and closes the
 * page and the menus.
 */
using DPI.Classes;
using DPI.Controls;
using DPI.View;
using Maths.Units;

namespace DPI.MeasureSetup
{
    /// <summary>
    /// Pressure units page of a display area: the 28 standard units then the 4 user units. In
    /// Japan only the first 6 standard units are offered, so rows 6 to 9 are the user units 28 to
    /// 31.
    /// </summary>
    class PressureUnitsParameters : BaseParameters
    {
        private const int USER_UNITS = 28;
        private const int JAPAN_UNITS = 6;

        private E_DISPLAY_AREA eDisplayArea;
        private int iStandardUnits;

        public PressureUnitsParameters(int selected_parameter)
            : this(selected_parameter, E_DISPLAY_AREA.MAIN)
        {
        }

        public PressureUnitsParameters(int selected_parameter, E_DISPLAY_AREA eArea)
            : base(selected_parameter)
        {
            eDisplayArea = eArea;
            iStandardUnits = (Program.MyInstrument.GetAreaOfUse() == Instrument.E_AREA_OF_USE.AREA_JAPAN) ? JAPAN_UNITS : USER_UNITS;
            // There are four extra rows for the user units, giving 32 rows normally and 10 in
            // Japan.
            PEV.iNumberOfParameters = iStandardUnits + 4;
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_PRESSURE_UNITS");
            for (int i = 0; i < PEV.iNumberOfParameters; i++)
                PEV.sDescription[i] = Program.mMainView.mGeneral.TEXT("ID_UNITS");

            // The selection passed in is a unit number; it becomes a row number.
            if (SelectedParameter >= USER_UNITS)
                SelectedParameter -= USER_UNITS - iStandardUnits;
            else if (SelectedParameter >= iStandardUnits)
                SelectedParameter = 0;

            Initialise();
        }

        protected override void GetData()
        {
            int i;
            for (i = 0; i < iStandardUnits; i++)
                PEV.sData[i] = Program.mMainView.mGeneral.TEXT(DPressureUnits.PressureUnitsTags[i]);

            // After the loop i equals iStandardUnits, so the user names fill the four rows that
            // follow the standard ones.
            PEV.sData[i++] = Program.MyInstrument.GetUserDefUnitName1();
            PEV.sData[i++] = Program.MyInstrument.GetUserDefUnitName2();
            PEV.sData[i++] = Program.MyInstrument.GetUserDefUnitName3();
            PEV.sData[i] = Program.MyInstrument.GetUserDefUnitName4();
        }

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
            int iUnit = PEV.iSelectedParameter;
            // This reverses the constructor's mapping. In Japan, row 7 becomes unit 7 + 22 = 29;
            // outside Japan the offset is zero and rows equal units.
            if (iUnit >= iStandardUnits)
                iUnit += USER_UNITS - iStandardUnits;

            // Any area other than status or function, the main area included, sets the main unit.
            switch (eDisplayArea)
            {
                case E_DISPLAY_AREA.STATUS:
                    Program.MyInstrument.SetStatusPressureUnit(iUnit);
                    break;
                case E_DISPLAY_AREA.FUNCTION:
                    Program.MyInstrument.SetFunctionPressureUnit(iUnit);
                    break;
                default:
                    Program.MyInstrument.SetMainPressureUnit(iUnit);
                    break;
            }

            PEV.Hide();
            Program.mMainView.mMenu.HideAll();
        }
    }
}
