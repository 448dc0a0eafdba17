using System;
using System.Windows.Forms;
using DPI.View;
using DPI.Controls;
using DPI.Utilities;

namespace DPI.GlobalSetup.Supervisor
{
    /// <summary>
    /// This function allows the user to change the head correction on/off
    /// </summary>
    internal class HeadCorrGlobalStateParameters: DPI.Classes.BaseParameters
    {

        public HeadCorrGlobalStateParameters( int selected_parameter )
            : base( selected_parameter )
        {
            PEV.iNumberOfParameters = 2;
            PEV.lTitle.Text = (string)DView.CurrentLanguageTable["ID_HEAD_CORRECTION"];

            PEV.sDescription[0] = (string)DView.CurrentLanguageTable["ID_CONDITION"];
            PEV.sDescription[1] = (string)DView.CurrentLanguageTable["ID_CONDITION"];

            Initialise();
        }

        #region UpdatingManuMethods
        /// <summary>
        /// Retrieve the data functions for this page
        /// </summary>
        protected override void GetData()
        {
            PEV.sData[0] = (string)DView.CurrentLanguageTable["ID_DISABLED"];
            PEV.sData[1] = (string)DView.CurrentLanguageTable["ID_ENABLED"];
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
            // The row index is the global state: 0 disabled, 1 enabled.
            int iState = PEV.iSelectedParameter;

            // Set on off 
            Program.MyInstrument.SetHeadCorrGlobalState(iState);

            BackHandler(String.Empty);
        }

        /// <summary>
        /// Go back to the Head Correction menu
        /// </summary>
        /// <param name="s"></param>
        public override void BackHandler( string s )
        {
            // Rebuilt so the range list appears or disappears to match the new state.
            Program.mMainView.ShowParametersPage( new HeadCorrRangeSelParameters( (int)0 ) );
        }
        #endregion
    }
}
