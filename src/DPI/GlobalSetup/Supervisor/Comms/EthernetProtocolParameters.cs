/*
 * A three-entry page picks the Ethernet command protocol: SCPI, DPI142/150 or DPI141. The chosen
 * index is cast to ePROTOCOL, so the entry order must follow that enum. The command parsers
 * restart only when the protocol actually changes, and the page then returns to
 * EthernetCommsParameters.
 */
using System;

using DPI.Controls;
using DPI.View;

namespace DPI.GlobalSetup.Supervisor.Comms
{
    #region public class EthernetProtocolParameters : BaseParameters

    internal class EthernetProtocolParameters : DPI.Classes.BaseParameters
    {
        public EthernetProtocolParameters(int selected_parameter)
            : base(selected_parameter)
        {
            PEV.iNumberOfParameters = 3;
            PEV.lTitle.Text = (string)DView.CurrentLanguageTable["ID_ETHERNET"];
            PEV.sDescription[0] = (string)DView.CurrentLanguageTable["ID_PROTOCOL"];
            PEV.sDescription[1] = (string)DView.CurrentLanguageTable["ID_PROTOCOL"];
            PEV.sDescription[2] = (string)DView.CurrentLanguageTable["ID_PROTOCOL"];
            this.Initialise();
        }
        protected override void GetData()
        {
            PEV.sData[0] = (string)DView.CurrentLanguageTable["ID_SCPI"];
            PEV.sData[1] = (string)DView.CurrentLanguageTable["ID_DPI142_150"];
            PEV.sData[2] = (string)DView.CurrentLanguageTable["ID_DPI141"];
        }
        public override void ModifyHandler()
        {
            int selected_item = PEV.iSelectedParameter;

            // Reselecting the current protocol skips the restart and only navigates back.
            if (((int)Program.MyInstrument.GetEthernetProtocol()) != selected_item)
            {
                Program.MyInstrument.SetEthernetProtocol((ePROTOCOL)selected_item);

                // Parsers are stopped before being started again, so the new ones begin under the
                // protocol that was just stored.
                Program.apParsers.stopParsers();
                Program.apParsers.startParsers();
            }

            BackHandler(String.Empty);
        }
        public override void BackHandler(String s)
        {
            DPI.Program.mMainView.ShowParametersPage(new EthernetCommsParameters(0));
        }
    }
    #endregion
}
