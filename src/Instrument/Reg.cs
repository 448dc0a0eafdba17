/*
 * Copies the network adapter's NetworkAddress value from a registry key under HKEY_LOCAL_MACHINE
 * into the instrument UI's MAC_ADDRESS, as text. If the key or the value is missing it returns
 * without changing anything.
 */
using System;
using Microsoft.Win32;

namespace Instrument
{
    public class Reg
    { 
        public void MACAddress()
                {                        
		            RegistryKey rk = Registry.LocalMachine;
		            string sKeyRoot = "Comm\\SMSC911X1\\Parms";
                    RegistryKey regKey = rk.OpenSubKey(sKeyRoot);
                    // A missing key leaves the previously stored MAC_ADDRESS as it was.
                    if (regKey == null)
                        return;
                    // GetValue returns null when the value is absent, which is handled the same
                    // way as a missing key.
                    Object MACAddress = regKey.GetValue("NetworkAddress");
                    if (MACAddress == null)
                        return;
                    DPI.Program.MyInstrument.mUI.MAC_ADDRESS = MACAddress.ToString();                                   
                }            
    }
}
