/*
 * Keeps the instrument's communication, display, head-correction, name and language settings as
 * cached fields backed by a settings file. Each setting has a getter that loads the stored value
 * on first use, guarded by a matching b_ flag. Each setter updates the cache, sets that flag and
 * queues a Save callback on Program.mXML_Write, so mSettingsFile is written later rather than
 * inline. Several setters also push the change into running parts of the program: they
 * reinitialise the serial or USB link, refresh icons or the units label, or switch the current
 * task. Per-sensor settings live in arrays indexed by the E_RANGE value, and their file keys are
 * suffixed with GetFileDataString for that sensor.
 */
using System;
using System.Resources;
using DPI;
using DPI.VXI;
using DPI.View;
using System.Windows.Forms;
namespace Instrument
{
    public partial class DInstrument
    {
        #region IEEE488 Pseduo Hash Tag
        /// <summary>
        /// Stores a new IEEE488 pseudo hash tag and persists it. Passing the value already cached
        /// does nothing, so no write is queued and the units label is not refreshed.
        /// </summary>
        public void SetIEEE488PseudoHashTag(int iValue)
        {
            // Compares with the cached field, not through the getter. If the file holds 5 and the
            // field has not been loaded yet, calling this with the field's current in-memory value
            // queues nothing, and a later Get still loads and returns 5.
            if (ieee488_pseudohashtag != iValue)
            {
                ieee488_pseudohashtag = iValue;
                // Builds the deferred write. The delegate is the Save method below, null fills its
                // sensor parameter because this setting is not per sensor, and the new value is
                // boxed as its second argument.
                XML_Write_Args xmlArgs = new XML_Write_Args(new Delegate_XML_Write(this.SaveIEEE488PseudoHashTag), null, iValue);
                // Queues the write by reference. The settings file changes only when the queue
                // runs SaveIEEE488PseudoHashTag, not before this method returns.
                Program.mXML_Write.Queue_XML_Write_Push(ref xmlArgs);
                // Marks the cache as loaded so the getter returns the value just set instead of
                // reading the file, whose update may still be pending in the queue.
                b_ieee488_pseudohashtag = true;
                // Update Units
                Program.mMainView.mTaskView.SetUnitsLabelTag();
            }
        }
        /// <summary>
        /// Callback run from the XML write queue. The sensor argument is ignored here, and object2
        /// carries the boxed value handed to the setter.
        /// </summary>
        void SaveIEEE488PseudoHashTag(object sensor, object object2)
        {
            // Convert.ToInt32 turns the boxed argument back into an int before it is written.
            int value = Convert.ToInt32(object2);
            // This key must match the one GetIEEE488PseudoHashTag reads, or the value set here
            // would not be seen after a restart.
            mSettingsFile.SaveSetting("IEEE488 PSEUDO HASH TAG", value);
        }/// <summary>
        /// Get Pseudo Hash Tag
        /// </summary>
        /// <returns></returns>
        public int GetIEEE488PseudoHashTag()
        {
            // Lazy load: the file is read only while the flag is false, that is, on first use when
            // no setter has filled the cache yet.
            if (!b_ieee488_pseudohashtag)
            {
                // The (int)(Int32) cast unboxes the object from GetSetting and works only if it
                // holds an Int32; any other boxed type throws InvalidCastException. The default 0
                // is used when the key is absent.
                this.ieee488_pseudohashtag = (int)(Int32)mSettingsFile.GetSetting("IEEE488 PSEUDO HASH TAG", 0);
                b_ieee488_pseudohashtag = true;
            }
            return this.ieee488_pseudohashtag;
        }
        /// <summary>
        /// Set USB Pseudo Hash Tag
        /// </summary>
        /// <param name="iValue"></param>
        public void SetUSBPseudoHashTag(int iValue)
        {
            // Same pattern as the IEEE488 tag: an unchanged value returns early without a write or
            // a label refresh.
            if (usb_pseudohashtag != iValue)
            {
                usb_pseudohashtag = iValue;
                // Boxes the int as the delegate's second argument; the extra (int) cast has no
                // effect because iValue is already an int.
                XML_Write_Args xmlArgs = new XML_Write_Args(new Delegate_XML_Write(this.SaveUSBPseudoHashTag), null, (int)iValue);
                Program.mXML_Write.Queue_XML_Write_Push(ref xmlArgs);
                // Setting the flag here means a later GetUSBPseudoHashTag skips the file and
                // returns this cached value.
                b_usb_pseudohashtag = true;
                // Refreshes the units label only after the cache holds the new tag, so the label
                // is rebuilt from the updated value.
                Program.mMainView.mTaskView.SetUnitsLabelTag();
            }
        }
        void SaveUSBPseudoHashTag(object sensor, object object2)
        {
            int value = Convert.ToInt32(object2);
            // Uses the same key that GetUSBPseudoHashTag reads.
            mSettingsFile.SaveSetting("USB PSEUDO HASH TAG", value);
        }
        /// <summary>
        /// Get USB Pseudo Hash Tag
        /// </summary>
        /// <returns></returns>
        public int GetUSBPseudoHashTag()
        {
            if (!b_usb_pseudohashtag)
            {
                // Unboxes an Int32 from the settings file, with 0 as the default when no USB tag
                // has been stored.
                usb_pseudohashtag = (int)(Int32)mSettingsFile.GetSetting("USB PSEUDO HASH TAG", 0);
                b_usb_pseudohashtag = true;
            }
            return usb_pseudohashtag;
        }
        #endregion
        #region USB Protocol
        /// <summary>
        /// Set USB Protocol
        /// </summary>
        /// <param name="value"></param>
        public void SetUSBProtocol(ePROTOCOL value)
        {
            // Converts the enum to int so it can be compared with, and stored in, the int cache
            // field.
            int value1 = (int)value;
            if (usb_protocol != value1)
            {
                usb_protocol = value1;
                // The serial link is reinitialised only when one exists, and only after
                // usb_protocol already holds the new value, so a reinitialisation that reads
                // settings from this object sees the new protocol.
                if (Program.mSerial != null)
                {
                    Program.mSerial.Initialise();
                }
                // The write is queued after the link is reinitialised, so the live link changes
                // before the file does.
                XML_Write_Args xmlArgs = new XML_Write_Args(new Delegate_XML_Write(this.SaveUSBProtocol), null, value1);
                Program.mXML_Write.Queue_XML_Write_Push(ref xmlArgs);
                b_usb_protocol = true;
            }
        }
        /// <summary>
        /// Persists the protocol as a plain int under the key that GetUSBProtocol reads.
        /// </summary>
        void SaveUSBProtocol(object sensor, object object2)
        {
            int value = Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("USB PROTOCOL", value);
        }
        /// <summary>
        /// Get USB Protocol
        /// </summary>
        /// <returns></returns>
        public ePROTOCOL GetUSBProtocol()
        {
            if (!b_usb_protocol)
            {
                // With no stored value, 0 is used, which becomes whatever ePROTOCOL member has the
                // value 0.
                usb_protocol = (int)(Int32)mSettingsFile.GetSetting("USB PROTOCOL", 0);
                b_usb_protocol = true;
            }
            // Casting an int to an enum does no range check, so a stored number that matches no
            // ePROTOCOL member is returned unchanged.
            return (ePROTOCOL)usb_protocol;
        }
        #endregion
        #region USB Mode
        /// <summary>
        /// Set USB Mode
        /// </summary>
        /// <param name="iValue">0 - Off 1 - Internal 2 - Service</param>
        public void SetUSBMode(int iValue)
        {
            // Unlike the other setters, this one has no equality check. Every call stores the
            // mode, reinitialises the USB link and queues a file write, even when the mode is
            // unchanged.
            usb_mode = iValue;
            // Program.mUsb is called without the null check used for Program.mSerial, so it must
            // exist before this setter runs. It is called after usb_mode is updated, so a
            // reinitialisation that reads the mode sees the new one.
            Program.mUsb.Initialise();
            XML_Write_Args xmlArgs = new XML_Write_Args(new Delegate_XML_Write(this.SaveUSBMode), null, iValue);
            Program.mXML_Write.Queue_XML_Write_Push(ref xmlArgs);
            // Setting the flag lets GetUSBMode return the new mode without waiting for the queued
            // write.
            b_usb_mode = true;
        }
        void SaveUSBMode(object sensor, object object2)
        {
            int value = Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("USB MODE", value);
        }
        /// <summary>
        /// Get USB Mode
        /// </summary>
        /// <returns>0 - Off 1 - Internal 2 - Service</returns>
        public int GetUSBMode()
        {
            if (!b_usb_mode)
            {
                // Default 0, which the doc comment lists as Off, applies when no mode has been
                // stored.
                usb_mode = (int)(Int32)mSettingsFile.GetSetting("USB MODE", 0);
                b_usb_mode = true;
            }
            return usb_mode;
        }
        #endregion

