// The start program: a stand-in for Android's part in starting the app. It starts the app's
// Application class and its MainLauncher activity on the Android stand-in, with the simulated
// PriralinPBC pump in range, prints the screen, then reads the user's actions from standard input
// and prints the screen after each (a blank line ends each print).
//   Start [data-folder] [--refuse-location] [--bluetooth-off] [--no-fault-notify]
// The data folder (default ./data) holds the app's settings and log, and the pump's state.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using AndroidStandIn;
using BleStandIn;

namespace Start
{
    public static class Program
    {
        const string Help = "commands: tap <text|number>, hold <text|number>, item <position>, slide <text|number> <lower|upper> <value>, "
            + "back, wait <seconds>, screen, pictures, bluetooth <on|off>, pump <in|out|disconnects>, pairing <open|closed>, fault <code>, clock <offset>, pump, quit";

        static void Main(string[] args)
        {
            var options = args.Where(a => a.StartsWith("--")).ToList();
            Device.DataFolder = Path.GetFullPath(args.Except(options).FirstOrDefault() ?? "data");
            Directory.CreateDirectory(Device.DataFolder);
            // Location is granted only once the user grants it when the app asks, and the device keeps
            // the answer in the data folder; the user grants it unless told to refuse.
            Device.DeniedPermissions.Add(Android.Manifest.Permission.AccessFineLocation);
            Device.UserGrantsPermissions = !options.Contains("--refuse-location");

            // The phone's Bluetooth may be off before the app starts.
            Radio.BluetoothOn = !options.Contains("--bluetooth-off");
            // The pump keeps its state between runs (pump.json in the data folder).
            var pumpFile = Path.Combine(Device.DataFolder, "pump.json");
            var pump = PriralinPBC.Load(pumpFile, !options.Contains("--no-fault-notify"));
            pump.InRange = true;
            // Android reads the application and the launcher activity from the app's manifest.
            var types = Assembly.Load("PriralinPumpController").GetTypes();
            Device.Launch(types.Single(t => t.GetCustomAttribute<ApplicationAttribute>() != null),
                types.Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true));
            Print(null);

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0)
                    continue;
                if (Console.IsInputRedirected)
                    Console.WriteLine("> " + line);
                if (line == "quit")
                    break;
                Exception error = null;
                try
                {
                    Run(line, pump);
                }
                catch (Exception e)
                {
                    error = e is TargetInvocationException t ? t.InnerException : e;
                }
                Print(error);
            }
            pump.Save(pumpFile);
            Console.Out.Flush();
            // The app's timers and the pump live until the process ends.
            Environment.Exit(0);
        }

        static void Run(string line, PriralinPBC pump)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var rest = line.Substring(words[0].Length).Trim();
            switch (words[0])
            {
                case "tap": Device.Tap(rest); break;
                case "hold": Device.Hold(rest); break;
                case "item": Device.TapItem(int.Parse(rest)); break;
                case "slide":
                    Device.Slide(string.Join(" ", words.Skip(1).Take(words.Length - 3)), words[^2], float.Parse(words[^1], CultureInfo.InvariantCulture));
                    break;
                case "back": Device.Back(); break;
                case "wait":
                    Thread.Sleep(TimeSpan.FromSeconds(double.Parse(rest, CultureInfo.InvariantCulture)));
                    Device.WaitIdle();
                    break;
                case "screen": Device.WaitIdle(); break;
                case "pictures": Device.WaitIdle(); Console.WriteLine(Device.PrintPictures()); break;
                // The adapter's state changes arrive on the main thread (a broadcast), the pump's
                // own events on a Bluetooth thread.
                case "bluetooth": Device.RunOnMain(() => Radio.BluetoothOn = Switch(rest, "on", "off")); Device.WaitIdle(); break;
                case "pump" when rest.Length == 0: Console.WriteLine(pump.Dump()); break;
                case "pump" when rest == "disconnects": Task.Run(pump.Disconnect).Wait(); Device.WaitIdle(); break;
                case "pump": Task.Run(() => pump.InRange = Switch(rest, "in", "out")).Wait(); Device.WaitIdle(); break;
                case "pairing": pump.PairingWindowOpen = Switch(rest, "open", "closed"); break;
                case "fault": Task.Run(() => pump.InjectFault(int.Parse(rest))).Wait(); Device.WaitIdle(); break;
                case "clock": pump.SetClock(TimeSpan.Parse(rest, CultureInfo.InvariantCulture)); break;
                default: throw new ArgumentException(Help);
            }
        }

        static bool Switch(string word, string yes, string no) =>
            word == yes ? true : word == no ? false : throw new ArgumentException($"say {yes} or {no}");

        static int intentsShown;

        static void Print(Exception error)
        {
            if (error != null)
                Console.WriteLine("error: " + error.Message);
            // What the app started on the phone (e.g. the browser), once each.
            var intents = Device.Intents;
            foreach (var intent in intents.Skip(intentsShown))
                Console.WriteLine("started: " + intent);
            intentsShown = intents.Count;
            Console.WriteLine(Device.CurrentActivity == null ? "(the app is closed)" : Device.PrintScreen());
            Console.WriteLine();
        }
    }
}
