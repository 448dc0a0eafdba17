using System;
using System.Runtime.InteropServices;
using Utils.MessageBoxExLib;
using System.IO;

namespace DPI.VXI
{
    class VXIControl
    {
        #region Enum

        private enum E_VXI_CALLBACK_REASON             // returned status type
        {
            CREATE_LINK = 1     // to check ip 

        };

        public enum E_LAN_STATUS
        {
            OK,
            FAULT,
            IDENTIFY,
            OFF
        }
        #endregion

        #region Member Variables

        private bool m_StopFlag = false;
        static private bool m_bEnabled = false;
        private AccessControl m_AccCtrl;
        private VxiDelegate delCallBack;
        private IntPtr hDelCallBack;

        private DPI.Utilities.MyMsgWin m_MsgLanIdentify;
        private static int m_iLanIdentify = 0;

        private DPI.Utilities.MyMsgWin m_MsgLanSettingsChanged;

        private static bool m_ShowLanStatus = false;

        #endregion


        #region Constructors

        public VXIControl(AccessControl acc, bool bShowLanStatus)
        {

            ShowLanStatus = bShowLanStatus;

            m_AccCtrl = acc;

            bool bOk = Initialise();

            if (bOk)
            {
                InitLanStatus();
            }
        }

        #endregion

        #region Methods

        public bool Initialise()
        {
            bool bOk = false;

            try
            {
                // start portmap
                if (System.IO.File.Exists("Windows\\portmap.exe"))
                {
                    System.Diagnostics.Process.Start("Windows\\portmap.exe", "");
                }
                else
                {
                    System.Diagnostics.Process.Start("Intel\\rpc\\portmap.exe", "");
                }

            }
            catch (System.Exception)
            {
            }

            try
            {
                // start VXIServer
                delCallBack = new VxiDelegate(cbVxi);
                hDelCallBack = Marshal.GetFunctionPointerForDelegate(delCallBack);

                bOk = VXIStartServer(hDelCallBack); ;
            }
            catch (System.Exception)
            {
                bOk = false;
            }

            m_bEnabled = bOk;
            return bOk;
        }

        internal byte GetRxData()
        {

            if ((!Program.MyInstrument.EthernetEnabled) || (!m_bEnabled))
            {
                System.Threading.Thread.Sleep(1000);
                return 0x00;
            }

            while (!m_StopFlag)
            {
                //while rx data in the queue
                byte ret;

                ret = VXIGetData();
                if (ret != 0x00)
                {
                    return ret;
                }

                System.Threading.Thread.Sleep(100);
            }
            return 0x00;			// if no data is available 
        }

        internal static void TxVXI(byte[] p)
        {
            if (m_bEnabled)
            {
                VXISendData(p);
            }
        }

        internal static void TxVXISrq(byte[] p)
        {
            if (m_bEnabled)
            {
                VXISendSrq(p, p.Length);
            }
        }

        internal void SetSerialPoll(byte p)
        {
            byte[] s = new byte[1];
            s[0] = p;
            TxVXISrq(s);
        }

        private int cbVxi(int reason, string strData)	// really just for VXI
        {
            int ret = 0;

            E_VXI_CALLBACK_REASON r = (E_VXI_CALLBACK_REASON)reason;

            switch (r)
            {
                case E_VXI_CALLBACK_REASON.CREATE_LINK:
                    AddLink(strData);
                    ret = CheckAccessControl(strData);
                    break;

                default:
                    break;
            }

            return ret;
        }

        private int CheckAccessControl(String ipStr)
        {
            if (m_AccCtrl != null)
            {
                return (int)m_AccCtrl.CheckAccessControl(ipStr);
            }
            return (int)AccessControl.E_ACCESS_CONTROL.ALLOW;
        }

        private void AddLink(String ipStr)
        {
            if (m_AccCtrl != null)
            {
                m_AccCtrl.AddLink(ipStr, "VXI");
            }
        }

        #endregion

        #region Lan Status

        private void InitLanStatus()
        {
            m_MsgLanIdentify = new DPI.Utilities.MyMsgWin("WM_LAN_IDENTIFY", false);
            m_MsgLanIdentify.MsgEvent += new DPI.Utilities.MyMsgWin.MyMsgWinHandler(DelLanIdentify);

            m_MsgLanSettingsChanged = new DPI.Utilities.MyMsgWin("WM_LAN_SETTINGS_CHANGED", false);
            m_MsgLanSettingsChanged.MsgEvent += new DPI.Utilities.MyMsgWin.MyMsgWinHandler(DelLanSettingsChanged);

        }

