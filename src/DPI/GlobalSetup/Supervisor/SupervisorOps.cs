/*
 * Three parameter pages, built on BaseParameters, let the user view and change the backlight
 * settings. BacklightParameters lists the condition, the brightness and, only while the backlight
 * is enabled, the timer interval. Picking condition or brightness opens a sub-page with the
 * current value preselected. The timer interval is edited in place through the number entry. Each
 * sub-page writes the selected row index straight to the instrument and returns to
 * BacklightParameters with its own row preselected.
 */
using System.Windows.Forms;
using DPI.Controls;
using DPI.Classes;
using DPI.View;
using DPI.Utilities;


namespace DPI.GlobalSetup.Supervisor {
    // ================================================================
    // ================================================================
    internal class BacklightParameters : BaseParameters {

        // ================================================================
        // ================================================================
        public BacklightParameters(int selected_parameter)
            : base(selected_parameter) {
            // The three descriptions line up with rows 0 (condition), 1 (brightness) and 2
            // (timer).
            PEV.lTitle.Text = (string)CurrentLanguageTable["ID_BACKLIGHT"];
            PEV.sDescription[0] = (string)CurrentLanguageTable["ID_TIMEOUT"];
            PEV.sDescription[1] = (string)CurrentLanguageTable["ID_BACKLIGHT"];
            PEV.sDescription[2] = (string)CurrentLanguageTable["ID_BACKLIGHT_TIMER"];
            Initialise();
        }

        /// <summary>
        /// Reads the live settings each time. A condition value of 1 shows Enabled and exposes
        /// three rows; any other value shows Disabled with only two rows, so the timer row is not
        /// offered.
        /// </summary>
        protected override void GetData() {
            uint cond = Program.MyInstrument.GetBacklightCondition();
            if (cond == 1) {
                PEV.sData[0] = (string)CurrentLanguageTable["ID_ENABLED"];
                PEV.iNumberOfParameters = 3;
            }
            else {
                PEV.sData[0] = (string)CurrentLanguageTable["ID_DISABLED"];
                PEV.iNumberOfParameters = 2;
            }
            // Brightness codes 0 to 4 map to 20% through 100% in steps of 20; for example, 3 gives
            // " 80%". A leading space pads each value to four characters. Any other code leaves
            // sData[1] unchanged.
            uint status = Program.MyInstrument.GetBacklightBrightness();
            if (status == 0) {
                PEV.sData[1] = " 20%";
            }
            else if (status == 1)
                PEV.sData[1] = " 40%";
            else if (status == 2)
                PEV.sData[1] = " 60%";
            else if (status == 3)
                PEV.sData[1] = " 80%";
            else if (status == 4)
                PEV.sData[1] = "100%";

            Instrument.SYSTEMTIME s;
            s = new Instrument.SYSTEMTIME(); ;
            // The interval comes back as a SYSTEMTIME, and only its hour, minute and second fields
            // are shown, as two-digit hh:mm:ss; for example, 0 h 2 min 0 s gives "00:02:00".
            s = Program.MyInstrument.GetBacklightInterval();
            PEV.sData[2] = string.Format("{0:d2}:{1:d2}:{2:d2}", s.wHour, s.wMinute, s.wSecond); ;
        }

        public override void FormatLabelsHandler() {
            int i = 0;
            foreach (ClickLabel l in PEV.LabelItems) {
                // Every label gets "description = value" for the row at the same index.
                l.Text = PEV.sDescription[i] + " = " + PEV.sData[i];
                i++;
            }
        }

        public override void ModifyHandler() {
            int selection = PEV.iSelectedParameter;
            if (selection == 0) {
                int condition = (int)Program.MyInstrument.GetBacklightCondition();
                // The current condition (0 or 1) becomes the preselected row, which matches the
                // Disabled and Enabled rows on the sub-page.
                Program.mMainView.ShowParametersPage(new BacklightConditionParameters(condition));
            }
            else if (selection == 1) {
                int brightness = (int)Program.MyInstrument.GetBacklightBrightness();
                // The brightness code 0 to 4 is the row index on the five-row brightness page.
                Program.mMainView.ShowParametersPage(new BacklightStatusParameters(brightness));
            }
            else if (selection == 2) {
                Instrument.SYSTEMTIME t;
                t = new Instrument.SYSTEMTIME();
                // Opens the time entry with the row description as its caption and the current
                // modify-button text as the starting value.
                if (Program.mMainView.mNumberEntry.Show(NumberEntry.E_EntryMode.TIME_WITH_LIMITS, PEV.sDescription[selection], PEV.bcModify.DkL1Text, string.Empty, 359999, 120, 0, 0, Instrument.E_PIN.NULL)
                    == DialogResult.OK) {
                    // The interval is written only when the entry closes with OK.
                    Program.mMainView.mNumberEntry.GetResultTime(ref t.wHour, ref t.wMinute, ref t.wSecond);
                    Program.MyInstrument.SetBacklightInterval(t);
                }
                // The data is reread and the labels redrawn whatever the outcome, so the row shows
                // the instrument's current interval.
                GetData();
                FormatLabelsHandler();
                PEV.HighLightLabels();
            }
        }
    }

