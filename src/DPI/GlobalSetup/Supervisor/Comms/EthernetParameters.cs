/*
 * Builds the top Ethernet menu of seven rows: address, host name, web password, LAN reset, LAN
 * status display, access control and pseudo hash tag. GetData rereads the network settings and
 * instrument values on every refresh, so values changed on sub-pages show up when the user
 * returns. ModifyHandler opens sub-pages for most rows. It edits the host name and web password in
 * place and asks for confirmation before resetting the LAN.
 */
using System.Windows.Forms;
using DPI.Controls;
using DPI.View;
using DPI.Classes;
using Instrument;
using DPI.VXI;
using Utils.MessageBoxExLib;

namespace DPI.GlobalSetup.Supervisor.Comms
{
    class EthernetParameters : BaseParameters
    {
        /// <summary>
        /// Row indices in construction order: eth_addr 0, host_name 1, web_password 2, reset_lan 3,
        /// show_lan_status 4, access_ctrl 5, pseudoHashFlag 6.
        /// </summary>
        private int eth_addr;
        private int host_name;
        private int reset_lan;
        private int web_password;
        private int show_lan_status;
        /// <summary>
        /// The active address, appended to the address row by FormatLabelsHandler.
        /// </summary>
        private string s_ip_address;
        private int access_ctrl;
        private int pseudoHashFlag;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="selected_parameter">index of current item</param>
        public EthernetParameters(int selected_parameter)
            : base(selected_parameter)
        {
            PEV.lTitle.Text = (Program.mMainView.mGeneral.TEXT("ID_ETHERNET_PARAMETERS"));

            PEV.iNumberOfParameters = 0;

            eth_addr = PEV.iNumberOfParameters;
            PEV.sDescription[eth_addr] = (Program.mMainView.mGeneral.TEXT("ID_ADDRESS"));
            PEV.iNumberOfParameters++;

            host_name = PEV.iNumberOfParameters;
            PEV.sDescription[host_name] = (Program.mMainView.mGeneral.TEXT("ID_HOST_NAME"));
            PEV.iNumberOfParameters++;

            web_password = PEV.iNumberOfParameters;
            PEV.sDescription[web_password] = (Program.mMainView.mGeneral.TEXT("ID_WEB_PASSWORD"));
            PEV.iNumberOfParameters++;

            reset_lan = PEV.iNumberOfParameters;
            PEV.sDescription[reset_lan] = (Program.mMainView.mGeneral.TEXT("ID_ETHERNET_RESET"));
            PEV.iNumberOfParameters++;

            show_lan_status = PEV.iNumberOfParameters;
            PEV.sDescription[show_lan_status] = Program.mMainView.mGeneral.TEXT("ID_SHOW_LAN_STATUS");
            PEV.iNumberOfParameters++;

            access_ctrl = PEV.iNumberOfParameters;
            PEV.sDescription[access_ctrl] = Program.mMainView.mGeneral.TEXT("ID_ACCESS_CONTROL");
            PEV.iNumberOfParameters++;
            
            pseudoHashFlag = PEV.iNumberOfParameters;
            PEV.sDescription[pseudoHashFlag] = (string)DView.CurrentLanguageTable["ID_RS232_PESUDO_HASH_TAG"];
            PEV.iNumberOfParameters++;

            Initialise();
        }

        /// <summary>
        /// Gets the current configuration
        /// </summary>
        protected override void GetData()
        {
            string s_address, s_addr_type;

            // Read fresh on each call, so values applied on the address pages are shown after
            // navigating back.
            Network.Settings NetCfg = Network.GetCurrentSettings();

            eIP_ADDRESS_MODE mode = NetCfg.AutoIP ? eIP_ADDRESS_MODE.AUTO : eIP_ADDRESS_MODE.STATIC;
            if (mode == eIP_ADDRESS_MODE.AUTO)
            {
                s_addr_type = Program.mMainView.mGeneral.TEXT("ID_AUTO_IP");
                s_address = NetCfg.DhcpIpAddress.ToString();
            }
            else
            {
                s_addr_type = Program.mMainView.mGeneral.TEXT("ID_STATIC");
                s_address = NetCfg.StaticIpAddress.ToString();
            }
            s_ip_address = s_address;

            // Only the mode text goes into the data; FormatLabelsHandler adds the address in
            // parentheses.
            PEV.sData[eth_addr] = s_addr_type;

            PEV.sData[host_name] = Network.GetHostName();
            PEV.sData[web_password] = Program.MyInstrument.GetEthernetWebPassword();


            bool value = Program.MyInstrument.GetShowLanStatus();
            if (value) PEV.sData[show_lan_status] = Program.mMainView.mGeneral.TEXT("ID_ON");
            if (!value) PEV.sData[show_lan_status] = Program.mMainView.mGeneral.TEXT("ID_OFF");

            eIP_ACCESS_MODE accessMode = Program.MyInstrument.GetEthernetAccessControl();

            if (accessMode == eIP_ACCESS_MODE.OPEN)
            {
                PEV.sData[access_ctrl] = Program.mMainView.mGeneral.TEXT("ID_OPEN");
            }
            else
            {
                PEV.sData[access_ctrl] = Program.mMainView.mGeneral.TEXT("ID_RESTRICTED") +
                                     " (" + Program.MyInstrument.GetEthernetControlIp() + ")";
            }

            // Code 0 shows Enabled and code 1 shows Disabled; any other code leaves the previous
            // text.
            int iPseudoHash = Program.MyInstrument.GetEthernetPseudoHashTag();
            if (iPseudoHash == 0)
            {
                PEV.sData[pseudoHashFlag] = (string)DView.CurrentLanguageTable["ID_ENABLED"];
            }
            if (iPseudoHash == 1)
            {
                PEV.sData[pseudoHashFlag] = (string)DView.CurrentLanguageTable["ID_DISABLED"];
            }
        }

