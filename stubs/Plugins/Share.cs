// Stand-in for Plugin.Share: OpenBrowser reports the URL it was asked to open.
using System;
using System.Threading.Tasks;

namespace Plugin.Share
{
    public class CrossShare
    {
        public static CrossShare Current { get; } = new CrossShare();

        public Task<bool> OpenBrowser(string url)
        {
            Console.WriteLine("browser: " + url);
            return Task.FromResult(true);
        }
    }
}
