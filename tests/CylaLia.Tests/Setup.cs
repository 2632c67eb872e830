using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CylaLia.Tests
{
    /// <summary>
    /// Before any test: a temporary home folder (SQLite file, secure storage, downloads) and the
    /// ResultsApi stand-in on a free port, with the app pointed at it.
    /// </summary>
    static class Setup
    {
        public static string Home;
        public static string Api;

        [ModuleInitializer]
        internal static void Init()
        {
            Home = Path.Combine(Path.GetTempPath(), "cylalia-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Home, "Documents"));
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => Directory.Delete(Home, true);
            Environment.SetEnvironmentVariable("HOME", Home);
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            ResultsApi.Server.Start(port, Path.Combine(AppContext.BaseDirectory, "data"));
            Api = $"http://127.0.0.1:{port}/";
            Environment.SetEnvironmentVariable("RESULTS_API_URL", Api + "api/");
        }
    }
}
