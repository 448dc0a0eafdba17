/*
 * Builds the pick list for the test program IF command, one row per Constants.IfParam name in
 * declaration order, each row showing its translated text. The constructor sets the row count,
 * title and row descriptions before calling Initialise. FormatLabelsHandler fills the visible
 * labels from sData. Choosing a row only hides the view; ModifyHandler writes nothing itself.
 */
using System;
using DPI.Classes;
using DPI.Controls;

namespace DPI.Task.TestProgram
{
    /// <summary>
    /// Condition list of the test program IF command; rows and IfStatementTags follow
    /// Constants.IfParam, whose value is stored in the program line.
    /// </summary>
    class IfStatementParameters : BaseParameters
    {
        /// <summary>
        /// Text keys are built from the enum names in declaration order, so row i always matches
        /// the i-th IfParam name; a name X gives the key "ID_IF_X".
        /// </summary>
        public static string[] IfStatementTags = Array.ConvertAll(Enum.GetNames(typeof(Constants.IfParam)), n => "ID_IF_" + n);

        public IfStatementParameters(int selected_parameter) : base(selected_parameter)
        {
            PEV.iNumberOfParameters = IfStatementTags.Length;
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_PROG_IF");
            for (int i = 0; i < IfStatementTags.Length; i++)
                PEV.sDescription[i] = PEV.lTitle.Text;
            // Runs last, after the count, title and descriptions are set.
            Initialise();
        }

        protected override void GetData()
        {
            for (int i = 0; i < IfStatementTags.Length; i++)
                PEV.sData[i] = Program.mMainView.mGeneral.TEXT(IfStatementTags[i]);
        }

        public override void FormatLabelsHandler()
        {
            // The labels show a window of rows: the first label takes row iStartingParameter, the
            // next label the row after it, and so on.
            int i = PEV.iStartingParameter;
            foreach (ClickLabel l in PEV.LabelItems)
            {
                l.Text = PEV.sData[i];
                i++;
            }
        }

        public override void ModifyHandler()
        {
            PEV.Hide();
        }
    }
}
