namespace DPI.View
{
    public partial class DView
    {
        /// <summary>
        /// Reading, setpoint and valve drive updates from the controller module, for views that
        /// show them.
        /// </summary>
        public virtual void DoPressureReadingUpdate(E_RANGE eRange)
        {
        }

        public virtual void DoSetpointUpdate(double setpoint)
        {
        }

        public virtual void DoPWMUpdate(byte bValve, uint ulValue)
        {
        }
    }
}
