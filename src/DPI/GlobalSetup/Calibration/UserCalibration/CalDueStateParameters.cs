/*
 * Lets the user turn the calibration reminder off or on from a two-entry page. The constructor
 * fills the title and descriptions and then calls Initialise. Choosing an entry sends its index to
 * the instrument and returns to the reminder parameters page.
 */
using System.Windows.Forms;
using DPI.Classes;
using DPI.Controls;
using DPI.View;

namespace DPI.GlobalSetup.Calibration.UserCalibration
{
    class CalDueStateParameters : BaseParameters
    {
        public CalDueStateParameters(int selected_parameter)
            : base(selected_parameter)
        {
            PEV.iNumberOfParameters = 2;

            PEV.lTitle.Text = (string)DView.CurrentLanguageTable["ID_CALIBRATION_REMINDER"];

            PEV.sDescription[0] = (string)DView.CurrentLanguageTable["ID_CONDITION"];
            PEV.sDescription[1] = (string)DView.CurrentLanguageTable["ID_CONDITION"];

            Initialise();
        }

        protected override void GetData()
        {
            PEV.sData[0] = (string)DView.CurrentLanguageTable["ID_DISABLED"];
            PEV.sData[1] = (string)DView.CurrentLanguageTable["ID_ENABLED"];
        }

        public override void FormatLabelsHandler()
        {
            int i = 0;
            foreach (ClickLabel ttLabel in PEV.LabelItems)
            {
                // Labels take sData entries in the order PEV.LabelItems yields them.
                ttLabel.Text = PEV.sData[i];
                i++;
            }
        }

        public override void ModifyHandler()
        {
            // The index is passed on as is: 0 is the disabled entry and 1 the enabled one,
            // matching the order set in GetData.
            var iDue = PEV.iSelectedParameter;

            Program.MyInstrument.SetDueReminderEnable(iDue);

            BackHandler(string.Empty);
        }

        public override void BackHandler(string s)
        {
            Program.mMainView.ShowParametersPage(new CalibrationReminderParameters(2));
        }
    } 
}
