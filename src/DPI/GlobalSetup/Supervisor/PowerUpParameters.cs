/*
 * Shows the power-up settings for the instrument's current range as a parameter page. GetData
 * reads the power-up state: state 0 shows one "normal" row, and state 1 shows a "regulator" row
 * plus the setpoint, formatted with the instrument's format spec. FormatLabelsHandler builds
 * "description = value" labels and adds the pressure units to the second row. Choosing the first
 * row opens the state chooser page. Choosing the second row prompts for a new setpoint, then
 * re-reads the data and redraws the labels.
 */
using System.Windows.Forms;
using DPI.Controls;
using DPI.Utilities;
namespace DPI.GlobalSetup.Supervisor
{
    class PowerUpParameters : Classes.BaseParameters
    {
        /// <summary>
        /// Filled by GetData and handed to the state chooser page when the first row is modified.
        /// </summary>
        private int power_up_state;

        public PowerUpParameters(int selected_parameter) : base(selected_parameter)
        {
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_POWER_UP");
            PEV.sDescription[0] = Program.mMainView.mGeneral.TEXT("ID_POWER_UP");
            PEV.sDescription[1] = Program.mMainView.mGeneral.TEXT("ID_POWER_UP_SETPOINT");
            Initialise();
        }
        
        protected override void GetData()
        {
            double d = 0d;
            power_up_state = Program.MyInstrument.GetPowerUpState(Program.MyInstrument.GetRange());
            // Any state other than 0 or 1 leaves the row count and the data from an earlier read
            // unchanged.
            if (power_up_state == 0)
            {
                PEV.iNumberOfParameters = 1;
                PEV.sData[0] = Program.mMainView.mGeneral.TEXT("ID_NORMAL");
                return;
            }
            if (power_up_state == 1)
            {
                PEV.iNumberOfParameters = 2;
                PEV.sData[0] = Program.mMainView.mGeneral.TEXT("ID_REGULATOR");
                d = Program.MyInstrument.GetPowerUpSetpoint(Program.MyInstrument.GetRange());
                PEV.sData[1] = d.ToString(Program.MyInstrument.FormatSpec());
            }
        }
       
        public override void FormatLabelsHandler()
        {
            string s = Program.MyInstrument.mPressureUnits.GetUnitsString();
            int i = 0;
            foreach (ClickLabel c in this.PEV.LabelItems)
            {
                // Only the first two labels get text; any further labels keep their current text.
                if (i == 0)
                {
                    c.Text = PEV.sDescription[i] + " = " + PEV.sData[i];
                }
                else if (i == 1)
                {
                    c.Text = PEV.sDescription[i] + " = " + PEV.sData[i] + " " + s;
                }
                i++;
            }
        }

        public override void ModifyHandler()
        {
            int index = this.PEV.iSelectedParameter;
            switch (index)
            {
                case 0:
                    // The current state is passed as the chooser's selected parameter.
                    Program.mMainView.ShowParametersPage(new PowerUpStateParameters(power_up_state));
                    break;

                case 1:
                {
                    double high = 0d;
                    double low = 0d;
                    // The controller fills high and low by reference, and they become the entry
                    // dialog's upper and lower bounds.
                    Program.MyInstrument.mController.SetSetpointLimits(ref high, ref low);
                    int mResolution = 0;
                    Program.MyInstrument.GetResolution(ref mResolution, true);
                    if (Program.mMainView.mNumberEntry.Show(NumberEntry.E_EntryMode.DOUBLE, this.PEV.sDescription[index], this.PEV.bcModify.DkL1Text, Program.MyInstrument.mPressureUnits.GetUnitsString(), high, low, 8, mResolution, Instrument.E_PIN.NULL) == DialogResult.OK)
                    {
                        double val = Program.mMainView.mNumberEntry.GetResultDouble();
                        Program.MyInstrument.SetPowerUpSetpoint(Program.MyInstrument.GetRange(), val);
                    }
                    // The page re-reads and redraws even when the dialog is cancelled, so the
                    // labels always show the stored setpoint.
                    GetData();
                    FormatLabelsHandler();
                    PEV.HighLightLabels();
                    break;
                }
            }
        }
    }
}