        #region USB Terminator
        /// <summary>
        /// Set USB Terminator
        /// </summary>
        /// <param name="iValue">0 - CR 1 - LF 2 - CRLF</param>
        public void SetUSBTerminator(int iValue)
        {
            // A changed terminator also reinitialises the serial link, like the USB protocol
            // setter.
            if (usb_terminator != iValue)
            {
                usb_terminator = iValue;
                // The null check lets the setting be changed before any serial link has been
                // created.
                if (Program.mSerial != null)
                {
                    Program.mSerial.Initialise();
                }
                XML_Write_Args xmlArgs = new XML_Write_Args(new Delegate_XML_Write(this.SaveUSBTerminator), null, iValue);
                Program.mXML_Write.Queue_XML_Write_Push(ref xmlArgs);
                b_usb_terminator = true;
            }
        }
        void SaveUSBTerminator(object sensor, object object2)
        {
            int value = Convert.ToInt32(object2);
            // Persists the terminator under the key that GetUSBTerminator reads.
            mSettingsFile.SaveSetting("USB TERMINATOR", value);
        }
        /// <summary>
        /// Get USB Terminator
        /// </summary>
        /// <returns>0 - CR 1 - LF 2 - CRLF</returns>
        public int GetUSBTerminator()
        {
            if (!b_usb_terminator)
            {
                // Default 2, listed in the doc comment as CRLF, applies when no terminator has
                // been stored.
                usb_terminator = (int)(Int32)mSettingsFile.GetSetting("USB TERMINATOR", 2);
                b_usb_terminator = true;
            }
            return usb_terminator;
        }
        #endregion
        #region USB Checksum
        /// <summary>
        /// Set USB Checksum
        /// </summary>
        /// <param name="iValue">0 - Off 1 - On</param>
        public void SetUSBChecksum(int iValue)
        {
            // Only a real change reinitialises the link and queues a write; repeating the current
            // checksum setting does nothing.
            if (usb_checksum != iValue)
            {
                usb_checksum = iValue;
                // The link is reinitialised after usb_checksum is updated, so it picks up the new
                // checksum setting.
                if (Program.mSerial != null)
                {
                    Program.mSerial.Initialise();
                }
                XML_Write_Args xmlArgs = new XML_Write_Args(new Delegate_XML_Write(this.SaveUSBChecksum), null, iValue);
                Program.mXML_Write.Queue_XML_Write_Push(ref xmlArgs);
                b_usb_checksum = true;
            }
        }
        void SaveUSBChecksum(object sensor, object object2)
        {
            int value = Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("USB CHECKSUM", value);
        }
        /// <summary>
        /// Get USB Checksum
        /// </summary>
        /// <returns>0 - Off 1 - On</returns>
        public int GetUSBChecksum()
        {
            if (!b_usb_checksum)
            {
                // Default 0, listed as Off in the doc comment, when no checksum setting exists in
                // the file.
                usb_checksum = (int)(Int32)mSettingsFile.GetSetting("USB CHECKSUM", 0);
                b_usb_checksum = true;
            }
            return usb_checksum;
        }
        #endregion
        #region Ethernet Protocol
        /// <summary>
        /// Set Ethernet Protocol
        /// </summary>
        /// <param name="value"></param>
        public void SetEthernetProtocol(ePROTOCOL value)
        {
            // Ethernet protocol follows the cache-and-queue pattern but, unlike the USB and CANBUS
            // protocol setters, does not reinitialise any link.
            int value1 = (int)value;
            if (ethernet_protocol != value1)
            {
                ethernet_protocol = value1;
                XML_Write_Args xmlArgs = new XML_Write_Args(new Delegate_XML_Write(this.SaveEthernetProtocol), null, value1);
                // Only the file write is queued; the new protocol takes effect wherever the getter
                // is next read.
                Program.mXML_Write.Queue_XML_Write_Push(ref xmlArgs);
                b_ethernet_protocol = true;
            }
        }
        void SaveEthernetProtocol(object sensor, object object2)
        {
            int value = Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("ETHERNET PROTOCOL", value);
        }
        /// <summary>
        /// Get Ethernet Protocol
        /// </summary>
        /// <returns></returns>
        public ePROTOCOL GetEthernetProtocol()
        {
            if (!b_ethernet_protocol)
            {
                // Default 0 maps to the ePROTOCOL member with value 0 when no Ethernet protocol is
                // stored.
                ethernet_protocol = (int)(Int32)mSettingsFile.GetSetting("ETHERNET PROTOCOL", 0);
                b_ethernet_protocol = true;
            }
            return (ePROTOCOL)ethernet_protocol;
        }
        #endregion
        #region Ethernet Terminator
        /// <summary>
        /// Set Ethernet Terminator
        /// </summary>
        /// <param name="iValue">0 - CR 1 - LF 2 - CRLF</param>
        public void SetEthernetTerminator(int iValue)
        {
            // No serial reinitialisation here, unlike the USB terminator setter; only the cache
            // and the file change.
            if (ethernet_terminator != iValue)
            {
                ethernet_terminator = iValue;
                XML_Write_Args xmlArgs = new XML_Write_Args(new Delegate_XML_Write(this.SaveEthernetTerminator), null, iValue);
                Program.mXML_Write.Queue_XML_Write_Push(ref xmlArgs);
                b_ethernet_terminator = true;
            }
        }
        void SaveEthernetTerminator(object sensor, object object2)
        {
            int value = Convert.ToInt32(object2);
            // The key written here is the same one GetEthernetTerminator reads, so the saved
            // terminator comes back through the settings file.
            mSettingsFile.SaveSetting("ETHERNET IP ADDRESS MODE", value);
        }/// <summary>
        /// Get Ethernet Terminator
        /// </summary>
        /// <returns>0 - CR 1 - LF 2 - CRLF</returns>
        public int GetEthernetTerminator()
        {
            if (!b_ethernet_terminator)
            {
                // Default 2, listed as CRLF in the doc comment, when nothing is stored under that
                // key.
                ethernet_terminator = (int)(Int32)mSettingsFile.GetSetting("ETHERNET IP ADDRESS MODE", 2);
                b_ethernet_terminator = true;
            }
            return ethernet_terminator;
        }

