using System;

namespace DPI.GlobalSetup.Status
{
    /// <summary>
    /// Calibration dates of one sensor, newest first, as the sensor reports them one record at a
    /// time through DPIGetCalHistory. The list stops at the first unset record.
    /// </summary>
    public class CalibrationHistory : HistoryView
    {
        private const int MAX_RECORDS = 10;

        private int iSensor;
        private string sDescription;

        public CalibrationHistory(int sensor, string description)
        {
            iSensor = sensor;
            sDescription = description;
        }

        protected override void Get()
        {
            MenuLabel.Text = Program.mMainView.mGeneral.TEXT("ID_CALIBRATION_HISTORY");
            textBoxMsg.AppendText(sDescription + "\r\n");

            int iCount = 0;
            for (byte i = 0; i < MAX_RECORDS; i++)
            {
                // The reply comes through the callback, so the event is cleared before asking.
                Program.mCAN.EF_CalDate.Reset();
                Program.MyInstrument.mUI.GetCaldate(iSensor, i);
                if (!Program.mCAN.EF_CalDate.WaitOne(600, false))
                    break;

                // Year 2000 is how an unset record reads back.
                DateTime dDate = Program.MyInstrument.mUI.GetdCalDate((byte)iSensor, i);
                if (dDate.Year == 2000)
                    break;

                AddLine(Program.MyInstrument.GetDateString((byte)dDate.Day, (byte)dDate.Month, (byte)(dDate.Year % 100)));
                iCount++;
            }

            if (iCount == 0)
                AddLine(Program.mMainView.mGeneral.TEXT("ID_NOT_CALIBRATED"));
        }

        public override void DoClose()
        {
            Program.mMainView.mCalHistory = null;
            Close();
        }
    }
}
