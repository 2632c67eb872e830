// Stand-in for the Android support libraries (v4, v7 AppCompat, RecyclerView, Design): fragments
// and their transactions, AppCompatActivity with its action bar, ViewPager with a
// FragmentStatePagerAdapter, TabLayout, RecyclerView, SwipeRefreshLayout, Toolbar and
// FloatingActionButton, only the members the app calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.Support.V4.App
{
    public class Fragment : Java.Lang.Object
    {
        public Bundle Arguments { get; set; }
        public FragmentActivity Activity { get; internal set; }
        public Context Context => Activity;
        public Android.Views.View View { get; internal set; }
        internal ViewGroup Container;
        internal bool Started;

        public string GetString(int resId) => Activity.Resources.GetString(resId);

        public virtual void OnCreate(Bundle savedInstanceState) { }

        public virtual Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnStart() { }

        public virtual void OnStop() { }
    }

    public class FragmentActivity : Android.App.Activity
    {
        public FragmentManager SupportFragmentManager { get; }

        public FragmentActivity() { SupportFragmentManager = new FragmentManager(this); }

        internal override void Start()
        {
            base.Start();
            foreach (var fragment in SupportFragmentManager.Fragments.ToList())
                SupportFragmentManager.SetStarted(fragment, true);
        }

        internal override void Stop()
        {
            foreach (var fragment in SupportFragmentManager.Fragments)
                SupportFragmentManager.SetStarted(fragment, false);
            base.Stop();
        }
    }

    /// <summary>Adds a fragment into a container view: OnCreate, OnCreateView, and OnStart while its activity is started.</summary>
    public class FragmentManager : Java.Lang.Object
    {
        readonly FragmentActivity host;
        internal readonly List<Fragment> Fragments = new List<Fragment>();

        internal FragmentManager(FragmentActivity host) { this.host = host; }

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        internal void Add(Fragment fragment, ViewGroup container)
        {
            fragment.Activity = host;
            fragment.Container = container;
            Fragments.Add(fragment);
            fragment.OnCreate(null);
            fragment.View = fragment.OnCreateView(LayoutInflater.From(host), container, null);
            container.AddView(fragment.View);
            SetStarted(fragment, host.Started);
        }

        internal void Replace(int containerViewId, Fragment fragment)
        {
            var container = host.FindViewById<ViewGroup>(containerViewId);
            foreach (var old in Fragments.Where(f => f.Container == container).ToList())
            {
                SetStarted(old, false);
                container.RemoveView(old.View);
                Fragments.Remove(old);
            }
            Add(fragment, container);
        }

        internal void SetStarted(Fragment fragment, bool started)
        {
            if (fragment.Started == started)
                return;
            fragment.Started = started;
            if (started)
                fragment.OnStart();
            else
                fragment.OnStop();
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        readonly List<Action> operations = new List<Action>();

        internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment)
        {
            operations.Add(() => manager.Replace(containerViewId, fragment));
            return this;
        }

        public int Commit()
        {
            operations.ForEach(operation => operation());
            // The operations run at once and 0 is returned, while the support library schedules a
            // commit on the main thread and returns a negative number unless the transaction was
            // added to the back stack.
            return 0;
        }
    }

    /// <summary>Keeps the fragment made for each position and hands it back on later calls.</summary>
    public abstract class FragmentStatePagerAdapter : Android.Support.V4.View.PagerAdapter
    {
        readonly FragmentManager fm;
        readonly Dictionary<int, Fragment> fragments = new Dictionary<int, Fragment>();

        public FragmentStatePagerAdapter(FragmentManager fm) { this.fm = fm; }

        public abstract Fragment GetItem(int position);

        /// <summary>
        /// Fragments are kept for good, whereas the support library's adapter destroys pages beyond
        /// the offscreen limit and saves their state.
        /// </summary>
        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            if (!fragments.TryGetValue(position, out var fragment))
            {
                fragments[position] = fragment = GetItem(position);
                fm.Add(fragment, container);
            }
            return fragment;
        }
    }
}

namespace Android.Support.V4.View
{
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public const int PositionNone = -2;

        public abstract int Count { get; }