        #endregion


        /// <summary>
        /// Get Model Name
        /// </summary>
        /// <returns></returns>
        public string GetModelName()
        {
            // Returns a constant string that no stored setting affects.
            return "PACE1000";
        }
        #region Ethernet Web Password
        /// <summary>
        /// Set Ethernet Web Password
        /// </summary>
        /// <param name="iValue"></param>
        public void SetEthernetWebPassword(string iValue)
        {
            // In C#, string != compares text, so setting the same password text again queues no
            // write.
            if (ethernet_web_password != iValue)
            {
                ethernet_web_password = iValue;
                // The password string itself is queued as the callback's second argument.
                XML_Write_Args xmlArgs = new XML_Write_Args(new Delegate_XML_Write(this.SaveEthernetWebPassword), null, iValue);
                Program.mXML_Write.Queue_XML_Write_Push(ref xmlArgs);
                b_ethernet_web_password = true;
            }
        }
        void SaveEthernetWebPassword(object sensor, object object2)
        {
            string value = Convert.ToString(object2);
            mSettingsFile.SaveSetting("ETHERNET WEB PASSWORD", value);
        }
        /// <summary>
        /// Get Ethernet Web Password
        /// </summary>
        /// <returns></returns>
        public string GetEthernetWebPassword()
        {
            if (!b_ethernet_web_password)
            {
                // The (String) cast requires GetSetting to return a string or null.
                // DEFAULT_WEB_PASSWORD is used when no password has been stored.
                ethernet_web_password = (String)mSettingsFile.GetSetting("ETHERNET WEB PASSWORD", DEFAULT_WEB_PASSWORD);
                b_ethernet_web_password = true;
            }
            return ethernet_web_password;
        }
        #endregion
        #region Ethernet Access Control
        /// <summary>
        /// Set Ethernet Access Control
        /// </summary>
        /// <param name="value"></param>
        public void SetEthernetAccessControl(eIP_ACCESS_MODE value)
        {
            // Converts the access mode enum to int for comparison with the int cache field.
            int value1 = (int)value;
            if (ethernet_access_control != value1)
            {
                // The cache holds the int form; GetEthernetAccessControl casts it back to
                // eIP_ACCESS_MODE.
                ethernet_access_control = value1;
                XML_Write_Args xmlArgs = new XML_Write_Args(new Delegate_XML_Write(this.SaveEthernetAccessControl), null, value1);
                Program.mXML_Write.Queue_XML_Write_Push(ref xmlArgs);
                b_ethernet_access_control = true;
            }
        }
        void SaveEthernetAccessControl(object sensor, object object2)
        {
            string value = Convert.ToString(object2);
            mSettingsFile.SaveSetting("ETHERNET ACCESS CONTROL", value);
        }
        /// <summary>
        /// Get Ethernet Access Control
        /// </summary>
        /// <returns></returns>
        public eIP_ACCESS_MODE GetEthernetAccessControl()
        {
            if (!b_ethernet_access_control)
            {
                // Unboxes an Int32 with default 0 when no access control value is stored.
                ethernet_access_control = (int)(Int32)mSettingsFile.GetSetting("ETHERNET ACCESS CONTROL", 0);
                b_ethernet_access_control = true;
            }
            // The enum cast does no range check, so an unknown stored number is returned as is.
            return (eIP_ACCESS_MODE)ethernet_access_control;
        }
        #endregion
        #region Ethernet Control
        /// <summary>
        /// Set Ethernet Control Ip
        /// </summary>
        /// <param name="iValue"></param>
        public void SetEthernetControlIp(string iValue)
        {
            // Compares the address strings by text; setting the same string again is a no-op.
            if (ethernet_control_ip != iValue)
            {
                ethernet_control_ip = iValue;
                XML_Write_Args xmlArgs = new XML_Write_Args(new Delegate_XML_Write(this.SaveEthernetControlIp), null, iValue);
                Program.mXML_Write.Queue_XML_Write_Push(ref xmlArgs);
                b_ethernet_control_ip = true;
            }
        }
        void SaveEthernetControlIp(object sensor, object object2)
        {
            string value = Convert.ToString(object2);
            mSettingsFile.SaveSetting("ETHERNET CONTROL IP", value);
        }
        /// <summary>
        /// Get Ethernet Control IP
        /// </summary>
        /// <returns></returns>
        public string GetEthernetControlIp()
        {
            if (!b_ethernet_control_ip)
            {
                ethernet_control_ip = (String)mSettingsFile.GetSetting("ETHERNET CONTROL IP", "0.0.0.0");
                b_ethernet_control_ip = true;
            }
            return ethernet_control_ip;
        }
        #endregion
        #region Ethernet Show LAN Status
        /// <summary>
        /// Set Show LAN Status
        /// </summary>
        /// <param name="bValue"></param>
        public void SetShowLanStatus(bool bValue)
        {
            // Starts at 0 so that false maps to 0 and true to 1, the int form kept in the cache
            // and the file.
            int iValue = 0;

            // VXIControl.ShowLanStatus is set on every call, before the change check, so the live
            // control follows bValue even when the stored value already matches.
            VXIControl.ShowLanStatus = bValue;
            if (bValue == true)
                iValue = 1;
            // Only the persisted int is guarded by the change check; for example, calling with
            // true when show_lan_status is already 1 updates VXIControl but queues no write.
            if (show_lan_status != iValue)
            {
                show_lan_status = iValue;
                XML_Write_Args xmlArgs = new XML_Write_Args(new Delegate_XML_Write(this.SaveShowLanStatus), null, iValue);
                Program.mXML_Write.Queue_XML_Write_Push(ref xmlArgs);
                b_show_lan_status = true;
            }
        }
        void SaveShowLanStatus(object sensor, object object2)
        {
            int iValue = Convert.ToInt32(object2);
            // Writes the 0 or 1 produced by the setter under the key the getter reads.
            mSettingsFile.SaveSetting("ETHERNET SHOW LAN STATUS", iValue);
        }
        /// <summary>
        /// Get Show LAN Status
        /// </summary>
        /// <returns></returns>
        public bool GetShowLanStatus()
        {
            int retVal = 0;
            if (!b_show_lan_status)
            {
                // Default 1 means LAN status reads as shown when nothing has been stored.
                show_lan_status = (int)(Int32)mSettingsFile.GetSetting("ETHERNET SHOW LAN STATUS", 1);
                b_show_lan_status = true;
            }
            retVal = show_lan_status;
            // Any positive stored value counts as true: 2 returns true, while 0 or a negative
            // number returns false.
            if (retVal > 0)
                return true;
            return false;
        }
        #endregion
        #region CANBUS Protocol
        /// <summary>
        /// Set CANBUS Protocol
        /// </summary>
        /// <param name="value"></param>
        public void SetCANBusProtocol(ePROTOCOL value)
        {
            // The CANBUS protocol setter reinitialises Program.mSerial, the same link object the
            // USB setters use, when the value changes.
            int value1 = (int)value;
            if (canbus_protocol != value1)
            {
                canbus_protocol = value1;
                // The link is reinitialised after canbus_protocol has been updated, so a
                // reinitialisation that reads it sees the new value.
                if (Program.mSerial != null)
                {
                    Program.mSerial.Initialise();
                }
                XML_Write_Args xmlArgs = new XML_Write_Args(new Delegate_XML_Write(this.SaveCANBusProtocol), null, value1);
                Program.mXML_Write.Queue_XML_Write_Push(ref xmlArgs);
                b_canbus_protocol = true;
            }
        }
        void SaveCANBusProtocol(object sensor, object object2)
        {
            int value = Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("CANBUS PROTOCOL", value);
        }
        /// <summary>
        /// Get CANBUS Protocol
        /// </summary>
        /// <returns></returns>
        public ePROTOCOL GetCANBusProtocol()
        {
            if (!b_canbus_protocol)
            {
                // Default 0 maps to the ePROTOCOL member with value 0 when no CANBUS protocol is
                // stored.
                canbus_protocol = (int)(Int32)mSettingsFile.GetSetting("CANBUS PROTOCOL", 0);
                b_canbus_protocol = true;
            }
            return (ePROTOCOL)canbus_protocol;
        }
        #endregion
        #region DPI141 Mode
        /// <summary>
        /// Set DPI141 Mode
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        public void SetDPI141Mode(int index, eDPI141MODE value)
        {
            // The index picks a slot in both Dpi141_Mode and b_Dpi141_Mode. An index outside the
            // arrays throws IndexOutOfRangeException before anything is stored or queued.
            int value1 = (int)value;
            if (Dpi141_Mode[index] != value1)
            {
                Dpi141_Mode[index] = value1;
                // The index is boxed into the sensor parameter so the Save callback can build a
                // key for this slot.
                XML_Write_Args xmlArgs = new XML_Write_Args(new Delegate_XML_Write(this.SaveDPI141Mode), (object)index, value1);
                Program.mXML_Write.Queue_XML_Write_Push(ref xmlArgs);
                // Only this slot's flag is set; the other slots still load from the file on their
                // own first read.
                b_Dpi141_Mode[index] = true;
            }
        }
        void SaveDPI141Mode(object sensor, object object2)
        {
            String sref;
            unchecked
            {
                // The key suffix is the index's decimal text; for index 1 the key written is
                // "DPI140 MODE1".
                sref = sensor.ToString();
            }
            int value = Convert.ToInt32(object2);
            // Uses the same "DPI140 MODE" prefix as GetDPI141Mode, so each slot's save and load
            // address the same key.
            mSettingsFile.SaveSetting("DPI140 MODE" + sref, value);
        }/// <summary>
        /// Get DPI141 Mode
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public eDPI141MODE GetDPI141Mode(int index)
        {
            // Each index has its own loaded flag, so reading one slot never loads or overwrites
            // another.
            if (!b_Dpi141_Mode[index])
            {
                string sref;
                unchecked
                {
                    sref = index.ToString();
                }

                // For index 2 this reads "DPI140 MODE2", with default 0 when absent, and the
                // result must be a boxed Int32.
                Dpi141_Mode[index] = (int)(Int32)mSettingsFile.GetSetting("DPI140 MODE" + sref, 0);
                b_Dpi141_Mode[index] = true;
            }
            return (eDPI141MODE)Dpi141_Mode[index];
        }
        #endregion
        #region Debug Off/On
        /// <summary>
        /// Set Debug Off/On
        /// </summary>
        /// <param name="iValue"></param>
        public void SetDEBUGOffOn(int iValue)
        {
            // A change to the debug setting also reinitialises the serial link, when one exists.
            if (debug_off_on != iValue)
            {
                debug_off_on = iValue;
                if (Program.mSerial != null)
                {
                    // Reinitialisation follows the field update, so the link is rebuilt with the
                    // new debug value in place.
                    Program.mSerial.Initialise();
                }
                XML_Write_Args xmlArgs = new XML_Write_Args(new Delegate_XML_Write(this.SaveDEBUGOffOn), null, iValue);
                Program.mXML_Write.Queue_XML_Write_Push(ref xmlArgs);
                b_debug_off_on = true;
            }
        }
        void SaveDEBUGOffOn(object sensor, object object2)
        {
            int value = Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("DEBUG OFF/ON", value);
        }
        /// <summary>
        /// Get Debug Off/On
        /// </summary>
        /// <returns></returns>
        public int GetDEBUGOffOn()
        {
            if (!b_debug_off_on)
            {
                // Default 0 when no debug value has been stored.
                debug_off_on = (int)(Int32)mSettingsFile.GetSetting("DEBUG OFF/ON", 0);
                b_debug_off_on = true;
            }
            return debug_off_on;
        }
        #endregion
        #region Display State Condition
        /// <summary>
        /// Set Display State Condition
        /// </summary>
        /// <param name="iValue"></param>        
        public void SetDisplayStateCondition(int iValue)
        {
            // A real change refreshes the icons, switches the task and persists the value;
            // repeating the current value does none of these.
            if (display_state_condition != iValue)
            {
                display_state_condition = iValue;
                // IconUpdate runs right after the field changes and before the task switch.
                IconUpdate();
                // Value 1 selects the barometer task through the main menu. Any other value,
                // including 0 or values above 1, switches the instrument to the task returned by
                // GetGraphTask.
                if (iValue == 1)
                {
                    Program.mMainView.mMenu.SelectBarometerTask();
                }
                else
                {
                    Program.MyInstrument.SetTask(GetGraphTask());
                }

                // The file write is queued only after the task switch has run.
                XML_Write_Args xmlArgs = new XML_Write_Args(new Delegate_XML_Write(this.SaveDisplayStateCondition), null, iValue);
                Program.mXML_Write.Queue_XML_Write_Push(ref xmlArgs);
                b_display_state_condition = true;
            }
        }
        void SaveDisplayStateCondition(object sensor, object object2)
        {
            int value = Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("DISPLAY STATE", value);
        }/// <summary>
        /// Get Display State Condition
        /// </summary>
        /// <returns></returns>
        public int GetDisplayStateCondition()
        {
            if (!b_display_state_condition)
            {
                // Default 0 when nothing is stored, which keeps the non-barometer branch of the
                // setter.
                display_state_condition = (int)(Int32)mSettingsFile.GetSetting("DISPLAY STATE", 0);
                b_display_state_condition = true;
            }
            return display_state_condition;
        }
        #endregion

