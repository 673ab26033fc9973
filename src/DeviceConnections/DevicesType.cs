/*
 * Two enums, each holding one member, ZkUSB_SLK, which is also its default value.
 */
namespace DeviceConnections
{
    public enum TimeTrackDevicesType
    {
        ZkUSB_SLK
    }

    public enum DevicesType
    {
        ZkUSB_SLK
    }
}
