/*
 * Shows one stored install history, chosen by the number given at construction. Get matches that
 * number against the three instrument codes and then the card report codes. For the match it hands
 * List a title tag, the history file and two delegates, one counting the versions and one reading
 * version n. List sets the title, then writes the versions from the highest index down to 1. A
 * number that matches no branch leaves both the title and the list empty.
 */
using System;
using DPI.Classes;
using Instrument;
using E_REPORT_CODES = DPI.cPrinter.E_REPORT_CODES;

namespace DPI.GlobalSetup.Status
{
    /// <summary>
    /// Install history of one kind of code, newest first, from the records SoftwareHistory keeps.
    /// The instrument's own histories are chosen by 0 (main code), 1 (boot ROM) and 6 (OS build),
    /// those of the cards by their report code.
    /// </summary>
    public class SoftwareUpgradeHistory : HistoryView
    {
        /// <summary>
        /// Get tests these values before the card report codes, so a report code equal to 0, 1 or 6
        /// would never reach its own branch.
        /// </summary>
        public const int UI_MAIN_CODE = 0;
        public const int UI_BOOT_ROM = 1;
        public const int OS_BUILD = 6;

        private int iHistory;

        public SoftwareUpgradeHistory(int history)
        {
            iHistory = history;
        }

        protected override void Get()
        {
            SoftwareHistory h = Program.mMainView.mSoftwareHistory;

            if (iHistory == UI_MAIN_CODE)
                List("ID_INSTRUMENT_MAIN_CODE", h.UIMainCode, h.GetNumberOfUIMainCodeVersions, h.GetUIMainCodeVersion);
            else if (iHistory == UI_BOOT_ROM)
                List("ID_INSTRUMENT_BOOT_ROM", h.UIBootROM, h.GetNumberOfUIBootROMVersions, h.GetUIBootROMVersion);
            else if (iHistory == OS_BUILD)
                List("ID_INSTRUMENT_OS_BUILD", h.UIOSBuild, h.GetNumberOfOSBuildVersions, h.GetOSBuildVersion);
            else if (iHistory == (int)E_REPORT_CODES.AO_1_SOFTWARE_UPGRADE_MAIN_CODE_HISTORY)
                List("ID_ANALOGUE_OP_1_MAIN_CODE", h.AnalogueOP1MainCode, () => h.GetNumberOfAnalogueOPMainCodeVersions(0), n => h.GetAnalogueOPMainCodeVersion(0, n));
            else if (iHistory == (int)E_REPORT_CODES.AO_1_SOFTWARE_UPGRADE_BOOT_ROM_HISTORY)
                List("ID_ANALOGUE_OP_1_BOOT_ROM", h.AnalogueOP1BootROM, () => h.GetNumberOfAnalogueOPBootROMVersions(0), n => h.GetAnalogueOPBootROMVersion(0, n));
            else if (iHistory == (int)E_REPORT_CODES.AO_2_SOFTWARE_UPGRADE_MAIN_CODE_HISTORY)
                List("ID_ANALOGUE_OP_2_MAIN_CODE", h.AnalogueOP2MainCode, () => h.GetNumberOfAnalogueOPMainCodeVersions(1), n => h.GetAnalogueOPMainCodeVersion(1, n));
            else if (iHistory == (int)E_REPORT_CODES.AO_2_SOFTWARE_UPGRADE_BOOT_ROM_HISTORY)
                List("ID_ANALOGUE_OP_2_BOOT_ROM", h.AnalogueOP2BootROM, () => h.GetNumberOfAnalogueOPBootROMVersions(1), n => h.GetAnalogueOPBootROMVersion(1, n));
            else if (iHistory == (int)E_REPORT_CODES.VFC_1_SOFTWARE_UPGRADE_MAIN_CODE_HISTORY)
                List("ID_VFC_1_MAIN_CODE", h.VFC1MainCode, () => h.GetNumberOfVFCMainCodeVersions(0), n => h.GetVFCMainCodeVersion(0, n));
            else if (iHistory == (int)E_REPORT_CODES.VFC_1_SOFTWARE_UPGRADE_BOOT_ROM_HISTORY)
                List("ID_VFC_1_BOOT_ROM", h.VFC1BootROM, () => h.GetNumberOfVFCBootROMVersions(0), n => h.GetVFCBootROMVersion(0, n));
            else if (iHistory == (int)E_REPORT_CODES.VFC_2_SOFTWARE_UPGRADE_MAIN_CODE_HISTORY)
                List("ID_VFC_2_MAIN_CODE", h.VFC2MainCode, () => h.GetNumberOfVFCMainCodeVersions(1), n => h.GetVFCMainCodeVersion(1, n));
            else if (iHistory == (int)E_REPORT_CODES.VFC_2_SOFTWARE_UPGRADE_BOOT_ROM_HISTORY)
                List("ID_VFC_2_BOOT_ROM", h.VFC2BootROM, () => h.GetNumberOfVFCBootROMVersions(1), n => h.GetVFCBootROMVersion(1, n));
        }

        /// <summary>
        /// A card that was never fitted has no history file, and so no lines.
        /// </summary>
        private void List(string sTitle, FileData file, Func<int> count, Func<int, string> version)
        {
            // The title is set before the null check, so a card with no history file still shows
            // its name over an empty list.
            MenuLabel.Text = Program.mMainView.mGeneral.TEXT(sTitle);
            if (file == null)
                return;
            // Indices run from count() down to 1, never 0, so version is called with one-based
            // numbers. For a count of 3 the lines are versions 3, 2 and 1 in that order. A count
            // of 0 or less adds no lines.
            for (int n = count(); n > 0; n--)
                AddLine(version(n));
        }
    }
}