        #region Head Correction

        #region head_corr_sate
        /// <summary>
        /// Set Head Correction State
        /// </summary>
        /// <param name="iValue"></param>
        public void SetHeadCorrState(E_RANGE sensor, int iValue)
        {
            // The state is kept per sensor, in a slot indexed by the E_RANGE value.
            if (head_corr_state[(int)sensor] != iValue)
            {
                head_corr_state[(int)sensor] = iValue;
                // When any sensor's state changes, the icons are refreshed and the instrument's
                // HeadCorrection is reset to 0.
                IconUpdate();
                Program.MyInstrument.HeadCorrection = 0;
                // The E_RANGE value is boxed into the sensor parameter; the Save callback casts it
                // back to build the per-sensor key.
                XML_Write_Args xmlArgs = new XML_Write_Args(new Delegate_XML_Write(this.SaveHeadCorrState), (object)sensor, iValue);
                Program.mXML_Write.Queue_XML_Write_Push(ref xmlArgs);
                b_head_corr_state[(int)sensor] = true;
            }
        }
        void SaveHeadCorrState(object sensor, object object2)
        {
            // GetFileDataString gives the sensor's key suffix. The getter uses the same call, so
            // saves and loads for one sensor address the same key.
            String sref = GetFileDataString((E_RANGE)sensor);
            int value = Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("HEAD CORR STATE" + sref, value);
        }
        /// <summary>
        /// Get Head Correction State
        /// </summary>
        /// <returns></returns>
        public int GetHeadCorrState(E_RANGE sensor)
        {
            // Per-sensor lazy load: each sensor's slot is read from the file independently the
            // first time it is needed.
            if (!b_head_corr_state[(int)sensor])
            {
                String sref = GetFileDataString((E_RANGE)sensor);

                // Unboxes an Int32 from the key for this sensor, with default 0 when absent.
                head_corr_state[(int)sensor] = (int)(Int32)mSettingsFile.GetSetting("HEAD CORR STATE" + sref, 0);
                b_head_corr_state[(int)sensor] = true;
            }
            return head_corr_state[(int)sensor];
        }
        #endregion

