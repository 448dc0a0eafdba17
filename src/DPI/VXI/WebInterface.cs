/*
 * Keeps two XML files under the web root in step with the instrument's network address. The
 * constructor starts a thread that polls the IP settings every ten seconds and rewrites the files
 * whenever the address differs from the one last written. CreateWebDataFiles can also be called
 * directly and shares a lock with the thread. Each write gathers identity and network details into
 * a WebData and derives the VISA-style resource strings. It then writes identification.xml under
 * the LXI folder and InstInfo.xml with the welcome-page and LAN settings.
 */
using System;
using System.Text;
using System.IO;
using System.Threading;
using System.Xml;

namespace DPI.VXI
{
    class WebInterface
    {
        /// <summary>
        /// Runs MonThread, which loops for the life of the process; the constructor starts it, so
        /// creating a WebInterface starts polling at once.
        /// </summary>
        Thread tMonThread;
        /// <summary>
        /// Guards CreateWebDataFiles so the monitor thread and any direct caller never write the
        /// files at the same time.
        /// </summary>
        object writeLock = new object();
        /// <summary>
        /// Address written into the files by the last successful write. It starts empty, so the
        /// first poll that reads an address triggers a write.
        /// </summary>
        String WebFileIpAddr = String.Empty;

        public WebInterface()
        {
            tMonThread = new Thread(new ThreadStart(MonThread));
            tMonThread.Start();  //Starts the IP address monitor thread.
        }

        void MonThread()
        {
            while(true)
            {
                Network.Settings _ip = Network.GetCurrentIpSettings();
                String NewIpAddress;

                // Chooses the DHCP or static address by the same AutoIP rule as
                // WebData.CurrentIpAddr, so the text compared here matches what is stored after a
                // write.
                if(_ip.AutoIP == true)
                {
                    NewIpAddress = _ip.DhcpIpAddress.ToString();
                }
                else
                {
                    NewIpAddress = _ip.StaticIpAddress.ToString();
                }

                if(NewIpAddress != WebFileIpAddr)
                {
                    CreateWebDataFiles();
                }

                // Polls every 10 seconds, so an address change can take that long to reach the
                // files.
                Thread.Sleep(10000);

            }
        }

        enum E_WEB_PAGES
        {
            WELCOME = 0,
            IDENTIFY,
            IPCONFIG
        }

