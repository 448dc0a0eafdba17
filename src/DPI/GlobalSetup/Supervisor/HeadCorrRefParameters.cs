using System.Windows.Forms;
using DPI.View;
using DPI.Controls;
using DPI.Utilities;

namespace DPI.GlobalSetup.Supervisor
{
    internal class HeadCorrRefParameters: DPI.Classes.BaseParameters
    {
        private int iReturnIndex;
        public HeadCorrRefParameters( int selected_parameter, int ReturnIndex )
            : base( selected_parameter )
        {
            PEV.iNumberOfParameters = 2;
            // Row of the calling page, restored when going back.
            iReturnIndex = ReturnIndex;
            PEV.lTitle.Text = (string)DView.CurrentLanguageTable["ID_HEAD_CORRECTION"];

            PEV.sDescription[0] = (string)DView.CurrentLanguageTable["ID_REFERENCE"];
            PEV.sDescription[1] = (string)DView.CurrentLanguageTable["ID_REFERENCE"];

            Initialise();
        }

        #region UpdatingManuMethods
        /// <summary>
        /// Retrieve the data functions for this page
        /// </summary>
        protected override void GetData()
        {
            PEV.sData[0] = (string)DView.CurrentLanguageTable["ID_MANUAL"];
            PEV.sData[1] = (string)DView.CurrentLanguageTable["ID_BAROMETER"];
        }
        #endregion

        #region ButtonHandlerMethods

        /// <summary>
        /// Format the labels to be paintellipse onto the LCD screen
        /// </summary>
        public override void FormatLabelsHandler()
        {
            int iIndex = 0;
            foreach( ClickLabel label in PEV.LabelItems )
            {
                label.Text = PEV.sData[iIndex];
                iIndex++;
            }
        }
        /// <summary>
        /// Called when the user has selected a paramater to modify
        /// </summary>
        public override void ModifyHandler()
        {
            // The row index is stored directly: 0 manual, 1 barometer.
            int iValue = PEV.iSelectedParameter;
            
            // save the selected value
            Program.MyInstrument.SetHeadCorrReferenceDisableEnable( HeadCorrParameters.m_CurrRange, iValue );

            BackHandler( string.Empty );
        }

        /// <summary>
        /// Go back to the Head Correction menu
        /// </summary>
        /// <param name="s"></param>
        public override void BackHandler( string s )
        {
            Program.mMainView.ShowParametersPage( new HeadCorrParameters(iReturnIndex) );
        }
        #endregion
    }
}