        #region head_corr_herad
        /// <summary>
        /// Set Head Correction Head
        /// </summary>
        /// <param name="dValue"></param>
        public void SetHeadCorrHead(E_RANGE sensor, double dValue)
        {
            // This is an exact double comparison, so a value that differs only in the last bit
            // counts as a change and queues a write.
            if (head_corr_head[(int)sensor] != dValue)
            {
                head_corr_head[(int)sensor] = dValue;
                XML_Write_Args xmlArgs = new XML_Write_Args(new Delegate_XML_Write(this.SaveHeadCorrHead), (object)sensor, dValue);
                Program.mXML_Write.Queue_XML_Write_Push(ref xmlArgs);
                b_head_corr_head[(int)sensor] = true;
            }
        }
        /// <summary>
        /// Writes the sensor's head value as a double under the key the getter reads.
        /// </summary>
        void SaveHeadCorrHead(object sensor, object object2)
        {
            String sref = GetFileDataString((E_RANGE)sensor);
            double value = Convert.ToDouble(object2);
            mSettingsFile.SaveSetting("HEAD CORR HEAD" + sref, value);
        }
        /// <summary>
        /// Get Head Correction Head
        /// </summary>
        /// <returns></returns>
        public double GetHeadCorrHead(E_RANGE sensor)
        {
            if (!b_head_corr_head[(int)sensor])
            {
                String sref = GetFileDataString((E_RANGE)sensor);
                // The (double) cast unboxes and needs GetSetting to return a boxed Double. The 0.0
                // default is a double literal, so the default path unboxes correctly.
                head_corr_head[(int)sensor] = (double)mSettingsFile.GetSetting("HEAD CORR HEAD" + sref, 0.0);
                b_head_corr_head[(int)sensor] = true;
            }
            return head_corr_head[(int)sensor];

        }
        #endregion

