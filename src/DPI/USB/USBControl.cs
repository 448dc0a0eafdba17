/*
 * Runs a serial link on COM2 at 19200 baud, 8 data bits, no parity, one stop bit, no handshake,
 * and switches the device's USB function client through coredll device calls. The constructor
 * calls Initialise, which applies the stored USB mode and opens the port only in mode 1; the two
 * worker threads start only if the port ended up open. SendLine appends bytes to TxBuffer and
 * signals mUsbTxNeeded, and tAppTxUsb drains that buffer through Send in packets. tAppRxUsb reads
 * single bytes into QRxBuffer and signals mUsbCharRxd, which GetRxData waits on. Dispose or Close
 * closes the port and aborts both threads.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.IO.Ports;
using Microsoft.Win32;
using System.Diagnostics;
using Utils.MessageBoxExLib;
using DPI.View;

namespace DPI.USB
{
    class USBControl
    {
        private const int        MAX_DATA_LENGTH = 256;

        /// <summary>
        /// Largest number of bytes in one serial write: tAppTxUsb cuts pending data into chunks of
        /// this size, and Send copies at most this many into packetTxBuffer.
        /// </summary>
        private const int   MAX_PACKET_LENGTH = 260;
        /// <summary>
        /// Soft cap on pending transmit bytes, checked by SendLine before it appends, so the buffer
        /// can go past it by up to one call's length.
        /// </summary>
        private const int MAX_TX_BUFFER_LEN = 100000; 

#region USB Media Switch Constants

        // Maximum number of characters contained in UFN_CLIENT_INFO.szName.
        private const int UFN_CLIENT_NAME_MAX_CHARS = 128;

        // Maximum number of characters contained in UFN_CLIENT_INFO.szDescription.
        private const int UFN_CLIENT_DESCRIPTION_MAX_CHARS = 250;

        // Registry key and value that will contain the Function driver that will load by default
        private const string USB_KEY = "Drivers\\USB\\FunctionDrivers";
        private const string USB_VALUE = "DefaultClientDriver";

        private const uint GENERIC_READ     = 0x80000000;
        private const uint GENERIC_WRITE    = 0x40000000;

        private const uint FILE_SHARE_READ  = 0x00000001;


        private const uint OPEN_EXISTING = 0x00000003;

        private const int      INVALID_HANDLE_VALUE = -1;

        private const uint FILE_DEVICE_UNKNOWN  = 0x00000022;
        private const uint METHOD_BUFFERED      = 0;
        private const uint FILE_ANY_ACCESS = 0;
        private const uint FILE_READ_ACCESS = (0x00000001);    // file & pipe
        private const uint FILE_WRITE_ACCESS = (0x00000002);    // file & pipe

        /// <summary>
        /// Function numbers only; UFN_ACCESS_CTL_CODE turns each into a full device I/O control
        /// code.
        /// </summary>
        private const uint IOCTL_UFN_GET_CURRENT_CLIENT    = 3;
        private const uint IOCTL_UFN_CHANGE_CURRENT_CLIENT = 4;
        private const uint IOCTL_UFN_GET_DEFAULT_CLIENT    = 5;
        private const uint IOCTL_UFN_CHANGE_DEFAULT_CLIENT = 6;

        /// <summary>
        /// Builds a control code with device type 0x22, buffered method and any access. For
        /// example, function 3 gives (0x22 &lt;&lt; 16) | (3 &lt;&lt; 2) = 0x22000C, and function 4
        /// gives 0x220010.
        /// </summary>
        private uint UFN_ACCESS_CTL_CODE(uint _Function)
        {
            uint        retVal = 0;

            retVal = CTL_CODE(FILE_DEVICE_UNKNOWN, _Function, METHOD_BUFFERED,FILE_ANY_ACCESS);

            return (retVal);
        }

        /// <summary>
        /// Packs the fields as the Windows CTL_CODE macro does: device type in bits 16 and up,
        /// access in bits 14-15, function in bits 2-13 and method in bits 0-1.
        /// </summary>
        private uint CTL_CODE(uint DeviceType, uint Function, uint Method, uint Access)
        {
            uint retVal = 0;

            retVal = ((DeviceType) << 16) | ((Access) << 14) | ((Function) << 2) | (Method);

            return (retVal);
        }

#endregion        

        /// <summary>
        /// Created and started only when the port is open after Initialise, so they may stay null;
        /// Dispose checks for that.
        /// </summary>
        private Thread	tRxUsb;
		private Thread	tTxUsb;

        private SerialPort com;

        /// <summary>
        /// Auto-reset events release one waiter per Set and then reset. The receive thread sets
        /// mUsbCharRxd once per byte, and SendLine sets mUsbTxNeeded for the transmit thread.
        /// </summary>
        private AutoResetEvent mUsbCharRxd;
        private AutoResetEvent mUsbTxNeeded;

        /// <summary>
        /// Shared by the receive thread and GetRxData callers; each locks the queue object itself
        /// around Enqueue and Dequeue.
        /// </summary>
        private Queue<byte> QRxBuffer = new Queue<byte>();
        /// <summary>
        /// Shared by SendLine and the transmit thread, which both lock the list object itself.
        /// </summary>
        private List<byte> TxBuffer = new List<byte>();

        /// <summary>
        /// Reused by every Send call; only the transmit thread calls Send.
        /// </summary>
        private byte[]  packetTxBuffer;

        public USBControl()
        {
            // Port settings are given here, but the port is opened only inside Initialise.
            com = new SerialPort("COM2", 19200, Parity.None, 8, StopBits.One);

            mUsbCharRxd = new AutoResetEvent(false);
            mUsbTxNeeded = new AutoResetEvent(false);

            // Must run before the IsOpen check below, because Initialise is where the port gets
            // opened.
            Initialise();

            packetTxBuffer = new byte[MAX_PACKET_LENGTH];

            // If the mode is not 1 or opening failed, no threads start; SendLine then only fills
            // TxBuffer up to its cap.
            if (!com.IsOpen)
            {
                return;
            }
            tTxUsb = new Thread(new ThreadStart(tAppTxUsb));
			tTxUsb.Start();

			tRxUsb = new Thread(new ThreadStart(tAppRxUsb));
			tRxUsb.Start();
        }

        /// <summary>
        /// Resets the port to fixed settings, closing it first if it is open, then applies the USB
        /// mode and reopens the port only for mode 1. It can be called again later to reconfigure.
        /// </summary>
        public void Initialise()
        {
            int baud = 19200;
            Handshake hand = Handshake.None;
            Parity par = Parity.None;
            int databits = 8;
            StopBits stopbits = StopBits.One;

            if (com.IsOpen)
            {
                com.DiscardInBuffer();
                com.DiscardOutBuffer();
                com.Close();
                // Pauses one second after closing, before the settings are applied and the port is
                // opened again.
                Thread.Sleep(1000);
            }

            com.BaudRate = baud;
            com.Parity = par;
            com.DataBits = databits;
            com.StopBits = stopbits;
            com.Handshake = hand;		// NEVER USE HARDWARE UNLESS YOU ARE SURE - IT WILL CRASH

            // -1 is SerialPort.InfiniteTimeout, so a read waits until a byte arrives; the receive
            // thread depends on this blocking read.
            com.ReadTimeout = -1;
            com.WriteTimeout = -1;

            // Applies the instrument's stored mode and, with makeDefault 1, also writes it as the
            // registry default. The return code is ignored.
            SetUSBMode(Program.MyInstrument.GetUSBMode(), 1);
            
            // Mode 1 maps to "Serial_Class" in SetUSBMode, the only mode in which this serial port
            // is used.
            if (Program.MyInstrument.GetUSBMode() == 1)
            {
                try
                {
                    com.Open();
                }
                catch
                {
                    // USB port could not be opened
                    MessageBoxArgs aMessageBoxArgs = new MessageBoxArgs("ID_WARNING", "ID_USB_PORT_DISABLED", MessageBoxExButtons.OK, MessageBoxExIcon.Warning, 3000, TimeoutResult.Timeout, null, false);
                    // The warning closes itself after 3000 ms. The port stays closed, so the
                    // constructor starts no threads.
                    Program.mMessageBoxControl.OnEventMessageBox(aMessageBoxArgs);
                }
            }    

        }

        [DllImport("coredll.dll", EntryPoint = "FindFirstDevice", SetLastError = true)]
        public static extern IntPtr FindFirstDevice(DeviceSearchType searchType, IntPtr searchParam, ref DEVMGR_DEVICE_INFORMATION pdi);


        [DllImport("coredll.dll", EntryPoint = "CreateFile", SetLastError = true)]
        static extern IntPtr CreateFile(string filename, uint desiredAccess, uint shareMode, uint attributes, uint creationDisposition, uint flagsAndAttributes, uint templateFile);

        /// <summary>
        /// Fixed-length inline strings of 128 and 250 characters make Marshal.SizeOf match the
        /// buffer the driver fills for the get-client request.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public struct UFN_CLIENT_INFO
        {
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = UFN_CLIENT_NAME_MAX_CHARS)]
            public string szName;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = UFN_CLIENT_DESCRIPTION_MAX_CHARS)]
            public string szDescription;
        };

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public struct UFN_CLIENT_NAME
        {
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = UFN_CLIENT_NAME_MAX_CHARS)]
            public string szName;
        };

        [DllImport("coredll.dll", EntryPoint = "CloseHandle", SetLastError = true)]
        private static extern void CloseHandle(IntPtr Handle);

        [DllImport("coredll.dll", EntryPoint = "DeviceIoControl", SetLastError = true)]
        private static extern bool DeviceIoControl(IntPtr hDevice, uint dwIoControlCode, IntPtr lpInBuffer, uint nInBufferSize, [Out] IntPtr lpOutBuffer, uint nOutBufferSize, ref uint lpBytesReturned, IntPtr lpOverlapped);



        /// <summary>
        /// dwSize must be set to the marshalled size before FindFirstDevice is called, as
        /// SetUSBMode and GetUSBMode do.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public struct DEVMGR_DEVICE_INFORMATION
        {
            public uint dwSize;
            public IntPtr hDevice;
            public IntPtr hParentDevice;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 6)]
            public string szLegacyName;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDeviceKey;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDeviceName;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szBusName;
        };

        public enum DeviceSearchType
        {
            DeviceSearchByLegacyName = 0,
            DeviceSearchByDeviceName = 1,
            DeviceSearchByBusName = 2,
            DeviceSearchByGuid = 3,
            DeviceSearchByParent = 4,
        };


        /// <summary> 
        /// Sets the current USB mode.  
        /// </summary>
        /// <param name="mode">0=switch to storage mode, 1=Activesync, 2=RNDIS</param>
        /// <param name="makeDefault">0=do not make new mode default, 1=default</param>
        /// <returns>0=success, other=failure</returns>
        public int SetUSBMode(int mode, int makeDefault)
        {

            // Locals
            DEVMGR_DEVICE_INFORMATION ddi;
            // Finds the first device whose name matches "UFN*", opens its bus name, reads the
            // current client, switches only if the name differs, and can persist the choice. It
            // returns 0 once the bus handle opens, even if the control requests fail, and returns
            // -1 only when the device is not found or cannot be opened.
            ddi = new DEVMGR_DEVICE_INFORMATION();

            IntPtr enumeratedHandle;

            IntPtr hFn = (System.IntPtr)0;

            UFN_CLIENT_NAME outstruct;
            outstruct = new UFN_CLIENT_NAME();

            UFN_CLIENT_INFO currentClient;
            currentClient = new UFN_CLIENT_INFO();


            ddi.dwSize = (uint)Marshal.SizeOf(ddi);

            uint IOCTL_UFN_ACCESS_CTL_COMMAND;
            // First, look for a USB Function driver
            IntPtr pFilter = Marshal.StringToBSTR("UFN*");
            // The returned value is a search handle, closed right away; the result that matters is
            // written into ddi.
            enumeratedHandle = FindFirstDevice(DeviceSearchType.DeviceSearchByDeviceName, pFilter, ref ddi);
            Marshal.FreeBSTR(pFilter);

            if (enumeratedHandle.ToInt32() != INVALID_HANDLE_VALUE)
            {
                CloseHandle(enumeratedHandle);

                // The bus name from the search, not the device name, is opened, read-only, as the
                // target of the control requests.
                hFn = CreateFile(ddi.szBusName, (uint)GENERIC_READ, FILE_SHARE_READ, 0, OPEN_EXISTING, 0, 0);

                if (hFn.ToInt32() != INVALID_HANDLE_VALUE)
                {
                    uint bytesReturned;
                    IntPtr nativeArrayPtr;
                    // A mode other than 0, 1 or 2 leaves szName null, and the later steps run with
                    // that null name.
                    switch (mode)
                    {
                        case 0:
                            outstruct.szName = "Mass_Storage_Class";
                            break;
                        case 1:
                            outstruct.szName = "Serial_Class";
                            break;
                        case 2:
                            outstruct.szName = "RNDIS";
                            break;
                    }

                    // First see if the driver is already loaded for the given mode
                    bytesReturned = 0;
                    IOCTL_UFN_ACCESS_CTL_COMMAND = UFN_ACCESS_CTL_CODE(IOCTL_UFN_GET_CURRENT_CLIENT);

                    // The get request takes no input and fills a buffer sized for UFN_CLIENT_INFO.
                    // If it fails, currentClient keeps null strings, which never equal the
                    // requested name, so a switch is still tried.
                    uint sizeOfStruct = (uint)Marshal.SizeOf(currentClient);
                    nativeArrayPtr = Marshal.AllocHGlobal(Marshal.SizeOf(currentClient));
                    try
                    {
                        Marshal.StructureToPtr(currentClient, nativeArrayPtr, false);
                        if (DeviceIoControl(hFn, IOCTL_UFN_ACCESS_CTL_COMMAND,
                                    System.IntPtr.Zero, 0,
                                    nativeArrayPtr, sizeOfStruct,
                                    ref bytesReturned, System.IntPtr.Zero))
                        {
                            currentClient = (UFN_CLIENT_INFO)Marshal.PtrToStructure(nativeArrayPtr, typeof(UFN_CLIENT_INFO));
                        }
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(nativeArrayPtr);
                    }
                    // String != compares contents. For example, mode 1 while the driver already
                    // reports "Serial_Class" skips the change request.
                    if (outstruct.szName != currentClient.szName)
                    {
                        // Make the switch
                        IOCTL_UFN_ACCESS_CTL_COMMAND = UFN_ACCESS_CTL_CODE(IOCTL_UFN_CHANGE_CURRENT_CLIENT);
                        sizeOfStruct = (uint)Marshal.SizeOf(outstruct);
                        nativeArrayPtr = Marshal.AllocHGlobal(Marshal.SizeOf(outstruct));
                        try
                        {
                            Marshal.StructureToPtr(outstruct, nativeArrayPtr, false);
                            if (DeviceIoControl(hFn, IOCTL_UFN_ACCESS_CTL_COMMAND,
                                        nativeArrayPtr, sizeOfStruct,
                                        System.IntPtr.Zero, 0, ref bytesReturned,
                                        System.IntPtr.Zero))
                            {
                                // Reads back the input buffer just sent, so outstruct still holds
                                // the requested name.
                                outstruct = (UFN_CLIENT_NAME)Marshal.PtrToStructure(nativeArrayPtr, typeof(UFN_CLIENT_NAME));
                            }
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            Marshal.FreeHGlobal(nativeArrayPtr);
                        }
                    }
                    // The default is written whether or not a switch was needed or succeeded.
                    if (makeDefault > 0) WriteToRegistry(Microsoft.Win32.Registry.LocalMachine, USB_KEY, USB_VALUE, outstruct.szName);
                    CloseHandle(hFn);
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                return -1;
            }
        }

        /// <summary> 
        /// Gets the current USB mode.  
        /// </summary>
        /// <returns>-1=error, other=usb mode</returns>
        public int GetUSBMode()
        {

            // Locals
            DEVMGR_DEVICE_INFORMATION ddi;
            // Finds and opens the device in the same way as SetUSBMode, then maps the reported
            // client name back to the same 0/1/2 codes. It returns -1 only if the device is not
            // found or cannot be opened.
            ddi = new DEVMGR_DEVICE_INFORMATION();

            IntPtr enumeratedHandle;

            IntPtr hFn = (System.IntPtr)0;

            UFN_CLIENT_INFO currentClient;
            currentClient = new UFN_CLIENT_INFO();

            uint IOCTL_UFN_ACCESS_CTL_COMMAND;

            // Stays 0 when the query fails or the name is not one of the three known names, so
            // those cases look the same as mass storage mode.
            int rtn = 0;

            ddi.dwSize = (uint)Marshal.SizeOf(ddi);

            // First, look for a USB Function driver
            IntPtr pFilter = Marshal.StringToBSTR("UFN*");
            enumeratedHandle = FindFirstDevice(DeviceSearchType.DeviceSearchByDeviceName, pFilter, ref ddi);
            Marshal.FreeBSTR(pFilter);

            if (enumeratedHandle.ToInt32() != INVALID_HANDLE_VALUE)
            {
                CloseHandle(enumeratedHandle);

                hFn = CreateFile(ddi.szBusName, (uint)GENERIC_READ, FILE_SHARE_READ, 0, OPEN_EXISTING, 0, 0);

                if (hFn.ToInt32() != INVALID_HANDLE_VALUE)
                {
                    uint bytesReturned = 0;
                    IOCTL_UFN_ACCESS_CTL_COMMAND = UFN_ACCESS_CTL_CODE(IOCTL_UFN_GET_CURRENT_CLIENT);

                    IntPtr nativeArrayPtr;
                    uint sizeOfStruct = (uint)Marshal.SizeOf(currentClient);

                    nativeArrayPtr = Marshal.AllocHGlobal(Marshal.SizeOf(currentClient));
                    try
                    {
                        Marshal.StructureToPtr(currentClient, nativeArrayPtr, false);
                        if (DeviceIoControl(hFn, IOCTL_UFN_ACCESS_CTL_COMMAND,
                                    System.IntPtr.Zero, 0,
                                    nativeArrayPtr, sizeOfStruct,
                                    ref bytesReturned, System.IntPtr.Zero))
                        {
                            currentClient = (UFN_CLIENT_INFO)Marshal.PtrToStructure(nativeArrayPtr, typeof(UFN_CLIENT_INFO));
                            // The reverse of the name mapping in SetUSBMode.
                            switch (currentClient.szName)
                            {
                                case "Serial_Class":
                                    rtn = 1;
                                    break;
                                case "Mass_Storage_Class":
                                    rtn = 0;
                                    break;
                                case "RNDIS":
                                    rtn = 2;
                                    break;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(nativeArrayPtr);
                    }
                    CloseHandle(hFn);
                    return rtn;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Writes a string value to the given registry key.
        /// </summary>
        public static void WriteToRegistry(RegistryKey root, string key, string valuename, string value)
        {
            // Any exception is swallowed, so the call fails silently. This includes a missing key,
            // where OpenSubKey returns null.
            try
            {
                using (RegistryKey regKey = root.OpenSubKey(key, true))
                {
                    regKey.SetValue(valuename, value, RegistryValueKind.String);
                    // Flush pushes the new value to the registry's persistent storage rather than
                    // leaving it pending.
                    regKey.Flush();
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// SendLine - queue the data to be sent out the serial port.
        /// return - always true.
        /// </summary>

        public bool SendLine(byte[] TxData)
        {
            // Once the cap is reached, the data is dropped and the method still returns true, so
            // callers cannot tell.
            if (TxBuffer.Count < MAX_TX_BUFFER_LEN)
            {
                Monitor.Enter(TxBuffer);
                TxBuffer.AddRange(TxData);
                Monitor.Exit(TxBuffer);

                // Wakes the transmit thread. If it is busy sending, the event stays set and its
                // next WaitOne returns at once.
                mUsbTxNeeded.Set();
            }
            return true;
        } 

        #region TI USB Helpers

        /// <summary>
        /// Copies up to MAX_PACKET_LENGTH bytes into the reused packet buffer and writes them.
        /// Longer input would be cut short, but tAppTxUsb never passes more than that. Nothing is
        /// written while the port is closed.
        /// </summary>
        private void Send(byte[] TxData)
        {
			// If the port is open, write the data out
            if (com.IsOpen)
            {
                // clear packet tx buffer
                Array.Clear(packetTxBuffer, 0, MAX_PACKET_LENGTH);

                // add tx data to the packet tx buffer
                if (TxData.Length > 0)
                {
                    Array.Copy(
                               TxData,                                          // source
                               0,                                               // source index
                               packetTxBuffer,                                  // destination
                               0,                                               // destination index
                               Math.Min(TxData.Length, MAX_PACKET_LENGTH));     // copy length
                }

                // wait for serial port if needed
				while (!com.CtsHolding  && (com.Handshake == Handshake.RequestToSend))
				{
					Thread.Sleep(1);
				}
					
                try
                {
                    com.Write(packetTxBuffer, 0, Math.Min(TxData.Length, MAX_PACKET_LENGTH));		// batch them all up
                }
                catch (TimeoutException)
                {
                    // On a write timeout, unsent output is discarded; any other exception is
                    // ignored so the transmit loop keeps running.
                    com.DiscardOutBuffer();
                }
                catch
                {
                }
			}
        }

        /// <summary>
        /// Blocks the caller until a byte is available and returns the oldest one. The queue count
        /// is checked before waiting, so bytes already queued come out without waiting.
        /// </summary>
        public byte GetRxData()
        {
            while (true)
            {
                if (QRxBuffer.Count != 0)
                {
                    Monitor.Enter(QRxBuffer);
                    byte outdata = QRxBuffer.Dequeue();
                    Monitor.Exit(QRxBuffer);
                    return outdata;
                }
                else
                {
                    // if no bytes in the receive queue, wait for a dose
                    mUsbCharRxd.WaitOne();
                }
            }
        }

        /// <summary>
        /// Static, so the flag is shared by every instance; the property below only wraps it.
        /// </summary>
        static bool DiagnosticsMode;

        public bool DkDiagnosticsMode
        {
            get { return DiagnosticsMode; }
            set { DiagnosticsMode = value; }
        }
		/// <summary>
		/// Transmit thread body; it loops forever until aborted by Dispose. For example, 600
		/// pending bytes go out as sends of 260, 260 and 80 bytes.
		/// </summary>
		private void tAppTxUsb()
        {
            while (true)
            {
                if (TxBuffer.Count != 0)
                {
                    Monitor.Enter(TxBuffer);
                    // The buffer is copied and cleared under the lock so SendLine can keep
                    // appending while the slower serial write runs outside it. Everything pending
                    // goes out in packets of at most MAX_PACKET_LENGTH bytes.
                    byte[] localBuffer = TxBuffer.ToArray();
                    TxBuffer.Clear();
                    Monitor.Exit(TxBuffer);

                    for (int offset = 0; offset < localBuffer.Length; offset += MAX_PACKET_LENGTH)
                    {
                        byte[] chunk = new byte[Math.Min(MAX_PACKET_LENGTH, localBuffer.Length - offset)];
                        Array.Copy(localBuffer, offset, chunk, 0, chunk.Length);
                        Send(chunk);
                    }
                }
                else
                {
                    // if no bytes in transmit queue, wait for dose
                    mUsbTxNeeded.WaitOne();
                }
            }
        }

        // receive thread
        // gets a character from the port,
        // then fills the char into the queue
        // then signals there's another in the queue
        private void tAppRxUsb()
        {
            // Only rxByte[0] is filled, one byte per read. tot counts bytes read that have not yet
            // been signalled.
            byte[] rxByte = new byte[2];
            int tot = 0;

            try
            {
                while(true)
                {
                    try
                    {
                        // block waiting for a char to be returned
                        tot += com.Read(rxByte, 0, 1);

                        // got one so enqueue it
                        Monitor.Enter(QRxBuffer);
                        QRxBuffer.Enqueue(rxByte[0]);
                        Monitor.Exit(QRxBuffer);
                    }
                    catch (Exception)
                    {
                        // After a read error, the thread waits 100 ms before trying again rather
                        // than retrying at once.
                        Thread.Sleep(100);
                    }


                    // signal there's another in the buffer
                    if(tot >0 )
                    {
                        // One Set per byte received; each Set can release one waiting GetRxData
                        // call.
                        mUsbCharRxd.Set();
                        tot--;
                        // log the chars as they come thru
                        if (DkDiagnosticsMode) DPI.View.DMainView.mSerialDiagnosticsView.UpdateLog(rxByte[0], DView.eLogStatus.RECEIVE);
                    }
                }
            }
            catch (System.IO.IOException)
            {
				// An I/O error from the port ends the receive thread.
				Thread.CurrentThread.Abort();
            }
            catch (System.ObjectDisposedException)
            {
				// Closing or disposing the port makes the blocked read throw here. The thread
				// reference is cleared and the method returns, which ends the thread.
				if (tRxUsb != null)
				{
					tRxUsb = null;
				}
            }
        }

        #endregion

        /// <summary>
        /// Set only when the port was open at dispose time, so a later Dispose repeats the work
        /// only if the port was closed before.
        /// </summary>
        private bool disposed = false;
		public void Dispose()
		{
			Dispose(true);
		}

        /// <summary>
        /// Same as Dispose.
        /// </summary>
        public void Close()
        {
            Dispose(true);
        }

        /// <summary>
        /// Closes the port before aborting the threads, so the receive thread's pending read is
        /// ended by the close.
        /// </summary>
        private void Dispose(bool disposing)
		{
			if(!this.disposed)
			{
				if (disposing)
				{
                    if (com != null)
                    {
                        if (com.IsOpen)
                        {
                            com.Close();
                            if (tRxUsb != null) tRxUsb.Abort();
                            if (tTxUsb != null) tTxUsb.Abort();
                            disposed = true;
                        }
                    }
				}
			}
		}
    }
}
