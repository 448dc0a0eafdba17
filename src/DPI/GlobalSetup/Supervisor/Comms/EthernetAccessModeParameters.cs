/*
 * Two settings pages control Ethernet access: one picks the access mode and the other picks the
 * control IP address from a list of unique recent addresses. Each constructor fills the shared PEV
 * page with a title and entry texts before calling Initialise. Choosing an entry stores it on the
 * instrument, then passes both the stored access mode and the stored control IP to the network
 * layer's SetWebRestrictions. Both pages then return to the EthernetAccessParameters page.
 */
using System;
using DPI.Classes;
using DPI.Controls;
using DPI.View;


namespace DPI.GlobalSetup.Supervisor.Comms
{
    #region public class EthernetAccessModeParameters : BaseParameters

    internal class EthernetAccessModeParameters : BaseParameters
    {
        public EthernetAccessModeParameters(int selected_parameter)
            : base(selected_parameter)
        {

            // Entry 0 is Open and entry 1 is Restricted; ModifyHandler casts the chosen index
            // straight to eIP_ACCESS_MODE, so this order decides which mode each entry sets.
            PEV.iNumberOfParameters = 2;
            PEV.lTitle.Text = DPI.Program.mMainView.mGeneral.TEXT("ID_ACCESS_MODE");

            PEV.sDescription[0] = DPI.Program.mMainView.mGeneral.TEXT("ID_OPEN");
            PEV.sDescription[1] = DPI.Program.mMainView.mGeneral.TEXT("ID_RESTRICTED");

            this.Initialise();
        }
        /// <summary>
        /// Supplies no data values, so the page shows only the descriptions set in the constructor.
        /// </summary>
        protected override void GetData()
        {
        }
        public override void ModifyHandler()
        {
            int selected_item = PEV.iSelectedParameter;

            DPI.Program.MyInstrument.SetEthernetAccessControl((eIP_ACCESS_MODE)selected_item);

            // Both values are read back from the instrument, so the web restrictions always get
            // the full stored pair and not only the value just changed.
            DPI.VXI.Network.SetWebRestrictions(Program.MyInstrument.GetEthernetAccessControl(), Program.MyInstrument.GetEthernetControlIp());

            BackHandler(String.Empty);
        }
        public override void BackHandler(String s)
        {
            DPI.Program.mMainView.ShowParametersPage(new EthernetAccessParameters(0));
        }
    }
    #endregion

    #region public class EthernetAccessIPListParameters : BaseParameters

    internal class EthernetAccessIPListParameters : BaseParameters
    {
        public EthernetAccessIPListParameters(int selected_parameter)
            : base(selected_parameter)
        {
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_RECENT_IP_LIST");

            String[] recentLIP = Program.mNetWorkAccCtrl.GetUniqueIpList();
            PEV.iNumberOfParameters = recentLIP.Length;

            // The copy stops at the size of sDescription, so addresses beyond its capacity are not
            // copied.
            for (int i = 0; (i < recentLIP.Length) && (i < PEV.sDescription.Length); i++)
            {
                PEV.sDescription[i] = recentLIP[i];
            }
            this.Initialise();
        }
        public override void ModifyHandler()
        {
            int selected_item = PEV.iSelectedParameter;

            // The chosen entry's label text is the address that gets stored.
            String ipaddress = PEV.sDescription[selected_item];
            DPI.Program.MyInstrument.SetEthernetControlIp(ipaddress);

            DPI.VXI.Network.SetWebRestrictions(Program.MyInstrument.GetEthernetAccessControl(), Program.MyInstrument.GetEthernetControlIp());

            BackHandler(String.Empty);
        }
        public override void BackHandler(String s)
        {
            DPI.Program.mMainView.ShowParametersPage(new EthernetAccessParameters(0));
        }

    }
    #endregion
}
