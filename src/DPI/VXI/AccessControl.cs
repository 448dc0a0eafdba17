/*
 * Decides whether an Ethernet client may open a link and keeps a rolling record of client
 * connections, both in memory and in a log file. The constructor makes sure the log folder exists
 * and loads earlier entries through Link.Parse. AddLink adds an entry to the in-memory list and
 * then appends it, or rewrites the file, through LogLinkCreation. Callers read the list newest
 * first through GetRecentLinks and GetUniqueIpList. Each entry is a Link, which is stored as
 * "time,ip,source" lines.
 */
using System;
using System.Net;

using System.IO;

namespace DPI.VXI
{
    ///////////////////////////////////////////////////////////////////////////
    // Handles logging/checking of connected and connecting ethernet client
    // sources.
    ///////////////////////////////////////////////////////////////////////////
    internal class AccessControl
    {
        internal enum E_CREATE_LINK_RESP
        {
            /// <summary>
            /// CheckAccessControl returns only NOT_ALLOWED or WRITE_ALLOWED. QUERY_ONLY is never
            /// produced there.
            /// </summary>
            NOT_ALLOWED = -1,
            WRITE_ALLOWED = 1,
            QUERY_ONLY = 2
        }

        /// <summary>
        /// Answer to a link request when no access control is set up.
        /// </summary>
        internal enum E_ACCESS_CONTROL { ALLOW = (int)E_CREATE_LINK_RESP.WRITE_ALLOWED }

        private String m_LogFileName = null;
        /// <summary>
        /// Entries are kept oldest first. AddLink caps the list at 200, and loading caps it at
        /// 2000.
        /// </summary>
        System.Collections.Generic.List<Link> m_LinkList = new System.Collections.Generic.List<Link>();

        public AccessControl(String logPath)
        {
            if (!Directory.Exists(logPath))
            {
                Directory.CreateDirectory(logPath);
            }            

            // Setup file paths
            m_LogFileName = logPath + @"networklog.log";

            LoadLinkHistory();
        }

        internal E_CREATE_LINK_RESP CheckAccessControl(String strIp)
        {
            // A disabled Ethernet port refuses every client, whatever the access mode.
            if (!Program.MyInstrument.EthernetEnabled) return E_CREATE_LINK_RESP.NOT_ALLOWED;

            E_CREATE_LINK_RESP retVal = E_CREATE_LINK_RESP.NOT_ALLOWED;

            try
            {
               eIP_ACCESS_MODE action = Program.MyInstrument.GetEthernetAccessControl();
                if (action == eIP_ACCESS_MODE.eIP_ACCESS_ALLOWED)
                {
                    retVal = E_CREATE_LINK_RESP.WRITE_ALLOWED;
                }
                else
                {
                    // If either address fails to parse, the catch below leaves retVal at
                    // NOT_ALLOWED, so bad input refuses rather than allows.
                    IPAddress ipAddr = IPAddress.Parse(strIp);
                    IPAddress ipController = IPAddress.Parse(Program.MyInstrument.GetEthernetControlIp());
                    if (ipAddr.Equals(ipController))
                    {
                        retVal = E_CREATE_LINK_RESP.WRITE_ALLOWED;
                    }
                }
            }
            catch (Exception)
            {
                
            }

            return retVal;
        }

        public void LoadLinkHistory()
        {
            // Load local history of accessed clients
            if (File.Exists(m_LogFileName))
            {                            
                using (StreamReader reader = File.OpenText(m_LogFileName))
                {
                    string input = "";
                    while ((input = reader.ReadLine()) != null)
                    {
                        Link link = Link.Parse(input);
                        // Lines that don't parse are skipped silently.
                        if (link != null) m_LinkList.Add(link);

                        // If the file holds more than 2000 valid entries, all history is thrown
                        // away, in memory and on disk, rather than trimmed.
                        if (m_LinkList.Count > 2000)
                        {
                            // Don't want to gobble up too much reading
                            reader.Close();
                            m_LinkList.Clear();
                            File.Delete(m_LogFileName);
                            break;
                        }
                    }
                }                           
            }
        }

        public void AddLink(System.Net.IPAddress ipAddr, String src)
        {
            Link link = new Link(ipAddr, src, DateTime.Now);
            m_LinkList.Add(link);

			// On the 201st entry, GetRange(1, 200) keeps the newest 200 and drops the oldest. The
			// log is then rebuilt from those 200 entries instead of being appended to.
			if (m_LinkList.Count > 200)
			{
				Link[] arr = m_LinkList.GetRange(m_LinkList.Count - 200, 200).ToArray();
				m_LinkList.Clear();
				m_LinkList.AddRange(arr);

				LogLinkCreation(arr, true);
			}
			else
			{
				LogLinkCreation(new Link[] { link }, false);
			}
        }

