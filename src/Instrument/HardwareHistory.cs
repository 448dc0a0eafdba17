using DPI;
using DPI.Classes;

namespace Instrument
{
    /// <summary>
    /// Keeps a numbered list of the option modules fitted and removed. The file holds the count
    /// "NUMBER OF OPTIONS FITTED", the lines "OPTION FITTED 1" to N, and for each module slot the
    /// serial number last seen there (0 when empty).
    /// </summary>
    public class HardwareHistory
    {
        private const string History = "History";
        private FileData mHistory;

        public void Initialise()
        {
            mHistory = new FileData("Intel\\DPI\\History\\", "Hardware " + General.sUI, History);
        }

        /// <summary>
        /// Compares the modules found at start-up with those seen last time. A line reads, for
        /// example, "Analogue Output 1234 fitted 01/02/24 10:11:12"; HardwareUpgradeHistory
        /// relies on the two- and three-word module names when it reorders the date.
        /// </summary>
        public void CheckVersions()
        {
            for (int i = 0; i < 2; i++)
            {
                AnalogueOP ao = Program.GetAnalogueOP(i);
                CheckOption(FileData.hAO + " " + (i + 1), "Analogue Output", (ao != null && ao.Available) ? ao.SerialNumber : 0);
                VFC vfc = Program.GetVFC(i);
                CheckOption(FileData.hVFC + " " + (i + 1), "Volt Free Contact", (vfc != null && vfc.Available) ? vfc.SerialNumber : 0);
            }
        }

        private void CheckOption(string sSlot, string sName, uint uiSerial)
        {
            uint uiLast = (uint)mHistory.GetSetting(sSlot, 0u);
            if (uiLast == uiSerial)
            {
                return;
            }
            string sDate = string.Empty;
            string sTime = string.Empty;
            Program.MyInstrument.GetNowString(ref sDate, ref sTime, false);
            // A module swapped for another gives a removed line and then a fitted line.
            if (uiLast != 0)
            {
                AddOption(sName + " " + uiLast + " removed " + sDate + " " + sTime);
            }
            if (uiSerial != 0)
            {
                AddOption(sName + " " + uiSerial + " fitted " + sDate + " " + sTime);
            }
            mHistory.SaveSetting(sSlot, uiSerial);
        }

        private void AddOption(string sLine)
        {
            uint uiCount = GetNumberOfOptionsFitted() + 1;
            mHistory.SaveSetting(FileData.iNumberOfOptionsFitted, uiCount);
            mHistory.SaveSetting(FileData.iOptionFitted + " " + uiCount, sLine);
        }

        /// <summary>
        /// Before Initialise has run the history reads as empty.
        /// </summary>
        public uint GetNumberOfOptionsFitted()
        {
            if (mHistory == null)
            {
                return 0;
            }
            return (uint)mHistory.GetSetting(FileData.iNumberOfOptionsFitted, 0u);
        }

        public string GetOptionFitted(uint uiIndex)
        {
            if (mHistory == null)
            {
                return string.Empty;
            }
            return (string)mHistory.GetSetting(FileData.iOptionFitted + " " + uiIndex.ToString(), string.Empty);
        }
    }
}
