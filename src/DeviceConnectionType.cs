/*
 * Lists the ways a device can be connected, as ReadInfo records it.
 */
namespace RenneRix
{
    public enum DeviceConnectionType
    {
        Debug = 0,
        USB,
        LocalNetwork,
    }
}
