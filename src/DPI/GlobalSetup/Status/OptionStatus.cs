using System;

namespace DPI.GlobalSetup.Status
{
    /// <summary>
    /// The software options the instrument has enabled and those it has not; the key button
    /// takes a new option key, which SoftOptions checks against the serial number.
    /// </summary>
    public class OptionStatus : HistoryView
    {
        public OptionStatus()
        {
            NewButton(403, 105, null, bcKey_ClickedItem).DkPB1Image = View.DMainView.mLoadImages.GetPIN();
        }

        protected override void Get()
        {
            MenuLabel.Text = Program.mMainView.mGeneral.TEXT("ID_OPTION_STATUS");
            Option("ID_LEAK_TEST", Program.MyInstrument.LeakTestTaskEnabled);
            Option("ID_AERONAUTICAL", Program.MyInstrument.AeronauticalTaskEnabled || Program.MyInstrument.AeronauticalMilitaryTaskEnabled);
            Option("ID_SWITCH_TEST", Program.MyInstrument.SwitchTestTaskEnabled);
            Option("ID_ETHERNET", Program.MyInstrument.EthernetEnabled);
        }

        private void Option(string sOption, bool bEnabled)
        {
            AddLine(Program.mMainView.mGeneral.TEXT(sOption) + " : " + Program.mMainView.mGeneral.TEXT(bEnabled ? "ID_ENABLED" : "ID_DISABLED"));
        }

        private void bcKey_ClickedItem(object sender, EventArgs e)
        {
            Program.MyInstrument.mSoftOptions.DoOptionInstallationCheck();
            Clear();
            Get();
        }
    }
}
