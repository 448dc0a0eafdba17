/*
 * Lists every graph scale type for selection, stores the chosen one on the instrument and returns
 * to the graph scale page.
 */
using System;
using DPI.Classes;
using DPI;

namespace DPI.Task.Barometer
{
    class BarographSelectScaleParameters : BaseParameters
    {
        public BarographSelectScaleParameters(int selected_parameter)
            : base(selected_parameter)
        {
            this.PEV.iNumberOfParameters = 4;
            this.PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_GRAPH_SCALE");
            Initialise();
        }

        protected override void GetData()
        {
            int i = 0;
            // The rows come from the array EnumToArray returns for E_GRAPH_SCALE, with text from
            // the same "ID_" plus name keys the other barograph pages use.
            Enum[] e = Instrument.General.EnumToArray(Instrument.E_GRAPH_SCALE.FULL_SCALE);

            for (i = 0; i < e.Length; i++)
            {
                this.PEV.sDescription[i] = Program.mMainView.mGeneral.TEXT("ID_" + e[i].ToString());
            }

            // The row count follows the array length and replaces the constructor's 4.
            this.PEV.iNumberOfParameters = i;
        }

        public override void ModifyHandler()
        {
            int iSelected = this.PEV.iSelectedParameter;

            // Set the parameter and return!
            Program.MyInstrument.SetGraphScale((Instrument.E_GRAPH_SCALE)iSelected);

            // Cancel the parameters page (no need to 'back' the screen modes)
            BackHandler("");
        }

        public override void BackHandler(string s)
        {
            // Returns to the scale page with its first row selected, which then shows the new
            // scale type and, for USER, its limits.
            Program.mMainView.ShowParametersPage(new BarographScaleParameters(0));
        }
    }
}
