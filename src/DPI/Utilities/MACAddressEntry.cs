/*
 * Edits a MAC address held as a bare string of up to twelve hex digits. Show strips the spaces
 * from the current value, the keys append or delete digits, and Format puts a space between each
 * pair for both the display and the result. OK accepts whatever digits are present, even fewer
 * than twelve. Cancel leaves the result empty.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DPI.Controls.Buttons;
using DPI.View;

namespace DPI.Utilities
{
    /// <summary>
    /// Hex pad for the Ethernet MAC address. Show() takes the address as six space-separated
    /// pairs and GetResultString() gives the new one in the same form.
    /// </summary>
    public class MACAddressEntry : DView
    {
        private const int DIGITS = 12;

        private string sDigits = string.Empty;
        private string sResult = string.Empty;
        private Label lTitle, lEntry;
        private bcBase bcOK, bcCancel;

        public MACAddressEntry()
        {
            InitializeComponent();
        }

        public DialogResult Show(string current, int maxChars)
        {
            // A value with more than twelve characters once its spaces are removed is discarded,
            // so editing then starts from empty.
            sDigits = (current ?? string.Empty).Replace(" ", string.Empty);
            if (sDigits.Length > DIGITS)
                sDigits = string.Empty;
            sResult = string.Empty;
            lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_ETHERNET_MAC_ADDRESS");
            bcOK.DkL1Text = Program.mMainView.mGeneral.TEXT("ID_BUTTON_OK");
            bcCancel.DkL1Text = Program.mMainView.mGeneral.TEXT("ID_BUTTON_CANCEL");
            ShowEntry();
            return ShowDialog();
        }

        public string GetResultString()
        {
            return sResult;
        }

        /// <summary>
        /// Pairs of digits separated by spaces, e.g. "00 11 22 33 44 55".
        /// </summary>
        private string Format()
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < sDigits.Length; i++)
            {
                // A space goes before each even index except the first: "001122" becomes "00 11
                // 22", and an odd count leaves the last digit alone, so "00112" gives "00 11 2".
                if (i > 0 && i % 2 == 0)
                    sb.Append(' ');
                sb.Append(sDigits[i]);
            }
            return sb.ToString();
        }

        private void ShowEntry()
        {
            lEntry.Text = Format();
        }

        private void KeyClicked(object sender, EventArgs e)
        {
            // Digits beyond twelve are ignored.
            if (sDigits.Length < DIGITS)
                sDigits += ((bcBase)sender).DkL1Text;
            ShowEntry();
        }

        private void DeleteClicked(object sender, EventArgs e)
        {
            if (sDigits.Length > 0)
                sDigits = sDigits.Substring(0, sDigits.Length - 1);
            ShowEntry();
        }

        private void CancelClicked(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void OkClicked(object sender, EventArgs e)
        {
            // The caller checks the pattern; an incomplete address is reported there.
            sResult = Format();
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            BackColor = Color.FromArgb(198, 222, 255);
            ClientSize = new Size(480, 272);
            FormBorderStyle = FormBorderStyle.None;
            Name = "MACAddressEntry";
            lTitle = NumberEntry.MakeLabel(this, 0, 0, 480, 32, 16F, Color.LightSkyBlue);
            lEntry = NumberEntry.MakeLabel(this, 40, 40, 400, 40, 20F, Color.White);
            string keys = "0123456789ABCDEF";
            for (int i = 0; i < keys.Length; i++)
                NumberEntry.MakeKey(this, keys[i].ToString(), 8 + (i % 4) * 80, 88 + (i / 4) * 46, 76, 43, KeyClicked);
            NumberEntry.MakeKey(this, "\u2190", 336, 88, 136, 43, DeleteClicked);
            bcCancel = NumberEntry.MakeKey(this, "Cancel", 336, 134, 136, 43, CancelClicked);
            bcOK = NumberEntry.MakeKey(this, "OK", 336, 180, 136, 89, OkClicked);
            ResumeLayout(false);
        }
    }
}
