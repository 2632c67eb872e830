/*
 * View model for the About page. It sets the title and exposes a command that opens a fixed web
 * page in the browser through CrossShare.
 */
using System.Windows.Input;
using CylaLia.Helpers;
using Plugin.Share;

namespace CylaLia.ViewModels
{
    public class AboutViewModel : BaseViewModel
    {
        public AboutViewModel()
        {
            Title = "About";

            OpenWebCommand = new Command(() => CrossShare.Current.OpenBrowser("https://xamarin.com/platform"));
        }

        public ICommand OpenWebCommand { get; }
    }
}
