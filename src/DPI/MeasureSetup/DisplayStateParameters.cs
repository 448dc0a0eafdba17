/*
 * Menu page offering two display modes, reading and graph; the chosen row's index becomes the
 * display state condition.
 */
using DPI.View;
using Utils.MessageBoxExLib;

namespace DPI.MeasureSetup
{
    class DisplayStateParameters : Classes.BaseParameters
    {
        public DisplayStateParameters(int selected_parameter)
            : base(selected_parameter)
        {
            PEV.iNumberOfParameters = 2;
            PEV.lTitle.Text = (string)DView.CurrentLanguageTable["ID_DISPLAY_MODE"];
            PEV.sDescription[0] = (string)DView.CurrentLanguageTable["ID_CONDITION"];
            PEV.sDescription[1] = (string)DView.CurrentLanguageTable["ID_CONDITION"];
            Initialise();
        }
        protected override void GetData()
        {
            PEV.sData[0] = (string)DView.CurrentLanguageTable["ID_READING"];
            PEV.sData[1] = (string)DView.CurrentLanguageTable["ID_GRAPH"];
        }
        /// <summary>
        /// Copies sData into the labels in order, so there must be no more labels than sData
        /// entries.
        /// </summary>
        public override void FormatLabelsHandler()
        {
            int index = 0;
            foreach (DPI.Controls.ClickLabel SelectedLabel in PEV.LabelItems)
            {
                SelectedLabel.Text = PEV.sData[index];
                index++;
            }
        }
        /// <summary>
        /// The selected row is stored directly as the condition, so row 0 means reading and row 1
        /// means graph. bDisplayModeChanging is set before the change is applied, and the menu is
        /// hidden after going back.
        /// </summary>
        public override void ModifyHandler()
        {
            int iConditionIndex = PEV.iSelectedParameter;

            Program.mMainView.bDisplayModeChanging = true;
            Program.MyInstrument.SetDisplayStateCondition(iConditionIndex);
            BackHandler(string.Empty);
            Program.mMainView.mMenu.Hide();
        }
    }
}
