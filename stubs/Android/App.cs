// Stand-in for Android.App (Application, Activity with its lifecycle, the attributes the app
// declares, ProgressDialog), Android.Content.PM and Android.Resource: the phone creates and
// starts activities, keeps them on its back stack and reports dialogs.
using System;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android
{
    public partial class Resource
    {
        public partial class Id
        {
            // aapt resource value: 0x01020002
            public const int Content = 16908290;
        }
    }
}

namespace Android.Content.PM
{
    public enum LaunchMode { Multiple, SingleTop, SingleTask, SingleInstance }

    [Flags]
    public enum ConfigChanges { Orientation = 0x80, ScreenSize = 0x400 }

    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1 }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ApplicationAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public Android.Content.PM.LaunchMode LaunchMode { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public Type ParentActivity { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class MetaDataAttribute : Attribute
    {
        public MetaDataAttribute(string name) { Name = name; }

        public string Name { get; }
        public string Value { get; set; }
    }

    public partial class Application : Context
    {
        public static Context Context { get; set; }

        public Application() { }

        public Application(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual void OnCreate() { }
    }

    /// <summary>The framework's own fragment manager; the app only keeps a reference to it.</summary>
    public class FragmentManager : Java.Lang.Object { }

    public partial class Activity : Context
    {
        string title;

        public Intent Intent { get; internal set; }
        public FragmentManager FragmentManager { get; } = new FragmentManager();
        public MenuInflater MenuInflater => new MenuInflater();
        internal ViewGroup ContentView;
        internal bool Started, Finished;

        /// <summary>The title set by the app, else the activity's Label (resolved when it names a string resource).</summary>
        public string Title
        {
            get => title ?? Phone.Text(((ActivityAttribute)Attribute.GetCustomAttribute(GetType(), typeof(ActivityAttribute)))?.Label) ?? GetType().Name;
            set => title = value;
        }

        protected virtual void OnCreate(Bundle savedInstanceState) { }

        protected virtual void OnStart() { }

        protected virtual void OnStop() { }

        public virtual void OnBackPressed() => Finish();

        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        public void SetContentView(int layoutResID) => LayoutInflater.From(this).Inflate(layoutResID, ContentView, true);

        public T FindViewById<T>(int id) where T : View => ContentView.FindViewById<T>(id);

        public void Finish() => Phone.Finish(this);

        /// <summary>Finishes this activity and every one below it in the task.</summary>
        public void FinishAffinity()
        {
            while (Phone.Top != null)
                Phone.Finish(Phone.Top);
        }

        internal void Create() => OnCreate(null);

        internal virtual void Start() { Started = true; OnStart(); }

        internal virtual void Stop() { Started = false; OnStop(); }
    }

    public enum ProgressDialogStyle { Spinner, Horizontal }

    /// <summary>Reported by the phone when shown, when its title changes while shown, and when hidden.</summary>
    public class ProgressDialog : Java.Lang.Object
    {
        string title;
        bool showing;

        public ProgressDialog(Context context) { }

        public int Progress { get; set; }

        public void SetProgressStyle(ProgressDialogStyle style) { }

        public void SetCancelable(bool flag) { }

        public void SetCanceledOnTouchOutside(bool cancel) { }

        public void SetTitle(string title)
        {
            this.title = title;
            if (showing)
                Phone.Report($"dialog \"{title}\"");
        }

        public void Show()
        {
            showing = true;
            Phone.Report($"dialog \"{title}\" shown");
        }

        public void Hide()
        {
            showing = false;
            Phone.Report($"dialog \"{title}\" hidden");
        }
    }
}
