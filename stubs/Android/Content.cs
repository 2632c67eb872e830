// Stand-in for Android.Content, Android.Content.Res.Resources, Android.Net.Uri and Android.OS.Bundle:
// an intent for one of the app's activities is started by the phone; one that names no activity
// is reported with its action, data, type, package and extras, and for a file its path, whether
// it exists and its size; from a context that is no activity it needs the NewTask flag, as on a
// phone. Resources are read from the app's Resources/values files.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags { NewTask = 0x10000000, ClearTask = 0x8000, ClearTop = 0x4000000, SingleTop = 0x20000000 }

    public partial class Context : Java.Lang.Object
    {
        public const string ClipboardService = "clipboard";

        public Context() { }

        protected Context(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual Context ApplicationContext => Android.App.Application.Context ?? this;

        public virtual Android.Content.Res.Resources Resources => Android.Content.Res.Resources.App;

        /// <summary>
        /// Only "clipboard" gives a service here; any other name gives null, unlike Android, which
        /// returns its other system services by name.
        /// </summary>
        public object GetSystemService(string name) => name == ClipboardService ? ClipboardManager.Current : null;

        public string GetString(int resId) => Resources.GetString(resId);

        public virtual void StartActivity(Intent intent)
        {
            // An explicit intent is launched without the NewTask check that Android applies to
            // starts from a non-activity context. An implicit one is only reported and never
            // matched, so nothing like Android's ActivityNotFoundException arises when no app
            // handles it.
            if (intent.Component != null)
                Phone.Launch(intent);
            else if (!(this is Android.App.Activity) && !intent.Flags.HasFlag(ActivityFlags.NewTask))
                throw new Android.Util.AndroidRuntimeException("Calling startActivity() from outside of an Activity context requires the FLAG_ACTIVITY_NEW_TASK flag.");
            else
                Phone.Report(intent.Describe());
        }
    }

    public partial class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionSendto = "android.intent.action.SENDTO";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        public string Action { get; private set; }
        public Android.Net.Uri Data { get; private set; }
        public string Type { get; private set; }
        public string Package { get; private set; }
        public ActivityFlags Flags { get; private set; }
        public Android.OS.Bundle Extras { get; } = new Android.OS.Bundle();
        internal Type Component { get; }

        public Intent() { }

        public Intent(Context packageContext, Type type) { Component = type; }

        public Intent(string action) { Action = action; }

        public void SetAction(string action) => Action = action;
        public void SetData(Android.Net.Uri data) => Data = data;
        public void SetType(string type) => Type = type;
        public void SetDataAndType(Android.Net.Uri data, string type) { Data = data; Type = type; }
        public void SetPackage(string package) => Package = package;
        public void SetFlags(ActivityFlags flags) => Flags = flags;
        public void AddFlags(ActivityFlags flags) => Flags |= flags;
        public void PutExtra(string name, string value) => Extras.Values[name] = value;
        public void PutExtra(string name, string[] value) => Extras.Values[name] = value;
        public string GetStringExtra(string name) => Extras.GetString(name);

        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent(ActionChooser);
            chooser.Extras.Values[ExtraIntent] = target;
            chooser.PutExtra(ExtraTitle, title);
            return chooser;
        }

        internal string Describe()
        {
            if (Action == ActionChooser)
                return $"chooser \"{GetStringExtra(ExtraTitle)}\": " + ((Intent)Extras.Values[ExtraIntent]).Describe();
            var text = "intent " + Action?.Substring(Action.LastIndexOf('.') + 1);
            if (Data != null)
                text += " data=" + Data;
            if (Type != null)
                text += " type=" + Type;
            if (Package != null)
                text += " package=" + Package;
            foreach (var extra in Extras.Values)
                text += $" {extra.Key.Substring(extra.Key.LastIndexOf('.') + 1)}={(extra.Value is string[] list ? string.Join(",", list) : extra.Value)}";
            var path = Data?.ToString().StartsWith("file://") == true ? Data.ToString().Substring(7) : null;
            if (path != null)
                text += System.IO.File.Exists(path) ? $" file={path} ({new System.IO.FileInfo(path).Length} bytes)" : $" file={path} (missing)";
            return text;
        }
    }

    public class ClipData : Java.Lang.Object
    {
        internal string Label, Text;

        public static ClipData NewPlainText(string label, string text) => new ClipData { Label = label, Text = text };
    }

    public class ClipboardManager : Java.Lang.Object
    {
        internal static readonly ClipboardManager Current = new ClipboardManager();
        ClipData primaryClip;

        public ClipData PrimaryClip
        {
            get => primaryClip;
            set { primaryClip = value; Phone.Report($"clipboard \"{value.Label}\": {value.Text}"); }
        }
    }
}

namespace Android.Content.Res
{
    public partial class Resources : Java.Lang.Object
    {
        internal static readonly Resources App = new Resources();

        /// <summary>Values by kind and name ("string/app_name", "array/tabs"), read from the app's values files.</summary>
        internal static readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        /// <summary>
        /// An id that Resource.String lacks throws InvalidOperationException, and a name missing
        /// from the values files throws KeyNotFoundException, where Android throws
        /// Resources.NotFoundException.
        /// </summary>
        public string GetString(int id) => (string)Values[Phone.ResourceName("String", id)];

        public string[] GetTextArray(int id) => (string[])Values[Phone.ResourceName("Array", id)];
    }
}

namespace Android.Util
{
    public class AndroidRuntimeException : Exception
    {
        public AndroidRuntimeException(string message) : base(message) { }
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string text;

        Uri(string text) { this.text = text; }

        public static Uri Parse(string text) => new Uri(text);

        public override string ToString() => text;
    }
}

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public void PutString(string key, string value) => Values[key] = value;

        /// <summary>
        /// A stored value that is not a string gives null here, not the default; Android's
        /// getString falls back to defaultValue whenever the string it finds is null.
        /// </summary>
        public string GetString(string key, string defaultValue = null) => Values.TryGetValue(key, out var value) ? value as string : defaultValue;
    }
}
