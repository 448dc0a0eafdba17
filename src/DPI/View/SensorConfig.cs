/*
 * Holds a sensor's serial number and type as two public strings.
 */
namespace DPI.View
{
    public class SensorConfig
    {
        public string SerialNo;
        public string SensorType;
        public SensorConfig(string serialNo, string Type)
        {
            this.SerialNo = serialNo;
            this.SensorType = Type;
        }
    }
}
