using DPI.GlobalSetup.Status;

namespace DPI.GlobalSetup.Calibration.Service
{
    /// <summary>
    /// Use log history screen. Nothing in this instrument records a use log, so the list stays
    /// empty; the task views close the screen through DoClose when the task changes.
    /// </summary>
    public class UseLogHistory : HistoryView
    {
        protected override void Get()
        {
            MenuLabel.Text = Program.mMainView.mGeneral.TEXT("ID_USE_LOG_HISTORY");
        }

        public override void DoClose()
        {
            Program.mMainView.mUseLogHistory = null;
            Close();
        }
    }
}
