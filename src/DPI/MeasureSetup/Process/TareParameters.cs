using System;
using System.Windows.Forms;
using DPI.Classes;
using DPI.Controls;
using DPI.Utilities;
using DPI.View;

namespace DPI.MeasureSetup.Process
{
    /// <summary>
    /// Tare page of the current range: row 0 the on/off state, row 1 tares the reading shown on
    /// the modify button, row 2 the tare value. Only the state row shows while the tare is off.
    /// The airspeed tare and the altitude datum pages reuse this layout.
    /// </summary>
    class TareParameters : BaseParameters
    {
        public const int iONE = 1;
        public string sUnits = string.Empty;

        public TareParameters(int selected_parameter) : base(selected_parameter)
        {
            PEV.iNumberOfParameters = 3;
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_TARE");
            PEV.sDescription[0] = Program.mMainView.mGeneral.TEXT("ID_CONDITION");
            PEV.sDescription[1] = Program.mMainView.mGeneral.TEXT("ID_TARE");
            PEV.sDescription[2] = Program.mMainView.mGeneral.TEXT("ID_VALUE");
            Initialise();
            UpdateHandler();
        }

        /// <summary>
        /// While row 1 is selected the modify button follows the live reading, the one row 1
        /// tares; the airspeed and altitude pages read their new zero from it.
        /// </summary>
        public override void UpdateHandler()
        {
            PEV.DkAllowUpdate = (PEV.iSelectedParameter == 1);
        }

        protected override void GetData()
        {
            PEV.sData[1] = string.Empty;
            PEV.sData[2] = Program.MyInstrument.GetTareValue(Program.MyInstrument.GetRange()).ToString(Program.MyInstrument.FormatSpec());

            if (Program.MyInstrument.GetTareOffOn(Program.MyInstrument.GetRange()) == iONE)
            {
                PEV.sData[0] = Program.mMainView.mGeneral.TEXT("ID_ENABLED");
                PEV.iNumberOfParameters = 3;
            }
            else
            {
                PEV.sData[0] = Program.mMainView.mGeneral.TEXT("ID_DISABLED");
                PEV.iNumberOfParameters = 1;
            }
            sUnits = Program.MyInstrument.mPressureUnits.GetUnitsString();
        }

        public override void FormatLabelsHandler()
        {
            int i = PEV.iStartingParameter;
            foreach (ClickLabel l in PEV.LabelItems)
            {
                // A row without data is an action row and shows its description only.
                if (PEV.sData[i] == string.Empty)
                    l.Text = PEV.sDescription[i];
                else if (i == 2)
                    l.Text = PEV.sDescription[i] + " = " + PEV.sData[i] + " " + sUnits;
                else
                    l.Text = PEV.sDescription[i] + " = " + PEV.sData[i];
                i++;
            }
        }

        public override void ModifyHandler()
        {
            int iSelected = PEV.iSelectedParameter;
            E_RANGE eRange = Program.MyInstrument.GetRange();

            if (iSelected == 0)
            {
                Program.mMainView.ShowParametersPage(new TareStateParameters(Program.MyInstrument.GetTareOffOn(eRange)));
                return;
            }

            if (iSelected == 1)
            {
                // The tare is the head corrected reading as it stands, taken in the units shown
                // as a difference from zero, whatever tare was there before.
                double dReading = Program.MyInstrument.mProcess.CalculateForComms(Program.MyInstrument.DkBasePressureReading);
                Program.MyInstrument.SetTareValue(eRange, Program.MyInstrument.ConvertFromBaseUnits(dReading, true) - Program.MyInstrument.ConvertFromBaseUnits(0.0, true));
            }
            else if (iSelected == 2)
            {
                // Limited to the full scale of the range, either way, in the units shown.
                double dMax = Math.Round(Program.MyInstrument.GetSensorCurrentUnitsPosFS(eRange));
                if (Program.mMainView.mNumberEntry.Show(NumberEntry.E_EntryMode.DOUBLE, PEV.sDescription[iSelected], PEV.sData[iSelected], sUnits,
                                                        dMax, -dMax, 8, 4, Instrument.E_PIN.NULL) == DialogResult.OK)
                {
                    Program.MyInstrument.SetTareValue(eRange, Program.mMainView.mNumberEntry.GetResultDouble());
                }
            }

            GetData();
            FormatLabelsHandler();
            PEV.HighLightLabels();
        }

        public override void BackHandler(string s)
        {
            PEV.DkAllowUpdate = false;
            base.BackHandler(s);
        }
    }
}
