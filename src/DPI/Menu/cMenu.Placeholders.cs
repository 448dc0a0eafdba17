namespace DPI.Menu
{
    public partial class cMenu
    {
        // Menus of the burst-test and test-program tasks, which this build does not add.
        public int mTASK_BURST_TEST_SETUP;
        public int mCOPY_TP;
    }
}
