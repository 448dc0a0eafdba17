using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;


namespace DPI.Utilities
{
    #region Utilities
    public class BaseUtility
    {
        public enum eSTATE { OFF, ON }

        //DPU80 system calls
#if PLATFORM_PC
        [DllImport("kernel32.dll", EntryPoint = "CreateFile", CharSet=CharSet.Unicode)]
#else
        [DllImport("coredll.dll", EntryPoint = "CreateFile")]
#endif
        protected static extern IntPtr CreateFile(String FileName,
        uint DesiredAccess, uint ShareMode, IntPtr SecurityAttributes,
        uint CreationDisposition, uint FlagsAndAttributes, IntPtr hTemplateFile);

#if PLATFORM_PC
        [DllImport("kernel32.dll", EntryPoint = "CloseHandle")]
#else
        [DllImport("coredll.dll", EntryPoint = "CloseHandle")]
#endif
        protected static extern int CloseHandle(IntPtr hObject);

#if PLATFORM_PC
        [DllImport("kernel32.dll", EntryPoint = "DeviceIoControl")]
#else
        [DllImport("coredll.dll", EntryPoint = "DeviceIoControl")]
#endif
        protected static extern bool DeviceIoControl(IntPtr hDevice, uint IoControlCode,
           [In] IntPtr InBuffer, uint InBufferSize, [Out] IntPtr OutBuffer,
           uint OutBufferSize, ref uint BytesReturned, IntPtr Overlapped);

        protected IntPtr handler_I2C;
        protected uint bytes_returned;
        protected System.Runtime.InteropServices.GCHandle gc_handle;
        protected IntPtr i_p;

        protected const uint GENERIC_READ = 0x80000000;
        protected const uint GENERIC_WRITE = 0x40000000;

        protected const uint FILE_SHARE_READ = 0x00000001;
        protected const uint FILE_SHARE_WRITE = 0x00000002;
        protected const uint FILE_SHARE_DELETE = 0x00000004;
        protected const uint OPEN_EXISTING = 3;
        protected const uint FILE_ATTRIBUTE_NORMAL = 0x00000080;

        #region Windows API calls

#if !PLATFORM_PC
        //date time API calls

        [DllImport("coredll.dll", EntryPoint = "GetLocalTime", SetLastError = true)]
        internal static extern void GetLocalTime(out Instrument.SYSTEMTIME st);

#else

        //date time API calls

        [DllImport("kernel32.dll", EntryPoint = "GetLocalTime", SetLastError = true)]
        internal static extern void GetLocalTime(out Instrument.SYSTEMTIME st);

#endif

        #endregion Windows API calls

    }
    #endregion

}