    #region BacklightConditionParameters

    internal class BacklightConditionParameters : BaseParameters {
        public BacklightConditionParameters(int selected_parameter)
            : base(selected_parameter) {
            // Two rows, whose index is the condition value written on modify.
            PEV.iNumberOfParameters = 2;
            PEV.lTitle.Text = (string)CurrentLanguageTable["ID_BACKLIGHT"];
            PEV.sDescription[0] = (string)CurrentLanguageTable["ID_CONDITION"];
            PEV.sDescription[1] = (string)CurrentLanguageTable["ID_CONDITION"];
            Initialise();
        }

        protected override void GetData() {
            // Row 0 is Disabled and row 1 is Enabled, so the row index equals the condition code.
            PEV.sData[0] = (string)CurrentLanguageTable["ID_DISABLED"];
            PEV.sData[1] = (string)CurrentLanguageTable["ID_ENABLED"];
        }

        public override void FormatLabelsHandler() {
            int j = 0;
            foreach (ClickLabel l in PEV.LabelItems) {
                l.Text = PEV.sData[j++];
            }
        }

        public override void ModifyHandler() {
            // The selected row index is written as the condition value without any conversion.
            uint cond = (uint)PEV.iSelectedParameter;
            Program.MyInstrument.SetBacklightCondition(cond);
            BackHandler(string.Empty);
        }

        public override void BackHandler(string s) {
            // Returns to the main backlight page with the condition row, row 0, preselected.
            Program.mMainView.ShowParametersPage(new BacklightParameters(0));
        }
    }

    #endregion BacklightConditionParameters

    #region BacklightStatusParameters

    internal class BacklightStatusParameters : BaseParameters {
        public BacklightStatusParameters(int selected_parameter)
            : base(selected_parameter) {
            // Five rows, one for each brightness code from 0 to 4.
            PEV.iNumberOfParameters = 5;
            PEV.lTitle.Text = (string)CurrentLanguageTable["ID_BACKLIGHT"];
            PEV.sDescription[0] = (string)CurrentLanguageTable["ID_BACKLIGHT"];
            PEV.sDescription[1] = (string)CurrentLanguageTable["ID_BACKLIGHT"];
            PEV.sDescription[2] = (string)CurrentLanguageTable["ID_BACKLIGHT"];
            PEV.sDescription[3] = (string)CurrentLanguageTable["ID_BACKLIGHT"];
            PEV.sDescription[4] = (string)CurrentLanguageTable["ID_BACKLIGHT"];
            Initialise();
        }

        /// <summary>
        /// Row index equals the brightness code, so row 2 is " 60%" and writes code 2.
        /// </summary>
        protected override void GetData() {
            PEV.sData[0] = " 20%";
            PEV.sData[1] = " 40%";
            PEV.sData[2] = " 60%";
            PEV.sData[3] = " 80%";
            PEV.sData[4] = "100%";
        }

        public override void FormatLabelsHandler() {
            int i = 0;
            foreach (ClickLabel l in PEV.LabelItems) {
                l.Text = PEV.sDescription[i] + " = " + PEV.sData[i];
                i++;
            }
        }

        public override void ModifyHandler() {
            int brightness = PEV.iSelectedParameter;
            // The selected row index is written as the brightness code without any conversion.
            Program.MyInstrument.SetBacklightBrightness((uint)brightness);
            BackHandler(string.Empty);
        }

        public override void BackHandler(string s) {
            // Returns to the main backlight page with the brightness row, row 1, preselected.
            Program.mMainView.ShowParametersPage(new BacklightParameters(1));
        }
    }
    #endregion
}
