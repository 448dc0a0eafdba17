/*
 * Edits the instrument's IP address settings. Changes are held in local string buffers and applied
 * only when the user saves. LoadSettings snapshots the current network settings. Its address mode
 * decides the row layout: one address-type row, plus four static-address rows in static mode.
 * ModifyHandler updates the buffers and sets bEdited, which swaps Back for discard (FK1) and save
 * (FK2). Saving parses all four buffers, applies them, regenerates the web data files and returns
 * to the Ethernet page. Back with unsaved edits asks for confirmation first, and an OK reply
 * saves.
 */
using System;
using System.Net;
using System.Windows.Forms;

using DPI.Controls;
using DPI.View;
using DPI.Classes;
using DPI.Utilities;
using Instrument;
using DPI.VXI;
using Utils.MessageBoxExLib;

namespace DPI.GlobalSetup.Supervisor.Comms
{
    class EthernetAddressParameters : BaseParameters
    {
        /// <summary>
        /// Static, so every instance shares it. LoadSettings overwrites it on each construction,
        /// and SaveSettings reads it to choose AUTO or STATIC.
        /// </summary>
        internal static eIP_ADDRESS_MODE protocol;
        /// <summary>
        /// Edit buffers that start from the stored static values and are parsed only in
        /// SaveSettings.
        /// </summary>
        private string strIpAddr;
        private string strSubNet;
        private string strDefgateway;
        private string strDnsServer;
        /// <summary>
        /// Row indices assigned in the constructor; addr_type is always 0.
        /// </summary>
        private int addr_type;
     
        /// <summary>
        /// In AUTO mode these are never assigned and stay 0, the same as addr_type.
        /// </summary>
        private int static_address;
        private int subnet_mask;
        private int def_gateway;
        private int dns_server;
        /// <summary>
        /// The active address (DHCP or static) that FormatLabelsHandler appends to the address-type
        /// row in AUTO mode.
        /// </summary>
        private string s_ip_address;
        private Network.Settings m_CurrSetup;
        /// <summary>
        /// Set by any Modify action, even a cancelled entry, and cleared only by a successful save.
        /// </summary>
        private bool bEdited;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="selected_parameter">index of current item</param>
        public EthernetAddressParameters(int selected_parameter)
            : base(selected_parameter)
        {
            PEV.bcFK1.DkPB1Image = DMainView.mLoadImages.GetError();
            PEV.bcFK2.DkPB1Image = DMainView.mLoadImages.GetFileSave();

            bEdited = false;
            // Must run before the rows are built, because protocol decides whether the four static
            // rows exist.
            LoadSettings();

            PEV.lTitle.Text = (Program.mMainView.mGeneral.TEXT("ID_ETHERNET_ADDRESS"));

            // Each row takes the current count as its index, then increments it. Static mode gives
            // rows 0 to 4 and a count of 5; AUTO gives a count of 1.
            PEV.iNumberOfParameters = 0;

            addr_type = PEV.iNumberOfParameters;
            PEV.sDescription[addr_type] = (Program.mMainView.mGeneral.TEXT("ID_ETHERNET_ADDRESS_TYPE"));
            PEV.iNumberOfParameters++;

            if (protocol == eIP_ADDRESS_MODE.STATIC)
            {
                static_address = PEV.iNumberOfParameters;
                PEV.sDescription[static_address] = (Program.mMainView.mGeneral.TEXT("ID_IP_ADDRESS"));
                PEV.iNumberOfParameters++;

                subnet_mask = PEV.iNumberOfParameters;
                PEV.sDescription[subnet_mask] = (Program.mMainView.mGeneral.TEXT("ID_SUBNET_MASK"));
                PEV.iNumberOfParameters++;

                def_gateway = PEV.iNumberOfParameters;
                PEV.sDescription[def_gateway] = (Program.mMainView.mGeneral.TEXT("ID_DEF_GATEWAY"));
                PEV.iNumberOfParameters++;

                dns_server = PEV.iNumberOfParameters;
                PEV.sDescription[dns_server] = (Program.mMainView.mGeneral.TEXT("ID_DNS_SERVER"));
                PEV.iNumberOfParameters++;
            }

            Initialise();
        }