        #region head_corr_local_gravity
        /// <summary>
        /// Local gravity is one value for the whole instrument, not per sensor, so the queued write
        /// passes null as the sensor.
        /// </summary>
        public void SetHeadCorrLocalGravity(double iValue)
        {
            // Compares doubles exactly; only a different bit pattern queues a write.
            if (corr_local_gravity != iValue)
            {
                corr_local_gravity = iValue;
                XML_Write_Args xmlArgs = new XML_Write_Args(new Delegate_XML_Write(this.SaveHeadCorrLocalGravity), null, iValue);
                Program.mXML_Write.Queue_XML_Write_Push(ref xmlArgs);
                b_corr_local_gravity = true;
            }
        }
        void SaveHeadCorrLocalGravity(object sensor, object object2)
        {
            double value = Convert.ToDouble(object2);
            mSettingsFile.SaveSetting("HEAD CORR LOCAL GRAVITY", value);
        }
        public double GetHeadCorrLocalGravity()
        {
            if (!b_corr_local_gravity)
            {
                // Default 9.81 when no local gravity value has been stored; it must come back as a
                // boxed Double.
                corr_local_gravity = (double)mSettingsFile.GetSetting("HEAD CORR LOCAL GRAVITY", 9.81);
                b_corr_local_gravity = true;
            }
            return corr_local_gravity;
        }
        #endregion

        #region head_corr_ref_port
        /// <summary>
        /// The reference port is stored per sensor; an unchanged value for that sensor queues
        /// nothing.
        /// </summary>
        public void SetHeadCorrRefPort(E_RANGE sensor, int iValue)
        {
            if (head_corr_ref_port[(int)sensor] != iValue)
            {
                head_corr_ref_port[(int)sensor] = iValue;
                XML_Write_Args xmlArgs = new XML_Write_Args(new Delegate_XML_Write(this.SaveHeadCorrRefPort), (object)sensor, iValue);
                Program.mXML_Write.Queue_XML_Write_Push(ref xmlArgs);
                b_head_corr_ref_port[(int)sensor] = true;
            }
        }
        void SaveHeadCorrRefPort(object sensor, object object2)
        {
            String sref = GetFileDataString((E_RANGE)sensor);
            int value = Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("HEAD CORR REF PORT" + sref, value);
        }

        public int GetHeadCorrRefPort(E_RANGE sensor)
        {
            if (!b_head_corr_ref_port[(int)sensor])
            {
                String sref = GetFileDataString((E_RANGE)sensor);
                // Default 0 per sensor when no reference port has been stored.
                head_corr_ref_port[(int)sensor] = (int)(Int32)mSettingsFile.GetSetting("HEAD CORR REF PORT" + sref, 0);
                b_head_corr_ref_port[(int)sensor] = true;
            }
            return head_corr_ref_port[(int)sensor];
        }
        #endregion

        #region head_corr_test_port
        /// <summary>
        /// The test port is stored per sensor, following the same pattern as the reference port.
        /// </summary>
        public void SetHeadCorrTestPort(E_RANGE sensor, int iValue)
        {
            if (head_corr_test_port[(int)sensor] != iValue)
            {
                head_corr_test_port[(int)sensor] = iValue;
                XML_Write_Args xmlArgs = new XML_Write_Args(new Delegate_XML_Write(this.SaveHeadCorrTestPort), (object)sensor, iValue);
                Program.mXML_Write.Queue_XML_Write_Push(ref xmlArgs);
                b_head_corr_test_port[(int)sensor] = true;
            }
        }
        void SaveHeadCorrTestPort(object sensor, object object2)
        {
            String sref = GetFileDataString((E_RANGE)sensor);
            int value = Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("HEAD CORR TEST PORT" + sref, value);
        }
        public int GetHeadCorrTestPort(E_RANGE sensor)
        {
            if (!b_head_corr_test_port[(int)sensor])
            {
                String sref = GetFileDataString((E_RANGE)sensor);

                // Default 0 per sensor when no test port value exists.
                head_corr_test_port[(int)sensor] = (int)(Int32)mSettingsFile.GetSetting("HEAD CORR TEST PORT" + sref, 0);
                b_head_corr_test_port[(int)sensor] = true;
            }
            return head_corr_test_port[(int)sensor];
        }
        #endregion

