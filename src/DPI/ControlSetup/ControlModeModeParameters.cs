using DPI.Classes;
using DPI.Controls;

namespace DPI.ControlSetup
{
    /// <summary>
    /// Control mode list of the controller version: rows in E_CONTROL_MODE order. This build has
    /// no controller, so the choice is only shown and the page goes back.
    /// </summary>
    class ControlModeModeParameters : BaseParameters
    {
        public ControlModeModeParameters(int selected_parameter) : base(selected_parameter)
        {
            PEV.iNumberOfParameters = 3;
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_CONTROL_MODE");
            for (int i = 0; i < 3; i++)
                PEV.sDescription[i] = PEV.lTitle.Text;
            Initialise();
        }

        protected override void GetData()
        {
            PEV.sData[(int)Instrument.E_CONTROL_MODE.ACTIVE] = Program.mMainView.mGeneral.TEXT("ID_ACTIVE");
            PEV.sData[(int)Instrument.E_CONTROL_MODE.PASSIVE] = Program.mMainView.mGeneral.TEXT("ID_PASSIVE");
            PEV.sData[(int)Instrument.E_CONTROL_MODE.GAUGE] = Program.mMainView.mGeneral.TEXT("ID_GAUGE");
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
            BackHandler(string.Empty);
        }

        public override void BackHandler(string s)
        {
            Program.mMainView.ShowParametersPage(new ControlModeParameters(0));
        }
    }
}
