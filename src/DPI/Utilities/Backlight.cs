/*
 * Drives the backlight through the device named "BCK1:" by sending DeviceIoControl requests that
 * each carry a single uint. Construction runs Initialise, which sends the instrument's stored
 * brightness as the full level, the lowest level as the dim level, and a timeout taken from the
 * stored backlight settings. Each setter opens the device, pins its value so the driver can read
 * it at a fixed address, sends one request, then frees the pin and closes the handle, so no handle
 * stays open between calls.
 */
using System;
using System.Runtime.InteropServices;

using DPI;

namespace DPI.Utilities
{
    public class Backlight : BaseUtility
    {
        // Backlight defines
        private const uint IOCTL_BACKLIGHT_COMMAND_MASK = 0xFFFF0000;
        private const uint IOCTL_BACKLIGHT_PARAMETER_MASK = 0x0000FFFF;
        private const uint IOCTL_BACKLIGHT_GET_INTENSITY = 0x00010000;
        private const uint IOCTL_BACKLIGHT_SET_INTENSITY = 0x00020000;
        private const uint IOCTL_BACKLIGHT_SET_REGISTER = 0x00030000;
        private const uint IOCTL_BACKLIGHT_GET_REGISTER = 0x00040000;
        private const uint IOCTL_BACKLIGHT_GET_DIM = 0x00050000;
        private const uint IOCTL_BACKLIGHT_SET_DIM = 0x00060000;
        private const uint IOCTL_BACKLIGHT_SET_TIMEOUT = 0x00070000;
        private const uint IOCTL_BACKLIGHT_GET_TIMEOUT = 0x00080000;
        /// <summary>
        /// Clamp range applied to the scaled level in SetFull and SetDim.
        /// </summary>
        private const uint MIN_BACKLIGHT = 52;
        private const uint MAX_BACKLIGHT = 100;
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
            // The stored brightness is a step value that SetFull scales into a level.
            uint intensity = Program.MyInstrument.GetBacklightBrightness();
            SetFull(intensity);
            // Passing 0 gives 0*10+50 = 50, which the clamp raises to 52, the lowest dim level.
            intensity = 0;
            SetDim(intensity);
            // When the condition equals 1, the stored interval is converted into the timeout; any
            // other value sends 0.
            if (Program.MyInstrument.GetBacklightCondition() == 1)
            {
                Instrument.SYSTEMTIME st = Program.MyInstrument.GetBacklightInterval();
                intensity = (uint)Program.MyInstrument.ConvertTimeToUL(st);
            }
            else
                intensity = 0;
            SetTimeout(intensity);
        }

        public void SetFull(uint intensity)
        {
            // Maps a step to a level: step 3 gives 80, step 6 gives 110 which clamps to 100, and
            // step 0 gives 50 which clamps to 52.
            intensity = (intensity * 10) + 50;
            if (intensity > MAX_BACKLIGHT)
                intensity = MAX_BACKLIGHT;
            if (intensity < MIN_BACKLIGHT)
                intensity = MIN_BACKLIGHT;
            handler_I2C = CreateFile("BCK1:", 0xC0000000, 0, IntPtr.Zero, OPEN_EXISTING, 128, IntPtr.Zero);
            // Pinning keeps the boxed value at one address while the driver reads it through i_p;
            // the pin is released before the handle is closed.
            gc_handle = GCHandle.Alloc(intensity, GCHandleType.Pinned);
            i_p = gc_handle.AddrOfPinnedObject();
            DeviceIoControl(handler_I2C, IOCTL_BACKLIGHT_SET_INTENSITY, i_p, (uint)Marshal.SizeOf(intensity), IntPtr.Zero, 0, ref bytes_returned, IntPtr.Zero);
            gc_handle.Free();
            CloseHandle(handler_I2C);
        }

        public void GetFull(ref uint intensity)
        {
            handler_I2C = CreateFile("BCK1:", 0xC0000000, 0, IntPtr.Zero, OPEN_EXISTING, 128, IntPtr.Zero);
            // The boxed copy of intensity is pinned as the output buffer, and the driver's reply
            // is read back from that address into the ref parameter, overwriting the value passed
            // in; the result is the raw level, not unscaled back into a step.
            gc_handle = GCHandle.Alloc(intensity, GCHandleType.Pinned);
            i_p = gc_handle.AddrOfPinnedObject();
            DeviceIoControl(handler_I2C, IOCTL_BACKLIGHT_GET_INTENSITY, IntPtr.Zero, 0, i_p, (uint)Marshal.SizeOf(intensity), ref bytes_returned, IntPtr.Zero);
            intensity = (uint)Marshal.PtrToStructure(i_p, typeof(uint));
            gc_handle.Free();
            CloseHandle(handler_I2C);
        }

        public void SetDim(uint intensity)
        {
            // Uses the same scaling and clamp as SetFull, so dim and full levels share the 52 to
            // 100 range.
            intensity = (intensity * 10) + 50;
            if (intensity > MAX_BACKLIGHT)
                intensity = MAX_BACKLIGHT;
            if (intensity < MIN_BACKLIGHT)
                intensity = MIN_BACKLIGHT;
            handler_I2C = CreateFile("BCK1:", 0xC0000000, 0, IntPtr.Zero, OPEN_EXISTING, 128, IntPtr.Zero);
            gc_handle = GCHandle.Alloc(intensity, GCHandleType.Pinned);
            i_p = gc_handle.AddrOfPinnedObject();
            DeviceIoControl(handler_I2C, IOCTL_BACKLIGHT_SET_DIM, i_p, (uint)Marshal.SizeOf(intensity), IntPtr.Zero, 0, ref bytes_returned, IntPtr.Zero);
            gc_handle.Free();
            CloseHandle(handler_I2C);
        }

        public void SetTimeout(uint timeout)
        {
            handler_I2C = CreateFile("BCK1:", 0xC0000000, 0, IntPtr.Zero, OPEN_EXISTING, 128, IntPtr.Zero);
            // The timeout is sent exactly as given, without scaling or clamping.
            gc_handle = GCHandle.Alloc(timeout, GCHandleType.Pinned);
            i_p = gc_handle.AddrOfPinnedObject();
            DeviceIoControl(handler_I2C, IOCTL_BACKLIGHT_SET_TIMEOUT, i_p, (uint)Marshal.SizeOf(timeout), IntPtr.Zero, 0, ref bytes_returned, IntPtr.Zero);
            gc_handle.Free();
            CloseHandle(handler_I2C);
        }
    }
}
