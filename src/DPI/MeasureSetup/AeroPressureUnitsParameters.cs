/*
 * A page picks the aero pressure unit from the standard unit list plus four user-defined unit
 * names. In the Japan area of use only the first 6 standard units are listed, giving 10 entries;
 * otherwise 28 are listed, giving 32. The instrument always stores the index within the full
 * 32-entry list, so in Japan mode the four user-defined entries at menu positions 6 to 9 are
 * shifted by 22 to stored values 28 to 31. Initialise applies that shift one way and ModifyHandler
 * applies it the other way. The page closes itself after a choice rather than opening another
 * page.
 */
using DPI.Classes;

using DPI.Controls;
using DPI.View;

namespace DPI.MeasureSetup
{
    #region public class AeroPressureUnitsParameters :BaseParameters
    internal class AeroPressureUnitsParameters : BaseParameters
    {
        #region Data
        DPI.View.E_DISPLAY_AREA display_area = E_DISPLAY_AREA.INVALID_AREA;
        Instrument.E_AREA_OF_USE eAreaOfUse;
        #endregion

        public AeroPressureUnitsParameters(int selected_parameter, E_DISPLAY_AREA area)
            : base(selected_parameter)
        {
            display_area = area;
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_PRESSURE_UNITS");

            // The area of use is read once here and drives the entry count, the data limit and the
            // index shift for the life of the page.
            eAreaOfUse = Program.MyInstrument.GetAreaOfUse();

            if (eAreaOfUse == Instrument.E_AREA_OF_USE.AREA_JAPAN)
            {
                PEV.iNumberOfParameters = 10;
            }
            else
            {
                PEV.iNumberOfParameters = 32;
            }


            this.Initialise();
        }
        /// <summary>
        /// The highlight comes from the unit stored on the instrument, not from the constructor's
        /// selected_parameter; data is loaded before visibility and highlight are worked out, and
        /// labels are written last.
        /// </summary>
        protected override void Initialise()
        {
            this.GetData();
            PEV.WhichParametersVisible();

            int selected_item = 0;

            selected_item = DPI.Program.MyInstrument.GetAeroPressureUnit();

            if ((eAreaOfUse == Instrument.E_AREA_OF_USE.AREA_JAPAN) && (selected_item >= 6))
            {
                // For example, a stored value of 29 (the second user-defined unit) becomes menu
                // position 7 in Japan mode.
                selected_item -= 22;
            }

            PEV.iSelectedParameter = selected_item;
            PEV.WhichParameterToHighlight();

            this.FormatLabelsHandler();
        }
        protected override void GetData()
        {
            int i = 0;
            int iLimit = 0;

            if (eAreaOfUse == Instrument.E_AREA_OF_USE.AREA_JAPAN)
            {
                iLimit = 6;
            }
            else
            {
                iLimit = 28;
            }

            for (i = 0; i < iLimit; i++)
            {
                PEV.sData[i] = (string)DView.CurrentLanguageTable[(Maths.Units.DPressureUnits.PressureUnitsTags[i])];
            }

            // After the loop i equals iLimit, so the four user names go to indices iLimit to
            // iLimit+3: 6 to 9 in Japan mode, otherwise 28 to 31.
            PEV.sData[i] = Program.MyInstrument.GetUserDefUnitName1();
            i++;
            PEV.sData[i] = Program.MyInstrument.GetUserDefUnitName2();
            i++;
            PEV.sData[i] = Program.MyInstrument.GetUserDefUnitName3();
            i++;
            PEV.sData[i] = Program.MyInstrument.GetUserDefUnitName4();
        }
        public override void FormatLabelsHandler()
        {
            // Starts at iStartingParameter so that the visible labels follow the scrolled part of
            // the list.
            int i = PEV.iStartingParameter;

            foreach (ClickLabel cl in PEV.LabelItems)
            {
                cl.Text = PEV.sData[i];
                i++;
            }
        }
        public override void ModifyHandler()
        {
            int selected_item = PEV.iSelectedParameter;

            if ((eAreaOfUse == Instrument.E_AREA_OF_USE.AREA_JAPAN) && (selected_item >= 6))
            {
                // For example, menu position 9 (the fourth user-defined unit) is stored as 31.
                selected_item += 22;
            }

            Program.MyInstrument.SetAeroPressureUnit((int)selected_item);
            PEV.Hide();
        }

    }
    #endregion
}
