using System;
using System.Drawing;
using System.Windows.Forms;
using DPI.Controls;
using DPI.Controls.Buttons;
using DPI.View;

namespace DPI.GlobalSetup.Status
{
    /// <summary>
    /// Layout shared by the read-only status and history screens: a title, a scrolling list of
    /// lines (newest first where the screen says so) and the back button, as on the fault history
    /// screen. Get fills the list each time the screen loads.
    /// </summary>
    public class HistoryView : DView
    {
        protected Label MenuLabel;
        protected TextBox textBoxMsg;
        protected bcBase bcBack;

        public HistoryView()
        {
            InitializeComponent();
            bcBack.DkPB1Image = DMainView.mLoadImages.GetEscape2();
        }

        /// <summary>
        /// Sets the title and adds the lines.
        /// </summary>
        protected virtual void Get()
        {
        }

        protected void AddLine(string s)
        {
            textBoxMsg.AppendText("◆ " + s + "\r\n");
        }

        protected void Clear()
        {
            textBoxMsg.Text = string.Empty;
        }

        private void HistoryView_Load(object sender, EventArgs e)
        {
            Get();
            textBoxMsg.SelectionStart = 0;
        }

        private void BackButton_Click(object sender, EventArgs e)
        {
            DoClose();
        }

        /// <summary>
        /// A 74 x 74 button, with an icon or, when text is given, a caption; x 403 is the
        /// right-hand column.
        /// </summary>
        protected bcBase NewButton(int x, int y, string text, BaseControl.ClickedItemHandler handler)
        {
            bcBase b = new bcBase();
            b.DkButtonSize = bcBase.E_BUTTON_SIZE.NUMERAL_WITH_ICON;
            b.DkPB1Location = new Point(6, 6);
            b.DkPB1Size = new Size(62, 62);
            b.DkPB1Visible = (text == null);
            b.DkL1Font = bcBase.Font12Bold;
            b.DkL1Location = new Point(2, 14);
            b.DkL1Size = new Size(70, 46);
            b.DkL1TextAlign = ContentAlignment.MiddleCenter;
            b.DkL1Text = text;
            b.DkL1Visible = (text != null);
            b.DKWindowID = E_DISPLAY_AREA.NULL;
            b.Location = new Point(x, y);
            b.ClickedItem += handler;
            Controls.Add(b);
            b.BringToFront();
            return b;
        }

        private void InitializeComponent()
        {
            MenuLabel = new Label();
            textBoxMsg = new TextBox();
            SuspendLayout();
            MenuLabel.Font = new Font("Arial Unicode MS", 18F, FontStyle.Regular);
            MenuLabel.Location = new Point(0, 0);
            MenuLabel.Size = new Size(480, 32);
            MenuLabel.TextAlign = ContentAlignment.TopCenter;
            textBoxMsg.BackColor = SystemColors.ActiveCaptionText;
            textBoxMsg.Font = new Font("Arial Unicode MS", 10F, FontStyle.Regular);
            textBoxMsg.Location = new Point(0, 35);
            textBoxMsg.Multiline = true;
            textBoxMsg.ReadOnly = true;
            textBoxMsg.ScrollBars = ScrollBars.Vertical;
            textBoxMsg.Size = new Size(403, 234);
            textBoxMsg.TabStop = false;
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.FromArgb(198, 222, 255);
            ClientSize = new Size(480, 272);
            Controls.Add(textBoxMsg);
            Controls.Add(MenuLabel);
            FormBorderStyle = FormBorderStyle.None;
            Load += new EventHandler(HistoryView_Load);
            ResumeLayout(false);
            bcBack = NewButton(403, 195, null, BackButton_Click);
        }
    }
}
