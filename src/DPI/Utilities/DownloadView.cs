using System.Drawing;
using System.Windows.Forms;

namespace DPI.Utilities
{
    /// <summary>
    /// Firmware download to a plug-in module. The download thread reports the percentage sent
    /// through Tick and closes the view with FnDownloadComplete.
    /// </summary>
    public class DownloadView : DPI.View.DView
    {
        private const int BAR_WIDTH = 400;

        private delegate void TickHandler(int percent);
        private delegate void CompleteHandler();

        private Label lTitle, lText, lPercent;
        private Panel pBar;

        public DownloadView(string title)
        {
            InitializeComponent();
            lTitle.Text = title;
            lText.Text = Program.mMainView.mGeneral.TEXT("ID_PLEASE_WAIT");
            Tick(0);
        }

        public void Tick(int percent)
        {
            if (InvokeRequired)
            {
                Invoke(new TickHandler(Tick), new object[] { percent });
                return;
            }
            percent = percent < 0 ? 0 : (percent > 100 ? 100 : percent);
            pBar.Width = BAR_WIDTH * percent / 100;
            lPercent.Text = percent.ToString() + " %";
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

        private void InitializeComponent()
        {
            SuspendLayout();
            BackColor = Color.FromArgb(198, 222, 255);
            ClientSize = new Size(480, 272);
            FormBorderStyle = FormBorderStyle.None;
            Name = "DownloadView";
            lTitle = NumberEntry.MakeLabel(this, 0, 0, 480, 32, 18F, Color.LightSkyBlue);
            lText = NumberEntry.MakeLabel(this, 20, 60, 440, 40, 16F, BackColor);
            Panel pFrame = new Panel();
            pFrame.BackColor = Color.White;
            pFrame.BorderStyle = BorderStyle.FixedSingle;
            pFrame.Location = new Point(38, 120);
            pFrame.Size = new Size(BAR_WIDTH + 4, 44);
            pBar = new Panel();
            pBar.BackColor = Color.Blue;
            pBar.Location = new Point(1, 1);
            pBar.Size = new Size(0, 40);
            pFrame.Controls.Add(pBar);
            Controls.Add(pFrame);
            lPercent = NumberEntry.MakeLabel(this, 20, 176, 440, 32, 16F, BackColor);
            ResumeLayout(false);
        }
    }
}
