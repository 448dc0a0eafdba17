using DPI.Classes;
using DPI.Controls;

namespace DPI.MeasureSetup.Process
{
    /// <summary>
    /// Picks the tare state of the current range; the row index is the state stored, 0 off and
    /// 1 on. The airspeed tare and altitude datum state pages reuse it with their own handlers.
    /// </summary>
    class TareStateParameters : BaseParameters
    {
        public TareStateParameters(int selected_parameter) : base(selected_parameter)
        {
            PEV.iNumberOfParameters = 2;
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_TARE");
            PEV.sDescription[0] = Program.mMainView.mGeneral.TEXT("ID_CONDITION");
            PEV.sDescription[1] = Program.mMainView.mGeneral.TEXT("ID_CONDITION");
            Initialise();
        }

        protected override void GetData()
        {
            PEV.sData[0] = Program.mMainView.mGeneral.TEXT("ID_DISABLED");
            PEV.sData[1] = Program.mMainView.mGeneral.TEXT("ID_ENABLED");
        }

        public override void FormatLabelsHandler()
        {
            int i = 0;
            foreach (ClickLabel l in PEV.LabelItems)
            {
                l.Text = PEV.sData[i];
                i++;
            }
        }

        public override void ModifyHandler()
        {
            Program.MyInstrument.SetTareOffOn(Program.MyInstrument.GetRange(), PEV.iSelectedParameter);
            BackHandler(string.Empty);
        }

        public override void BackHandler(string s)
        {
            // Back to the tare page with the state row selected.
            Program.mMainView.ShowParametersPage(new TareParameters(0));
        }
    }
}
