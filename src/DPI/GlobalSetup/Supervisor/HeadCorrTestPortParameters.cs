using System.Windows.Forms;
using DPI.View;
using DPI.Controls;
using DPI.Utilities;

namespace DPI.GlobalSetup.Supervisor
{
    internal class HeadCorrTestPortParameters: DPI.Classes.BaseParameters
    {
        private int ReturnIndex;
        public HeadCorrTestPortParameters( int selected_parameter, int return_index )
            : base( selected_parameter )
        {
            // Row of the calling page, restored when going back.
            ReturnIndex = return_index;
            // Three choices, matching the medium codes 0 air, 1 nitrogen, 2 liquid.
            PEV.iNumberOfParameters = 3;
            PEV.lTitle.Text = (string)DView.CurrentLanguageTable["ID_HEAD_CORRECTION"];

            PEV.sDescription[0] = (string)DView.CurrentLanguageTable["ID_TEST_PORT_MEDIUM"];
            PEV.sDescription[1] = (string)DView.CurrentLanguageTable["ID_TEST_PORT_MEDIUM"];
            PEV.sDescription[2] = (string)DView.CurrentLanguageTable["ID_TEST_PORT_MEDIUM"];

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
            PEV.sData[2] = (string)DView.CurrentLanguageTable["ID_LIQUID"];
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
            // The row index is the medium code. Choosing liquid (2) adds the density row on the
            // head correction page.
            int iValue = PEV.iSelectedParameter;
            
            // Set the test port medium
            Program.MyInstrument.SetHeadCorrTestPort(HeadCorrParameters.m_CurrRange, iValue);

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
