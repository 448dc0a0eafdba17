/*
 * Lets the user choose between automatic and static addressing. The two rows are indexed by the
 * eIP_ADDRESS_MODE values, and each row shows its option with the address snapshot taken at
 * construction. A selection is applied to the network at once, with no confirmation, and the page
 * returns to a freshly built address page.
 */
using DPI.Controls;
using DPI.View;
using DPI.Classes;
using DPI.VXI;

namespace DPI.GlobalSetup.Supervisor.Comms
{
    class EthernetAddressTypeParameters : BaseParameters
    {
        private string strStaticIp;
        private string strAutoIp;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="selected_parameter">index of current item</param>
        public EthernetAddressTypeParameters(int selected_parameter)
            : base(selected_parameter)
        {
            // The rows are indexed by the AUTO and STATIC values cast to int, which assumes those
            // values are 0 and 1.
            PEV.iNumberOfParameters = 2;
            PEV.lTitle.Text = (string)DView.CurrentLanguageTable["ID_ETHERNET_ADDRESS_TYPE"];

            // Both addresses are snapshotted at construction and not refreshed while the page is
            // open.
            Network.Settings NetCfg = Network.GetCurrentSettings();
            strStaticIp = NetCfg.StaticIpAddress.ToString();
            strAutoIp = NetCfg.DhcpIpAddress.ToString();

            Initialise();
        }

        /// <summary>
        /// Gets the current configuration
        /// </summary>
        protected override void GetData()
        {
            PEV.sData[(int)eIP_ADDRESS_MODE.AUTO] = Program.mMainView.mGeneral.TEXT("ID_AUTO_IP");
            PEV.sData[(int)eIP_ADDRESS_MODE.STATIC] = Program.mMainView.mGeneral.TEXT("ID_STATIC");             
        }


        /// <summary>
        /// Formats parameter labels
        /// </summary>
        public override void FormatLabelsHandler()
        {
            int index = 0;
            // Declared outside the loop, so a row matching neither mode would reuse the previous
            // row's address.
            string sIpAddr = string.Empty;
            foreach (ClickLabel l in PEV.LabelItems)
            {
                if (index == (int)eIP_ADDRESS_MODE.AUTO)
                {
                    sIpAddr = strAutoIp;
                }
                else if (index == (int)eIP_ADDRESS_MODE.STATIC)
                {
                    sIpAddr = strStaticIp;
                }
                l.Text = PEV.sData[index] + " (" + sIpAddr + ")";
                index++;
            }           
        }


        /// <summary>
        /// Performs actions with the current selection
        /// </summary>
        public override void ModifyHandler()
        {
            int current_index = PEV.iSelectedParameter;
            // The selected row index is cast straight back to the mode it represents.
            eIP_ADDRESS_MODE mode = (eIP_ADDRESS_MODE)current_index;
            bool auto = mode == eIP_ADDRESS_MODE.AUTO ? true : false;

            // Applied immediately. BackHandler then builds a new address page, whose LoadSettings
            // picks up the new mode.
            Network.ApplyIpType(auto);
            BackHandler(string.Empty);
        }

        /// <summary>
        /// Back Button clicked
        /// </summary>
        /// <param name="s">Title string</param>
        public override void BackHandler(string s)
        {
            Program.mMainView.ShowParametersPage(new EthernetAddressParameters(0));
        }

    }
}