        #region head_corr_test_liquid_density
        /// <summary>
        /// Liquid density is per sensor and compared as an exact double.
        /// </summary>
        public void SetHeadCorrTestLiquidDensity(E_RANGE sensor, double dValue)
        {
            if (head_corr_test_liquid_density[(int)sensor] != dValue)
            {
                head_corr_test_liquid_density[(int)sensor] = dValue;
                XML_Write_Args xmlArgs = new XML_Write_Args(new Delegate_XML_Write(this.SaveHeadCorrTestLiquidDensity), (object)sensor, dValue);
                Program.mXML_Write.Queue_XML_Write_Push(ref xmlArgs);
                b_head_corr_test_liquid_density[(int)sensor] = true;
            }
        }
        void SaveHeadCorrTestLiquidDensity(object sensor, object object2)
        {
            string sref = GetFileDataString((E_RANGE)sensor);
            double value = Convert.ToDouble(object2);
            mSettingsFile.SaveSetting("HEAD CORR TEST LIQUID DENSITY" + sref, value);
        }
        public double GetHeadCorrTestLiquidDensity(E_RANGE sensor)
        {
            if (!b_head_corr_test_liquid_density[(int)sensor])
            {
                String sref = GetFileDataString((E_RANGE)sensor);

                // Default 914.0 per sensor when nothing has been stored under this sensor's key.
                head_corr_test_liquid_density[(int)sensor] = (double)mSettingsFile.GetSetting("HEAD CORR TEST LIQUID DENSITY" + sref, 914.0);
                b_head_corr_test_liquid_density[(int)sensor] = true;
            }
            return head_corr_test_liquid_density[(int)sensor];
        }
        #endregion

        #region head_corr_temperature
        /// <summary>
        /// Temperature is per sensor; the value is queued as a boxed double for the Save callback.
        /// </summary>
        public void SetHeadCorrTemperature(E_RANGE sensor, double dValue)
        {
            if (head_corr_temperature[(int)sensor] != dValue)
            {
                head_corr_temperature[(int)sensor] = dValue;
                XML_Write_Args xmlArgs = new XML_Write_Args(new Delegate_XML_Write(this.SaveHeadCorrTemperature), (object)sensor, dValue);
                Program.mXML_Write.Queue_XML_Write_Push(ref xmlArgs);
                b_head_corr_temperature[(int)sensor] = true;
            }
        }
        void SaveHeadCorrTemperature(object sensor, object object2)
        {
            String sref = GetFileDataString((E_RANGE)sensor);
            double value = Convert.ToDouble(object2);
            mSettingsFile.SaveSetting("HEAD CORR TEMPERATURE" + sref, value);
        }
        public double GetHeadCorrTemperature(E_RANGE sensor)
        {
            if (!b_head_corr_temperature[(int)sensor])
            {
                String sref = GetFileDataString((E_RANGE)sensor);

                // Default 20.0 per sensor when no temperature has been stored.
                head_corr_temperature[(int)sensor] = (double)mSettingsFile.GetSetting("HEAD CORR TEMPERATURE" + sref, 20.0);
                b_head_corr_temperature[(int)sensor] = true;
            }
            return head_corr_temperature[(int)sensor];

        }
        #endregion

        #region head_corr_humidity
        /// <summary>
        /// Humidity is per sensor and follows the same cache-and-queue pattern as temperature.
        /// </summary>
        public void SetHeadCorrHumidity(E_RANGE sensor, double dValue)
        {
            if (head_corr_humidity[(int)sensor] != dValue)
            {
                head_corr_humidity[(int)sensor] = dValue;
                XML_Write_Args xmlArgs = new XML_Write_Args(new Delegate_XML_Write(this.SaveHeadCorrHumidity), (object)sensor, dValue);
                Program.mXML_Write.Queue_XML_Write_Push(ref xmlArgs);
                b_head_corr_humidity[(int)sensor] = true;
            }
        }
        void SaveHeadCorrHumidity(object sensor, object object2)
        {
            String sref = GetFileDataString((E_RANGE)sensor);
            double value = Convert.ToDouble(object2);
            mSettingsFile.SaveSetting("HEAD CORR HUMIDITY" + sref, value);
        }
        public double GetHeadCorrHumidity(E_RANGE sensor)
        {
            if (!b_head_corr_humidity[(int)sensor])
            {
                String sref = GetFileDataString((E_RANGE)sensor);
                // Default 20.0 per sensor when no humidity has been stored.
                head_corr_humidity[(int)sensor] = (double)mSettingsFile.GetSetting("HEAD CORR HUMIDITY" + sref, 20.0);
                b_head_corr_humidity[(int)sensor] = true;
            }
            return head_corr_humidity[(int)sensor];


        }
        #endregion

        #region head_corr_barometric
        public void SetHeadCorrBarometric(E_RANGE sensor, double dValue)
        {
            // The incoming value is converted with ConvertToBaseUnits first. Both the change check
            // and the stored value use base units, so a value that converts to the already stored
            // base value queues nothing.
            double dValue2 = ConvertToBaseUnits(dValue, false);
            if (head_corr_barometric[(int)sensor] != dValue2)
            {
                head_corr_barometric[(int)sensor] = dValue2;
                // The base-unit value, not the caller's dValue, is what gets written to the file.
                XML_Write_Args xmlArgs = new XML_Write_Args(new Delegate_XML_Write(this.SaveHeadCorrBarometric), (object)sensor, dValue2);
                Program.mXML_Write.Queue_XML_Write_Push(ref xmlArgs);
                b_head_corr_barometric[(int)sensor] = true;
            }
        }
        void SaveHeadCorrBarometric(object sensor, object object2)
        {
            String sref = GetFileDataString((E_RANGE)sensor);
            double value = Convert.ToDouble(object2);
            mSettingsFile.SaveSetting("HEAD CORR BAROMETRIC" + sref, value);
        }
        public double GetHeadCorrBarometric(E_RANGE sensor)
        {
            if (!b_head_corr_barometric[(int)sensor])
            {
                String sref = GetFileDataString((E_RANGE)sensor);
                // The default 1013.25 is taken as a base-unit value, because it goes into the
                // cache unconverted like any stored value.
                head_corr_barometric[(int)sensor] = (double)mSettingsFile.GetSetting("HEAD CORR BAROMETRIC" + sref, 1013.25);
                b_head_corr_barometric[(int)sensor] = true;
            }

            // The value is converted out of base units on every call, so the result follows the
            // current conversion while the cache stays in base units.
            return ConvertFromBaseUnits(head_corr_barometric[(int)sensor], false);

        }
        #endregion

