// Stand-in for the phone that runs the app: keeps its storage (home folder, so the SQLite file,
// secure storage and the Download folder) in the folder given by --data, starts the app and
// reads commands from standard input, printing the screen after each one.
using System;
using System.IO;
using System.Reflection;
using Android;
using Plugin.Connectivity;

namespace Device
{
    static class Program
    {
        const string Help = "commands: screen, tap ID, type ID TEXT, row N, tab N, menu, menu ID, refresh, back, offline, online, start CLASS [JSON], quit";

        static int Main(string[] args)
        {
            int data = Array.IndexOf(args, "--data");
            var home = Path.GetFullPath(data >= 0 ? args[data + 1] : "device-data");
            Directory.CreateDirectory(Path.Combine(home, "Documents"));
            Environment.SetEnvironmentVariable("HOME", home);
            Phone.Rooted = Array.IndexOf(args, "--rooted") >= 0;
            Console.WriteLine($"phone ({(Phone.Rooted ? "rooted" : "not rooted")}), storage in {home}");
            Console.WriteLine(Help);
            try
            {
                Phone.Start(Assembly.Load("CylaLia.Droid"));
                Show();
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                    if (words.Length == 0)
                        continue;
                    Console.WriteLine("> " + line.Trim());
                    try
                    {
                        if (!Run(words))
                            return 0;
                    }
                    catch (PhoneException e)
                    {
                        Console.WriteLine("error: " + e.Message);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("app crashed: " + e);
                return 1;
            }
            return 0;
        }

        static bool Run(string[] words)
        {
            string Arg(int i) => words.Length > i ? words[i] : throw new PhoneException("missing argument; " + Help);
            int Number(int i) => int.TryParse(Arg(i), out var n) ? n : throw new PhoneException(words[i] + " is not a number");
            switch (words[0])
            {
                case "quit": return false;
                case "screen": break;
                case "tap": Phone.Tap(Arg(1)); break;
                case "type": Phone.Enter(Arg(1), words.Length > 2 ? words[2] : ""); break;
                case "row": Phone.Row(Number(1)); break;
                case "tab": Phone.Tab(Number(1)); break;
                case "menu" when words.Length == 1: Console.WriteLine(Phone.Menu()); return true;
                case "menu": Phone.Menu(Arg(1)); break;
                case "refresh": Phone.Refresh(); break;
                case "back": Phone.Back(); break;
                // The real plugin's IsConnected can only be read; setting it here is how the app
                // is taken off the network.
                case "offline": CrossConnectivity.Current.IsConnected = false; Console.WriteLine("phone is offline"); return true;
                case "online": CrossConnectivity.Current.IsConnected = true; Console.WriteLine("phone is online"); return true;
                case "start": Phone.StartActivity(Arg(1), words.Length > 2 ? words[2] : null); break;
                default: throw new PhoneException("unknown command; " + Help);
            }
            Show();
            return true;
        }

        static void Show()
        {
            if (Phone.Top != null)
                Console.WriteLine(Phone.Describe());
        }
    }
}
