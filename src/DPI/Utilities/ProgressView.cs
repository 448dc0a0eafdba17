/*
 * Shows a borderless progress screen with a 400-pixel bar and a percent label. The constructor
 * sets the bounds and the texts, then draws the empty state. Each UpdateProgress call adds to
 * iDone, recomputes the bar through Draw and repaints only when the bar's width has changed.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DPI.Utilities
{
    /// <summary>
    /// Progress of a long copy. UpdateProgress adds the amount just done; the bar shows the
    /// share of (max - min) done so far.
    /// </summary>
    public class ProgressView : DPI.View.DView
    {
        private const int BAR_WIDTH = 400;

        private int iMin, iMax;
        protected int iDone;
        protected Label lTitle, lText;
        private Label lPercent;
        private Panel pFrame, pBar;

        public ProgressView(int min, int max)
        {
            InitializeComponent();
            iMin = min;
            iMax = max;
            // Starting at min makes the first Draw show 0 %.
            iDone = min;
            lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_PLEASE_WAIT");
            lText.Text = Program.mMainView.mGeneral.TEXT("ID_DATALOG_TRANSFER");
            Draw();
        }

        public void UpdateProgress(int increment)
        {
            // Comparing pixel widths means increments too small to move the bar cost no repaint.
            int before = pBar.Width;
            iDone += increment;
            Draw();
            // The copy runs on the UI thread, so the bar is repainted here when it moves.
            if (pBar.Width != before)
            {
                pBar.Refresh();
                lPercent.Refresh();
            }
        }

        private void Draw()
        {
            int span = iMax - iMin;
            int done = iDone - iMin;
            // An empty or reversed span, or a count past max, is drawn as a full bar: both become
            // 1, which gives 100 %.
            if (span <= 0 || done > span)
                done = span = 1;
            // A count below min shows an empty bar.
            if (done < 0)
                done = 0;
            // Long arithmetic keeps 400 * done from overflowing. For example, min 0, max 1000 and
            // iDone 250 give width 100 and "25 %".
            pBar.Width = (int)((long)BAR_WIDTH * done / span);
            lPercent.Text = ((long)100 * done / span).ToString() + " %";
        }

        public override void DoClose()
        {
            // The main view's reference is dropped before the form closes.
            Program.mMainView.mProgressView = null;
            Close();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            BackColor = Color.FromArgb(198, 222, 255);
            ClientSize = new Size(480, 272);
            FormBorderStyle = FormBorderStyle.None;
            Name = "ProgressView";
            lTitle = NumberEntry.MakeLabel(this, 0, 0, 480, 32, 18F, Color.LightSkyBlue);
            lText = NumberEntry.MakeLabel(this, 20, 60, 440, 40, 16F, BackColor);
            pFrame = new Panel();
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
