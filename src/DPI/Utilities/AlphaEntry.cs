/*
 * Runs a modal on-screen keyboard that edits a line of text. Show or Show_AllowEmptyResult primes
 * the buffer through Start. The key handlers then edit sEntry and redraw it with a trailing
 * cursor, and OK trims the buffer into sResult and closes. Cancel leaves sResult empty, so callers
 * read GetResultString only after an OK result. Each typed character is taken from its key's
 * current label, which the shift key switches between upper and lower case.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DPI.Controls.Buttons;
using DPI.View;

namespace DPI.Utilities
{
    /// <summary>
    /// On-screen keyboard for names (save setup, aliases, user units, file names). Show() starts
    /// from the current text and returns OK with the edited text in GetResultString().
    /// </summary>
    public class AlphaEntry : DView
    {
        /// <summary>
        /// Key labels in layout order, ten per row; the final space is the space bar, which is
        /// drawn with an empty label.
        /// </summary>
        private const string KEYS = "1234567890QWERTYUIOPASDFGHJKL-ZXCVBNM._ ";

        private string sEntry = string.Empty;
        private string sResult = string.Empty;
        private int iMaxChars;
        private bool bAllowEmpty;
        private bool bUpper = true;

        private Label lEntry;
        private bcBase[] bcKeys = new bcBase[KEYS.Length];
        private bcBase bcOK, bcCancel;

        public AlphaEntry()
        {
            InitializeComponent();
        }

        public DialogResult Show(string current, int maxChars)
        {
            Start(current, maxChars, false);
            return ShowDialog();
        }

        public DialogResult Show_AllowEmptyResult(string current, int maxChars)
        {
            Start(current, maxChars, true);
            return ShowDialog();
        }

        public string GetResultString()
        {
            return sResult;
        }

        private void Start(string current, int maxChars, bool allowEmpty)
        {
            // A non-positive limit falls back to 20 characters, and a longer starting text is cut
            // to the limit; with maxChars 0, a 25-character name keeps its first 20.
            iMaxChars = maxChars > 0 ? maxChars : 20;
            bAllowEmpty = allowEmpty;
            sEntry = current ?? string.Empty;
            if (sEntry.Length > iMaxChars)
                sEntry = sEntry.Substring(0, iMaxChars);
            sResult = string.Empty;
            // The buttons are translated only when the main view exists; otherwise they keep the
            // English labels set in InitializeComponent.
            if (Program.mMainView != null && Program.mMainView.mGeneral != null)
            {
                bcOK.DkL1Text = Program.mMainView.mGeneral.TEXT("ID_BUTTON_OK");
                bcCancel.DkL1Text = Program.mMainView.mGeneral.TEXT("ID_BUTTON_CANCEL");
            }
            ShowEntry();
        }

        private void ShowEntry()
        {
            lEntry.Text = sEntry + "_";
        }

        private void KeyClicked(object sender, EventArgs e)
        {
            string k = ((bcBase)sender).DkL1Text;
            // The space bar's label is empty, so an empty label types a space.
            if (k.Length == 0)
                k = " ";
            // Keys pressed at the limit are ignored without any message.
            if (sEntry.Length < iMaxChars)
                sEntry += k;
            ShowEntry();
        }

        private void ShiftClicked(object sender, EventArgs e)
        {
            bUpper = !bUpper;
            for (int i = 0; i < KEYS.Length; i++)
                bcKeys[i].DkL1Text = bUpper ? KEYS[i].ToString().ToUpper() : KEYS[i].ToString().ToLower();
            // Changing the case of a space still gives a space, so the space bar's label is set
            // back to empty to keep it blank.
            bcKeys[KEYS.Length - 1].DkL1Text = string.Empty;
        }

        private void DeleteClicked(object sender, EventArgs e)
        {
            if (sEntry.Length > 0)
                sEntry = sEntry.Substring(0, sEntry.Length - 1);
            ShowEntry();
        }

        private void ClearClicked(object sender, EventArgs e)
        {
            sEntry = string.Empty;
            ShowEntry();
        }

        private void CancelClicked(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void OkClicked(object sender, EventArgs e)
        {
            // Only Show_AllowEmptyResult accepts an empty name.
            string s = sEntry.Trim();
            // An entry of spaces trims to empty and is refused the same way, and the keyboard
            // stays open.
            if (s.Length == 0 && !bAllowEmpty)
                return;
            sResult = s;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            BackColor = Color.FromArgb(198, 222, 255);
            ClientSize = new Size(480, 272);
            FormBorderStyle = FormBorderStyle.None;
            Name = "AlphaEntry";
            lEntry = NumberEntry.MakeLabel(this, 4, 2, 472, 36, 18F, Color.White);
            lEntry.TextAlign = ContentAlignment.MiddleLeft;
            // Four rows of ten keys; the last key is the space bar.
            for (int i = 0; i < KEYS.Length; i++)
            {
                string t = i == KEYS.Length - 1 ? string.Empty : KEYS[i].ToString();
                bcKeys[i] = NumberEntry.MakeKey(this, t, 4 + (i % 10) * 47, 42 + (i / 10) * 46, 44, 43, KeyClicked);
            }
            NumberEntry.MakeKey(this, "\u21e7", 4, 226, 91, 43, ShiftClicked);
            NumberEntry.MakeKey(this, "\u2190", 98, 226, 91, 43, DeleteClicked);
            NumberEntry.MakeKey(this, "C", 192, 226, 91, 43, ClearClicked);
            bcCancel = NumberEntry.MakeKey(this, "Cancel", 286, 226, 91, 43, CancelClicked);
            bcOK = NumberEntry.MakeKey(this, "OK", 380, 226, 94, 43, OkClicked);
            ResumeLayout(false);
        }
    }
}