        /// <summary>
        /// Formats parameter labels
        /// </summary>
        public override void FormatLabelsHandler()
        {
            // The labels cover a window of rows starting at iStartingParameter, so data_index
            // follows the real row numbers.
            int data_index = PEV.iStartingParameter;
            foreach (ClickLabel l in PEV.LabelItems)
            {
                string sData = PEV.sData[data_index];
                if (data_index == eth_addr)
                {
                    sData = sData + " (" + s_ip_address + ")";
                }

                // The reset row has no data, so it shows its description alone.
                if ((PEV.sData[data_index] == null) || (PEV.sData[data_index] == string.Empty))
                    l.Text = PEV.sDescription[data_index];
                else if ((PEV.sDescription[data_index] == null) || (PEV.sDescription[data_index] == string.Empty))
                    l.Text = PEV.sData[data_index];
                else
                    l.Text = PEV.sDescription[data_index] + " = " + sData;
                data_index++;
            }
        }


        /// <summary>
        /// Performs actions with the current selection
        /// </summary>
        public override void ModifyHandler()
        {
            // The row indices are all distinct, so at most one of these tests matches even though
            // several are separate ifs.
            int current_index = PEV.iSelectedParameter;
            if (current_index == eth_addr)
            {
                Program.mMainView.ShowParametersPage(new EthernetAddressParameters(0));
            }
            if (current_index == host_name)
            {
                string value = string.Empty;
                // Up to 15 characters; an empty result is accepted and handled below.
                if (Program.mMainView.mAlphaEntry.Show_AllowEmptyResult(PEV.bcModify.DkL1Text, 15) == DialogResult.OK)
                {
                    value = Program.mMainView.mAlphaEntry.GetResultString();
                    // An empty entry restores the default host name.
                    if (string.IsNullOrEmpty(value))
                    {
                        Network.SetDefaultHostname();
                        Program.mWebInterface.CreateWebDataFiles();
                    }
                    else
                    {
                        // Check hostname is valid
                        if (!Network.CheckValidHostName(value))
                        {
                            // Returns before the label refresh, so the page keeps showing the
                            // previous host name.
                            MessageBoxArgs mb = new MessageBoxArgs("ID_WARNING", "ID_INVALID_CHARACTERS",
                                MessageBoxExButtons.OK, MessageBoxExIcon.Error, 0, TimeoutResult.Timeout, null, false);
                            Program.mMessageBoxControl.OnEventMessageBox(mb);
                            return;
                        }

                        // Re-entering the current name skips ValidateHostName, SetHostName and the
                        // web file regeneration.
                        if (value != Network.GetHostName())
                        {
                            Network.ValidateHostName(value, "");
                            Network.SetHostName(value);
                            Program.mWebInterface.CreateWebDataFiles();
                        }
                    }

                }
                // Runs after a cancelled entry too, rereading the host name from the network.
                GetData();
                FormatLabelsHandler();
                PEV.HighLightLabels();
            }

            // Opens a dialog for confirmation
            else if (current_index == reset_lan)
            {
                // The Yes/No reply is delivered to ReplyResetLan.
                MessageBoxArgs mb = new MessageBoxArgs(PEV.bcModify.DkL2Text, "ID_ARE_YOU_SURE__RESET_ETHERNET",
                                    MessageBoxExButtons.YesNo, MessageBoxExIcon.Question, 0, TimeoutResult.Timeout, ReplyResetLan, false);
                Program.mMessageBoxControl.OnEventMessageBox(mb);
            }

            if (current_index == web_password)
            {
                string value = string.Empty;
                // Up to 20 characters. An accepted value is stored both on the instrument and on
                // the network side.
                if (Program.mMainView.mAlphaEntry.Show(PEV.bcModify.DkL1Text, 20) == DialogResult.OK)
                {
                    value = Program.mMainView.mAlphaEntry.GetResultString();
                    Program.MyInstrument.SetEthernetWebPassword(value);
                    Network.SetWebPassword(value);
                }

                GetData();
                FormatLabelsHandler();
                PEV.HighLightLabels();
            }

            if (current_index == show_lan_status)
            {
                // Converts the flag to the selected row of the status page: true gives 1 and false
                // gives 0.
                bool b = Program.MyInstrument.GetShowLanStatus();
                int i;
                if (b == true) i = 1;
                else i = 0;
                Program.mMainView.ShowParametersPage(new EthernetShowLanStatusParameters(i));
            }
            if (current_index == access_ctrl)
            {
                Program.mMainView.ShowParametersPage(new EthernetAccessParameters(0));
            }
            if (current_index == pseudoHashFlag)
            {
                // The current pseudo hash tag code is passed as the selected row.
                Program.mMainView.ShowParametersPage(new EthernetPesudoRangeHashParameters(Program.MyInstrument.GetEthernetPseudoHashTag()));
            }
        }

        /// <summary>
        /// Resets the LAN
        /// </summary>
        ///<param name="reply">Reply from messagebox Yes or No</param>
        private void ReplyResetLan(string reply)
        {
            // Only Yes resets the LAN. The page labels are not refreshed here.
            if (reply == ((string)DView.CurrentLanguageTable["ID_BUTTON_YES"]))
            {
                Network.SetAllDefaults(true);
            }
        }


    }
}
