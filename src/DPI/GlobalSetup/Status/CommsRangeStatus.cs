using DPI.View;

namespace DPI.GlobalSetup.Status
{
    /// <summary>
    /// The sensor range held in each of the ten slots that remote commands address by number.
    /// </summary>
    public class CommsRangeStatus : HistoryView
    {
        private const int NUMBER_OF_SLOTS = 10;

        protected override void Get()
        {
            MenuLabel.Text = Program.mMainView.mGeneral.TEXT("ID_COMMS_RANGE_STATUS");

            for (int i = 0; i < NUMBER_OF_SLOTS; i++)
            {
                E_RANGE eRange = Program.MyInstrument.GetRangeFromTable(i);
                Range range = Program.mMainView.mRange[(int)eRange];
                string s = Program.mMainView.mGeneral.TEXT("ID_RANGE") + " " + (i + 1) + " = " + range.GetSensorDescription();
                // An empty slot or a sensor not connected shows as the null range, without number.
                if (range.GetSensorConnected())
                    s += " " + Program.mMainView.mGeneral.TEXT("ID_SN") + " " + range.GetSerialNumber();
                AddLine(s);
            }
        }
    }
}
