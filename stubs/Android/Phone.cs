// Stand-in for the phone itself: whether it is rooted, a record of what it showed and did
// (intents, toasts, dialogs, the clipboard, a reboot), each line also printed on standard output,
// and the app running on it: its Application, the activities on the back stack, its resources,
// and a main thread whose queue runs the app's callbacks until the app is idle.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android
{
    /// <summary>A command the phone cannot carry out on the current screen.</summary>
    public class PhoneException : Exception
    {
        public PhoneException(string message) : base(message) { }
    }

    public static class Phone
    {
        internal static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
        static readonly List<Activity> Stack = new List<Activity>();
        static Assembly app;
        static System.Type resource;
        static string resourceDir;

        public static bool Rooted { get; set; }

        public static List<string> Reports { get; } = new List<string>();

        public static void Report(string line)
        {
            lock (Reports)
                Reports.Add(line);
            Console.WriteLine(line);
        }

        public static Activity Top => Stack.LastOrDefault();

        /// <summary>Installs the app: creates its [Application] class and starts the activity marked MainLauncher.</summary>
        public static void Start(Assembly appAssembly) => Run(() =>
        {
            Stack.Clear();
            app = appAssembly;
            resource = app.GetTypes().Single(t => t.Name == "Resource" && t.DeclaringType == null);
            resourceDir = Path.Combine(Path.GetDirectoryName(app.Location), "Resources");
            Android.Content.Res.Resources.Values.Clear();
            // Resources come from the XML under Resources/values rather than from compiled tables:
            // a string-array element becomes a string[], and any other element becomes its inner
            // text.
            foreach (var element in Directory.GetFiles(Path.Combine(resourceDir, "values"), "*.xml").SelectMany(f => XElement.Load(f).Elements()))
                Android.Content.Res.Resources.Values[element.Name.LocalName.Replace("string-", "") + "/" + (string)element.Attribute("name")] =
                    element.Name == "string-array" ? element.Elements("item").Select(i => i.Value).ToArray() : element.Value;
            var application = (Application)Activator.CreateInstance(app.GetTypes().Single(t => t.IsDefined(typeof(ApplicationAttribute))),
                IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer);
            Application.Context = application;
            application.OnCreate();
            application.StartActivity(new Intent(application, app.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)));
        });

        /// <summary>Starts one of the app's activities by class name, with an optional "data" extra.</summary>
        public static void StartActivity(string className, string data) => Run(() =>
        {
            var type = app?.GetTypes().FirstOrDefault(t => t.Name == className && typeof(Activity).IsAssignableFrom(t))
                ?? throw new PhoneException("the app has no activity " + className);
            var intent = new Intent(Application.Context, type);
            if (data != null)
                intent.PutExtra("data", data);
            Application.Context.StartActivity(intent);
        });

        /// <summary>
        /// The activity is created and started inside the StartActivity call, while Android's
        /// startActivity returns first and creates the activity later on the main thread. So code
        /// after StartActivity, such as LoginActivity's Finish, runs after the new activity's
        /// OnCreate here.
        /// </summary>
        internal static void Launch(Intent intent)
        {
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            activity.ContentView = new ViewGroup(activity) { Id = Resource.Id.Content };
            var previous = Top;
            Stack.Add(activity);
            activity.Create();
            if (Top != activity)
                return;
            // Here the previous activity stops before the new one starts; on Android it is stopped
            // only after the new one is shown.
            if (previous?.Started == true)
                previous.Stop();
            activity.Start();
        }

        /// <summary>
        /// Finishing takes effect at once, and a finished top activity stops before the one below
        /// starts again; on Android finish is carried out later and the activity below comes back
        /// first.
        /// </summary>
        internal static void Finish(Activity activity)
        {
            if (activity.Finished)
                return;
            activity.Finished = true;
            bool wasTop = Top == activity;
            Stack.Remove(activity);
            if (activity.Started)
                activity.Stop();
            if (wasTop && Top?.Started == false)
                Top.Start();
            if (Top == null)
                Report("app closed");
        }

        internal static string ResourceName(string kind, int id) =>
            kind.ToLowerInvariant() + "/" + (resource.GetNestedType(kind).GetFields().FirstOrDefault(f => (int)f.GetValue(null) == id)?.Name
                ?? throw new InvalidOperationException($"Resource.{kind} has no id {id}"));

        static int? FindId(string name) => (int?)resource.GetNestedType("Id").GetField(name)?.GetValue(null);

        /// <summary>The id an element of a layout or menu file names ("@+id/name"), 0 when it names none.</summary>
        internal static int IdAttribute(XElement element, string usedIn)
        {
            var id = (string)element.Attribute(AndroidNs + "id");
            if (id == null)
                return 0;
            var name = id.Substring(id.IndexOf('/') + 1);
            return FindId(name) ?? throw new InvalidOperationException($"{usedIn} names {name}, which Resource.Id lacks");
        }

        internal static string ResourceFile(string name) => Path.Combine(resourceDir, name + ".xml");

        /// <summary>A text from a layout or attribute: "@string/name" is looked up, anything else is shown as written.</summary>
        internal static string Text(string text) =>
            text != null && text.StartsWith("@string/") ? (string)Android.Content.Res.Resources.Values["string/" + text.Substring(8)] : text;

        /// <summary>
        /// Runs an action on the main thread, then the callbacks that the app's async work posts
        /// back to it, until no async method or download of the app is still running.
        /// </summary>
        public static void Run(Action action)
        {
            var previous = SynchronizationContext.Current;
            var looper = new Looper();
            SynchronizationContext.SetSynchronizationContext(looper);
            try
            {
                action();
                // Unlike Android's main looper, which runs as long as the app lives, this loop
                // returns once every operation reported as started has completed and the queue is
                // empty, so each command ends when the app is idle.
                while (looper.Pending > 0 || looper.Queue.Count > 0)
                {
                    // A minute without any callback ends the command with TimeoutException, where
                    // a real main thread would keep waiting.
                    if (!looper.Queue.TryTake(out var callback, TimeSpan.FromSeconds(60)))
                        throw new TimeoutException("the app did not finish its work within a minute");
                    callback();
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        class Looper : SynchronizationContext
        {
            public readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();
            public int Pending;

            public override void Post(SendOrPostCallback d, object state) => Queue.Add(() => d(state));

            public override void Send(SendOrPostCallback d, object state) => d(state);

            public override void OperationStarted() => Interlocked.Increment(ref Pending);

            public override void OperationCompleted()
            {
                Interlocked.Decrement(ref Pending);
                Queue.Add(() => { });
            }

            public override SynchronizationContext CreateCopy() => this;
        }

        static Activity Screen() => Top ?? throw new PhoneException("the app is closed");

        /// <summary>The views now on screen: a pager shows its current page and a hidden view nothing below it.</summary>
        static IEnumerable<View> Visible(View view)
        {
            if (view.Visibility == ViewStates.Gone)
                yield break;
            yield return view;
            IEnumerable<View> children = view is Android.Support.V4.View.ViewPager pager ? new[] { pager.CurrentPage }
                : view is Android.Support.V7.Widget.RecyclerView ? new View[0]
                : (view as ViewGroup)?.Children ?? new List<View>();
            foreach (var child in children.Where(c => c != null))
                foreach (var shown in Visible(child))
                    yield return shown;
        }

        static T Find<T>(string what) where T : View =>
            Visible(Screen().ContentView).OfType<T>().FirstOrDefault(v => what == null || v.Id == CommandId(what))
                ?? throw new PhoneException($"no {what ?? typeof(T).Name} on this screen");

        static int CommandId(string name) => FindId(name) ?? throw new PhoneException("the app has no id " + name);

        static string IdName(int id) => id == 0 || id == Resource.Id.Content ? null : ResourceName("Id", id).Substring(3);

        /// <summary>What the top activity shows: its title, then each visible view with its id.</summary>
        public static string Describe()
        {
            var activity = Screen();
            var lines = new List<string> { $"== {(activity as Android.Support.V7.App.AppCompatActivity)?.SupportActionBar?.Title ?? activity.Title} ({activity.GetType().Name}) ==" };
            foreach (var view in Visible(activity.ContentView))
            {
                var id = IdName(view.Id);
                if (view is Android.Support.Design.Widget.TabLayout tabs)
                    lines.Add("tabs: " + string.Join(" | ", Enumerable.Range(0, tabs.Pager.Adapter.Count).Select(i =>
                        (i == tabs.Pager.CurrentItem ? "*" : "") + tabs.Pager.Adapter.GetPageTitleFormatted(i))));
                else if (view is Android.Support.V7.Widget.RecyclerView list)
                    lines.AddRange(list.Rows.Count == 0 ? new[] { "(no rows)" } : list.Rows.Select((row, i) =>
                        $"row {i}: " + string.Join(" | ", Visible(row.ItemView).OfType<TextView>().Select(t => t.Text))));
                else if (view is EditText edit)
                    lines.Add($"{id}: [{edit.Text}]" + (edit.Background == null ? "" : $" border {edit.Background}"));
                else if (view is Button || view is Android.Support.Design.Widget.FloatingActionButton)
                    lines.Add($"{id}: <{(view as TextView)?.Text}>");
                else if (view is TextView text && (id ?? text.Text) != null)
                    lines.Add(id == null ? text.Text : $"{id}: {text.Text}");
                else if (view is ProgressBar)
                    lines.Add($"{id}: (busy)");
            }
            return string.Join(Environment.NewLine, lines);
        }

        public static void Tap(string id) => Run(() => Find<View>(id).PerformClick());

        public static void Enter(string id, string text) => Run(() => Find<EditText>(id).Text = text);

        public static void Row(int position) => Run(() =>
        {
            var rows = Find<Android.Support.V7.Widget.RecyclerView>(null).Rows;
            if (position < 0 || position >= rows.Count)
                throw new PhoneException($"no row {position} in this list");
            rows[position].ItemView.PerformClick();
        });

        public static void Tab(int position) => Run(() =>
        {
            var pager = Find<Android.Support.Design.Widget.TabLayout>(null).Pager;
            if (position < 0 || position >= pager.Adapter.Count)
                throw new PhoneException($"no tab {position}");
            pager.CurrentItem = position;
        });

        public static void Refresh() => Run(() => Find<Android.Support.V4.Widget.SwipeRefreshLayout>(null).PerformRefresh());

        public static void Back() => Run(() => Screen().OnBackPressed());

        /// <summary>The options menu of the top activity, one "id: title" per item.</summary>
        public static string Menu()
        {
            var menu = new Android.Views.Menu();
            Run(() => Screen().OnCreateOptionsMenu(menu));
            return menu.Items.Count == 0 ? "(no menu)" : string.Join(Environment.NewLine, menu.Items.Select(i => $"{IdName(i.ItemId)}: {i.Title}"));
        }

        public static void Menu(string id) => Run(() =>
        {
            var menu = new Android.Views.Menu();
            Screen().OnCreateOptionsMenu(menu);
            Screen().OnOptionsItemSelected(menu.Items.FirstOrDefault(i => i.ItemId == CommandId(id))
                ?? throw new PhoneException("no menu item " + id));
        });
    }
}
