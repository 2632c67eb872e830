// Stand-in for the OneSignal push SDK: the builder that myOneSignal calls, a generated player id
// handed to IdsAvailable, and the player's tags kept in memory. Each call is printed.
using System;
using System.Collections.Generic;
using Com.OneSignal.Abstractions;

namespace Com.OneSignal.Abstractions
{
    public enum LOG_LEVEL { NONE, FATAL, ERROR, WARN, INFO, DEBUG, VERBOSE }

    public enum OSInFocusDisplayOption { None, InAppAlert, Notification }

    public static class IOSSettings
    {
        public const string kOSSettingsKeyAutoPrompt = "kOSSettingsKeyAutoPrompt";
        public const string kOSSettingsKeyInAppLaunchURL = "kOSSettingsKeyInAppLaunchURL";
    }

    public class OSNotification { }

    public class OSNotificationOpenedResult { }
}

namespace Com.OneSignal
{
    public class OneSignal
    {
        public static OneSignal Current { get; } = new OneSignal();

        /// <summary>The tags on this device's player.</summary>
        public static SortedDictionary<string, string> Tags { get; } = new SortedDictionary<string, string>();

        string playerId;

        public void SetLogLevel(LOG_LEVEL logLevel, LOG_LEVEL visualLevel) { }

        public Builder StartInit(string appId) => new Builder(appId);

        public void IdsAvailable(Action<string, string> idsAvailable)
        {
            playerId ??= Guid.NewGuid().ToString();
            Console.WriteLine("push: player id " + playerId);
            idsAvailable(playerId, null);
        }

        public void RegisterForPushNotifications() => Console.WriteLine("push: asked for permission");

        /// <summary>
        /// Tags are only kept in memory here, where the SDK sends them to the OneSignal server.
        /// </summary>
        public void SendTags(IDictionary<string, string> tags)
        {
            foreach (var tag in tags)
                Tags[tag.Key] = tag.Value;
            Console.WriteLine("push: tags sent " + string.Join(", ", tags));
        }

        public class Builder
        {
            readonly string appId;

            internal Builder(string appId) { this.appId = appId; }

            public Builder Settings(Dictionary<string, bool> settings) => this;

            public Builder InFocusDisplaying(OSInFocusDisplayOption display) => this;

            /// <summary>
            /// The handlers are dropped, so no notification ever reaches the app, unlike the SDK,
            /// which calls them when one arrives or is opened.
            /// </summary>
            public Builder HandleNotificationOpened(Action<OSNotificationOpenedResult> handler) => this;

            public Builder HandleNotificationReceived(Action<OSNotification> handler) => this;

            public void EndInit() => Console.WriteLine("push: started for app " + appId);
        }
    }
}

namespace Com.OneSignal.Android
{
    public static class OneSignal
    {
        public static void DeleteTags(ICollection<string> keys)
        {
            foreach (var key in keys)
                Com.OneSignal.OneSignal.Tags.Remove(key);
            Console.WriteLine("push: tags deleted " + string.Join(", ", keys));
        }
    }
}