        private string NET_SETTINGS_FILE = "netcfg.txt";
        private void DelLanSettingsChanged(IntPtr WParam, IntPtr LParam)
        {
            if (!File.Exists(NET_SETTINGS_FILE))
            {
                return;
            }

            String[] fields;
            using (StreamReader SR = File.OpenText(NET_SETTINGS_FILE))
            {
                String s = SR.ReadLine();
                fields = s.Split(',');
            }

            Network.Settings ns = Network.GetCurrentSettings();
            if (fields.Length != 8)
            {
                return;
            }

            string dhcp_enabled = fields[2];

            if (dhcp_enabled == "true")
            {
                ns.AutoIP = true;
                string hostName = fields[3];
                if (String.IsNullOrEmpty(hostName))
                {
                    Network.SetDefaultHostname();
                }
                else
                {
                    Network.SetHostName(hostName);
                }
            }
            else
            {
                ns.AutoIP = false;
                ns.StaticIpAddress = System.Net.IPAddress.Parse(fields[4]);
                ns.StaticSubNetMask = System.Net.IPAddress.Parse(fields[5]);
                ns.DefGateway = System.Net.IPAddress.Parse(fields[6]);
                ns.DNS = System.Net.IPAddress.Parse(fields[7]);
            }

            Network.ApplySettings(ns);
            Program.mWebInterface.CreateWebDataFiles();

            MessageBoxArgs lArgs = new MessageBoxArgs("ID_NETWORK_SETTINGS_UPDATED", "ID_NETWORK_SETTINGS_UPDATED", MessageBoxExButtons.None, MessageBoxExIcon.Information, 1000, TimeoutResult.Timeout, null, true);
            Program.mMessageBoxControl.OnEventMessageBox(lArgs);
        }

        private void DelLanIdentify(IntPtr WParam, IntPtr LParam)
        {
            int iStartStop = WParam.ToInt32();
            if (iStartStop == 0)
            {
                m_iLanIdentify = 0;
            }
            else
            {
                m_iLanIdentify = 240000;
            }
        }

        public static bool ShowLanStatus
        {
            get { return m_ShowLanStatus; }
            set { m_ShowLanStatus = value; }
        }

        public static E_LAN_STATUS GetLanStatus()
        {
            E_LAN_STATUS lStatus = E_LAN_STATUS.OK;

            if (!m_bEnabled)
            {
                lStatus = E_LAN_STATUS.OFF;
            }
            else
            {
                if (!IsEthIpValid())
                {
                    lStatus = E_LAN_STATUS.FAULT;
                }
                else
                {
                    m_iLanIdentify--;
                    if (m_iLanIdentify > 0)
                    {
                        lStatus = E_LAN_STATUS.IDENTIFY;
                    }
                }
            }

            if (ShowLanStatus || (lStatus == E_LAN_STATUS.IDENTIFY))
            {
                return lStatus;
            }
            return E_LAN_STATUS.OFF;
        }

        private static bool IsEthIpValid()
        {

            return ETHCheckIPValid("SMSC911x1");
        }


        #endregion


        #region DLL imports

        public delegate int VxiDelegate(int reason, string strData); // callback function
        [return: MarshalAs(UnmanagedType.Bool)]
#if PLATFORM_PC
        [DllImport("Vxidll", CharSet = CharSet.Auto, SetLastError = true)]
#else
        [DllImport("Vxidll.dll", CharSet = CharSet.Auto, SetLastError = true)]
#endif
        static extern bool VXIStartServer();

        [return: MarshalAs(UnmanagedType.U1)]
#if PLATFORM_PC
        [DllImport("Vxidll", CharSet = CharSet.Auto, SetLastError = true)]
#else
        [DllImport("Vxidll.dll", CharSet = CharSet.Auto, SetLastError = true)]
#endif
        static extern byte VXIGetData();

        [return: MarshalAs(UnmanagedType.Bool)]
#if PLATFORM_PC
        [DllImport("Vxidll", CharSet = CharSet.Auto, SetLastError = true)]
#else				
        [DllImport("Vxidll.dll", CharSet = CharSet.Auto, SetLastError = true)]
#endif
        static extern bool VXISendData(byte[] b);

        [return: MarshalAs(UnmanagedType.Bool)]
#if PLATFORM_PC
        [DllImport("Vxidll", CharSet = CharSet.Auto, SetLastError = true)]
#else
        [DllImport("Vxidll.dll", CharSet = CharSet.Auto, SetLastError = true)]
#endif
        static extern bool VXISendSrq(byte[] b, int len);

        [return: MarshalAs(UnmanagedType.Bool)]
#if PLATFORM_PC
        [DllImport("Vxidll", CharSet = CharSet.Auto, SetLastError = true)]
#else
        [DllImport("Vxidll.dll", CharSet = CharSet.Auto, SetLastError = true)]
#endif
        internal static extern bool VXIStartServer(IntPtr del);

        [return: MarshalAs(UnmanagedType.Bool)]
#if PLATFORM_PC
        [DllImport("Vxidll", CharSet = CharSet.Unicode, SetLastError = true)]
#else
        [DllImport("Vxidll.dll", CharSet = CharSet.Unicode, SetLastError = true)]
#endif
        internal static extern bool ETHCheckIPValid(string adapName);

        #endregion

    }
}
