/*
 * Runs a numeric keypad in one of several entry modes. Start records the mode, limits and starting
 * text, and the key handlers edit sEntry and redraw it. OK goes through Enter, which validates the
 * entry for the mode and, in PIN mode, runs the PIN gate; a failed entry shows an error and clears
 * the pad, and an accepted one is stored in sResult and closes it with OK. A correct PIN sets
 * iMenu, and OpenMenu shows that menu after the modal Show returns, or at once when the pad is
 * used modeless. The GetResult methods parse sResult, so they expect an accepted entry.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DPI.Controls.Buttons;
using DPI.View;
using Instrument;
using Utils.MessageBoxExLib;

namespace DPI.Utilities
{
    /// <summary>
    /// On-screen number pad. Show() returns OK once the entry is valid for its mode and inside the
    /// limits; GetResult... then returns it. In PIN mode the pad is also the gate: the right PIN
    /// opens its menu, and the new-PIN modes take the PIN twice and store it.
    /// </summary>
    public class NumberEntry : DView
    {
        /// <summary>
        /// The mode picks the separator key, the check in Validate and the GetResult method that
        /// fits the entry.
        /// </summary>
        public enum E_EntryMode
        {
            DOUBLE,
            UINT32,
            PIN,
            TIME,
            TIME_WITH_LIMITS,
            DATE,
            OPTION,
            SERIAL_NUMBER,
            IP_ADDRESS,
            IP_ADDRESS_ANY,
            SUB_NET_MASK
        }

        // Factory PINs. The user PINs start as the two defaults; the others are fixed.
        public readonly string DEFAULT_SUPERVISOR_PIN = "4321";
        public readonly string DEFAULT_CALIBRATION_PIN = "7531";
        public readonly string CONFIGURATION_PIN = "2580";
        public readonly string SERVICE_PIN = "3690";
        public readonly string ENGINEERING_PIN = "1470";
        public readonly string SOFTWARE_UPGRADE_PIN = "9512";

        /// <summary>
        /// ePin is the current PIN step and changes during a PIN change; ePinFirst and sFirstPin
        /// keep the first new-PIN entry until the second one arrives.
        /// </summary>
        private E_EntryMode eMode;
        private E_PIN ePin, ePinFirst;
        private string sFirstPin, sTitle;
        /// <summary>
        /// Index of the menu that the accepted PIN opens; -1 means none.
        /// </summary>
        private int iMenu = -1;
        private double dLow, dHigh;
        private bool bLimits;
        private int iMaxChars, iDecimals;
        private string sEntry = string.Empty;
        private string sResult = string.Empty;

        private Label lTitle, lEntry, lUnits, lLimits;
        /// <summary>
        /// The one key whose label Start sets for each mode.
        /// </summary>
        private bcBase bcSep;

        public NumberEntry()
        {
            InitializeComponent();
        }

        public DialogResult Show(E_EntryMode mode, string title, string current, string units, object max, object min, int maxChars, int decimals, E_PIN pin = E_PIN.NULL)
        {
            Start(mode, title, current, units, max, min, maxChars, decimals, pin);
            DialogResult r = ShowDialog();
            // The menu opens only after ShowDialog has returned and the pad is gone; OpenMenu does
            // nothing unless a PIN set iMenu.
            OpenMenu();
            return r;
        }

        /// <summary>
        /// Sets the pad up for one entry. max and min may come in either order; both zero (or
        /// null) means no limit.
        /// </summary>
        public void Start(E_EntryMode mode, string title, string current, string units, object max, object min, int maxChars, int decimals, E_PIN pin)
        {
            eMode = mode;
            ePin = pin;
            iMenu = -1;
            sTitle = title;
            iDecimals = decimals;
            // Falls back to 12 digits when maxChars is not positive. In PIN mode this is also the
            // exact PIN length that Validate requires.
            iMaxChars = maxChars > 0 ? maxChars : 12;
            double a = max == null ? 0 : Convert.ToDouble(max);
            double b = min == null ? 0 : Convert.ToDouble(min);
            // Sorting the two bounds lets callers pass them either way round: max 0 and min 100
            // give 0 ... 100.
            dLow = Math.Min(a, b);
            dHigh = Math.Max(a, b);
            // Limits apply when either bound is non-zero, so 0 and 100 still limit the entry; PIN
            // mode never has limits.
            bLimits = (a != 0 || b != 0) && mode != E_EntryMode.PIN;
            sResult = string.Empty;
            // A PIN always starts empty; the other modes start from the current value.
            sEntry = (mode == E_EntryMode.PIN || current == null) ? string.Empty : current.Trim();
            // A starting value with more digits than allowed is discarded, not cut. Digits counts
            // only 0 to 9, so signs, points and separators do not count.
            if (Digits(sEntry) > iMaxChars)
                sEntry = string.Empty;
            lTitle.Text = title;
            lUnits.Text = units;
            lLimits.Text = LimitsText();
            // Key 9 is the one separator key: a colon for times, a slash for dates, a minus for
            // decimals, and hidden in the other modes.
            switch (mode)
            {
                case E_EntryMode.TIME:
                case E_EntryMode.TIME_WITH_LIMITS: bcSep.DkL1Text = ":"; break;
                case E_EntryMode.DATE: bcSep.DkL1Text = "/"; break;
                case E_EntryMode.DOUBLE: bcSep.DkL1Text = "-"; break;
                default: bcSep.DkL1Text = string.Empty; break;
            }
            bcSep.Visible = bcSep.DkL1Text.Length > 0;
            ShowEntry();
        }

        private string LimitsText()
        {
            if (!bLimits)
                return string.Empty;
            if (eMode == E_EntryMode.TIME_WITH_LIMITS)
                return SecondsToTime(dLow) + " ... " + SecondsToTime(dHigh);
            // Only DOUBLE uses iDecimals; the other modes show their limits with no decimals.
            string f = "F" + (eMode == E_EntryMode.DOUBLE ? iDecimals : 0);
            return dLow.ToString(f) + " ... " + dHigh.ToString(f);
        }

        private static string SecondsToTime(double d)
        {
            int s = (int)d;
            return string.Format("{0:d2}:{1:d2}:{2:d2}", s / 3600, (s / 60) % 60, s % 60);
        }

        private void ShowEntry()
        {
            // A PIN is shown as one star per typed character.
            lEntry.Text = eMode == E_EntryMode.PIN ? new string('*', sEntry.Length) : sEntry;
        }

        private void Key(string k)
        {
            // The minus key toggles a leading sign instead of appending, so pressing it twice
            // restores the entry.
            if (k == "-")
            {
                sEntry = sEntry.StartsWith("-") ? sEntry.Substring(1) : "-" + sEntry;
            }
            else if (Digits(sEntry) < iMaxChars || k == "." || k == ":" || k == "/")
            {
                // Separators get past the digit limit because Digits ignores them. A point is
                // refused in DOUBLE when no decimals are allowed or one is already present, and in
                // UINT32, PIN, OPTION and SERIAL_NUMBER in every case.
                if (k == "." && (eMode == E_EntryMode.DOUBLE && (iDecimals == 0 || sEntry.Contains(".")) || eMode == E_EntryMode.UINT32 || eMode == E_EntryMode.PIN || eMode == E_EntryMode.OPTION || eMode == E_EntryMode.SERIAL_NUMBER))
                    return;
                // The whole buffer is capped at 16 characters, separators and sign included.
                if (sEntry.Length < 16)
                    sEntry += k;
            }
            ShowEntry();
        }

        private void KeyClicked(object sender, EventArgs e)
        {
            Key(((bcBase)sender).DkL1Text);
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
            // Setting DialogResult does not close a modeless form, so the pad is hidden
            // explicitly.
            if (!Modal)
                Hide();
        }

        private void OkClicked(object sender, EventArgs e)
        {
            Enter(sEntry);
        }

        /// <summary>
        /// Takes an entry as if typed and OK pressed. A valid entry closes the pad with OK and
        /// returns true; an invalid one is refused with a message and the pad stays open.
        /// </summary>
        public bool Enter(string entry)
        {
            // The entry is stored first so that a failed check can clear it below.
            sEntry = entry;
            string sError = Validate(entry);
            // The PIN gate runs only on a PIN of the right shape.
            if (sError == null && eMode == E_EntryMode.PIN)
                sError = PinEntered(entry);
            if (sError != null)
            {
                // An empty error is the PIN gate asking for the PIN again: no message is shown,
                // but the entry is cleared and the pad stays open.
                if (sError.Length > 0 && Program.mMessageBoxControl != null)
                {
                    MessageBoxArgs args = new MessageBoxArgs("ID_ERROR", sError, MessageBoxExButtons.OK, MessageBoxExIcon.Hand, 0, TimeoutResult.Timeout, null, false);
                    Program.mMessageBoxControl.OnEventMessageBox(args);
                }
                sEntry = string.Empty;
                ShowEntry();
                return false;
            }
            sResult = entry;
            DialogResult = DialogResult.OK;
            // When modeless, the pad hides and opens the menu here, because the OpenMenu call in
            // Show runs only on the modal path.
            if (!Modal)
            {
                Hide();
                OpenMenu();
            }
            return true;
        }

        /// <summary>
        /// Returns null when the entry is valid for the mode and limits, otherwise the text key
        /// of the reason.
        /// </summary>
        private string Validate(string s)
        {
            double d;
            ushort h = 0, m = 0, sec = 0;
            switch (eMode)
            {
                case E_EntryMode.DOUBLE:
                    // The invariant culture makes '.' the decimal point, matching the pad's point
                    // key.
                    if (!double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                        return "ID_ENTER_REQUIRED_VALUE";
                    return InLimits(d);
                case E_EntryMode.UINT32:
                case E_EntryMode.OPTION:
                case E_EntryMode.SERIAL_NUMBER:
                    uint u;
                    // NumberStyles.None allows digits only, so a sign or point is refused; values
                    // above uint.MaxValue also fail.
                    if (!uint.TryParse(s, NumberStyles.None, CultureInfo.InvariantCulture, out u))
                        return "ID_ENTER_REQUIRED_VALUE";
                    return InLimits(u);
                case E_EntryMode.PIN:
                    // A PIN must be exactly iMaxChars digits; with 4, both "123" and "12a4" are
                    // refused.
                    return (s.Length == iMaxChars && IsDigits(s)) ? null : "ID_INCORRECT_PIN";
                case E_EntryMode.TIME:
                case E_EntryMode.TIME_WITH_LIMITS:
                    // Needs three colon-separated parts, with minutes and seconds up to 59; hours
                    // are checked next.
                    if (!SplitThree(s, ':', ref h, ref m, ref sec) || m > 59 || sec > 59)
                        return "ID_ENTER_REQUIRED_VALUE";
                    if (eMode == E_EntryMode.TIME)
                        return h > 23 ? "ID_OUT_OF_RANGE" : null;
                    // Limits are compared in seconds; 01:30:00 is 5400.
                    return InLimits(h * 3600 + m * 60 + sec);
                case E_EntryMode.DATE:
                    ushort day = 0, month = 0, year = 0;
                    if (!SplitThree(s, '/', ref h, ref m, ref sec))
                        return "ID_ENTER_REQUIRED_VALUE";
                    GetDate(h, m, sec, ref day, ref month, ref year);
                    // The year counts as 2000 plus the two digits for the day count, so with the
                    // day first 29/02/24 is accepted and 29/02/23 refused.
                    if (month < 1 || month > 12 || year > 99 || day < 1 || day > DateTime.DaysInMonth(2000 + year, month))
                        return "ID_OUT_OF_RANGE";
                    return null;
                default:
                    // The remaining modes are the three address modes; IsAddress tells them apart
                    // by eMode.
                    return IsAddress(s) ? null : "ID_INVALID_PATTERN";
            }
        }

        private string InLimits(double d)
        {
            // Both bounds are inclusive.
            return (!bLimits || (d >= dLow && d <= dHigh)) ? null : "ID_OUT_OF_RANGE";
        }

        private static int Digits(string s)
        {
            int n = 0;
            foreach (char c in s)
                if (c >= '0' && c <= '9')
                    n++;
            return n;
        }

        private static bool IsDigits(string s)
        {
            foreach (char c in s)
                if (c < '0' || c > '9')
                    return false;
            // An empty string does not count as digits.
            return s.Length > 0;
        }

        private static bool SplitThree(string s, char sep, ref ushort a, ref ushort b, ref ushort c)
        {
            string[] p = (s ?? string.Empty).Split(sep);
            // Needs exactly three parts, each parsing as a ushort, so an empty part such as
            // "12::00" fails.
            return p.Length == 3 && ushort.TryParse(p[0], out a) && ushort.TryParse(p[1], out b) && ushort.TryParse(p[2], out c);
        }

        /// <summary>
        /// Dotted quad. A sub-net mask must be contiguous ones; a plain address may not be
        /// 0.0.0.0 unless any address is allowed.
        /// </summary>
        private bool IsAddress(string s)
        {
            string[] p = (s ?? string.Empty).Split('.');
            if (p.Length != 4)
                return false;
            uint v = 0;
            foreach (string q in p)
            {
                byte b;
                // IsDigits first rejects the signs and spaces that byte.TryParse would accept, and
                // byte.TryParse then rejects values over 255.
                if (!IsDigits(q) || !byte.TryParse(q, out b))
                    return false;
                v = (v << 8) | b;
            }
            if (eMode == E_EntryMode.SUB_NET_MASK)
                return v != 0 && ((~v + 1) & ~v) == 0;
            return eMode == E_EntryMode.IP_ADDRESS_ANY || v != 0;
        }

        private void GetDate(ushort a, ushort b, ushort c, ref ushort day, ref ushort month, ref ushort year)
        {
            // North America enters month first, as GetNowString shows it.
            bool bUSA = Program.MyInstrument != null && Program.MyInstrument.GetAreaOfUse() == E_AREA_OF_USE.AREA_NORTH_AMERICA;
            // In North America the first part is the month: 03/04/24 gives day 4, month 3;
            // elsewhere it gives day 3, month 4.
            day = bUSA ? b : a;
            month = bUSA ? a : b;
            year = c;
        }

        /// <summary>
        /// The PIN gate. Returns null when the PIN is taken (its menu to be opened, or the new
        /// PIN stored), string.Empty when the pad asks again, otherwise the text key of the
        /// refusal.
        /// </summary>
        private string PinEntered(string s)
        {
            DPI.Menu.cMenu m = Program.mMainView.mMenu;
            switch (ePin)
            {
                // Every step other than the new-PIN ones is a gate. The user supervisor and
                // calibration PINs are checked first and open only their own menu; the fixed PINs
                // are accepted at any gate step.
                default:
                    if (ePin == E_PIN.SUPERVISION && s == Program.MyInstrument.GetUserSupPIN())
                        iMenu = m.mSUPERVISOR;
                    else if (ePin == E_PIN.CALIBRATION && s == Program.MyInstrument.GetUserCalPIN())
                        iMenu = m.mCALIBRATION;
                    else if (s == CONFIGURATION_PIN)
                        iMenu = m.mCONFIGURATION;
                    else if (s == SERVICE_PIN)
                        iMenu = m.mSERVICE;
                    else if (s == ENGINEERING_PIN)
                        iMenu = m.mENGINEERING;
                    else if (s == SOFTWARE_UPGRADE_PIN)
                        iMenu = m.mSOFTWARE_UPGRADES;
                    else
                        return "ID_INCORRECT_PIN";
                    break;
                case E_PIN.NEW_SUP_PIN_FIRST:
                case E_PIN.NEW_CAL_PIN_FIRST:
                    // The first entry is kept and the same PIN is asked for again.
                    sFirstPin = s;
                    ePinFirst = ePin;
                    ePin = E_PIN.NEW_PIN_SECOND;
                    lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_ENTER_NEW_PIN_AGAIN");
                    // string.Empty makes Enter clear the pad without a message and keep it open
                    // for the second entry.
                    return string.Empty;
                case E_PIN.NEW_PIN_SECOND:
                    // A mismatch starts the change again from the first entry.
                    ePin = ePinFirst;
                    lTitle.Text = sTitle;
                    if (s != sFirstPin)
                        return "ID_PINS_DO_NOT_MATCH";
                    if (ePinFirst == E_PIN.NEW_SUP_PIN_FIRST)
                        Program.MyInstrument.SetUserSupPIN(s);
                    else
                        Program.MyInstrument.SetUserCalPIN(s);
                    // iMenu stays -1 here, so no menu opens after a PIN change.
                    break;
            }
            return null;
        }

        /// <summary>
        /// Opens the menu that the PIN gave, once the pad is out of the way.
        /// </summary>
        private void OpenMenu()
        {
            if (iMenu < 0)
                return;
            DPI.Menu.cMenu m = Program.mMainView.mMenu;
            m.SetUpMenu(iMenu, 0);
            // Cleared before the menu is shown so that a later call cannot open it a second time.
            iMenu = -1;
            m.Show();
        }

        public double GetResultDouble()
        {
            // double.Parse throws on an empty string, so this is only valid after an OK result.
            return double.Parse(sResult, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        public uint GetResultUInt32()
        {
            return uint.Parse(sResult, CultureInfo.InvariantCulture);
        }

        public string GetResultString()
        {
            return sResult;
        }

        public void GetResultTime(ref ushort hour, ref ushort minute, ref ushort second)
        {
            // The split result is ignored; it always succeeds on an accepted TIME entry.
            SplitThree(sResult, ':', ref hour, ref minute, ref second);
        }

        public void GetResultDate(ref ushort day, ref ushort month, ref ushort year)
        {
            ushort a = 0, b = 0, c = 0;
            SplitThree(sResult, '/', ref a, ref b, ref c);
            // Uses the same regional order as Validate, so the day and month come back as they
            // were checked.
            GetDate(a, b, c, ref day, ref month, ref year);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // The button texts are translated again each time the pad becomes visible, so a
            // language change shows on its next use.
            if (Visible && Program.mMainView != null && Program.mMainView.mGeneral != null)
            {
                bcOK.DkL1Text = Program.mMainView.mGeneral.TEXT("ID_BUTTON_OK");
                bcCancel.DkL1Text = Program.mMainView.mGeneral.TEXT("ID_BUTTON_CANCEL");
            }
        }

        /// <summary>
        /// Kept so that OnVisibleChanged can relabel OK and Cancel.
        /// </summary>
        private bcBase bcOK, bcCancel;

        /// <summary>
        /// A pad key: text in the first label, raising ClickedItem on release.
        /// </summary>
        internal static bcBase MakeKey(Control parent, string text, int x, int y, int w, int h, EventHandler click)
        {
            bcBase b = new bcBase();
            b.DkButtonSize = bcBase.E_BUTTON_SIZE.NUMERAL_WITH_TEXT;
            b.BackColor = Color.FromArgb(198, 222, 255);
            b.Location = new Point(x, y);
            b.Size = new Size(w, h);
            b.DkL1Font = new Font("Arial Unicode MS", 14F, FontStyle.Bold);
            // The label is 26 pixels high and centred vertically; a 38-pixel key puts it at y 6.
            b.DkL1Location = new Point(2, (h - 26) / 2);
            b.DkL1Size = new Size(w - 4, 26);
            b.DkL1TextAlign = ContentAlignment.TopCenter;
            b.DkL1Text = text;
            b.DkL1Visible = true;
            b.DkL2Visible = false;
            b.DkPB1Visible = false;
            b.DkPBGreyVisible = false;
            b.DKWindowID = E_DISPLAY_AREA.NULL;
            b.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(click);
            parent.Controls.Add(b);
            return b;
        }

        internal static Label MakeLabel(Control parent, int x, int y, int w, int h, float size, Color back)
        {
            Label l = new Label();
            l.Location = new Point(x, y);
            l.Size = new Size(w, h);
            l.Font = new Font("Arial Unicode MS", size, FontStyle.Regular);
            l.BackColor = back;
            l.TextAlign = ContentAlignment.MiddleCenter;
            parent.Controls.Add(l);
            return l;
        }

        /// <summary>
        /// Lays out a 3-by-4 grid of keys, 80 pixels apart across and 41 down. The empty key at
        /// index 9 is kept as bcSep so that Start can label it.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            BackColor = Color.FromArgb(198, 222, 255);
            ClientSize = new Size(480, 272);
            FormBorderStyle = FormBorderStyle.None;
            Name = "NumberEntry";
            lTitle = MakeLabel(this, 0, 0, 480, 32, 16F, Color.LightSkyBlue);
            lEntry = MakeLabel(this, 8, 38, 300, 40, 20F, Color.White);
            lEntry.TextAlign = ContentAlignment.MiddleRight;
            lUnits = MakeLabel(this, 312, 38, 160, 40, 14F, BackColor);
            lLimits = MakeLabel(this, 8, 80, 464, 24, 11F, BackColor);
            string[] keys = { "7", "8", "9", "4", "5", "6", "1", "2", "3", "", "0", "." };
            for (int i = 0; i < keys.Length; i++)
            {
                bcBase b = MakeKey(this, keys[i], 8 + (i % 3) * 80, 106 + (i / 3) * 41, 76, 38, KeyClicked);
                if (i == 9)
                    bcSep = b;
            }
            MakeKey(this, "\u2190", 256, 106, 104, 38, DeleteClicked);
            MakeKey(this, "C", 256, 147, 104, 38, ClearClicked);
            bcCancel = MakeKey(this, "Cancel", 368, 106, 104, 79, CancelClicked);
            bcOK = MakeKey(this, "OK", 256, 188, 216, 79, OkClicked);
            ResumeLayout(false);
        }
    }
}
