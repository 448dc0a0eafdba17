/*
 * Shows the Ethernet protocol and terminator settings as two rows read from the instrument.
 * Selecting a row opens its selection page, with the current value passed as the initially
 * selected row.
 */
using DPI.Controls;
using DPI.View;
using DPI.Classes;
using DPI.VXI;
using Instrument;
using Utils.MessageBoxExLib;

namespace DPI.GlobalSetup.Supervisor.Comms
{
    class EthernetCommsParameters : BaseParameters
    {
        /// <summary>
        /// Set in the constructor: protocol is row 0 and terminator is row 1.
        /// </summary>
        private int i_protocol;
        private int i_terminator;


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="selected_parameter">index of current item</param>
        public EthernetCommsParameters(int selected_parameter)
            : base(selected_parameter)
        {
            PEV.lTitle.Text = (Program.mMainView.mGeneral.TEXT("ID_ETHERNET_PARAMETERS"));

            PEV.iNumberOfParameters = 0;

            i_protocol = PEV.iNumberOfParameters;
            PEV.sDescription[i_protocol] = (Program.mMainView.mGeneral.TEXT("ID_PROTOCOL"));
            PEV.iNumberOfParameters++;

            i_terminator = PEV.iNumberOfParameters;
            PEV.sDescription[i_terminator] = (Program.mMainView.mGeneral.TEXT("ID_TERMINATOR"));
            PEV.iNumberOfParameters++;

            Initialise();
        }

        /// <summary>
        /// Gets the current configuration
        /// </summary>
        protected override void GetData()
        {
            ePROTOCOL protocol = Program.MyInstrument.GetEthernetProtocol();
            // SCPI, DPI142_150 and DPI141 have text. Any other protocol leaves the previous row data.
            if (protocol == ePROTOCOL.SCPI)
            {
                PEV.sData[i_protocol] = (string)DView.CurrentLanguageTable["ID_SCPI"];
            }
            else if(protocol == ePROTOCOL.DPI142_150)
            {
                PEV.sData[i_protocol] = (string)DView.CurrentLanguageTable["ID_DPI142_150"];
            }
            else if(protocol == ePROTOCOL.DPI141)
            {
                PEV.sData[i_protocol] = (string)DView.CurrentLanguageTable["ID_DPI141"];
            }


            // Terminator code 0 shows CR, 1 shows LF and 2 shows CR LF; any other code leaves the
            // previous text.
            int i_data = Program.MyInstrument.GetEthernetTerminator();
            if(i_data == 0)   PEV.sData[i_terminator] = (string)DView.CurrentLanguageTable["ID_CR"];
            if(i_data == 1)   PEV.sData[i_terminator] = (string)DView.CurrentLanguageTable["ID_LF"];
            if(i_data == 2)   PEV.sData[i_terminator] = (string)DView.CurrentLanguageTable["ID_CR_LF"];
        }


        /// <summary>
        /// Performs actions with the current selection
        /// </summary>
        public override void ModifyHandler()
        {
            int current_index = PEV.iSelectedParameter;
            if (current_index == i_protocol)
            {
                // The current protocol enum, cast to int, becomes the selected row of the protocol
                // page.
                Program.mMainView.ShowParametersPage(new EthernetProtocolParameters((int)Program.MyInstrument.GetEthernetProtocol()));
            }
            else if (current_index == i_terminator)
            {   
                // The terminator code is passed directly as the selected row.
                Program.mMainView.ShowParametersPage(new EthernetTerminatorParameters(Program.MyInstrument.GetEthernetTerminator()));
            }
        }

        /// <summary>
        /// Resets the LAN
        /// </summary>
        ///<param name="reply">Reply from messagebox Yes or No</param>
        private void ReplyResetLan(string reply)
        {
            if (reply == ((string)DView.CurrentLanguageTable["ID_BUTTON_YES"]))
            {
                Network.SetAllDefaults(true);
            }
        }


    }
}