        private void LoadSettings()
        {
            m_CurrSetup = Network.GetCurrentSettings();
            protocol = m_CurrSetup.AutoIP ? eIP_ADDRESS_MODE.AUTO : eIP_ADDRESS_MODE.STATIC;
            strIpAddr = m_CurrSetup.StaticIpAddress.ToString();
            strSubNet = m_CurrSetup.StaticSubNetMask.ToString();
            strDefgateway = m_CurrSetup.DefGateway.ToString();
            strDnsServer = m_CurrSetup.DNS.ToString();
        }

        /// <summary>
        /// Gets the current configuration
        /// </summary>
        protected override void GetData()
        {
            string s_addr_type, s_address;

            if (protocol == eIP_ADDRESS_MODE.AUTO)
            {
                s_addr_type = Program.mMainView.mGeneral.TEXT("ID_AUTO_IP");
                // In AUTO mode the DHCP-assigned address is shown instead of the static one.
                s_address = m_CurrSetup.DhcpIpAddress.ToString();                
            }
            else
            {
                s_addr_type = Program.mMainView.mGeneral.TEXT("ID_STATIC");
                s_address = m_CurrSetup.StaticIpAddress.ToString();
            }
            s_ip_address = s_address;

            PEV.sData[addr_type] = s_addr_type;

            // In AUTO mode the static row indices are all 0, so without this guard these writes
            // would overwrite the address-type text in row 0.
            if (protocol == eIP_ADDRESS_MODE.STATIC)
            {
                PEV.sData[static_address] = strIpAddr;
                PEV.sData[subnet_mask] = strSubNet;
                PEV.sData[def_gateway] = strDefgateway;
                PEV.sData[dns_server] = strDnsServer;
            }
        }

