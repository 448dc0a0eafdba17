using DPI.Classes;
using DPI.GlobalSetup.Calibration.UserCalibration;
using DPI.Task.TestProgram;
using DPI.Utilities;
using Instrument;
using PACE6000.Images;

namespace DPI.View
{
    public partial class DMainView
    {
        public ValveCorrection mValveCorrection;
        public BaseParameters mSWTDisplayParameters;
        public EEPROMInitView mEEPROMInitView;
        public VentView mVentView;
        public TestProgramParameters mTP;

        /// <summary>
        /// True while a running test program wants switch changes reported.
        /// </summary>
        public bool bSWTChangeUpdates;

        /// <summary>
        /// The button image cache the task views share.
        /// </summary>
        public ImageTable RiButtonImages
        {
            get { return DPI.Task.BaseTaskView.riButtonImages; }
        }

        public void StartSWTChangeUpdates()
        {
            bSWTChangeUpdates = true;
        }

        public void StopSWTChangeUpdates()
        {
            bSWTChangeUpdates = false;
        }

        /// <summary>
        /// Day, month and two-digit year as the area of use writes dates (month first in North
        /// America), e.g. "31/12/24".
        /// </summary>
        public string GetDateString(byte day, byte month, byte year)
        {
            if (Program.MyInstrument.GetAreaOfUse() == E_AREA_OF_USE.AREA_NORTH_AMERICA)
                return string.Format("{0:d2}/{1:d2}/{2:d2}", month, day, year);
            return string.Format("{0:d2}/{1:d2}/{2:d2}", day, month, year);
        }

        public string GetTimeString(byte hour, byte minute, byte second)
        {
            return Program.MyInstrument.GetTimeString(hour, minute, second);
        }
    }
}
