namespace DPI.Process.Calculations
{
    /// <summary>
    /// Maximum working pressure check of the pressure controller.
    /// </summary>
    public class MWP
    {
        /// <summary>
        /// Over-range factor of the full scale, as in Process.GetColor.
        /// </summary>
        private const double MWP_FACTOR = 1.1;

        /// <summary>
        /// True while the controlled pressure is above the maximum working pressure of the control
        /// sensor; never true without a control sensor.
        /// </summary>
        public bool DkAlarm
        {
            get
            {
                double dFullScale = Program.MyInstrument.mController.GetSensorBasePosFS(0);
                return dFullScale > 0 && Program.MyInstrument.mController.DkBaseControlPressure > dFullScale * MWP_FACTOR;
            }
        }
    }
}
