namespace DPI.Utilities
{
    /// <summary>
    /// Firmware download to a plug-in module. The download thread reports the percentage sent
    /// through Tick and closes the view with FnDownloadComplete.
    /// </summary>
    public class DownloadView : ProgressView
    {
        private delegate void TickHandler(int percent);
        private delegate void CompleteHandler();

        public DownloadView(string title) : base(0, 100)
        {
            Name = "DownloadView";
            lTitle.Text = title;
            lText.Text = Program.mMainView.mGeneral.TEXT("ID_PLEASE_WAIT");
        }

        public void Tick(int percent)
        {
            if (InvokeRequired)
            {
                Invoke(new TickHandler(Tick), new object[] { percent });
                return;
            }
            UpdateProgress(percent - iDone);
        }

        public void FnDownloadComplete()
        {
            if (InvokeRequired)
            {
                Invoke(new CompleteHandler(FnDownloadComplete));
                return;
            }
            Tick(100);
            DoClose();
        }

        /// <summary>
        /// Only the view closes; the data-log transfer's progress view is another one.
        /// </summary>
        public override void DoClose()
        {
            Close();
        }
    }
}