        /// <summary>
        /// Formats parameter labels
        /// </summary>
        public override void FormatLabelsHandler()
        {
            // The labels show a window of rows starting at iStartingParameter, so data_index
            // tracks the real row number.
            int data_index = PEV.iStartingParameter;
            foreach (ClickLabel l in PEV.LabelItems)
            {
                string sData = PEV.sData[data_index];
                if ((data_index == addr_type) &&
                    (protocol == eIP_ADDRESS_MODE.AUTO))
                {
                    sData = sData + " (" + s_ip_address + ")";
                }

                // A row with no data shows only its description, and a row with no description
                // shows only raw data. The appended address appears only when both are present.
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
            int current_index = PEV.iSelectedParameter;
            // Set before dispatch, so opening an entry and cancelling still counts as an edit.
            bEdited = true;

            if(current_index == 0)
            {
                // The current mode is passed as the selected row. The type page applies the choice
                // immediately and rebuilds this page, which reloads the settings.
                Program.mMainView.ShowParametersPage(new EthernetAddressTypeParameters((int)protocol));
            }
            else if (current_index == static_address)
            {
                // The accepted value only updates strIpAddr; nothing reaches the network until
                // SaveSettings.
                if (Program.mMainView.mNumberEntry.Show(NumberEntry.E_EntryMode.IP_ADDRESS, PEV.sDescription[current_index],
                        PEV.sData[current_index], string.Empty, 0, 0, 12, 0,
                        Instrument.E_PIN.NULL) == DialogResult.OK)
                {
                    string sAddress = Program.mMainView.mNumberEntry.GetResultString();
                    strIpAddr = sAddress;
                }

                GetData();
                FormatLabelsHandler();
                PEV.HighLightLabels();
            }
            else if (current_index == subnet_mask)
            {
                if (Program.mMainView.mNumberEntry.Show(NumberEntry.E_EntryMode.SUB_NET_MASK, PEV.sDescription[current_index],
                        PEV.sData[current_index], string.Empty, 0, 0, 12, 0,
                        Instrument.E_PIN.NULL) == DialogResult.OK)
                {
                    string sSubNet = Program.mMainView.mNumberEntry.GetResultString();
                    strSubNet = sSubNet;
                }

                GetData();
                FormatLabelsHandler();
                PEV.HighLightLabels();
            }
            else if (current_index == def_gateway)
            {
                if (Program.mMainView.mNumberEntry.Show(NumberEntry.E_EntryMode.IP_ADDRESS_ANY, PEV.sDescription[current_index],
                        PEV.sData[current_index], string.Empty, 0, 0, 12, 0,
                        Instrument.E_PIN.NULL) == DialogResult.OK)
                {
                    string sDefGateway = Program.mMainView.mNumberEntry.GetResultString();
                    strDefgateway = sDefGateway;
                }

                GetData();
                FormatLabelsHandler();
                PEV.HighLightLabels();
            }
            else if (current_index == dns_server)
            {
                if (Program.mMainView.mNumberEntry.Show(NumberEntry.E_EntryMode.IP_ADDRESS_ANY, PEV.sDescription[current_index],
                        PEV.sData[current_index], string.Empty, 0, 0, 12, 0,
                        Instrument.E_PIN.NULL) == DialogResult.OK)
                {
                    string sDNSServer = Program.mMainView.mNumberEntry.GetResultString();
                    strDnsServer = sDNSServer;
                }

                GetData();
                FormatLabelsHandler();
                PEV.HighLightLabels();
            }
        }

        /// <summary>
        /// While edits are pending, Back is hidden and the discard and save keys are shown.
        /// </summary>
        public override void FKVisibleHandler()
        {
            if (bEdited)
            {
                PEV.bcFK1.Visible = true;
                PEV.bcFK2.Visible = true;
                PEV.bcBack.Visible = false;
            }
            else
            {
                PEV.bcFK1.Visible = false;
                PEV.bcFK2.Visible = false;
                PEV.bcBack.Visible = true;
            }
        }

        /// <summary>
        /// Discards the buffered edits, because the new instance reloads the settings and starts
        /// with bEdited false.
        /// </summary>
        public override void FK1Handler()
        {
            // The page is built again from the stored settings.
            Program.mMainView.ShowParametersPage(new EthernetAddressParameters(0));
        }

        public override void FK2Handler()
        {
            // On success SaveSettings has already navigated away. On failure bEdited is still
            // true, so the save keys stay visible.
            SaveSettings();
            FKVisibleHandler();
        }

        public override void BackHandler(string s)
        {
            PEV.bcBack.Visible = true;
            if (bEdited)
            {
                // Timeout is the dialog's timeout result. The reply is delivered to
                // ReplySaveSettings.
                MessageBoxArgs mb = new MessageBoxArgs(PEV.bcModify.DkL2Text, "ID_ARE_YOU_SURE__RESET_ETHERNET",
                                                MessageBoxExButtons.OKCancel, MessageBoxExIcon.Question, 0, TimeoutResult.Timeout, ReplySaveSettings, false);
                Program.mMessageBoxControl.OnEventMessageBox(mb);
            }
            else
            {
                Program.mMainView.ShowParametersPage(new EthernetParameters(0));
            }
        }

        private void ReplySaveSettings(string reply)
        {
            // Only the OK reply saves; cancel or timeout leaves the page and its edits as they
            // were.
            if(reply == ((string)DView.CurrentLanguageTable["ID_BUTTON_OK"]))
            {
                SaveSettings();
                // bEdited is false only if SaveSettings got through the apply.
                if (!bEdited)
                {
                    Program.mMainView.ShowParametersPage(new EthernetParameters(0));
                }
            }
        }

        private void SaveSettings()
        {
            try
            {
                // All four buffers are parsed even in AUTO mode. IPAddress.Parse throws
                // FormatException on text it cannot parse, which aborts the save before anything
                // is applied.
                Network.Settings NetCfg = new Network.Settings();
                eIP_ADDRESS_MODE mode = protocol;
                NetCfg.AutoIP = mode == eIP_ADDRESS_MODE.AUTO ? true : false;
                NetCfg.StaticIpAddress = IPAddress.Parse(strIpAddr);
                NetCfg.StaticSubNetMask = IPAddress.Parse(strSubNet);
                NetCfg.DefGateway = IPAddress.Parse(strDefgateway);
                NetCfg.DNS = IPAddress.Parse(strDnsServer);

                Network.ApplySettings(NetCfg);
                // The web data files are regenerated only after the new settings have been
                // applied.
                Program.mWebInterface.CreateWebDataFiles();
                bEdited = false;
                // Navigates to the Ethernet page only after a successful apply. After a parse or
                // apply exception the page stays open with the edits and save still offered.
                Program.mMainView.ShowParametersPage(new EthernetParameters(0));
            }
            catch (Exception)
            {
            }
        }
    }
}
