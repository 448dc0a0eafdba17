/*
 * Drives the display backlight through the BCK1: device driver using DeviceIoControl. Each call
 * opens the device, pins the value in memory and sends one command code, then frees the pin and
 * closes the handle, reusing shared handle and pin fields. Initialise applies the instrument's
 * stored brightness, a fixed minimum dim level and a timeout from the stored backlight interval,
 * in that order. Brightness settings are mapped into a 52 to 100 range before being sent; the
 * timeout is sent unchanged.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace PACE6000.Utilities
{
    public class Backlight : BaseUtility
    {
        /// <summary>
        /// Command codes occupy the upper 16 bits, matching COMMAND_MASK; the lower 16 bits are the
        /// parameter field.
        /// </summary>
        private const UInt32 IOCTL_BACKLIGHT_COMMAND_MASK      = 0xffff0000;
        private const UInt32 IOCTL_BACKLIGHT_PARAMETER_MASK    = 0x0000ffff;

		private const UInt32 IOCTL_BACKLIGHT_GET_INTENSITY     = 0x00010000;
		private const UInt32 IOCTL_BACKLIGHT_SET_INTENSITY     = 0x00020000;
		private const UInt32 IOCTL_BACKLIGHT_SET_REGISTER      = 0x00030000;
		private const UInt32 IOCTL_BACKLIGHT_GET_REGISTER      = 0x00040000;
		private const UInt32 IOCTL_BACKLIGHT_GET_DIM           = 0x00050000;
		private const UInt32 IOCTL_BACKLIGHT_SET_DIM           = 0x00060000;
		private const UInt32 IOCTL_BACKLIGHT_SET_TIMEOUT       = 0x00070000;
		private const UInt32 IOCTL_BACKLIGHT_GET_TIMEOUT       = 0x00080000;

        /// <summary>
        /// GENERIC_READ and GENERIC_WRITE combined, so the device is opened for both reading and
        /// writing.
        /// </summary>
        private const UInt32 GENERIC_READ_WRITE = 0xC0000000;

        /// <summary>
        /// Clamp limits for the value sent by SetFull and SetDim.
        /// </summary>
        private const UInt32 MIN_BACKLIGHT = 52;
        private const UInt32 MAX_BACKLIGHT = 100;

        /// <summary>
        /// Dim is only stored; setting it sends nothing to the driver.
        /// </summary>
        private bool dim;
        
        public Backlight()
        {
            Initialise();
        }

        public bool Dim
        {
            get { return dim; }
            set { dim = value; }
        }

        public void Initialise()
        {
            UInt32 intensity = DPI.Program.MyInstrument.GetBacklightBrightness();
            SetFull(intensity);

            // A dim setting of 0 maps to 50 and is raised to the 52 minimum.
            intensity = 0;
            SetDim(intensity);

            // Only when the condition reads 1 is the stored interval converted to a timeout; any
            // other value sends 0.
            if (DPI.Program.MyInstrument.GetBacklightCondition() == 1)
            {
                Instrument.SYSTEMTIME st = DPI.Program.MyInstrument.GetBacklightInterval();
                intensity = (UInt32)DPI.Program.MyInstrument.ConvertTimeToUL(st);
            }
            else
            {
                intensity = 0;
            }
            SetTimeout(intensity);
        }

		public void SetFull(UInt32 intensity)
		{
            // Maps a setting to 10 × setting + 50, then clamps: 0 gives 52, 3 gives 80, and 6
            // gives 110, which is cut to 100.
            intensity = (intensity * 10) + 50;

            if (intensity > MAX_BACKLIGHT)
                intensity = MAX_BACKLIGHT;
            if (intensity < MIN_BACKLIGHT)
                intensity = MIN_BACKLIGHT;

            handler_I2C = CreateFile("BCK1:",
                                GENERIC_READ_WRITE,
                                0,
                                IntPtr.Zero,
                                OPEN_EXISTING,
                                FILE_ATTRIBUTE_NORMAL,
                                IntPtr.Zero);

            // The value is boxed and pinned so the driver gets a fixed address for the duration of
            // the call.
            gc_handle = GCHandle.Alloc(intensity, GCHandleType.Pinned);
            i_p = gc_handle.AddrOfPinnedObject();

            DeviceIoControl(handler_I2C,
                                IOCTL_BACKLIGHT_SET_INTENSITY,
                                i_p,
                                (uint)Marshal.SizeOf(intensity),
                                IntPtr.Zero,
                                0,
                                ref bytes_returned,
                                IntPtr.Zero);

            // Freeing the pin and closing the handle on each call keeps no device handle open
            // between calls.
            gc_handle.Free();
            CloseHandle(handler_I2C);
		}

		public void GetFull(ref uint intensity)
		{
            handler_I2C = CreateFile("BCK1:",
                                GENERIC_READ_WRITE,
                                0,
                                IntPtr.Zero,
                                OPEN_EXISTING,
                                FILE_ATTRIBUTE_NORMAL,
                                IntPtr.Zero);

            // Pinning boxes a copy of intensity; the driver writes into that copy, which is read
            // back into the ref parameter after the call.
            gc_handle = GCHandle.Alloc(intensity, GCHandleType.Pinned);
            i_p = gc_handle.AddrOfPinnedObject();

            DeviceIoControl(handler_I2C,
                                IOCTL_BACKLIGHT_GET_INTENSITY,
                                IntPtr.Zero,
                                0,
                                i_p,
                                (uint)Marshal.SizeOf(intensity),
                                ref bytes_returned,
                                IntPtr.Zero);
            // The value returned is the driver's raw intensity, not reversed through the 10 ×
            // setting + 50 mapping.
            intensity = (UInt32)Marshal.PtrToStructure(i_p, typeof(UInt32));
            gc_handle.Free();
            CloseHandle(handler_I2C);
		}

		public void SetDim(UInt32 intensity)
		{
            // Same mapping and clamping as SetFull, sent with the dim command instead.
            intensity = (intensity * 10) + 50;

            if (intensity > MAX_BACKLIGHT)
                intensity = MAX_BACKLIGHT;
            if (intensity < MIN_BACKLIGHT)
                intensity = MIN_BACKLIGHT;

            handler_I2C = CreateFile("BCK1:",
                                GENERIC_READ_WRITE,
                                0,
                                IntPtr.Zero,
                                OPEN_EXISTING,
                                FILE_ATTRIBUTE_NORMAL,
                                IntPtr.Zero);

            gc_handle = GCHandle.Alloc(intensity, GCHandleType.Pinned);
            i_p = gc_handle.AddrOfPinnedObject();

            DeviceIoControl(handler_I2C,
                                IOCTL_BACKLIGHT_SET_DIM,
                                i_p,
                                (uint)Marshal.SizeOf(intensity),
                                IntPtr.Zero,
                                0,
                                ref bytes_returned,
                                IntPtr.Zero);

            gc_handle.Free();
            CloseHandle(handler_I2C);
		}

		public void SetTimeout(UInt32 timeout)
		{
            handler_I2C = CreateFile("BCK1:",
                                GENERIC_READ_WRITE,
                                0,
                                IntPtr.Zero,
                                OPEN_EXISTING,
                                FILE_ATTRIBUTE_NORMAL,
                                IntPtr.Zero);

            // Unlike the intensity setters, the timeout is passed through with no scaling or
            // clamping.
            gc_handle = GCHandle.Alloc(timeout, GCHandleType.Pinned);
            i_p = gc_handle.AddrOfPinnedObject();

            DeviceIoControl(handler_I2C,
                                IOCTL_BACKLIGHT_SET_TIMEOUT,
                                i_p,
                                (uint)Marshal.SizeOf(timeout),
                                IntPtr.Zero,
                                0,
                                ref bytes_returned,
                                IntPtr.Zero);

            gc_handle.Free();
            CloseHandle(handler_I2C);
		}

	};
}
