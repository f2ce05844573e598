using System;
using System.Globalization;
using NortaTro;

namespace DevicesExample
{
    /// <summary>
    /// Opens CDatabaseLantania on the database named by its connection string in App.config (the
    /// MariaDB stand-in) and prints the devices of the seed user "demo": each described for
    /// display, with its last known point.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            CDatabaseLantania db = new CDatabaseLantania();
            User user = db.User.GetObjectByExpr(u => u.username == "demo");
            Console.WriteLine("{0}: {1} devices", user.username, user.UserDevices.Count);
            foreach (UserDevice ud in user.UserDevices)
            {
                Trak last = ud.Device.GetLastPoint();
                Console.WriteLine("  {0} | {1} | group \"{2}\" | {3} | last point {4}", ud.Device.FullDeviceName, ud.DeviceTypeName, ud.GroupName,
                    ud.IsCar ? "car" : "not a car", last == null ? "none" : string.Format(CultureInfo.InvariantCulture,
                        "{0:yyyy-MM-dd HH:mm} UTC at {1:0.0000}, {2:0.0000}, {3:0} km/h", last.Dat1, last.lat, last.lng, last.Speed));
            }
        }
    }
}
