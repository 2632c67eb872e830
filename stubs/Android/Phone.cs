// Stand-in for the phone itself: whether it is rooted, and a record of what it showed and did
// (intents, toasts, the clipboard, a reboot), each line also printed on standard output.
using System;
using System.Collections.Generic;

namespace Android
{
    public static class Phone
    {
        public static bool Rooted { get; set; }

        public static List<string> Reports { get; } = new List<string>();

        public static void Report(string line)
        {
            lock (Reports)
                Reports.Add(line);
            Console.WriteLine(line);
        }
    }
}
