/*
 * Offers the three percentage conditions as a pick list for the current range. The chosen row
 * index is stored directly as the condition, so rows 0, 1 and 2 must stay in the off, full-scale,
 * span order that PercentageParameters decodes. The constructor argument is the current condition,
 * which the base class receives as the selected row.
 */
namespace DPI.MeasureSetup.Process
{
    internal class PercentageStateParameters : DPI.Classes.BaseParameters
    {
        public PercentageStateParameters(int selected_parameter) : base(selected_parameter)
        {
            PEV.iNumberOfParameters = 3;
            PEV.lTitle.Text = (string)View.DView.CurrentLanguageTable["ID_PERCENTAGE"];
            PEV.sDescription[0] = (string)View.DView.CurrentLanguageTable["ID_CONDITION"];
            PEV.sDescription[1] = (string)View.DView.CurrentLanguageTable["ID_CONDITION"];
            PEV.sDescription[2] = (string)View.DView.CurrentLanguageTable["ID_CONDITION"];
            this.Initialise();
        }
        protected override void GetData()
        {
            PEV.sData[0] = (string)View.DView.CurrentLanguageTable["ID_OFF"];   // No percentage indication required 
            PEV.sData[1] = (string)View.DView.CurrentLanguageTable["ID_PC_FS"]; // Percentage indication wrt FS range
            PEV.sData[2] = (string)View.DView.CurrentLanguageTable["ID_PC_SPAN"]; // % indication based on % of range specified
        }
        /// <summary>
        /// Shows only the choice text on each label, because all three descriptions are the same.
        /// </summary>
        public override void FormatLabelsHandler()
        {
            int counter;
            counter = 0;
            foreach (DPI.Controls.ClickLabel Label in PEV.LabelItems)
            {
                Label.Text = PEV.sData[counter];
                counter++;
            }
        }
        public override void ModifyHandler()
        {
            int iEditIndex = PEV.iSelectedParameter;
            Program.MyInstrument.SetPercentageCondition(Program.MyInstrument.GetRange(), iEditIndex);
            this.BackHandler(string.Empty);
        }
        /// <summary>
        /// Both a selection and leaving the page return to the percentage page with its first row
        /// selected.
        /// </summary>
        public override void BackHandler(string s)
        {
            Program.mMainView.ShowParametersPage(new MeasureSetup.Process.PercentageParameters(0));
        }
    }
}