        public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position) => null;

        public virtual int GetItemPosition(Java.Lang.Object @object) => -1;

        public abstract Java.Lang.Object InstantiateItem(ViewGroup container, int position);
    }

    /// <summary>Shows the page at CurrentItem; pages within OffscreenPageLimit of it are made too.</summary>
    public class ViewPager : ViewGroup
    {
        PagerAdapter adapter;
        int currentItem, offscreenPageLimit = 1;

        public ViewPager(Context context) : base(context) { }

        public event EventHandler<PageSelectedEventArgs> PageSelected;

        public PagerAdapter Adapter
        {
            get => adapter;
            set { adapter = value; Populate(); }
        }

        public int OffscreenPageLimit
        {
            get => offscreenPageLimit;
            // No lower bound is applied here, while ViewPager raises values below 1 to 1.
            set { offscreenPageLimit = value; Populate(); }
        }

        public int CurrentItem
        {
            get => currentItem;
            // The value is not clamped to the adapter's range as ViewPager does, so Populate can
            // ask for positions past the last page.
            set
            {
                if (value == currentItem)
                    return;
                currentItem = value;
                Populate();
                PageSelected?.Invoke(this, new PageSelectedEventArgs(value));
            }
        }

        internal Android.Views.View CurrentPage => (adapter?.InstantiateItem(this, currentItem) as Android.Support.V4.App.Fragment)?.View;

        void Populate()
        {
            for (int i = Math.Max(0, currentItem - offscreenPageLimit); adapter != null && i <= Math.Min(adapter.Count - 1, currentItem + offscreenPageLimit); i++)
                adapter.InstantiateItem(this, i);
        }

        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position) { Position = position; }

            public int Position { get; }
        }
    }
}

namespace Android.Support.V4.Widget
{
    public class SwipeRefreshLayout : ViewGroup
    {
        public SwipeRefreshLayout(Context context) : base(context) { }

        public event EventHandler Refresh;

        public bool Refreshing { get; set; }

        /// <summary>
        /// The colors are ignored in this stub.
        /// </summary>
        public void SetColorSchemeResources(params int[] colorResIds) { }

        internal void PerformRefresh()
        {
            Refreshing = true;
            Refresh?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace Android.Support.V7.App
{
    public class ActionBar : Java.Lang.Object
    {
        readonly Android.App.Activity activity;
        string title;

        internal ActionBar(Android.App.Activity activity) { this.activity = activity; }

        /// <summary>The activity's title until one is set here.</summary>
        public string Title
        {
            get => title ?? activity.Title;
            set => title = value;
        }

        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) { }

        public void SetHomeButtonEnabled(bool enabled) { }
    }

    public class AppCompatActivity : Android.Support.V4.App.FragmentActivity
    {
        public ActionBar SupportActionBar { get; private set; }

        /// <summary>
        /// The toolbar is ignored and a bare ActionBar is made, whose title falls back to the
        /// activity's; AppCompat makes the toolbar itself act as the action bar.
        /// </summary>
        public void SetSupportActionBar(Android.Support.V7.Widget.Toolbar toolbar) => SupportActionBar = new ActionBar(this);
    }
}

namespace Android.Support.V7.Widget
{
    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context) { }

        public void SetNavigationIcon(int resId) { }
    }

    /// <summary>Binds a row for every item; holders are kept and bound again when the data set changes.</summary>
    public class RecyclerView : ViewGroup
    {
        Adapter adapter;
        internal readonly List<ViewHolder> Rows = new List<ViewHolder>();

        public RecyclerView(Context context) : base(context) { }

        public bool HasFixedSize { get; set; }

        public Adapter GetAdapter() => adapter;

        public void SetAdapter(Adapter adapter)
        {
            this.adapter = adapter;
            adapter.Recycler = this;
            Bind();
        }

        /// <summary>
        /// Every item gets a holder and a bind at once, always with view type 0, where RecyclerView
        /// asks GetItemViewType and binds only the rows it lays out.
        /// </summary>
        void Bind()
        {
            for (int position = 0; position < adapter.ItemCount; position++)
            {
                if (position == Rows.Count)
                    Rows.Add(adapter.OnCreateViewHolder(this, 0));
                Rows[position].AdapterPosition = position;
                adapter.OnBindViewHolder(Rows[position], position);
            }
            Rows.RemoveRange(adapter.ItemCount, Rows.Count - adapter.ItemCount);
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal RecyclerView Recycler;

            public abstract int ItemCount { get; }

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public void NotifyDataSetChanged() => Recycler?.Bind();
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            public ViewHolder(View itemView) { ItemView = itemView; }

            public View ItemView { get; }
            public int AdapterPosition { get; internal set; }
        }
    }
}

namespace Android.Support.Design.Widget
{
    public class TabLayout : ViewGroup
    {
        internal Android.Support.V4.View.ViewPager Pager;

        public TabLayout(Context context) : base(context) { }

        /// <summary>
        /// Only the pager is kept, while the design library builds a tab for each page title and
        /// keeps the selection in step with the pager.
        /// </summary>
        public void SetupWithViewPager(Android.Support.V4.View.ViewPager viewPager) => Pager = viewPager;
    }

    public class FloatingActionButton : View
    {
        public FloatingActionButton(Context context) : base(context) { }
    }
}
