using System;
using System.Data;
using DeviceConnections;

namespace Example
{
    /// <summary>
    /// Does the host program's part: creates the driver, listens to its events, connects,
    /// enrolls one finger, asks for one operation the reader does not support and disconnects.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            ZkUSB_SLK.ZkUSB_SLK device = new ZkUSB_SLK.ZkUSB_SLK("1", "USB reader", "", 0, "", 0, true, 1, true, false, false, false, false, false, 0);
            device.ErrorConnectingDevice += (sender, e) => Console.WriteLine("Error on device " + e.IdDevice + " (" + e.Name + "): " + e.Error);
            device.DisconnectedDevice += (sender, idDevice) => Console.WriteLine("Device " + idDevice + " disconnected");

            if (!device.ConnectCOM())
            {
                return;
            }
            foreach (DataRow row in device.ReadFingerPrintZKUSBv10().Rows)
            {
                Console.WriteLine("Finger " + row["index"] + ": " + row["template"]);
            }
            device.Beep(100);
            device.Disconnect();
        }
    }
}
