// Stand-in for Android.OS.Build and Environment, Java.Lang.Runtime and Process, and Java.IO.File.
// The phone's external storage is its home folder. Runtime.Exec never runs a program of this
// machine: only a rooted phone has su, and it answers "su -c reboot" alone.
using System;
using System.Linq;

namespace Android.OS
{
    public enum BuildVersionCodes { Lollipop = 21, M = 23, N = 24, O = 26, P = 28 }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// Always reports Pie (API 28), where a device reports its own API level.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.P;
        }

        public static string Device => "standin";
        public static string Brand => "StandIn";
        public static string Manufacturer => "StandIn Devices";
        public static string Product => "standin_phone";
        public static string Model => "StandIn Phone";
        public static string CpuAbi => "x86_64";
        public static string CpuAbi2 => "";
    }

    public static class Environment
    {
        public static string DirectoryDownloads => "Download";

        public static Java.IO.File GetExternalStoragePublicDirectory(string type)
        {
            var path = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), type);
            // The folder is created here, while Android returns the path and leaves creating it to
            // the caller.
            System.IO.Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }
    }
}

namespace Java.IO
{
    public class IOException : Exception
    {
        public IOException(string message) : base(message) { }
    }

    public class File : Java.Lang.Object
    {
        public File(string path) { Path = path; }

        public File(File parent, string child) { Path = System.IO.Path.Combine(parent.Path, child); }

        public string Path { get; }
    }
}

namespace Java.Lang
{
    public interface ICharSequence { }

    public class String : Object, ICharSequence
    {
        readonly string value;

        public String(string value) { this.value = value; }

        public override string ToString() => value;
    }

    public class Process : Object
    {
        readonly int exitValue;

        internal Process(int exitValue) { this.exitValue = exitValue; }

        public int WaitFor() => exitValue;
    }

    public class Runtime : Object
    {
        static readonly Runtime runtime = new Runtime();

        public static Runtime GetRuntime() => runtime;

        public Process Exec(string[] command)
        {
            if (command[0] != "su" || !Android.Phone.Rooted)
                throw new Java.IO.IOException($"Cannot run program \"{command[0]}\": error=2, No such file or directory");
            if (!command.SequenceEqual(new[] { "su", "-c", "reboot" }))
                return new Process(1);
            Android.Phone.Report("reboot");
            return new Process(0);
        }
    }
}
