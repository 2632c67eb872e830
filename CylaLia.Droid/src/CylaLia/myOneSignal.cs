/*
 * Starts OneSignal with verbose logging and warning-level visual alerts, iOS settings that turn
 * off the automatic prompt, notifications shown even while the app is in focus, and empty open and
 * receive handlers. When OneSignal reports its ids, the player id is stored in
 * CurrentUser.PlayerId. RegisterIOS asks for push permission separately.
 */
using System.Collections.Generic;
using Com.OneSignal;
using Com.OneSignal.Abstractions;
using Android.Content;
using Android.App;
using Android;
using CylaLia.Services;
using CylaLia.Database;
namespace CylaLia
{
    public static class myOneSignal
    {

        public static void Initialize()
        {

            OneSignal.Current.SetLogLevel(LOG_LEVEL.VERBOSE, LOG_LEVEL.WARN);

            OneSignal.Current.StartInit("YOUR_ONESIGNAL_APP_ID")
                .Settings(new Dictionary<string, bool>() {
                    { IOSSettings.kOSSettingsKeyAutoPrompt, false },
                    { IOSSettings.kOSSettingsKeyInAppLaunchURL, true }
                })
                .InFocusDisplaying(OSInFocusDisplayOption.Notification)
                .HandleNotificationOpened((result) =>
                {
                })
                .HandleNotificationReceived((n) =>
                {
                })
                .EndInit();

            OneSignal.Current.IdsAvailable(IdsAvailable);
            // A local function that runs whenever OneSignal supplies the ids, which can be after
            // Initialize has returned.
            void IdsAvailable(string playerID, string pushToken)
            {
                CurrentUser.PlayerId = playerID;
            }
        }
        public static void RegisterIOS()
        {
            OneSignal.Current.RegisterForPushNotifications();
        }
    }
}
