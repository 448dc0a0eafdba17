/*
 * A two-entry Off/On page sets whether LAN status is shown, then returns to EthernetParameters.
 */
using System;
using DPI.Classes;
using DPI.View;

namespace DPI.GlobalSetup.Supervisor.Comms
{
    #region public class EthernetShowLanStatusParameters : BaseParameters

    internal class EthernetShowLanStatusParameters : DPI.Classes.BaseParameters
    {
        public EthernetShowLanStatusParameters(int selected_parameter)
            : base(selected_parameter)
        {
            PEV.iNumberOfParameters = 2;

            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_SHOW_LAN_STATUS");
            this.Initialise();
        }
        protected override void GetData()
        {
            PEV.sData[0] = Program.mMainView.mGeneral.TEXT("ID_OFF");
            PEV.sData[1] = Program.mMainView.mGeneral.TEXT("ID_ON");
        }
        public override void ModifyHandler()
        {
            int selected_item = PEV.iSelectedParameter;
            // Index 0 (Off) gives false; any higher index, here only 1 (On), gives true.
            bool bvalue = (selected_item > 0);
            Program.MyInstrument.SetShowLanStatus(bvalue);

            BackHandler(String.Empty);
        }
        public override void BackHandler(String s)
        {
            DPI.Program.mMainView.ShowParametersPage(new EthernetParameters(0));
        }
    }
    #endregion
}
