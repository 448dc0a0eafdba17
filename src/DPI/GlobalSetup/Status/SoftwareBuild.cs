using Instrument;

namespace DPI.GlobalSetup.Status
{
    /// <summary>
    /// Versions of the code installed: the instrument's main code, OS and boot ROM, then the main
    /// code and boot ROM of each card fitted.
    /// </summary>
    public class SoftwareBuild : HistoryView
    {
        protected override void Get()
        {
            MenuLabel.Text = Program.mMainView.mGeneral.TEXT("ID_SOFTWARE_INSTALLED");

            // The main code identity is fixed text, as on the production status screen.
            Line("ID_INSTRUMENT_MAIN_CODE", "0406", "01.12.04");
            Line("ID_INSTRUMENT_OS_BUILD", Program.MyInstrument.mUI.DkWindowsCEDK(), Program.MyInstrument.mUI.DkWindowsCEVersion());
            Line("ID_INSTRUMENT_BOOT_ROM", Program.MyInstrument.mUI.DkBootCEDK(), Program.MyInstrument.mUI.DkBootCEVersion());

            for (int i = 0; i < 2; i++)
            {
                Card(Program.GetAnalogueOP(i), "ID_ANALOGUE_OP_" + (i + 1));
                Card(Program.GetVFC(i), "ID_VFC_" + (i + 1));
            }
        }

        private void Card(Device d, string sCard)
        {
            if (d == null || !d.Available)
                return;
            Line(sCard + "_MAIN_CODE", d.DK.ToString(), Program.mMainView.mGeneral.VersionString(d.Version));
            Line(sCard + "_BOOT_ROM", d.BootDK.ToString(), Program.mMainView.mGeneral.VersionString(d.BootVersion));
        }

        private void Line(string sItem, string sDK, string sVersion)
        {
            AddLine(Program.mMainView.mGeneral.TEXT(sItem) + ":  DK" + sDK + "  v" + sVersion);
        }
    }
}
