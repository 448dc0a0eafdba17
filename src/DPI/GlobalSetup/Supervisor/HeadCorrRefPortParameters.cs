using System.Windows.Forms;
using DPI.View;
using DPI.Controls;
using DPI.Utilities;

namespace DPI.GlobalSetup.Supervisor
{
    internal class HeadCorrRefPortParameters: DPI.Classes.BaseParameters
    {
        private int ReturnIndex;
        public HeadCorrRefPortParameters( int selected_parameter, int return_index )
            : base( selected_parameter )
        {
            // Row of the calling page, restored when going back.
            ReturnIndex = return_index;
            PEV.iNumberOfParameters = 2;
            PEV.lTitle.Text = (string)DView.CurrentLanguageTable["ID_HEAD_CORRECTION"];

            PEV.sDescription[0] = (string)DView.CurrentLanguageTable["ID_REF_PORT_MEDIUM"];
            PEV.sDescription[1] = (string)DView.CurrentLanguageTable["ID_REF_PORT_MEDIUM"];

            Initialise();
        }

        #region UpdatingManuMethods
        /// <summary>
        /// Retrieve the data functions for this page
        /// </summary>
        protected override void GetData()
        {
            PEV.sData[0] = (string)DView.CurrentLanguageTable["ID_AIR"];
            PEV.sData[1] = (string)DView.CurrentLanguageTable["ID_NITROGEN"];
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
            // The row index is the medium code: 0 air, 1 nitrogen. Liquid is not offered for the
            // reference port.
            int iValue = PEV.iSelectedParameter;
          
            // Set the reference port medium
            Program.MyInstrument.SetHeadCorrRefPort(HeadCorrParameters.m_CurrRange, iValue);

            BackHandler(string.Empty);
        }

        /// <summary>
        /// Go back to the Head Correction menu
        /// </summary>
        /// <param name="s"></param>
        public override void BackHandler( string s )
        {
            Program.mMainView.ShowParametersPage( new HeadCorrParameters(ReturnIndex) );
        }
        #endregion
    }
}
