/*
 * Builds three two-choice slew-rate settings pages: overshoot, rate and time units. On each page
 * the index of the chosen option (0 or 1) is passed straight to an instrument setter for the
 * instrument's current range. The page then reopens the slew-rate parameters page with one of its
 * items preselected. The three classes share the same label filling; they differ only in texts,
 * setter and return position.
 */
using DPI.Classes;
using DPI.Controls;
using DPI.View;
using Utils.MessageBoxExLib;

namespace DPI.ControlSetup
{
    /// <summary>
    /// Class that contains parameters.
    /// </summary>
    internal class SlewRateOvershootParameters : BaseParameters
    {
        #region methods
        public SlewRateOvershootParameters(int selected_parameter)
            : base(selected_parameter)
        {
            // Both descriptions get the same text, so the two options share one caption and differ
            // only in their sData entries.
            PEV.iNumberOfParameters = 2;
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_SLEW_RATE");
            PEV.sDescription[0] = Program.mMainView.mGeneral.TEXT("ID_OVERSHOOT");
            PEV.sDescription[1] = Program.mMainView.mGeneral.TEXT("ID_OVERSHOOT");
            Initialise();
        }

        /// <summary>
        /// The order of these entries fixes the value sent to the instrument: index 0 means fast
        /// and index 1 means no overshoot.
        /// </summary>
        protected override void GetData()
        {
            PEV.sData[0] = Program.mMainView.mGeneral.TEXT("ID_FAST");
            PEV.sData[1] = Program.mMainView.mGeneral.TEXT("ID_NO_OVERSHOOT");
        }

        /// <summary>
        /// Labels are filled from sData[0] upward with no scroll offset, so the first label shows
        /// the fast text and the second shows the no-overshoot text.
        /// </summary>
        public override void FormatLabelsHandler()
        {
            int label_counter = 0;
            foreach (ClickLabel label in PEV.LabelItems)
            {
                label.Text = PEV.sData[label_counter];
                label_counter++;
            }
        }

        public override void ModifyHandler()
        {
            int sel_parameter = PEV.iSelectedParameter;
            // The selected index itself is the setting, applied to the range returned by GetRange;
            // for example, choosing the second option passes 1.
            Program.MyInstrument.SetSlewRateFastOrNoOvershoot(Program.MyInstrument.GetRange(), sel_parameter);
            // Leaving right after the set call returns the user to the slew-rate page without any
            // further confirmation.
            BackHandler(string.Empty);
        }

        public override void BackHandler(string s)
        {
                // Reopens the slew-rate page with item 0 selected; the rate page returns with 1,
                // and the time page returns with an index its caller supplies.
                Program.mMainView.ShowParametersPage(new SlewRateParameters(0));
            
        }

        #endregion

    }

    /// <summary>
    /// Class that contains parameters for Linear Change.
    /// </summary>
    internal class SlewRateRateParameters : BaseParameters
    {
        /// <summary>
        /// Constructor for Linear Change class.
        /// </summary>
        public SlewRateRateParameters(int selected_parameter)
            : base(selected_parameter)
        {
            PEV.iNumberOfParameters = 2;
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_SLEW_RATE");
            PEV.sDescription[0] = Program.mMainView.mGeneral.TEXT("ID_RATE");
            PEV.sDescription[1] = Program.mMainView.mGeneral.TEXT("ID_RATE");
            Initialise();
        }

        protected override void GetData()
        {
            // Index 0 (max rate) and index 1 (linear) are the values passed to
            // SetSlewRateMaxRateOrValue.
            PEV.sData[0] = Program.mMainView.mGeneral.TEXT("ID_MAX_RATE");
            PEV.sData[1] = Program.mMainView.mGeneral.TEXT("ID_LINEAR");
        }

        public override void FormatLabelsHandler()
        {
            int label_counter = 0;
            foreach (ClickLabel label in PEV.LabelItems)
            {
                label.Text = PEV.sData[label_counter];
                label_counter++;
            }
        }

        public override void ModifyHandler()
        {
            int sel_parameter = PEV.iSelectedParameter;
            // The chosen index is applied to the current range, in the same way as on the
            // overshoot page.
            Program.MyInstrument.SetSlewRateMaxRateOrValue(Program.MyInstrument.GetRange(), sel_parameter);
            BackHandler(string.Empty);
        }

        public override void BackHandler(string s)
        {
                // Returns to the slew-rate page with item 1 selected.
                Program.mMainView.ShowParametersPage(new SlewRateParameters(1));
            
        }

    }

    /// <summary>
    /// Class that contains parameters for Time.
    /// </summary>
    internal class SlewRateTimeParameters : BaseParameters
    {
        /// <summary>
        /// Item to select on the slew-rate page when this page closes, kept from the constructor
        /// because this page, unlike the other two, has no fixed return position.
        /// </summary>
        int ReturnParameter;
        /// <summary>
        /// Constructor for Time class.
        /// </summary>
        public SlewRateTimeParameters(int selected_parameter, int return_parameter)
            : base(selected_parameter)
        {
            ReturnParameter = return_parameter;
            PEV.iNumberOfParameters = 2;
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_SLEW_RATE");
            PEV.sDescription[0] = Program.mMainView.mGeneral.TEXT("ID_UNITS");
            PEV.sDescription[1] = Program.mMainView.mGeneral.TEXT("ID_UNITS");
            Initialise();
        }

        protected override void GetData()
        {
            // Index 0 (per second) and index 1 (per minute) are the values SetSlewRateUnits
            // receives.
            PEV.sData[0] = Program.mMainView.mGeneral.TEXT("ID_PER_SECOND");
            PEV.sData[1] = Program.mMainView.mGeneral.TEXT("ID_PER_MINUTE");
        }

        public override void FormatLabelsHandler()
        {
            int label_counter = 0;
            foreach (ClickLabel label in PEV.LabelItems)
            {
                label.Text = PEV.sData[label_counter];
                label_counter++;
            }
        }

        public override void ModifyHandler()
        {
            int sel_parameter = PEV.iSelectedParameter;
            Program.MyInstrument.SetSlewRateUnits(Program.MyInstrument.GetRange(), sel_parameter);
            BackHandler(string.Empty);
        }

        public override void BackHandler(string s)
        {
            // Uses the stored index, so the slew-rate page reopens on whichever item led here.
            Program.mMainView.ShowParametersPage(new SlewRateParameters(ReturnParameter));
        }

    }

}