        public void CreateWebDataFiles()
        {
            lock (writeLock)
            {
                WebData webDat = new WebData();
                // Any exception is swallowed here, so a failure shows only as files not being
                // updated.
                try
                {
                    //Collate the info.  IP Address could have changed without the instrument being restarted.
                    webDat.Manufacturer = "Torverio";
                    webDat.SerialNo = Program.MyInstrument.GetUISerialNumber().ToString();
                    webDat.FirmwareVersion = "01.12.04";
                    webDat.Model = Program.MyInstrument.GetModelName();
                    // Joins the manufacturer, a fixed product phrase, the model and the serial
                    // number with commas.
                    webDat.Description = webDat.Manufacturer + ", Pressure Indicator, " + webDat.Model + ", " + webDat.SerialNo;

                    Network.Settings _ip = Network.GetCurrentSettings();

                    webDat.MacAddress = Program.MyInstrument.mUI.MAC_ADDRESS;
                    webDat.bAutoIP = _ip.AutoIP;
                    webDat.Gateway = _ip.DefGateway.ToString();
                    webDat.Dns = _ip.DNS.ToString();
                    webDat.SubnetMask = _ip.StaticSubNetMask.ToString();
                    webDat.IpAddrAuto = _ip.DhcpIpAddress.ToString();
                    webDat.IpAddrStatic = _ip.StaticIpAddress.ToString();

                    // A host name is used only when a DNS server is set, meaning not
                    // IPAddress.Any, and the name passes validation against the DHCP address.
                    // Otherwise the current IP address stands in as the host name.
                    if (!_ip.DNS.Equals(System.Net.IPAddress.Any))
                    {
                        if (Network.ValidateHostName(Network.GetHostName(), (_ip.DhcpIpAddress.ToString())) == true)
                        {
                            webDat.HostName = Network.GetHostName();
                        }
                        else
                        {
                            webDat.HostName = webDat.CurrentIpAddr();
                        }
                    }
                    else
                    {
                        webDat.HostName = webDat.CurrentIpAddr();
                    }

                    CreateFiles("\\Intel\\DPI\\www", webDat);

                    // An exception before this point, writing the files included, leaves the old
                    // value in place, so the monitor thread tries again on its next poll.
                    WebFileIpAddr = webDat.CurrentIpAddr();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Plain holder for the values written to both files. Domain defaults to empty, and
        /// CreateDerivedData fills the two internal resource strings.
        /// </summary>
        public class WebData
        {
            public String Manufacturer;
            public String SerialNo;
            public String Description;
            public String FirmwareVersion;
            public String Model;
            public String HostName;
            public String Domain = "";
            public String MacAddress;
            public String IpAddrAuto;
            public String IpAddrStatic;
            public String Gateway;
            public String Dns;
            public String SubnetMask;
            public Boolean bAutoIP;

            internal String LXIDeviceString;
            internal String TcpDeviceString;

            internal String CurrentIpAddr()
            {
                if (bAutoIP) return IpAddrAuto; else return IpAddrStatic;
            }
        }

        /// <summary>
        /// Derived data must be filled first because InstInfo.xml writes the resource strings.
        /// CreateDirectory does nothing if the LXI folder already exists. The method returns 0
        /// whenever it returns; errors arrive as exceptions for CreateWebDataFiles to catch.
        /// </summary>
        int CreateFiles(String webRoot, WebData webDat)
        {
            CreateDerivedData(webDat);

            String fileName = webRoot + "\\LXI";   //This is used to write the identification.xml file.
            Directory.CreateDirectory(fileName);
            CreateXmlIdentFile(fileName + "\\identification.xml", webDat);
            CreateXmlSettingsFile(webRoot + "\\InstInfo.xml", webDat);

            return 0;
        }

        /// <summary>
        /// Writes the welcome-page and LAN settings under one Instrument root. The child elements
        /// carry no namespace of their own and so fall in the root's default namespace.
        /// </summary>
        void CreateXmlSettingsFile(String filename, WebData webDat)
        {
            String ns = "http://www.lxistandard.org/InstrumentIdentification/1.0";

            XmlWriter xw = null;
            try
            {
                XmlWriterSettings s = new XmlWriterSettings();
                s.Indent = true;
                s.Encoding = Encoding.UTF8;

                xw = XmlWriter.Create(filename, s);
                xw.WriteStartDocument();
                xw.WriteStartElement("Instrument", ns);

                xw.WriteStartElement("WelcomePage");
                xw.WriteElementString("Manufacturer", webDat.Manufacturer);
                xw.WriteElementString("Model", webDat.Model);
                xw.WriteElementString("SerialNumber", webDat.SerialNo);
                xw.WriteElementString("FirmwareRevision", webDat.FirmwareVersion);
                xw.WriteElementString("Description", webDat.Description);
                xw.WriteElementString("HostName", webDat.HostName);
                xw.WriteElementString("IPAddr", webDat.CurrentIpAddr());
                xw.WriteElementString("MacAddr", webDat.MacAddress);
                xw.WriteElementString("VxiAddrString", webDat.LXIDeviceString);
                xw.WriteElementString("TcpAddrString", webDat.TcpDeviceString);
                xw.WriteEndElement();

                xw.WriteStartElement("LANConfiguration");
                xw.WriteElementString("HostName", webDat.HostName);
                xw.WriteElementString("Domain", webDat.Domain);
                xw.WriteElementString("AutoIP", (webDat.bAutoIP ? "1" : "0"));
                xw.WriteElementString("IPAddrAuto", webDat.IpAddrAuto);
                xw.WriteElementString("IPAddrStatic", webDat.IpAddrStatic);
                xw.WriteElementString("IPSubnet", webDat.SubnetMask);
                xw.WriteElementString("IPGateway", webDat.Gateway);
                xw.WriteElementString("IPDns", webDat.Dns);
                xw.WriteEndElement();

                xw.WriteEndElement();

                xw.WriteEndDocument();
                xw.Flush();
                // Close is called again in the finally block. On success that second call has no
                // further effect, and when a write throws it still releases the file before the
                // exception reaches CreateWebDataFiles.
                xw.Close();

            }
            finally
            {
                if (xw != null)
                    xw.Close();
            }

        }

        /// <summary>
        /// With Ethernet enabled, an address A gives TCPIP::A::inst0::INSTR and
        /// TCPIP::A::5025::SOCKET; otherwise both strings hold a fixed notice.
        /// </summary>
        void CreateDerivedData(WebData webDat)
        {
            if (Program.MyInstrument.EthernetEnabled)
            {
                webDat.LXIDeviceString = "TCPIP::" + webDat.CurrentIpAddr() + "::inst0::INSTR";
                webDat.TcpDeviceString = "TCPIP::" + webDat.CurrentIpAddr() + "::5025::SOCKET";
            }
            else
            {
                webDat.LXIDeviceString = "Option Not Enabled";
                webDat.TcpDeviceString = "Option Not Enabled";
            }

        }

        void CreateXmlIdentFile(String filename, WebData webDat)
        {
            String nsString = "http://www.lxistandard.org/InstrumentIdentification/1.0";
            String nsStringInstance = "http://www.w3.org/2001/XMLSchema-instance";
            // Starts with a space because it is appended to the namespace to form the
            // namespace-and-location pair that xsi:schemaLocation holds.
            String schemaLocation = " http://"+webDat.CurrentIpAddr()+"/lxi/LXIIdentification.xsd";

            XmlWriter xw = null;
            try
            {
                XmlWriterSettings s = new XmlWriterSettings();
                s.Indent = true;
                s.Encoding = Encoding.UTF8;
            
                xw = XmlWriter.Create(filename, s);
                xw.WriteStartDocument();
                xw.WriteStartElement("Device", nsString);
                // Declares the xsi prefix on the root so the schemaLocation and type attributes
                // can use it.
                xw.WriteAttributeString("xmlns", "xsi", "http://www.w3.org/2000/xmlns/", nsStringInstance);
                xw.WriteAttributeString("xsi", "schemaLocation", nsStringInstance, nsString + schemaLocation);

                xw.WriteStartElement("Interface");
                xw.WriteAttributeString("xsi", "type", null, "LXI");
                xw.WriteElementString("LXIClass", "NA");
                xw.WriteStartElement("NetworkInformation");
                xw.WriteAttributeString("IPType", "IPv4");
                xw.WriteElementString("Hostname", webDat.HostName);
                xw.WriteEndElement();
                // Closes NetworkInformation and Interface so the manufacturer, model, serial and
                // firmware elements sit directly under Device.
                xw.WriteEndElement();
                xw.WriteElementString("Manufacturer", webDat.Manufacturer);
                xw.WriteElementString("Model", webDat.Model);
                xw.WriteElementString("SerialNumber", webDat.SerialNo);
                xw.WriteElementString("FirmwareRevision", webDat.FirmwareVersion);
                xw.WriteEndElement();

                xw.WriteEndDocument();
                xw.Flush();
                xw.Close();

            }
            finally
            {
                if (xw!= null)
                    xw.Close();
            }
           
        }

    }
}
