namespace DPI
{
	/// <summary>
	/// Report codes: which history report a status page shows. They follow the codes 0 to 6 that the
	/// menus pass for the instrument's own histories.
	/// </summary>
	public class cPrinter
	{
		public enum E_REPORT_CODES
		{
			AO_1_SOFTWARE_UPGRADE_BOOT_ROM_HISTORY = 7,
			AO_1_SOFTWARE_UPGRADE_MAIN_CODE_HISTORY,
			AO_2_SOFTWARE_UPGRADE_BOOT_ROM_HISTORY,
			AO_2_SOFTWARE_UPGRADE_MAIN_CODE_HISTORY,
			VFC_1_SOFTWARE_UPGRADE_BOOT_ROM_HISTORY,
			VFC_1_SOFTWARE_UPGRADE_MAIN_CODE_HISTORY,
			VFC_2_SOFTWARE_UPGRADE_BOOT_ROM_HISTORY,
			VFC_2_SOFTWARE_UPGRADE_MAIN_CODE_HISTORY
		}
	}
}
