/*
 * Offers a three-row picker for the control mode of one contact, passed in as vfc_contact. It
 * overrides every data and handler method of ControlModeParameters, so it shows fixed Active,
 * Passive and Gauge rows instead of the instrument's current mode and band. The chosen row index
 * is written with SetVfcControlModeAPG. Selecting a row and pressing back both return to
 * ContactConditionParameters for the same contact.
 */
using System;

namespace DPI.MeasureSetup
{
    class VfcControlModeParameters : DPI.ControlSetup.ControlModeParameters
    {
        int VfcContact = 0;
        
        public VfcControlModeParameters(int selected_parameter, int vfc_contact)
            : base(selected_parameter)
        {
            // Sets three rows and the contact after the base constructor has finished, then calls
            // Initialise again so the page is built with these values.
            PEV.iNumberOfParameters = 3;
            VfcContact = vfc_contact;
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_CONTROL_MODE");
            Initialise();
        }

        protected override void GetData()
        {
            PEV.sData[0] = Program.mMainView.mGeneral.TEXT("ID_ACTIVE");
            PEV.sData[1] = Program.mMainView.mGeneral.TEXT("ID_PASSIVE");
            PEV.sData[2] = Program.mMainView.mGeneral.TEXT("ID_GAUGE");
        }

        public override void FormatLabelsHandler()
        {
            // Counting starts at iStartingParameter, so each label keeps the sData text of its own
            // row when the list does not start at row 0.
            int count = PEV.iStartingParameter;
            foreach (DPI.Controls.ClickLabel ptr in PEV.LabelItems)
            {
                ptr.Text = PEV.sData[count];
                count++;
            }
        }

        public override void ModifyHandler()
        {
            int parm_selected = PEV.iSelectedParameter;
            // The row index is the value written: 0 for Active, 1 for Passive and 2 for Gauge, in
            // the same order GetData lists them.
            Program.MyInstrument.SetVfcControlModeAPG(VfcContact, parm_selected);            
            BackHandler(String.Empty);
        }

        public override void BackHandler(String s)
        {
            Program.mMainView.ShowParametersPage(new ContactConditionParameters(VfcContact, 0));
        }
    }
}
