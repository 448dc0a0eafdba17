using System;
using System.Threading;
using static Instrument.General;
using System.Runtime.InteropServices;

namespace DPI.Utilities
{
    /// <summary>
    /// Background fan regulation driven by the UI temperature sensor. It runs on a thread started
    /// from the constructor that loops forever.
    /// </summary>
    public class FanControl : BaseUtility
    {
        private Thread ThreadControl;
        private eSTATE OnOff;

        #region "Constants"
        /// <summary>
        /// These commands are sent through DeviceIoControl to the FAN1: and I2C1: drivers.
        /// </summary>
        const uint IOCTL_FAN_SET_SPEED = 0x10000; // Sets the fan speed (0-255)
        const uint IOCTL_FAN_GET_SPEED = 0x20000; // Gets the fan speed (0-255)
        const uint IOCTL_FAN_GET_FREQUENCY = 0x30000;
        const uint IOCTL_FAN_SET_THRESHOLD = 0x40000;
        const uint IOCTL_FAN_GET_THRESHOLD = 0x50000;
        const uint IOCTL_FAN_SET_CALLBACK = 0x60000; // Sets the callback event

        // Temperature IOCTLS                        
        const uint IOCTL_I2C_SET_ADDR = 0;           // Set the i2c address
        const uint IOCTL_I2C_GET_TEMPERATURE = 5;    // Gets the temp in C
        #endregion

        #region Variables required to calculate fan operation

        /// <summary>
        /// Hysteresis band: below 40 C the fan is off, above 45 C it runs at full speed, and from
        /// 40 to 45 C inclusive it runs at half speed.
        /// </summary>
        uint UPPER_TEMPERATURE_LIMIT = 45;
        uint LOWER_TEMPERATURE_LIMIT = 40;

        uint OFF_SPEED = 0;  //  Stopped
        uint FAIL_SPEED = 20;  //  Anything less than this means fan is stalled
        uint HALF_SPEED = 50;  // Medium fan speed
        uint FULL_SPEED = 100; // Maximum fan speed

        #endregion

        ushort FAN_ERROR = 200;
        uint FAN_FAILED = 1;  // Initial value of Alarm

        bool fan_failed;

        public FanControl()
        {
            // The functions of the class occur as part of a thread that is created on
            // instantiation. Ports must be created locally as they are only valid
            // within a within a thread.
            // Actually initialses the thread to kickoff a fan test

            ThreadControl = new Thread(new ThreadStart(DoControl));
            // The thread loops forever and is never stopped or made a background thread here.
            ThreadControl.Start();
        }

        private void DoControl()
        {
            bool bFirst = true;

            while (true)
            {
                // The first pass only starts the fan at half speed without measuring, so the stall
                // check later sees a fan that has had time to spin up.
                Control(bFirst);
                bFirst = false;
                System.Threading.Thread.Sleep(10000);   // 10 second wait 
            }
        }

        private void GetHighestTemperature(ref byte temperature)
        {
            byte tmp = 0;
            this.GetUITemperature(ref tmp);

            DPI.Program.MyInstrument.mUI.Temperature = tmp;
            temperature = tmp;
        }

        /// <summary>
        /// Opens the I2C driver, sets the sensor address, then reads one byte of temperature. The
        /// address must be set before every read.
        /// </summary>
        public void GetUITemperature(ref byte temperature)
        {
            // Device now available for fan and temperature control
            handler_I2C = CreateFile("I2C1:", 0xC0000000, 0, IntPtr.Zero, OPEN_EXISTING, FILE_ATTRIBUTE_NORMAL, IntPtr.Zero);

            // Send the I2C address of the dual Temperature Sensor
            byte Address = 104;  // Needed prior to each reading

            // The value is pinned so the driver can read it through a fixed pointer during the
            // call.
            gc_handle = GCHandle.Alloc(Address, GCHandleType.Pinned);
            i_p = gc_handle.AddrOfPinnedObject();

            DeviceIoControl(handler_I2C, IOCTL_I2C_SET_ADDR, i_p, (uint)Marshal.SizeOf(Address), IntPtr.Zero, 0, ref bytes_returned, IntPtr.Zero);
            gc_handle.Free();

            // Read from fan and temperature
            gc_handle = GCHandle.Alloc(temperature, GCHandleType.Pinned);
            i_p = gc_handle.AddrOfPinnedObject();

            // Get the temperature from device
            DeviceIoControl(handler_I2C, IOCTL_I2C_GET_TEMPERATURE, IntPtr.Zero, 0, i_p, (uint)Marshal.SizeOf(temperature), ref bytes_returned, IntPtr.Zero);

            // Assign result..
            temperature = (byte)Marshal.PtrToStructure(i_p, typeof(byte));

            gc_handle.Free();

            CloseHandle(handler_I2C);
        }

