/*
 * Provides two parameter lists for choosing VFC relays: one names three relays from text-table
 * tags, the other offers an off or on choice for a relay. Each class sets its parameter count and
 * title before calling Initialise. GetData fills PEV.sData, and FormatLabelsHandler copies that
 * data into the visible labels, starting from the first visible parameter.
 */
using DPI.Classes;
using DPI.Controls;

namespace DPI.Task.TestProgram
{
    class VfcRelaysParameters : BaseParameters
    {
        public static string[] VfcRelaysTags = new string[] { "ID_VFC1_R1", "ID_VFC1_R2", "ID_VFC1_R3"};

        public VfcRelaysParameters(int selected_parameter)
            : base(selected_parameter)
        {
            // The count drives the GetData loop, so it must not exceed the three entries of
            // VfcRelaysTags.
            PEV.iNumberOfParameters = 3;
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_SELECT_VFC_RELAY");
            Initialise();
        }

        #region Implement Virtuals
        protected override void GetData()
        {
            int index = 0;
            int count = PEV.iNumberOfParameters;
            for (index = 0; index < count; index++)
                PEV.sData[index] = Program.mMainView.mGeneral.TEXT(VfcRelaysTags[index]);
        }
        public override void FormatLabelsHandler()
        {
            // Labels are filled from iStartingParameter onward, one data entry per label; a start
            // of 1 with two labels shows entries 1 and 2.
            int index = PEV.iStartingParameter;
            foreach (ClickLabel lbl in PEV.LabelItems)
            {
                lbl.Text = PEV.sData[index];
                index++;
            }
        }
        #endregion
    }

    class SetVfcRelaysParameters : BaseParameters
    {
        public SetVfcRelaysParameters(int selected_parameter)
            : base(selected_parameter)
        {
            PEV.iNumberOfParameters = 2;
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_SELECT_VFC_RELAY");

            PEV.sDescription[0] = Program.mMainView.mGeneral.TEXT("ID_RELAY");
            PEV.sDescription[1] = Program.mMainView.mGeneral.TEXT("ID_RELAY");
            
            Initialise();
        }

        #region Implement Virtuals
        protected override void GetData()
        {
            PEV.sData[0] = Program.mMainView.mGeneral.TEXT("ID_OFF");
            PEV.sData[1] = Program.mMainView.mGeneral.TEXT("ID_ON");
        }
        public override void FormatLabelsHandler()
        {
            int index = PEV.iStartingParameter;
            foreach (ClickLabel lbl in PEV.LabelItems)
            {
                lbl.Text = PEV.sData[index];
                index++;
            }
        }
        #endregion
    }


}
