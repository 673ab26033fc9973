namespace DeviceConnections
{
    /// <summary>
    /// The last failure a driver recorded. GetStringFromLastError turns it into a message.
    /// </summary>
    public enum LastError
    {
        ERROR_NOTDEFINED,
        ERROR_NODEVICE,
        ERROR_INVALIDDEVICECOMMPARAM,
        ERROR_UNABLE_DELETE_FINGERPRINT,
        ERROR_UNABLE_CREATE_FINGERPTIRNT,
        ERROR_UNABLE_SET_ACCESS_PERIOD
    }
}
