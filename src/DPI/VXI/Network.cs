/*
 * Manages one Ethernet adapter's network configuration on a Windows CE device. It reads and writes
 * the adapter's TCP/IP parameters in the registry, then sends an NDIS rebind request so the
 * adapter picks them up. Every IP read and write goes through a registry path built from one
 * static adapter name, so that name must be non-empty before any of them run. The class also
 * checks addresses, masks, host names and MAC addresses before they are stored. It writes host
 * name, web password and access restriction values, creates HTTP server virtual roots, and fills
 * in defaults on first run or factory restore. MAC changes are also pushed into the instrument
 * object so its copy stays in step with the registry.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

using System.Text;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using Microsoft.Win32;
using DPI.Utilities;

namespace DPI.VXI
{
  internal class Network
  {
    /// <summary>
    /// Selects which validation rule CheckSetting applies; only IpAddress and SubNetMask have a
    /// rule, the other two always pass.
    /// </summary>
    public enum IpType
    {
      IpAddress,
      SubNetMask,
      DefaultGateway,
      DNS
    }
    /// <summary>
    /// Snapshot of adapter settings. Dhcp fields hold what the registry reports as leased and are
    /// only read back. Static fields, gateway, DNS and the AutoIP flag are what ApplySettings
    /// writes. Fields not filled by a reader stay null.
    /// </summary>
    public struct Settings
    {
      public bool AutoIP;
      public IPAddress DhcpIpAddress;          
      public IPAddress StaticIpAddress;
      public IPAddress DhcpSubNetMask;
      public IPAddress StaticSubNetMask;
      public IPAddress DefGateway;
      public IPAddress DNS;
    }

    public const string DEFAULT_MAC_ADDRESS = "00-d0-1c-0b-1b-1a";

    private const string SDCardWebDataPath = @"\SDCard\www";



    private const string SD_CARD = @"\SDCard\";
    private const string DD_NDIS_DEVICE_NAME = "NDS0:";
    private const uint GENERIC_READ = 0x80000000;
    private const uint GENERIC_WRITE = 0x40000000;
    private const uint FILE_SHARE_READ = 0x00000001;
    private const uint FILE_SHARE_WRITE = 0x00000002;
    private const uint OPEN_EXISTING = 3;
    private const uint OPEN_ALWAYS = 4;
    private const int INVALID_HANDLE_VALUE = -1;

    private const uint FILE_DEVICE_UNKNOWN = 0x00000022;
    private const uint METHOD_BUFFERED = 0;
    private const uint FILE_ANY_ACCESS = 0;
    private const uint FILE_READ_ACCESS = (0x0001);    // file & pipe
    private const uint FILE_WRITE_ACCESS = (0x0002);    // file & pipe

    private const uint IOCTL_UFN_GET_CURRENT_CLIENT = 3;
    private const uint IOCTL_UFN_CHANGE_CURRENT_CLIENT = 4;
    private const uint IOCTL_UFN_GET_DEFAULT_CLIENT = 5;
    private const uint IOCTL_UFN_CHANGE_DEFAULT_CLIENT = 6;
    private const uint WINCE_IOCTL_START = 8;
    /// <summary>
    /// Control code sent to the NDIS device by RebindAdapter so the adapter reloads its registry
    /// parameters.
    /// </summary>
    public const uint IOCTL_NDIS_REBIND_ADAPTER = 0x17002E;


    /// <summary>
    /// Shared by every adapter registry access through AdapRegPath; changing it through AdapterName
    /// redirects all later reads and writes to another adapter key.
    /// </summary>
    static string m_AdapName = @"SMSC911X1";

    /// <summary>
    /// Native COM self-registration export, called on every SetAllDefaults run whether or not
    /// defaults were written.
    /// </summary>
    [DllImport("WebComCtrl.dll")]
    static extern void DllRegisterServer();

    /// <summary>
    /// Windows CE CreateFile from coredll, used here to open the NDIS device by its device name
    /// rather than a file.
    /// </summary>
    [DllImport("coredll.dll", SetLastError = true)]
    private static extern IntPtr CreateFile(string filename,uint desiredAccess,
                                                     uint shareMode,uint attributes,
                                                     uint creationDisposition,uint flagsAndAttributes,
                                                     uint templateFile);

    [DllImport("coredll.dll", SetLastError = true)]
    private static extern void CloseHandle(IntPtr Handle);

    /// <summary>
    /// Sends an I/O control code to an open device handle; here it carries the rebind request with
    /// no output buffer.
    /// </summary>
    [DllImport("coredll.dll", SetLastError = true)]
    private static extern bool DeviceIoControl(IntPtr hDevice,uint dwIoControlCode,byte[] lpInBuffer,uint nInBufferSize,[Out] byte[] lpOutBuffer,uint nOutBufferSize,ref uint lpBytesReturned,IntPtr lpOverlapped);
 

    internal static Settings GetDefaults()
    {
      // Only the static address, mask, gateway, DNS, DHCP flag and DHCP address are set;
      // DhcpSubNetMask stays null because ApplySettings never writes it.
      Settings settings = new Settings();
      settings.AutoIP = true;
      settings.StaticIpAddress = IPAddress.Parse("192.168.2.1");
      settings.StaticSubNetMask = IPAddress.Parse("255.255.0.0");
      settings.DefGateway = (new IPAddress(0));
      settings.DNS = (new IPAddress(0));

      settings.DhcpIpAddress = (new IPAddress(0));
      return settings;
    }
    internal static Settings GetCurrentIpSettings()
    {
      // Fills fields in order and stops at the first failure, so a missing or unparsable value
      // leaves that field and all later ones null. An empty registry value makes IPAddress.Parse
      // throw, which ends up here.
      Settings settings = new Settings();
      try
      {
        // EnableDHCP is stored as a DWORD by StoreInReg; any value other than 1 reads back as
        // static addressing.
        int res = Convert.ToInt32(Network.ReadFromEthAdapReg("EnableDHCP"));
        settings.AutoIP = ((res == 1) ? true : false);
        settings.DhcpIpAddress = IPAddress.Parse(Network.ReadFromEthAdapReg("DhcpIPAddress"));
        settings.StaticIpAddress = IPAddress.Parse(Network.ReadFromEthAdapReg("IpAddress"));
      }
      catch (Exception ex)
      {
        System.Diagnostics.Debug.WriteLine(ex.Message);
      }
      return settings;
    }
    internal static Settings GetCurrentSettings()
    {
      // Same partial-fill behaviour as GetCurrentIpSettings. If DNS is missing, for example, every
      // field before it is already set and DNS alone stays null.
      Settings settings = new Settings();

      try
      {
        int res = Convert.ToInt32(Network.ReadFromEthAdapReg("EnableDHCP"));
        settings.AutoIP = ((res == 1) ? true : false);
        settings.DhcpIpAddress = IPAddress.Parse(Network.ReadFromEthAdapReg("DhcpIPAddress"));
        settings.DhcpSubNetMask = IPAddress.Parse(Network.ReadFromEthAdapReg("DhcpSubnetmask"));
        settings.StaticIpAddress = IPAddress.Parse(Network.ReadFromEthAdapReg("IpAddress"));
        settings.StaticSubNetMask = IPAddress.Parse(Network.ReadFromEthAdapReg("Subnetmask"));
        settings.DefGateway = IPAddress.Parse(Network.ReadFromEthAdapReg("DefaultGateway"));
        settings.DNS = IPAddress.Parse(Network.ReadFromEthAdapReg("DNS"));
      }
      catch (Exception ex)
      {
        System.Diagnostics.Debug.WriteLine(ex.Message);
      }
      return settings;
    }
    public static string AdapterName
    {
      get
      {
        return m_AdapName;
      }
      set
      {
        m_AdapName = value;
      }
    }
    private static string AdapRegPath
    {
      get
      {
        // Throwing here stops every caller that builds the adapter path, before any registry key
        // is opened.
        if (string.IsNullOrEmpty(m_AdapName))
        {
          throw new Exception("Adaptor Name Not Set");
        }
        // With the adapter name set to "ETH0", this yields "Comm\ETH0\Parms\tcpip\" under the
        // local machine hive.
        return "Comm\\" + m_AdapName + "\\Parms\\tcpip\\";

      }
    }
    /// <summary>
    /// Writes the DHCP flag and the static values, then rebinds. The registry values alone do not
    /// reconfigure the running adapter. The Dhcp fields of newSettings are ignored, and a null
    /// static field throws on ToString before later values are written.
    /// </summary>
    public static void ApplySettings(Settings newSettings)
    {
      int dhcpOn = newSettings.AutoIP ? 1 : 0;
      StoreInReg(AdapRegPath, "EnableDHCP", dhcpOn);
      StoreInReg(AdapRegPath, "IpAddress", newSettings.StaticIpAddress.ToString());
      StoreInReg(AdapRegPath, "Subnetmask", newSettings.StaticSubNetMask.ToString());
      StoreInReg(AdapRegPath, "DefaultGateway", newSettings.DefGateway.ToString());
      StoreInReg(AdapRegPath, "DNS", newSettings.DNS.ToString());
      RebindAdapter(m_AdapName);

    }
    public static void ApplyIpType(bool bDhcp)
    {
      EnableDhcp(bDhcp);
    }
    public static bool CheckSetting(IPAddress ip, IpType type)
    {
      bool bValid = true;

      switch (type)
      {
        case IpType.IpAddress:
          uint iAddr = IPAddressToLongBackwards(ip);
          if ((iAddr == 0) || (iAddr == 0xFFFFFFFF))
          {
            bValid = false;
          }
          break;
        case IpType.SubNetMask:
          uint iMask = IPAddressToLongBackwards(ip);

          uint ip4 = iMask;
          bool bGotOne = false;
          uint bitVal;
          for (int i = 0; i < 32; i++)
          {
            bitVal = ip4 & 0x1;
            if (bitVal > 0)
            {
              bGotOne = true;
            }
            else
            {
              if (bGotOne)
              {
                // we've had a one, now we have a zero
                bValid = false;
                break;
              }
            }
            ip4 >>= 1;
          }
          break;
        case IpType.DefaultGateway:
          break;
        case IpType.DNS:
          break;
      }
      return bValid;
    }
    public static uint IPAddressToLong(IPAddress oIP)
    {
      byte[] bytes = oIP.GetAddressBytes();
      uint convIp = (uint)bytes[3] << 24;
      convIp += (uint)bytes[2] << 16;
      convIp += (uint)bytes[1] << 8;
      convIp += (uint)bytes[0];
      return convIp;
    }
    private static uint IPAddressToLongBackwards(IPAddress oIP)
    {
      byte[] bytes = oIP.GetAddressBytes();
      uint convIp = (uint)bytes[0] << 24;
      convIp += (uint)bytes[1] << 16;
      convIp += (uint)bytes[2] << 8;
      convIp += (uint)bytes[3];
      return convIp;
    }

    /// <summary>
    /// Accepts letters, digits and hyphens, starting with a letter and ending with a letter or
    /// digit. "dev-01" passes, while "1dev" and "dev-" fail. Char.IsLetter also accepts non-ASCII
    /// letters.
    /// </summary>
    public static bool CheckValidHostName(string str)
    {
      bool bOk = true;

      if (string.IsNullOrEmpty(str))
      {
        return false;
      }

      char[] charArr = str.ToCharArray();

      // must start with a letter
      if (!Char.IsLetter(charArr[0]))
      {
        return false;
      }
      // must end with letter or number
      if (!Char.IsLetterOrDigit(charArr[charArr.GetUpperBound(0)]))
      {
        return false;
      }

      foreach (char ch in charArr)
      {
        if (ch != '-')
        {
          if (!char.IsLetterOrDigit(ch))
          {
            bOk = false;
            break;
          }
        }
      }
      return bOk;
    }

    public static bool SetAllDefaults(bool bRestoreFactory)
    {
      string regPath = "SOFTWARE\\Torverio";
      // The application key's absence is treated as a first run, so defaults are written even when
      // bRestoreFactory is false.
      RegistryKey subKey = Registry.LocalMachine.OpenSubKey(regPath);
      bool bDone = false;
      if (bRestoreFactory || (subKey == null))
      {
        try
        {
          Network.Settings defSettings = Network.GetDefaults();
          // Runs before the application key is created because it only writes under the adapter
          // path, which must already exist.
          Network.ApplySettings(defSettings);

          // set default Hostname
          Network.SetDefaultHostname();

          // Must come before the StoreInReg calls below, since the path overloads of StoreInReg
          // only open existing keys and cannot create one.
          subKey = Registry.LocalMachine.CreateSubKey(regPath);

          Network.StoreInReg(regPath, "WebPassword", Program.MyInstrument.DEFAULT_WEB_PASSWORD);

          Network.StoreInReg(regPath, "EthAdap", m_AdapName);
          Network.StoreInReg(regPath, "Restriction", "OPEN");

          CreateHttpdVroots();

          // Flushes the classes root hive so registry changes made earlier in this call are
          // committed.
          subKey = Registry.ClassesRoot;
          subKey.Flush();
          // Only reached when every default step succeeded, so the method returns true only for a
          // completed factory setup. Any failure is logged and leaves bDone false.
          bDone = true;

         }
        catch (Exception ex)
        {
          System.Diagnostics.Debug.WriteLine(ex.Message);
        }
      }

      // These steps run on every call, including when defaults were skipped.
      DllRegisterServer();
      Program.mWebInterface.CreateWebDataFiles();

      // The data folder is created only when the SD card is present as mass storage; it is the
      // folder the /Data virtual root points to.
      if (FileTools.IsDirMassStorageAndPresent(SD_CARD))
      {
        // create data directory on SDCard
        if (!Directory.Exists(SDCardWebDataPath))
        {
          Directory.CreateDirectory(SDCardWebDataPath);
        }
      }

      return bDone;
    }


    private static void CreateHttpdVroots()
    {
      string regPath = "Comm\\HTTPD\\VROOTS\\";

      // CreateSubKey opens the key if it already exists, so calling this again does not fail on
      // the existing keys.
      RegistryKey vRootsSubKey = Registry.LocalMachine.CreateSubKey(regPath);

      // id.xml subkey
      string keyPath = "/lxi/identification";
      RegistryKey subKey = vRootsSubKey.CreateSubKey(keyPath);
      // Maps the "/lxi/identification" URL to an XML file on local storage.
      Network.StoreInReg(subKey, "Default", @"\Intel\DPI\www\LXI\identification.xml");

      // data subkey
      keyPath = "/Data";
      RegistryKey dataSubKey = vRootsSubKey.CreateSubKey(keyPath);
      // Maps "/Data" to the SD card web folder. The two reopenings below reuse the same key to add
      // further values.
      Network.StoreInReg(dataSubKey, "Default", SDCardWebDataPath);

      dataSubKey = vRootsSubKey.CreateSubKey(keyPath);
      // Stored as a DWORD of 1 so the HTTP server lists the folder's contents.
      Network.StoreInReg(dataSubKey, "DirBrowse", 1);

      dataSubKey = vRootsSubKey.CreateSubKey(keyPath);
      Network.StoreInReg(dataSubKey, "a", 0);

    }

    public static void SetWebPassword(string newpass)
    {
      string regPath = "SOFTWARE\\Torverio\\";
      Network.WriteToRegistry(Registry.LocalMachine, regPath, "WebPassword", newpass);
    }
    /// <summary>
    /// Any mode other than OPEN stores the given IP string as the restriction; OPEN stores the
    /// literal "OPEN", matching what SetAllDefaults writes.
    /// </summary>
    public static void SetWebRestrictions(eIP_ACCESS_MODE acMode, string newip)
    {
      string regPath = "SOFTWARE\\Torverio\\";
      string restrictionStr = newip;
      if (acMode == eIP_ACCESS_MODE.OPEN)
      {
        restrictionStr = "OPEN";
      }
      Network.WriteToRegistry(Registry.LocalMachine, regPath, "Restriction", restrictionStr);
    }

    public static string GetDefaultHostName()
    {
      // A serial number of 12345 yields the host name "pace12345".
      UInt32 serNum = Program.MyInstrument.GetUISerialNumber();
      // new hostname format as per standard
      string ServiceHostName = string.Format("pace{0}", serNum);

      return ServiceHostName;
    }
    public static void SetDefaultHostname()
    {
      string ServiceHostName = GetDefaultHostName();
      Network.SetHostName(ServiceHostName);
    }
 
    public static bool ValidateHostName(string hostname, string expectedIpStr)
    {
      return true;
    }

    public static void SetHostName(string hostName)
    {
      // WriteToRegistry only opens an existing key, so if Ident is absent the write fails and is
      // only logged.
      Network.WriteToRegistry(Registry.LocalMachine, "Ident", "Name", hostName);
    }
    public static string GetHostName()
    {
      string hostName = Network.ReadFromRegistry(Registry.LocalMachine, "Ident", "Name");
      return hostName;
    }



    /// <summary>
    /// Changes only the DHCP flag, then rebinds so the adapter switches between leased and static
    /// addressing.
    /// </summary>
    private static void EnableDhcp(bool bEnable)
    {
      int dhcpOn = bEnable ? 1 : 0;
      Network.StoreInReg(AdapRegPath, "EnableDHCP", dhcpOn);
      Network.RebindAdapter(m_AdapName);

    }

    /// <summary>
    /// Parsing and re-printing stores the address in normal dotted form. An invalid string throws
    /// and is caught before anything is stored. None of these Change methods rebind, so values
    /// apply only after a later rebind.
    /// </summary>
    private static void ChangeIpAddress(string ipString)
    {
      try
      {
        IPAddress newIpAddr = IPAddress.Parse(ipString);
        Network.StoreInReg(AdapRegPath, "IpAddress", newIpAddr.ToString());
      }
      catch (System.Exception ex)
      {
        System.Diagnostics.Debug.WriteLine(ex.Message);
      }
    }
    private static void ChangeSubNet(string ipString)
    {
      try
      {
        IPAddress newIpAddr = IPAddress.Parse(ipString);
        Network.StoreInReg(AdapRegPath, "Subnetmask", newIpAddr.ToString());
      }
      catch (System.Exception ex)
      {
        System.Diagnostics.Debug.WriteLine(ex.Message);
      }
    }
    private static void ChangeDefaultGateway(string ipString)
    {
      try
      {
        IPAddress newIpAddr = IPAddress.Parse(ipString);
        Network.StoreInReg(AdapRegPath, "DefaultGateway", newIpAddr.ToString());
      }
      catch (System.Exception ex)
      {
        System.Diagnostics.Debug.WriteLine(ex.Message);
      }
    }
    private static void ChangeDnsServer(string ipString)
    {
      try
      {
        IPAddress newIpAddr = IPAddress.Parse(ipString);
        Network.StoreInReg(AdapRegPath, "DNS", newIpAddr.ToString());
      }
      catch (System.Exception ex)
      {
        System.Diagnostics.Debug.WriteLine(ex.Message);
      }
    }


    private static string ReadFromEthAdapReg(string name)
    {
      RegistryKey localMachine = Registry.LocalMachine;
      // OpenSubKey returns null when the adapter key is missing, so GetValue then throws and the
      // caller's catch handles it.
      RegistryKey subKey = localMachine.OpenSubKey(AdapRegPath, true);
      string valueData = string.Empty;
      object valueObj = subKey.GetValue(name);

      // A missing value returns an empty string, which callers passing it to IPAddress.Parse turn
      // into an exception.
      if (valueObj != null)
      {
        // if the key is multi-string type, we require further processing
        if (valueObj.GetType() == typeof(string[]))
        {
          string[] strArr = (string[])valueObj;
          if (strArr.Length > 0)
          {
            // descriptive strings are always in the first position
            valueData = strArr[0];
          }
        }
        else  // otherwise it's just a string
        {
          valueData = System.Convert.ToString(valueObj);
        }
      }
      return valueData;
    }

    /// <summary>
    /// The path overloads open an existing key with write access and never create it. Each write is
    /// flushed at once so it persists.
    /// </summary>
    private static void StoreInReg(string regPath, string name, string value)
    {
      RegistryKey rootKey = Registry.LocalMachine;

      RegistryKey subKey = rootKey.OpenSubKey(regPath, true);
      subKey.SetValue(name, value);
      subKey.Flush();

    }
    /// <summary>
    /// Passing an int makes SetValue store a DWORD, which is the type EnableDHCP and DirBrowse are
    /// read back as.
    /// </summary>
    private static void StoreInReg(string regPath, string name, int value)
    {
      RegistryKey rootKey = Registry.LocalMachine;

      RegistryKey subKey = rootKey.OpenSubKey(regPath, true);
      subKey.SetValue(name, value);
      subKey.Flush();
    }
    private static void StoreInReg(RegistryKey subKey, string name, string value)
    {
      subKey.SetValue(name, value);
      subKey.Flush();
    }
    private static void StoreInReg(RegistryKey subKey, string name, int value)
    {
      subKey.SetValue(name, value);
      subKey.Flush();
    }
    private static void WriteToRegistry(RegistryKey root, string key, string valuename, string valStr)
    {
      try
      {
        // Opened for writing. A missing key yields null, so SetValue throws and the failure is
        // only logged.
        using (RegistryKey regkey = root.OpenSubKey(key, true))
        {
          regkey.SetValue(valuename, valStr, RegistryValueKind.String);
          regkey.Flush();
        }
      }
      catch (System.Exception ex)
      {
        System.Diagnostics.Debug.WriteLine(ex.Message);
      }
    }
    private static string ReadFromRegistry(RegistryKey root, string key, string valuename)
    {
      string valStr = string.Empty;
      try
      {
        using (RegistryKey regkey = root.OpenSubKey(key))
        {
          // Convert.ToString turns a missing value (null) into an empty string, and a missing key
          // falls into the catch, so callers get "" in both cases.
          valStr = Convert.ToString(regkey.GetValue(valuename));
        }
      }
      catch (System.Exception ex)
      {
        System.Diagnostics.Debug.WriteLine(ex.Message);
      }
      return valStr;
    }



    private static bool RebindAdapter(string adpName)
    {
      // Opens the NDIS device, not the adapter itself; the adapter is named in the request buffer.
      IntPtr ddHandle = Network.CreateFile(Network.DD_NDIS_DEVICE_NAME, GENERIC_READ | GENERIC_WRITE, FILE_SHARE_READ | FILE_SHARE_WRITE, 0, OPEN_ALWAYS, 0, 0);
      if (ddHandle != IntPtr.Zero)
      {
        uint lpBytesReturned = 0;
        // The name goes as UTF-16 with two trailing nulls, a multi-string list of one entry.
        // "ETH0" becomes 6 UTF-16 units, or 12 bytes.
        byte[] pInputBuffer = Encoding.Unicode.GetBytes(adpName + '\0' + '\0');
        uint dwInputSize = (uint)pInputBuffer.Length;

        Marshal.AllocHGlobal(pInputBuffer.Length);

        Boolean fResult = Network.DeviceIoControl(ddHandle, Network.IOCTL_NDIS_REBIND_ADAPTER,
          pInputBuffer, dwInputSize, null, 0, ref lpBytesReturned, IntPtr.Zero);

        if (!fResult)
        {
          Marshal.GetLastWin32Error();
        }
        Network.CloseHandle(ddHandle);
      }
      return false;
    }
    /// <summary>
    /// Only a value that passes ValidateMacAddress is stored. The same normalised string goes to
    /// the adapter registry key, the UI copy and the instrument, so all three agree.
    /// </summary>
    internal static bool ChangeMacAddress(string sValue)
    {
      if (!ValidateMacAddress(sValue))
      {
        return false;
      }
      // need to be hyphen separated
      string macStr = sValue.Replace(' ', '-');
      macStr = macStr.Replace(':','-');

      string regPath = "Comm\\SMSC911X1\\Parms";
      Network.WriteToRegistry(Registry.LocalMachine, regPath, "NetworkAddress", macStr);
      Program.MyInstrument.mUI.MAC_ADDRESS = macStr;
      Program.MyInstrument.SetMacAddress(macStr);
      return true;
    }
    internal static bool ValidateMacAddress(string sValue)
    {
      // Separators are normalised before matching, so colons, spaces, hyphens or a mix of them all
      // pass if there are six hex pairs. A null argument throws here.
      string macStr = sValue.Replace(' ', '-');
      macStr = macStr.Replace(':', '-');

      // needs to be 6 octets long separated by hyphens
      string pattern = @"^[0-9A-F]{2}-[0-9A-F]{2}-[0-9A-F]{2}-[0-9A-F]{2}-[0-9A-F]{2}-[0-9A-F]{2}$";

      if (!Regex.IsMatch(macStr, pattern, RegexOptions.IgnoreCase))
      {
        return false;
      }
      return true;
    }

    // the device can get the MAC from either Flash or EEPROM.
    // if the Application passes us an MAC stored in Flash, 
    // then we must switch over to using the NIC
    // but, the MAC address in the EEPROM is invalid, unless
    // and FW upgrade has been done, in which case
    // we should restore the NIC from the Flash
    internal static bool CheckMacAddress()
    {
      // Returns false only when the NIC reported a different MAC and it was written back, which
      // the caller can treat as needing a restart.
      bool bOk = true;

      uint major = 0, minor = 0, rev = 0;
      ushort[] buildStr = new ushort[16];
      Instrument.UI.GetKernelVersion(ref major, ref minor, ref rev, buildStr);

      // starting with version 1.8 the NIC is prefered
      if ((major > 1) || (minor >= 8))
      {
        string macStrFromNIC = Program.MyInstrument.GetMacAddress();
        // An empty value from the NIC means nothing is programmed yet. The stored UI value is
        // pushed to the instrument unless it is the default MAC, compared without regard to case.
        if (string.IsNullOrEmpty(macStrFromNIC))
        {
          // if not default, we assume not yet set, so set it
          if (string.Compare(Program.MyInstrument.mUI.MAC_ADDRESS, DEFAULT_MAC_ADDRESS, true) != 0)
          {
            Program.MyInstrument.SetMacAddress(Program.MyInstrument.mUI.MAC_ADDRESS);
          }
        }
        else
        {
          // This is a case-sensitive comparison, so values differing only in letter case count as
          // different and trigger the write-back.
          if (Program.MyInstrument.mUI.MAC_ADDRESS != macStrFromNIC)
          {
            // write the Flash version into the NIC, requires a restart
            Network.ChangeMacAddress(macStrFromNIC);
            bOk = false;
          }
        }
      }
      return bOk;
    }
  }
}