        private void Control(bool bFirst)
        {
            if(bFirst)
            {
                this.ChangeSpeed(HALF_SPEED);

                OnOff = eSTATE.ON;
                return;
            }
            uint uFanSpeed = this.MeasureSpeed();
            byte uTemperature = 0;
            GetHighestTemperature(ref uTemperature);

            // A reading below FAIL_SPEED while the fan should be running latches FanFailed and
            // stops the fan. OnOff stays ON, so each later pass repeats the check and keeps the
            // fan stopped while it reads low.
            if (uFanSpeed < FAIL_SPEED && OnOff == eSTATE.ON)
            {
                this.FanFailed = true;
                this.ChangeSpeed(OFF_SPEED);
                return;
            }
            // Temperature is evaluated only after the stall check, so a failed fan is never
            // restarted by heat.
            if (uTemperature < LOWER_TEMPERATURE_LIMIT)
            {
                this.ChangeSpeed(OFF_SPEED);
                OnOff = eSTATE.OFF;
                return;
            }
            if (uTemperature > UPPER_TEMPERATURE_LIMIT)
            {
                this.ChangeSpeed(FULL_SPEED);
                OnOff = eSTATE.ON;
                return;
            }

            this.ChangeSpeed(HALF_SPEED);
            OnOff = eSTATE.ON;
        }

        private uint MeasureSpeed()
        {
            uint r = 0;
            handler_I2C = CreateFile("FAN1:", 0xC0000000, 0, IntPtr.Zero, OPEN_EXISTING, FILE_ATTRIBUTE_NORMAL, IntPtr.Zero);
            // Get the Fan Speed
            gc_handle = GCHandle.Alloc(r, GCHandleType.Pinned);
            i_p = gc_handle.AddrOfPinnedObject();

            // Reads the tachometer frequency, which is compared against FAIL_SPEED. It is not the
            // speed set earlier.
            DeviceIoControl(handler_I2C, IOCTL_FAN_GET_FREQUENCY, IntPtr.Zero, 0, i_p, (uint)Marshal.SizeOf(r), ref bytes_returned, IntPtr.Zero);
            r = (uint)Marshal.PtrToStructure(i_p, typeof(uint));
            gc_handle.Free();
            CloseHandle(handler_I2C);

            return r;
        }

        private void ChangeSpeed(uint speed)
        {
            // Device now available for fan and temperature control
            handler_I2C = CreateFile("FAN1:", 0xC0000000, 0, IntPtr.Zero, OPEN_EXISTING, FILE_ATTRIBUTE_NORMAL, IntPtr.Zero);
            // Set the Fan Speed
            gc_handle = GCHandle.Alloc(speed, GCHandleType.Pinned);
            i_p = gc_handle.AddrOfPinnedObject();

            DeviceIoControl(handler_I2C, IOCTL_FAN_SET_SPEED, i_p, (uint)Marshal.SizeOf(speed), IntPtr.Zero, 0, ref bytes_returned, IntPtr.Zero);
            gc_handle.Free();
            CloseHandle(handler_I2C);
        }

        public bool FanFailed
        {
            get { return this.fan_failed; }
            set { this.fan_failed = value; }
        }
    
    }
}
