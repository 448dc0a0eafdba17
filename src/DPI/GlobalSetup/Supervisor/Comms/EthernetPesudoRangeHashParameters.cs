/*
 * A two-entry page sets the Ethernet pseudo hash tag option, with entry 0 labelled Enabled and
 * entry 1 labelled Disabled. The chosen index goes unchanged to SetEthernetPseudoHashTag, and the
 * page then returns to EthernetParameters.
 */
using System;

using DPI.Controls;
using DPI.View;

namespace DPI.GlobalSetup.Supervisor.Comms
{
    #region public class EthernetPesudoRangeHashParameters : BaseParameters

    internal class EthernetPesudoRangeHashParameters : DPI.Classes.BaseParameters
    {
        public EthernetPesudoRangeHashParameters(int selected_parameter)
            : base(selected_parameter)
        {
            PEV.iNumberOfParameters = 2;
            PEV.lTitle.Text = (string)DView.CurrentLanguageTable["ID_ETHERNET"];
            PEV.sDescription[0] = (string)DView.CurrentLanguageTable["ID_RS232_PESUDO_HASH_TAG"];
            PEV.sDescription[1] = (string)DView.CurrentLanguageTable["ID_RS232_PESUDO_HASH_TAG"];
            this.Initialise();
        }
        protected override void GetData()
        {
            PEV.sData[0] = (string)DView.CurrentLanguageTable["ID_ENABLED"];
            PEV.sData[1] = (string)DView.CurrentLanguageTable["ID_DISABLED"];
        }
        /// <summary>
        /// Labels are filled from sData index 0 whatever the scroll position, so this relies on
        /// there being no more labels than sData entries.
        /// </summary>
        public override void FormatLabelsHandler()
        {
            int i = 0;
            foreach (ClickLabel cl in PEV.LabelItems)
            {
                cl.Text = PEV.sData[i];
                i++;
            }
        }
        public override void ModifyHandler()
        {
            int selected_item = PEV.iSelectedParameter;

            // The raw menu index is stored, so 0 stands for the Enabled entry and 1 for Disabled.
            Program.MyInstrument.SetEthernetPseudoHashTag(selected_item);
            BackHandler(String.Empty);
        }
        public override void BackHandler(String s)
        {
            DPI.Program.mMainView.ShowParametersPage(new EthernetParameters(0));
        }
    }
    #endregion
}