        #region head_corr_reference_disable_enable
        /// <summary>
        /// The reference disable/enable flag is stored per sensor as an int.
        /// </summary>
        public void SetHeadCorrReferenceDisableEnable(E_RANGE sensor, int iValue)
        {
            if (head_corr_reference_disable_enable[(int)sensor] != iValue)
            {
                head_corr_reference_disable_enable[(int)sensor] = iValue;
                XML_Write_Args xmlArgs = new XML_Write_Args(new Delegate_XML_Write(this.SaveHeadCorrReferenceDisableEnable), (object)sensor, iValue);
                Program.mXML_Write.Queue_XML_Write_Push(ref xmlArgs);
                b_head_corr_reference_disable_enable[(int)sensor] = true;
            }
        }
        void SaveHeadCorrReferenceDisableEnable(object sensor, object object2)
        {
            string sref = GetFileDataString((E_RANGE)sensor);
            int value = Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("HEAD CORR REFERENCE DISABLE/ENABLE" + sref, value);
        }
        public int GetHeadCorrReferenceDisableEnable(E_RANGE sensor)
        {
            if (!b_head_corr_reference_disable_enable[(int)sensor])
            {
                String sref = GetFileDataString((E_RANGE)sensor);
                // Default 0 per sensor when nothing has been stored.
                head_corr_reference_disable_enable[(int)sensor] = (int)(Int32)mSettingsFile.GetSetting("HEAD CORR REFERENCE DISABLE/ENABLE" + sref, 0);
                b_head_corr_reference_disable_enable[(int)sensor] = true;
            }
            return head_corr_reference_disable_enable[(int)sensor];


        }
        #endregion

        #region head_corr_global_state
        /// <summary>
        /// Set Head Correction Global State
        /// </summary>
        /// <param name="iValue"></param>
        public void SetHeadCorrGlobalState(int iValue)
        {
            // The global state is a single value. Changing it refreshes the icons but, unlike the
            // per-sensor state setter, leaves HeadCorrection untouched.
            if (head_corr_global_state != iValue)
            {
                head_corr_global_state = iValue;
                IconUpdate();
                XML_Write_Args xmlArgs = new XML_Write_Args(new Delegate_XML_Write(this.SaveHeadCorrGlobalState), null, iValue);
                Program.mXML_Write.Queue_XML_Write_Push(ref xmlArgs);
                b_head_corr_global_state = true;
            }
        }
        void SaveHeadCorrGlobalState(object sensor, object object2)
        {
            int value = Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("HEAD CORR GLOBAL STATE", value);
        }
        /// <summary>
        /// Get Head Correction Global State
        /// </summary>
        /// <returns></returns>
        public int GetHeadCorrGlobalState()
        {
            if (!b_head_corr_global_state)
            {
                // Default 0 when no global head correction state has been stored.
                head_corr_global_state = (int)(Int32)mSettingsFile.GetSetting("HEAD CORR GLOBAL STATE", 0);
                b_head_corr_global_state = true;
            }
            return head_corr_global_state;
        }
        #endregion

        #endregion

        #region Instrument Name
        /// <summary>
        /// Set Instrument Alias Name
        /// </summary>
        /// <param name="iValue"></param>
        public void SetInstrumentAliasName(string iValue)
        {
            // String comparison by text, so assigning the same alias again queues no write.
            if (instrument_alias_name != iValue)
            {
                instrument_alias_name = iValue;
                XML_Write_Args xmlArgs = new XML_Write_Args(new Delegate_XML_Write(this.SaveInstrumentAliasName), null, iValue);
                Program.mXML_Write.Queue_XML_Write_Push(ref xmlArgs);
                b_instrument_alias_name = true;
            }
        }
        void SaveInstrumentAliasName(object sensor, object object2)
        {
            String value = Convert.ToString(object2);
            mSettingsFile.SaveSetting("INSTRUMENT ALIAS NAME", value);
        }
        /// <summary>
        /// Get Instrument Alias Name
        /// </summary>
        /// <returns></returns>
        public string GetInstrumentAliasName()
        {
            if (!b_instrument_alias_name)
            {
                // Default "DPI" when no alias has been stored; the (String) cast requires a string
                // or null from GetSetting.
                instrument_alias_name = (String)mSettingsFile.GetSetting("INSTRUMENT ALIAS NAME", "DPI");
                b_instrument_alias_name = true;
            }
            return instrument_alias_name;
        }
        #endregion
        #region Language
        /// <summary>
        /// Set Languag
        /// </summary>
        /// <param name="value"></param>
        public void SetLanguage(E_LANGUAGE value)
        {
            // Converts the language enum to int for comparison with the int cache field and for
            // storage.
            int value1 = (int)value;
            if (language != value1)
            {
                language = value1;
                // Only the setting is stored and queued; nothing in this method changes the
                // displayed language.
                XML_Write_Args xmlArgs = new XML_Write_Args(new Delegate_XML_Write(this.SaveLanguage), null, value1);
                Program.mXML_Write.Queue_XML_Write_Push(ref xmlArgs);
                b_language = true;
            }
        }
        void SaveLanguage(object sensor, object object2)
        {
            int value = Convert.ToInt32(object2);
            mSettingsFile.SaveSetting("SELECTED LANGUAGE", value);
        }
        /// <summary>
        /// Get Language
        /// </summary>
        /// <returns></returns>
        public E_LANGUAGE GetLanguage()
        {
            if (!b_language)
            {
                // Default 0 maps to the E_LANGUAGE member with value 0 when no language has been
                // stored.
                language = (int)(Int32)mSettingsFile.GetSetting("SELECTED LANGUAGE", 0);
                b_language = true;
            }
            // The enum cast does no range check, so an out-of-range stored number is returned
            // unchanged.
            return (E_LANGUAGE)language;
        }
        #endregion
    }
}
