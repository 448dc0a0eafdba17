/*
 * Holds instrument-wide interface state: kernel and boot versions read from the native parser
 * library, remote, lockout and zero flags, and per-sensor calibration dates. DPIGetCalHistory
 * reports dates through the CalDate and CalHistoryDate callbacks. These fill sSystemTime, indexed
 * by sensor, and sHistorySystemTime, indexed by history slot. GetCaldate(int) records the sensor
 * in iSensorIndex before the call, because UpdateCalDate stores into that slot rather than at the
 * callback's Index. DoCheckCalWarning turns a stored date into a due date and posts a reminder.
 * Results are OR-ed into CalDue, so once it is true it stays true until it is assigned false.
 */
using System;
using System.Runtime.InteropServices;



using Process = DPI.MeasureSetup.Process;
using Utils.MessageBoxExLib;

namespace Instrument
{
    public class UI : Device
    {
        /// <summary>
        /// These callback delegates are handed to DPIGetCalHistory; as fields, they stay reachable
        /// for as long as this object lives.
        /// </summary>
        private CallBackCH CalDate;
        private CallBackCH CalHistoryDate;

        [DllImport("IEEEParser.dll")]
        public static extern bool GetBootVersion(ref uint uiMajor, ref uint uiMinor, ref uint uiBuild, ushort[] DK);

        [DllImport("IEEEParser.dll")]
        public static extern bool GetKernelVersion(ref uint uiMajor, ref uint uiMinor, ref uint uiBuild, ushort[] DK);

        private ushort mWindowsCEDK;
        private uint mKernelMajor;
        private uint mKernelMinor;
        private uint mKernelBuild;
        private ushort mBootCEDK;
        private uint mBootMajor;
        private uint mBootMinor;
        private uint mBootBuild;
        private string mac_address = string.Empty;

        public UI()
        {
            CalDate = new CallBackCH(UpdateCalDate);
            CalHistoryDate = new CallBackCH(UpdateCalHistory);
        }

        /// <summary>
        /// Reads the kernel and boot versions from the native library into the fields. The same DK
        /// buffer is used for both calls, and the returned value is the boot query's result.
        /// </summary>
        public bool Initialise()
        {
            uint Major = 0, Minor = 0, Build = 0;
            ushort[] DK = new ushort[16];
            bool bRet;

            bRet = GetKernelVersion(ref Major, ref Minor, ref Build, DK);
            mKernelMajor = Major;
            mKernelMinor = Minor;
            mKernelBuild = Build;

            // Characters 2 to 5 of DK are taken as ASCII digits (48 is '0') and combined into a
            // four-digit number, so "1234" in those positions gives 1234.
            mWindowsCEDK = (ushort)(((DK[2] - 48) * 1000) + ((DK[3] - 48) * 100) + ((DK[4] - 48) * 10) + (DK[5] - 48));

            bRet = GetBootVersion(ref Major, ref Minor, ref Build, DK);
            mBootMajor = Major;
            mBootMinor = Minor;
            mBootBuild = Build;

            mBootCEDK = (ushort)(((DK[2] - 48) * 1000) + ((DK[3] - 48) * 100) + ((DK[4] - 48) * 10) + (DK[5] - 48));

            return (bRet);
        }

        public string DkWindowsCEDK()
        {
            // Zero means nothing was read, so placeholder text is shown instead of 0000.
            if (mWindowsCEDK == 0)
            {
                return "????";
            }

            return (mWindowsCEDK.ToString("0000"));
        }

        public string DkWindowsCEVersion()
        {
            string p = null;

            p = mKernelMajor.ToString("00") + '.' + mKernelMinor.ToString("00") + '.'
                + mKernelBuild.ToString("00");

            // All-zero parts are treated as unread and shown as placeholders.
            if ((mKernelBuild == 0) && (mKernelMinor == 0) && (mKernelMajor == 0))
            {
                return ("??.??.??");
            }

            return (p);
        }
        public string DkBootCEDK()
        {
            if (mBootCEDK == 0)
            {
                return "????";
            }

            return (mBootCEDK.ToString("0000"));
        }

        public string DkBootCEVersion()
        {
            string p = null;

            p = mBootMajor.ToString("00") + '.' + mBootMinor.ToString("00") + '.' + mBootBuild.ToString("00");
            if ((mBootBuild == 0) && (mBootMinor == 0) && (mBootMajor == 0))
            {
                return ("??.??.??");
            }

            return (p);
        }
        public string MAC_ADDRESS
        {
            get
            {
                return (mac_address);
            }
            set
            {
                mac_address = value;
            }
        }

        private bool remote;
        public bool Remote
        {
            get
            {
                return (remote);
            }
            set
            {
                remote = value;
            }
        }
        private bool localLockout;
        public bool LocalLockout
        {
            get
            {
                return (localLockout);
            }
            set
            {
                localLockout = value;
            }
        }
        private bool caldue;
        public bool CalDue
        {
            get
            {
                return (caldue);
            }
            set
            {
                caldue = value;
            }
        }

