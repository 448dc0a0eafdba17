/*
 * A three-entry page picks the Ethernet line terminator: CR, LF or CR LF. The index of the chosen
 * entry goes to SetEthernetTerminator as an int, so 0 is CR, 1 is LF and 2 is CR LF.
 * FormatLabelsHandler writes sData to the labels from index 0, and the page then returns to
 * EthernetParameters.
 */
using System;

using DPI.Controls;
using DPI.View;

namespace DPI.GlobalSetup.Supervisor.Comms
{
    #region public class EthernetTerminatorParameters : BaseParameters

    internal class EthernetTerminatorParameters : DPI.Classes.BaseParameters
    {
        public EthernetTerminatorParameters(int selected_parameter)
            : base(selected_parameter)
        {
            PEV.iNumberOfParameters = 3;
            PEV.lTitle.Text = (string)DView.CurrentLanguageTable["ID_ETHERNET"];
            PEV.sDescription[0] = (string)DView.CurrentLanguageTable["ID_TERMINATOR"];
            PEV.sDescription[1] = (string)DView.CurrentLanguageTable["ID_TERMINATOR"];
            PEV.sDescription[2] = (string)DView.CurrentLanguageTable["ID_TERMINATOR"];
            this.Initialise();
        }
        protected override void GetData()
        {
            PEV.sData[0] = (string)DView.CurrentLanguageTable["ID_CR"];
            PEV.sData[1] = (string)DView.CurrentLanguageTable["ID_LF"];
            PEV.sData[2] = (string)DView.CurrentLanguageTable["ID_CR_LF"];
        }
        public override void FormatLabelsHandler()
        {
            // Starts at index 0 whatever the scroll position, so it relies on there being no more
            // labels than the three sData entries.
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

            Program.MyInstrument.SetEthernetTerminator(selected_item);
            BackHandler(String.Empty);
        }
        public override void BackHandler(String s)
        {
            DPI.Program.mMainView.ShowParametersPage(new EthernetParameters(0));
        }
    }
    #endregion
}
