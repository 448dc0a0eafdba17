using DPI.View;

namespace DPI.GlobalSetup.Status
{
    /// <summary>
    /// The zero offset each connected sensor holds from its last zero, read from the sensor's
    /// calibration data.
    /// </summary>
    public class ZeroHistory : HistoryView
    {
        protected override void Get()
        {
            MenuLabel.Text = Program.mMainView.mGeneral.TEXT("ID_ZERO");

            // Every sensor is asked first, so each has had time to prepare its data when read.
            for (int i = (int)E_RANGE.RANGE_SPI1; i < 7; i++)
            {
                if (Program.mMainView.mRange[i].GetSensorConnected())
                    DMainView.DLL.DPIPrepareCalibrationData(i);
            }

            for (int i = (int)E_RANGE.RANGE_SPI1; i < 7; i++)
            {
                Range range = Program.mMainView.mRange[i];
                if (!range.GetSensorConnected())
                    continue;

                CalibrationStruct data = new CalibrationStruct();
                DMainView.DLL.DPIGetCalibrationData(i, ref data);
                AddLine(range.GetSensorDescription() + " " + Program.mMainView.mGeneral.TEXT("ID_SN") + " " + range.GetSerialNumber().ToString()
                        + "\r\n   " + Program.mMainView.mGeneral.TEXT("ID_ZERO_OFFSET") + ": " + data.ZeroOffset.ToString("0.000000"));
            }
        }

        public override void DoClose()
        {
            Program.mMainView.mZeroHistory = null;
            Close();
        }
    }
}
