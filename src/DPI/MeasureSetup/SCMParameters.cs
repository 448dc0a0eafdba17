/*
 * Shows three fixed range labels on the shared parameter-entry view under a range title. The
 * constructor sets the title and descriptions, then GetData fills the data slots, sets the
 * parameter count and calls WhichParametersVisible. After that it selects the first entry for
 * highlighting and writes the label text.
 */
namespace DPI.MeasureSetup
{
    using DPI.Controls;
	using DPI.View;
	
	
    /// <summary>
    /// 
    /// GENERATES SCM PARAMETERS PAGE.
    /// 
    /// </summary>
    internal class SCMParameters
    {
        private int iNumberOfRanges;
        
        #region CONSTRUCTOR

        public SCMParameters()
        {
            Program.mMainView.mParameterEntry.lTitle.Text = (string)DPI.View.DView.CurrentLanguageTable["ID_RANGE"];

            Program.mMainView.mParameterEntry.sDescription[0] = (string)DPI.View.DView.CurrentLanguageTable["ID_SCM"];
            Program.mMainView.mParameterEntry.sDescription[1] = (string)DPI.View.DView.CurrentLanguageTable["ID_SCM"];
            Program.mMainView.mParameterEntry.sDescription[2] = (string)DPI.View.DView.CurrentLanguageTable["ID_SCM"];

            // GetData runs first so the data slots and parameter count exist before highlighting
            // and labels use them.
            GetData();
            
            Program.mMainView.mParameterEntry.iSelectedParameter = 0;
            Program.mMainView.mParameterEntry.WhichParameterToHighlight();

            FormatLabelsHandler();
        }

        #endregion

        #region INITIALISER
        
        private void GetData()
        {
            // Clearing all 32 slots blanks text left from a previous page in entries this page
            // doesn't fill.
            for(int i = 0; i < 32; i++)
            {
                Program.mMainView.mParameterEntry.sData[i] = "";
            }

			// Set parameters.
			Program.mMainView.mParameterEntry.sData[0] = "135mV" ;
			Program.mMainView.mParameterEntry.sData[1] = "11V" ;
			Program.mMainView.mParameterEntry.sData[2] = "25mA" ;
			iNumberOfRanges = 3;	

            Program.mMainView.mParameterEntry.iNumberOfParameters = iNumberOfRanges;

            // Runs after the count is set, so visibility is worked out for three ranges.
            Program.mMainView.mParameterEntry.WhichParametersVisible();
        }
        
        #endregion
    
        #region LABEL FORMATTING
        
        public void FormatLabelsHandler()
        {
            // Labels start at the first visible index: with iStartingParameter 0, the labels read
            // "135mV", "11V", "25mA", then blanks.
            int i = Program.mMainView.mParameterEntry.iStartingParameter;

            foreach(ClickLabel cl in Program.mMainView.mParameterEntry.LabelItems)
            {
                cl.Text = Program.mMainView.mParameterEntry.sData[i];
                i++;
            }
        }
        
        #endregion
    
        #region MODIFY PARAMETER HANDLER

        /// <summary>
        /// Empty, so a modify request on this page changes nothing.
        /// </summary>
        public void ModifyHandler()
        {
        }

        #endregion
    }
}