        public void AddLink(String ipStr, String src)
        {
            try
            {
                // An address that can't be parsed is not logged, and the caller is not told.
                System.Net.IPAddress ipAddr = System.Net.IPAddress.Parse(ipStr);

                AddLink(ipAddr, src);
            }
            catch (Exception)
            {
                // Could not parse IP address to log it.
            }
        }
        //
        // Needed to return in reverse order - most recent first.
        // string[] from last to first
        //
        public string[] GetRecentLinks(bool bUSFormat)
        {
            System.Collections.Generic.List<string> lst = new System.Collections.Generic.List<string>();
            for (int ii = m_LinkList.Count - 1; ii >= 0; ii--)
            {
                // Each line uses Link.GetForDisplay, so the field order is time, source, ip.
                lst.Add(m_LinkList[ii].GetForDisplay(bUSFormat));
            }
            return lst.ToArray();
        }
        /////////////////////////
        //return unique ips.
        //////////////////////////
        public string[] GetUniqueIpList()
        {
            System.Collections.Generic.List<string> lst = new System.Collections.Generic.List<string>();
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            // Scans newest first and keeps only the first sighting of each address. The result is
            // ordered by most recent use, with duplicates dropped.
            for (int ii = m_LinkList.Count - 1; ii >= 0; ii--)
            {                
                string ipstr = m_LinkList[ii].m_IpAddr.ToString();
                if (!ht.Contains(ipstr))
                {
                    ht.Add(ipstr, ipstr);
                    lst.Add(ipstr);
                }
            }

            return lst.ToArray();   
        }

        private void LogLinkCreation(Link[] linkArr, bool bDeleteExisting)
        {
            // With bDeleteExisting the file is rebuilt entirely from linkArr.
            if (bDeleteExisting) File.Delete(m_LogFileName);

            if (!File.Exists(m_LogFileName))
            {
                // Creates an empty file so that the read below always has a file to open.
                using (File.CreateText(m_LogFileName)) {}
            }

            if (File.Exists(m_LogFileName))
            {
                int TOTAL_ITEMS_TO_RETAIN = 200;
                System.Collections.Generic.List<string> dataList = new System.Collections.Generic.List<string>();
                using (StreamReader file = File.OpenText(m_LogFileName))
                {   
                    string input = "";
                    while ((input = file.ReadLine()) != null)
                    {
                        dataList.Add(input);
                    }   
                }

                // Keeps the newest 200 lines before the append. For example, 250 lines lose the
                // first 50, so after appending one link the file can hold 201 lines.
                if (dataList.Count > TOTAL_ITEMS_TO_RETAIN)
                {
                    File.Delete(m_LogFileName);
                    using (StreamWriter file = File.CreateText(m_LogFileName))
                    {
                        dataList.RemoveRange(0, dataList.Count - TOTAL_ITEMS_TO_RETAIN);
                        foreach (string str in dataList)
                        {
                            file.WriteLine(str);
                        }
                    }
                }
            }    

            
            using (StreamWriter writer = File.AppendText(m_LogFileName))
            {
                for (int i = 0; i < linkArr.Length; i++)
                {
                    writer.WriteLine(linkArr[i].GetForStorage());
                }
            }
            
        }

        private class Link
        {
            public System.Net.IPAddress m_IpAddr;
            public System.DateTime m_Time;
            public string m_Src;

            public Link()
            { }
        
            public Link(System.Net.IPAddress ip, String src, DateTime tm)
            {
                m_IpAddr = ip;
                m_Time = tm;
                m_Src = src;
            }

            public String GetForStorage()
            {
                // Stored with a three-letter month, which Parse reads back through DateTime.Parse
                // under the current culture.
                string str = m_Time.ToString("dd/MMM/yy HH:mm");
                str = str + "," + m_IpAddr.ToString();
                str = str + "," + m_Src;
                return str;
            }

            public String GetForDisplay(bool bUSFormat)
            {
                string str = "";
                if (bUSFormat)
                {
                    str = m_Time.ToString("MM/dd/yy HH:mm");
                }
                else
                {
                    str = m_Time.ToString("dd/MM/yy HH:mm");
                }
                
                // Display order is time, source, ip, which differs from the storage order of time,
                // ip, source.
                str = str + "," + m_Src + "," + m_IpAddr.ToString();
                return str;
            }

            //static to convert to Link object
            public static Link Parse(String inStr)
            {
                string[] tokens;
                Link rtnLink = null;
                try
                {
                    tokens = inStr.Split(',');
                    // Only lines with exactly three comma-separated fields are accepted. A source
                    // that contains a comma makes its line unreadable on the next load.
                    if (tokens.Length == 3)
                    {
                        rtnLink = new Link();
                        rtnLink.m_Time = System.DateTime.Parse(tokens[0]);
                        rtnLink.m_IpAddr = System.Net.IPAddress.Parse(tokens[1]);
                        rtnLink.m_Src = tokens[2];
                        
                    }
                }
                catch (Exception)
                {
                    // A bad date or address drops the whole line instead of keeping part of it.
                    rtnLink = null;
                    //eat it as this is just informational data
                }
                return rtnLink;
            }
        }
    }       
}