        private E_ZERO_CONDITION performing_zero;
        public E_ZERO_CONDITION DkPerformingZero
        {
            get
            {
                return (performing_zero);
            }
            set
            {
                performing_zero = value;
            }
        }
        private bool TriggerZero;
        public bool DkTriggerZero
        {
            get
            {
                return (TriggerZero);
            }
            set
            {
                TriggerZero = value;
            }
        }
        public bool DkTriggerRangeCompare
        {
            get
            {
                return (TriggerRangeCompare);
            }
            set
            {
                TriggerRangeCompare = value;
            }
        }
        private bool TriggerRangeCompare;

        /// <summary>
        /// Tells every remote-command parser that a vent has finished, so it shows in the status
        /// registers.
        /// </summary>
        public void SignalVentComplete()
        {
            DPI.Program.apParsers.SignalVentComplete();
        }

        /// <summary>
        /// Tells every remote-command parser that the switch input has changed state.
        /// </summary>
        public void SignalSwitchChangedState()
        {
            DPI.Program.apParsers.SignalSwitchChangeState();
        }

        /// <summary>
        /// Indexed by sensor number, 0 to 10; sHistorySystemTime is indexed by history slot
        /// instead.
        /// </summary>
        private SYSTEMTIME[] sSystemTime = new SYSTEMTIME[11];
        private SYSTEMTIME[] sHistorySystemTime = new SYSTEMTIME[11];

        /// <summary>
        /// The year is cut to two digits before formatting. A date string of 00/00/00 is shown as
        /// not calibrated, and the time is left off for sensors flagged in bIdosCalDate.
        /// </summary>
        public string GetsCalDate(byte Index)
        {
            string sDate = DPI.Program.MyInstrument.GetDateString
                ((byte)sSystemTime[(byte)Index].wDay,
                (byte)sSystemTime[(byte)Index].wMonth,
                (byte)(sSystemTime[(byte)Index].wYear % 100));

            string sTime = DPI.Program.MyInstrument.GetTimeString
                ((byte)sSystemTime[(byte)Index].wHour,
                (byte)sSystemTime[(byte)Index].wMinute,
                (byte)sSystemTime[(byte)Index].wSecond);

            if (sDate == "00/00/00")
            {
                return ((string)DPI.View.DView.CurrentLanguageTable["ID_NOT_CALIBRATED"]);
            }

            return (sDate + (bIdosCalDate[(byte)Index] ? string.Empty : " " + sTime));
        }

        /// <summary>
        /// Requests history entry iIndex for a sensor into sHistorySystemTime[iIndex]. Flagged
        /// sensors pass iIndex as the native index and others pass iIndex + 1, so slot 0 of an
        /// unflagged sensor asks for native entry 1.
        /// </summary>
        public void GetCaldate(int iSensorIndex, int iIndex)
        {
            int nSensorState = bIdosCalDate[iSensorIndex] ? iIndex : iIndex + 1;

            if (DPI.Program.mMainView.mRange[iSensorIndex].GetSensorConnected())
            {
                DPI.View.DMainView.DLL.DPIGetCalHistory
                    (CalHistoryDate, iSensorIndex, nSensorState, ref sHistorySystemTime[iIndex]);
                // For unflagged sensors, the CAN calibration-date event is set here as well as in
                // UpdateCalHistory.
                if (!bIdosCalDate[iSensorIndex])
                {
                    DPI.Program.mCAN.EF_CalDate.Set();
                }
            }
            else
            {
                // A disconnected sensor gets day 1, month 1 and year 0, which GetdCalDate(byte,
                // byte) turns into year 2000. The event is set just as when data arrives.
                sHistorySystemTime[iIndex].wDay = 1;
                sHistorySystemTime[iIndex].wMonth = 1;
                sHistorySystemTime[iIndex].wYear = 0;
                DPI.Program.mCAN.EF_CalDate.Set();
            }
        }

        /// <summary>
        /// Callback for history requests: it stores the reported date at the callback's Index and
        /// sets the calibration-date event.
        /// </summary>
        private void UpdateCalHistory(ref byte Index, ref SYSTEMTIME CalDate)
        {
            sHistorySystemTime[(byte)Index] = CalDate;
            DPI.Program.mCAN.EF_CalDate.Set();
        }

        /// <summary>
        /// Marks sensors whose calibration date is read from native entry 0 and shown without a
        /// time. Only indices 4 to 6 are ever set true, and only by GetCaldate(int).
        /// </summary>
        private bool[] bIdosCalDate =
            new bool[11];

