/*
 * Carries one failure report from a driver to its ErrorConnectingDevice subscribers. Only the
 * constructor sets the five properties, so every subscriber reads the same id, name, address, time
 * and message the driver passed in.
 */
using System;

namespace DeviceConnections
{
    /// <summary>
    /// What a driver hands to the subscribers of ErrorConnectingDevice.
    /// </summary>
    public class DeviceConnErrorEventArgs : EventArgs
    {
        public string IdDevice { get; private set; }
        public string Name { get; private set; }
        public string Ip { get; private set; }
        public DateTime Date { get; private set; }
        public string Error { get; private set; }

        public DeviceConnErrorEventArgs(string idDevice, string name, string ip, DateTime date, string error)
        {
            IdDevice = idDevice;
            Name = name;
            Ip = ip;
            Date = date;
            Error = error;
        }
    }
}
