/*
 * Shows the Ethernet access-control page and lets the user change the access mode, the control IP
 * and the recent IP list. The constructor reads the access mode from the instrument once. In open
 * mode the page has one row (the mode). In restricted mode it adds rows for the control IP and the
 * recent IP list. ModifyHandler opens the mode page or the IP list page, or edits the control IP
 * in place. After an IP edit it pushes the instrument's current mode and IP to the web
 * restrictions. Back always returns to the main Ethernet page.
 */
using System.Windows.Forms;
using DPI.Controls;
using DPI.View;
using DPI.Classes;
using DPI.Utilities;
using DPI.VXI;

namespace DPI.GlobalSetup.Supervisor.Comms
{
    class EthernetAccessParameters : BaseParameters
    {
        /// <summary>
        /// Read once in the constructor and not read again here, so it fixes both the row count and
        /// the branch GetData takes.
        /// </summary>
        private eIP_ACCESS_MODE m_AccessMode;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="selected_parameter">index of current item</param>
        public EthernetAccessParameters(int selected_parameter)
            : base(selected_parameter)
        {
            // Defaults to the single mode row; the restricted branch below raises the count to
            // three.
            PEV.iNumberOfParameters = 1;
            m_AccessMode = Program.MyInstrument.GetEthernetAccessControl();
            PEV.lTitle.Text = (string)DView.CurrentLanguageTable["ID_ACCESS_CONTROL"];
            PEV.sDescription[0] = Program.mMainView.mGeneral.TEXT("ID_ACCESS_MODE");
            if(m_AccessMode == eIP_ACCESS_MODE.RESTRICTED)
            {
                PEV.sDescription[1] = Program.mMainView.mGeneral.TEXT("ID_CONTROL_IP");
                PEV.sDescription[2] = Program.mMainView.mGeneral.TEXT("ID_SELECT_FROM_RECENT_IP_LIST");
                PEV.iNumberOfParameters = 3;
            }
            Initialise();
        }

        /// <summary>
        /// Gets the current configuration
        /// </summary>
        protected override void GetData()
        {
            if (m_AccessMode == eIP_ACCESS_MODE.OPEN)
            {
                PEV.sDescription[0] = Program.mMainView.mGeneral.TEXT("ID_OPEN");
            }
            else
            {
                PEV.sData[0] = Program.mMainView.mGeneral.TEXT("ID_RESTRICTED");
                PEV.sData[1] = Program.MyInstrument.GetEthernetControlIp();
            }
        }       


        /// <summary>
        /// Performs actions with the current selection
        /// </summary>
        public override void ModifyHandler()
        {
            int current_index = PEV.iSelectedParameter;
            if (current_index == 0)
            {
                // The current mode, cast to int, is passed as the selected row of the mode page.
                Program.mMainView.ShowParametersPage(new EthernetAccessModeParameters((int)Program.MyInstrument.GetEthernetAccessControl()));
            }
            else if (current_index == 1)
            {
                // The instrument IP changes only when the dialog returns OK, but the labels and
                // web restrictions are refreshed after a cancel too.
                if (Program.mMainView.mNumberEntry.Show(NumberEntry.E_EntryMode.IP_ADDRESS_ANY, PEV.sDescription[current_index],
                        PEV.sData[current_index], string.Empty, 0, 0, 12, 0,
                        Instrument.E_PIN.NULL) == DialogResult.OK)
                {
                    string sAddress = Program.mMainView.mNumberEntry.GetResultString();
                    Program.MyInstrument.SetEthernetControlIp(sAddress);
                }
                GetData();
                FormatLabelsHandler();
                PEV.HighLightLabels();
                // Mode and IP are read back from the instrument, so the web restrictions match its
                // stored state whether or not the entry was accepted.
                Network.SetWebRestrictions(Program.MyInstrument.GetEthernetAccessControl(), Program.MyInstrument.GetEthernetControlIp());
            }
            else if (current_index == 2)
            {
                Program.mMainView.ShowParametersPage(new EthernetAccessIPListParameters(0));
            }
        }

        /// <summary>
        /// Back Button clicked
        /// </summary>
        /// <param name="s">Title string</param>
        public override void BackHandler(string s)
        {
            Program.mMainView.ShowParametersPage(new EthernetParameters(0));
        }

    }
}
