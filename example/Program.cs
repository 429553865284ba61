/*
 * Runs two DebugDevice testers through ReadInfo, a rename and the four Device group calls,
 * printing each result. It then reads standard input until it ends. A line that parses as a number
 * is printed four ways: as a plain fit factor, as an N95 fit factor, as a normalized int, and as a
 * color against a pass value of 100. Any other line goes to Report.FromString.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using RenneRix;

namespace RenneRix.Example
{
    /// <summary>
    /// Plays the library's caller: two stand-in testers, then each line of standard input as a fit
    /// factor or a report line.
    /// </summary>
    public static class Program
    {
        public static async Task Main()
        {
            var left = new DebugDevice(new Device.ProductInfo { ModelNumber = "8030", FirmwareVersion = "2.1", SerialNumber = "1001" }, 11);
            var right = new DebugDevice(new Device.ProductInfo { ModelNumber = "8020", FirmwareVersion = "1.4", SerialNumber = "1002" }, 10);
            var devices = new[] { left, right };

            foreach (var device in devices)
            {
                // ReadInfo fills the DeviceInfo that GetInfo returns, so it is awaited before
                // PrintInfo.
                Console.WriteLine($"ReadInfo: {await device.ReadInfo()}");
                PrintInfo(device.GetInfo());
            }

            // SetName changes Name on the same info object that GetInfo returns.
            left.SetName("Left bay");
            Console.WriteLine($"Renamed: {left.GetInfo().Name}");

            Console.WriteLine($"EnableRemoteAll: {await Device.EnableRemoteAll(devices)}");
            Console.WriteLine($"StopAll: {await Device.StopAll(devices)}");
            Console.WriteLine($"StopN95All: {await Device.StopN95All(devices)}");
            Console.WriteLine($"DisableRemoteAll: {await Device.DisableRemoteAll(devices)}");

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                // The invariant culture makes "1.5" parse the same under any locale. For example,
                // "250" prints "250, n95 >200, int 250, green".
                if (double.TryParse(line, NumberStyles.Float, CultureInfo.InvariantCulture, out var fitFactor))
                {
                    Console.WriteLine($"{line}: {Report.FitFactorToString(fitFactor, false)}, n95 {Report.FitFactorToString(fitFactor, true)}, "
                        + $"int {FitFactor.ToNormalizedInt(fitFactor, false)}, {Report.FitFactorToColor(fitFactor, 100)}");
                }
                else
                {
                    // FromString gives null for a wrong prefix or field count, but it throws on a
                    // malformed number or phase inside an AREPORT line.
                    var report = Report.FromString(line);
                    Console.WriteLine(report == null ? "not a report" : report.ToString());
                }
            }
        }

        private static void PrintInfo(DeviceInfo info)
        {
            Console.WriteLine($"  Name: {info.Name}, Model: {info.Model}, Serial: {info.SerialNumber}, "
                + $"Firmware: {info.FirmwareVersion}, Connection: {info.ConnectionType}, Status: {info.Status}");
        }
    }
}
