/*
 * Shows and edits the control mode and passive band for the instrument's current range on a
 * parameters page. The constructor fills in the title and row descriptions, then calls Initialise.
 * GetData reads the mode and band from Program.MyInstrument into PEV.sData, and
 * FormatLabelsHandler turns the descriptions and data into label text. ModifyHandler either opens
 * the mode chooser page or takes a new band value through number entry. After a band edit it runs
 * GetData, FormatLabelsHandler and HighLightLabels again, so the labels show what the instrument
 * now reports. Each read and write uses the range that GetRange returns at that moment.
 */
using System;
using System.Windows.Forms;

namespace DPI.ControlSetup
{
    class ControlModeParameters : DPI.Classes.BaseParameters
    {
        public ControlModeParameters(int selected_parameter)
            : base(selected_parameter)
        {
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_CONTROL_MODE");
            PEV.sDescription[0] = Program.mMainView.mGeneral.TEXT("ID_CONTROL_MODE");
            PEV.sDescription[1] = Program.mMainView.mGeneral.TEXT("ID_BAND");
            Initialise();
        }

        protected override void GetData()
        {
            double recieved_data = 0;
            int mode = 0;
            mode = Program.MyInstrument.GetControlMode(Program.MyInstrument.GetRange());
            // Active mode shows a single row, which hides the band. Passive and gauge show two
            // rows. Any other mode value leaves iNumberOfParameters and sData[0] as they were.
            if (mode == (int)Instrument.E_CONTROL_MODE.ACTIVE)
            {
                PEV.iNumberOfParameters = 1;
                PEV.sData[0] = Program.mMainView.mGeneral.TEXT("ID_ACTIVE");
            }
            else if (mode == (int)Instrument.E_CONTROL_MODE.PASSIVE)
            {
                PEV.iNumberOfParameters = 2;
                PEV.sData[0] = Program.mMainView.mGeneral.TEXT("ID_PASSIVE");
            }
            else if (mode == (int)Instrument.E_CONTROL_MODE.GAUGE)
            {
                PEV.iNumberOfParameters = 2;
                PEV.sData[0] = Program.mMainView.mGeneral.TEXT("ID_GAUGE");
            }
            // The band is read and stored in sData[1] in every mode, even when only one row is
            // shown.
            recieved_data = Program.MyInstrument.GetControlModePassiveBand(Program.MyInstrument.GetRange());
            PEV.sData[1] = recieved_data.ToString(Program.MyInstrument.FormatSpec(3));
        }

        public override void FormatLabelsHandler()
        {
            String prcnt = Program.mMainView.mGeneral.TEXT("ID_PERCENTAGE");
            int count = 0;
            foreach (DPI.Controls.ClickLabel ptr in PEV.LabelItems)
            {
                if (count == 0)
                {
                    // Only the first two labels get text, and the band row gets the percentage
                    // suffix.
                    ptr.Text = PEV.sDescription[count] + " = " + PEV.sData[count];
                }
                else if (count == 1)
                {
                    ptr.Text = PEV.sDescription[count] + " = " + PEV.sData[count] + " " + prcnt;
                }
                count++;
            }
        }

        public override void ModifyHandler()
        {
            int parm_selected = PEV.iSelectedParameter;
            if (parm_selected == 0)
            {
                Program.mMainView.ShowParametersPage(new ControlModeModeParameters(Program.MyInstrument.GetControlMode(Program.MyInstrument.GetRange())));
            }
            else if (parm_selected == 1)
            {
                // The entered value comes back as a double. If the dialog does not return OK,
                // nothing is written, but the page is still refreshed below.
                if (Program.mMainView.mNumberEntry.Show(DPI.Utilities.NumberEntry.E_EntryMode.DOUBLE, PEV.sDescription[parm_selected], PEV.bcModify.DkL1Text, Program.mMainView.mGeneral.TEXT("ID_PERCENTAGE"), (Object)(double)10, (Object)(double)0, 5, 3, Instrument.E_PIN.NULL) == DialogResult.OK)
                {
                    double result = Program.mMainView.mNumberEntry.GetResultDouble();
                    Program.MyInstrument.SetControlModePassiveBand(Program.MyInstrument.GetRange(), result);
                }
                // The page re-reads the value rather than showing the entered number, so the label
                // reflects what the instrument actually holds.
                GetData();
                FormatLabelsHandler();
                PEV.HighLightLabels();
            }
        }
    }
}
