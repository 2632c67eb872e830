// Stand-in for Plugin.Share: OpenBrowser starts a VIEW intent for the URL, which the phone reports.
using System.Threading.Tasks;
using Android.Content;

namespace Plugin.Share
{
    public class CrossShare
    {
        public static CrossShare Current { get; } = new CrossShare();

        public Task<bool> OpenBrowser(string url)
        {
            var intent = new Intent(Intent.ActionView);
            intent.SetData(Android.Net.Uri.Parse(url));
            intent.SetFlags(ActivityFlags.NewTask);
            Android.App.Application.Context.StartActivity(intent);
            return Task.FromResult(true);
        }
    }
}
