/*
 * Holds a device's display record, which Device creates, fills in ReadInfo and shares through
 * GetInfo.
 */
namespace RenneRix
{
    public class DeviceInfo
    {
        public string Status;
        public DeviceConnectionType ConnectionType;
        
        public string Name = "";
        public string Model = "";
        public string SerialNumber = "";
        public string FirmwareVersion = "";
    }
}
