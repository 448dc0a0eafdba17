/*
 * Sets up the shared parameter-entry page (Program.mMainView.mParameterEntry) to list three fixed
 * correction readings, then opens a Correction window for the chosen one. The constructor fills
 * the page in a set order: row count, title, row visibility, data, selection and highlight, and
 * label text last. ModifyHandler picks the Correction parameter type from the selected row, shows
 * that window, and then rewrites and re-highlights the labels.
 */
using System.Windows.Forms;

namespace DPI.GlobalSetup.Calibration.UserCalibration {
    internal class SCMCorrectionParameters {

        public SCMCorrectionParameters() {
            Program.mMainView.mParameterEntry.iNumberOfParameters = 3;
            Program.mMainView.mParameterEntry.lTitle.Text = (string)View.DView.CurrentLanguageTable["ID_SCM_CORRECTION_PARAMETERS"];
            // The rows have no description text, so each label shows only its value.
            Program.mMainView.mParameterEntry.sDescription[0] = null;
            Program.mMainView.mParameterEntry.sDescription[1] = null;
            Program.mMainView.mParameterEntry.sDescription[2] = null;
            Program.mMainView.mParameterEntry.LabelItems[0].Visible = true;
            Program.mMainView.mParameterEntry.LabelItems[1].Visible = true;
            Program.mMainView.mParameterEntry.LabelItems[2].Visible = true;
            // Only three rows are used, so label rows 3 to 5 are hidden.
            Program.mMainView.mParameterEntry.LabelItems[3].Visible = false;
            Program.mMainView.mParameterEntry.LabelItems[4].Visible = false;
            Program.mMainView.mParameterEntry.LabelItems[5].Visible = false;
            // GetData must run before FormatLabels, which copies sData into the labels.
            GetData();
            // The first row is selected before WhichParameterToHighlight so that row 0 starts
            // highlighted.
            Program.mMainView.mParameterEntry.iSelectedParameter = 0;
            Program.mMainView.mParameterEntry.WhichParameterToHighlight();
            FormatLabels();
        }

        private void GetData() {
            // These values are fixed strings and are not read from the instrument.
            Program.mMainView.mParameterEntry.sData[0] = "135mV";
            Program.mMainView.mParameterEntry.sData[1] = "11V";
            Program.mMainView.mParameterEntry.sData[2] = "25mA";
        }

        private void FormatLabels() {
            int i = 0;
            // Walks every label, hidden ones included, and writes sData[i] into the label at the
            // same position, so sData needs an entry for each label.
            foreach (Controls.ClickLabel l in Program.mMainView.mParameterEntry.LabelItems) {
                l.Text = Program.mMainView.mParameterEntry.sData[i];
                i++;
            }
        }

        public void ModifyHandler() {
            int selection = Program.mMainView.mParameterEntry.iSelectedParameter;
            // Rows 0 and 1 open a VOLTAGE correction and row 2 opens a CURRENT correction; the
            // current modify-button text is passed along as well.
            if (selection == 0 || selection == 1) {
                Program.mMainView.mCorrection = new Correction(0, Program.mMainView.mParameterEntry.bcModify.DkL1Text, Correction.E_CAL_PARAMETER.VOLTAGE);
            }
            else if (selection == 2) {
                Program.mMainView.mCorrection = new Correction(0, Program.mMainView.mParameterEntry.bcModify.DkL1Text, Correction.E_CAL_PARAMETER.CURRENT);
            }
            Program.mMainView.mCorrection.BringToFront();
            Program.mMainView.mCorrection.Show();
            // After the window is shown, the data and labels are rebuilt and the highlight is
            // redrawn.
            GetData();
            FormatLabels();
            Program.mMainView.mParameterEntry.HighLightLabels();
        }
    }
}
