using System.Collections;
using DPI.Controls;
using DPI.Task;

namespace DPI.Classes
{
    /// <summary>
    /// Base of every parameter page. A page fills the shared ParameterEntry view (PEV): its
    /// constructor sets the row count, title and descriptions and calls Initialise, and the page is
    /// then shown with DView.ShowParametersPage, which hands the view the handlers below.
    /// </summary>
    public abstract class BaseParameters
    {
        public const int iZERO = 0;

        /// <summary>
        /// Images for the function keys, looked up by name.
        /// </summary>
        protected static PACE6000.Images.ImageTable riFK = new PACE6000.Images.ImageTable();

        protected ParameterEntry PEV;

        /// <summary>
        /// The row to highlight when the page is built; pages also keep the row of the last
        /// modify here so that a rebuilt page returns to it.
        /// </summary>
        protected int SelectedParameter;

        protected static Hashtable CurrentLanguageTable
        {
            get { return View.DView.CurrentLanguageTable; }
        }

        /// <summary>
        /// Clears what the previous page left in the shared view, before the page fills it.
        /// </summary>
        protected BaseParameters(int selected_parameter)
        {
            PEV = Program.mMainView.mParameterEntry;
            SelectedParameter = selected_parameter;

            PEV.ClearData();
            PEV.iNumberOfParameters = 0;
            PEV.iSelectedParameter = selected_parameter;
            PEV.iStartingParameter = 0;
            PEV.DkAllowUpdate = false;
            PEV.EnableDateTimeDisplay(false);
            PEV.bcBack.Visible = true;
            PEV.bcFK1.Visible = false;
            PEV.bcFK2.Visible = false;
        }

        /// <summary>
        /// GetData runs first because it may set the row count; the selected row is then brought
        /// into the visible window of six rows.
        /// </summary>
        protected virtual void Initialise()
        {
            GetData();
            PEV.WhichParametersVisible();
            PEV.iSelectedParameter = SelectedParameter;
            if (PEV.iSelectedParameter >= PEV.iNumberOfParameters)
                PEV.iSelectedParameter = PEV.iNumberOfParameters - 1;
            if (PEV.iSelectedParameter < 0)
                PEV.iSelectedParameter = 0;
            PEV.WhichParameterToHighlight();
            FormatLabelsHandler();
        }

        /// <summary>
        /// Fills PEV.sData (and PEV.sDescription where they change) from the instrument.
        /// </summary>
        protected virtual void GetData()
        {
        }

        /// <summary>
        /// Re-reads the data and redraws the page in place, keeping the selection.
        /// </summary>
        public void RefreshData()
        {
            GetData();
            PEV.WhichParametersVisible();
            FormatLabelsHandler();
            PEV.HighLightLabels();
        }

        public virtual void ModifyHandler()
        {
        }

        /// <summary>
        /// Each visible row shows "description = value"; a row with only one of the two shows
        /// that one.
        /// </summary>
        public virtual void FormatLabelsHandler()
        {
            int i = PEV.iStartingParameter;
            foreach (ClickLabel l in PEV.LabelItems)
            {
                string sDesc = PEV.sDescription[i];
                string sData = PEV.sData[i];

                if (string.IsNullOrEmpty(sData))
                    l.Text = sDesc;
                else if (string.IsNullOrEmpty(sDesc))
                    l.Text = sData;
                else
                    l.Text = sDesc + " = " + sData;
                i++;
            }
        }

        public virtual void UpdateHandler()
        {
        }

        public virtual void FK1Handler()
        {
        }

        public virtual void FK2Handler()
        {
        }

        /// <summary>
        /// Pages without function keys hide both.
        /// </summary>
        public virtual void FKVisibleHandler()
        {
            PEV.bcFK1.Visible = false;
            PEV.bcFK2.Visible = false;
        }

        /// <summary>
        /// Closes the page, uncovering whatever opened it; pages that return to another page
        /// override this.
        /// </summary>
        public virtual void BackHandler(string s)
        {
            PEV.Hide();
        }
    }
}
