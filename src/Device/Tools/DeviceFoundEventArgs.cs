/*
 * Payload naming where a device answered: port name, port speed and device number. All three are
 * set in the constructor and can be changed afterwards.
 */
namespace Scanner.Device.Tools
{
    public class DeviceFoundEventArgs
    {
        public DeviceFoundEventArgs(string portName, int portSpeed, byte devNum)
        {
            this.PortName = portName;
            this.PortSpeed = portSpeed;
            this.DeviceNumber = devNum;
        }

        public string PortName { get; set; }

        public int PortSpeed { get; set; }

        public byte DeviceNumber { get; set; }
    }
}