        /// <summary>
        /// Stores the sensor in iSensorIndex first, because UpdateCalDate writes to that slot and
        /// ignores its Index argument. Flagged sensors read native entry 0 and others entry 1. Only
        /// unflagged sensors are checked here for a due reminder, and CalDue is OR-ed so an earlier
        /// true survives.
        /// </summary>
        public void GetCaldate(int SensorIndex)
        {
            iSensorIndex = SensorIndex;
            if ((SensorIndex >= 4) && (SensorIndex <= 6))
            {
                bIdosCalDate[iSensorIndex] = true;
            }
            DPI.View.DMainView.DLL.DPIGetCalHistory
                (CalDate, iSensorIndex, bIdosCalDate[iSensorIndex] ? 0 : 1, ref sSystemTime[iSensorIndex]);

            if (!bIdosCalDate[iSensorIndex])
            {
                CalDue |= DoCheckCalWarning(iSensorIndex);
            }
        }
        int iSensorIndex;
        /// <summary>
        /// Runs the due check for every reported date, whether the sensor is flagged or not.
        /// </summary>
        private void UpdateCalDate(ref byte Index, ref SYSTEMTIME CalDate)
        {
            sSystemTime[iSensorIndex] = CalDate;
            CalDue |= DoCheckCalWarning(iSensorIndex);
        }

        /// <summary>
        /// Returns true and posts a reminder when reminders are enabled, the sensor is connected
        /// and now is past the warning point. The warning point is the last calibration date plus
        /// the calibration period in days, less the reminder in days. With a period of 365 and a
        /// reminder of 30, it falls 335 days after calibration.
        /// </summary>
        public bool DoCheckCalWarning(int Range)
        {
            bool bRetVal = false;

            int dDue = DPI.Program.MyInstrument.GetDueReminderEnable();
            if (dDue == 1)// enabled
            {
                if (DPI.Program.mMainView.mRange[Range].GetSensorConnected())
                {
                    DateTime dLastCal = GetdCalDate((byte)Range);
                    UInt32 iCalPeriod = 0;
                    iCalPeriod = DPI.Program.MyInstrument.GetCalibrationPeriod();

                    DateTime dDueDate = dLastCal.AddDays(iCalPeriod);

                    UInt32 iWarnDue = 0;
                    iWarnDue = DPI.Program.MyInstrument.GetDueReminder();

                    TimeSpan t = new TimeSpan((int)iWarnDue, 0, 0, 0);
                    DateTime dWarnTime = dDueDate.Subtract(t);

                    DateTime dNow = DPI.Program.MyInstrument.GetNow();

                    // Year 2000 is what GetdCalDate gives for a stored year of 0 or 100, so a date
                    // in that year never raises a reminder.
                    if (dLastCal.Year != 2000)
                    {
                        if (DateTime.Compare(dWarnTime, dNow) < 0)
                        {
                            string str1 = DPI.Program.mMainView.mRange[Range].GetSensorDescription();
                            string sCalibrationDue = (string)DPI.View.DView.CurrentLanguageTable["ID_CALIBRATION_DUE"];
                            string sDueDate = dDueDate.ToLongDateString();

                            MessageBoxArgs a = new MessageBoxArgs("ID_CALIBRATION_REMINDER", str1 + "\r\n" + sCalibrationDue + ":\r\n" +
                                sDueDate, MessageBoxExButtons.OK, MessageBoxExIcon.Information, 5000,
                                TimeoutResult.Timeout, null, false);

                            DPI.Program.mMessageBoxControl.OnEventMessageBox(a);
                            bRetVal = true;
                        }

                    }
                }
            }

            return (bRetVal);
        }

        /// <summary>
        /// Builds a date from the sensor's stored calibration time. The year becomes 2000 plus its
        /// last two digits, so a stored 107 gives 2007. Months outside 1 to 12 and days outside 1
        /// to 31 become 1.
        /// </summary>
        public DateTime GetdCalDate(byte Index)
        {
            int iYear = 2000 + sSystemTime[(byte)Index].wYear % 100;
            if ((iYear < 1) || (iYear > 9999))
            {
                iYear = 2000;
            }

            int iMonth = sSystemTime[(byte)Index].wMonth;
            if ((iMonth < 1) || (iMonth > 12))
            {
                iMonth = 1;
            }

            int iDay = sSystemTime[(byte)Index].wDay;
            if ((iDay < 1) || (iDay > 31))
            {
                iDay = 1;
            }


            DateTime dValue = new DateTime(iYear, iMonth, iDay);

            return (dValue);
        }

        /// <summary>
        /// Does the same conversion for history slot iIndex. A month of 65535 also forces the year
        /// to 2000, and that month then becomes 1.
        /// </summary>
        public DateTime GetdCalDate(byte iSensorIndex, byte iIndex)
        {
            int iYear = 2000 + sHistorySystemTime[(byte)iIndex].wYear % 100;
            int iMonth = sHistorySystemTime[(byte)iIndex].wMonth;
            int iDay = sHistorySystemTime[(byte)iIndex].wDay;

            if ((iYear < 1) || (iYear > 9999) || (iMonth == 65535))
            {
                iYear = 2000;
            }
            if ((iMonth < 1) || (iMonth > 12))
            {
                iMonth = 1;
            }
            if ((iDay < 1) || (iDay > 31))
            {
                iDay = 1;
            }


            DateTime dValue = new DateTime(iYear, iMonth, iDay);

            return (dValue);
        }

        public override string GetDescription()
        {
            return (DPI.Program.mMainView.mGeneral.TEXT("ID_INSTRUMENT"));
        }

        private byte temperature;
        public byte Temperature { get { return (temperature); } set { temperature = value; } }
    }
}
