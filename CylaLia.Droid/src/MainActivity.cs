/*
 * Hosts the main tabbed screen: a ViewPager backed by TabsAdapter with a TabLayout bound to it,
 * and a menu that opens document lists or signs out. Selecting a page fetches its fragment through
 * the adapter and calls BecameVisible when the fragment implements IFragmentVisible. Each document
 * menu item starts PrefsActivity with FragName "Tabulation" and a DocType code. Sign-out clears
 * the local data, deletes OneSignal tags and closes every activity in the task.
 */
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Views;
using Com.OneSignal;
using Newtonsoft.Json;
using CylaLia.Database;

namespace CylaLia.Droid
{
    /// <summary>
    /// SingleInstance keeps one instance in its own task. The listed configuration changes are
    /// handled without recreating the activity, and the screen is locked to portrait.
    /// </summary>
    [Activity(Label = "@string/app_name",
        Icon = "@drawable/icon",
        LaunchMode = LaunchMode.SingleInstance,
        ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation,
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : BaseActivity
    {
        private ViewPager pager;
        private TabsAdapter adapter;
        public static FragmentManager fm;

        protected override int LayoutResource => Resource.Layout.activity_main;

        /// <summary>
        /// Deletes these five OneSignal tags; this is called on sign-out.
        /// </summary>
        void RemoveMyTags()
        {
            var tags = new List<string>();
            tags.Add("RollNo");
            tags.Add("CorId");
            tags.Add("BrId");
            tags.Add("InstId");
            tags.Add("Batch");
            Com.OneSignal.Android.OneSignal.DeleteTags(tags);


        }
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // SupportFragmentManager is used because the tab fragments derive from the support
            // Fragment class.
            adapter = new TabsAdapter(this, SupportFragmentManager);

            pager = FindViewById<ViewPager>(Resource.Id.pager);
            var tabLayout = FindViewById<TabLayout>(Resource.Id.tabLayout);

            pager.Adapter = adapter;
            tabLayout.SetupWithViewPager(pager);
            // Keeps up to three pages on each side of the current one alive instead of destroying
            // them when they leave the screen.
            pager.OffscreenPageLimit = 3;

            pager.PageSelected += (sender, args) =>
            {
                // InstantiateItem returns the fragment the adapter already holds for that position
                // and creates one only if needed, so the visible page itself is notified.
                if (adapter.InstantiateItem(pager, args.Position) is IFragmentVisible f)
                    f.BecameVisible();
            };
            Toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            // The layout may have no toolbar, and the action bar is configured only when one is
            // found.
            if (Toolbar != null)
            {
                SetSupportActionBar(Toolbar);
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.SetHomeButtonEnabled(true);
            }
        }
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.cards_menu, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        /// <summary>
        /// Back closes this activity and every one below it in the task, so the app exits instead
        /// of returning to an earlier screen.
        /// </summary>
        public override void OnBackPressed()
        {
            FinishAffinity();
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The four document items differ only in DocType, which PrefsActivity turns into a
            // title and passes on to TabulationFragment.
            switch (item.ItemId)
            {
                case Resource.Id.cards_marksheet:
                    var intent = new Android.Content.Intent(this, typeof(PrefsActivity));
                    intent.PutExtra("FragName", "Tabulation");
                    intent.PutExtra("DocType", "TABU");
                    StartActivity(intent);
                    break;
                case Resource.Id.cards_dmc:
                    var intentdmc = new Android.Content.Intent(this, typeof(PrefsActivity));
                    intentdmc.PutExtra("FragName", "Tabulation");
                    intentdmc.PutExtra("DocType", "DMC");
                    StartActivity(intentdmc);
                    break;
                case Resource.Id.cards_pdc:
                    var intentpdc = new Android.Content.Intent(this, typeof(PrefsActivity));
                    intentpdc.PutExtra("FragName", "Tabulation");
                    intentpdc.PutExtra("DocType", "PDC");
                    StartActivity(intentpdc);
                    break;
                case Resource.Id.cards_thesis:
                    var intentThesis = new Android.Content.Intent(this, typeof(PrefsActivity));
                    intentThesis.PutExtra("FragName", "Tabulation");
                    intentThesis.PutExtra("DocType", "THESIS");
                    StartActivity(intentThesis);
                    break;
                // Sign-out clears the database, removes the tags, then finishes the whole task.
                case Resource.Id.cards_signout:
                    SqliteDb.SignOut();
                    RemoveMyTags();
                    FinishAffinity();
                    break;
            }
            // The base call runs for every item, handled or not.
            return base.OnOptionsItemSelected(item);
        }
    }

    /// <summary>
    /// Pager over the titles in the tabs array: announcements at position 0, about at 1.
    /// </summary>
    class TabsAdapter : Android.Support.V4.App.FragmentStatePagerAdapter
    {
        /// <summary>
        /// Read once in the constructor, and Count and the page titles come from it. GetItem maps
        /// only positions 0 and 1 to fragments and returns null for any other.
        /// </summary>
        string[] titles;

        public override int Count => titles.Length;



        public TabsAdapter(Context context, Android.Support.V4.App.FragmentManager fm) : base(fm)
        {
            titles = context.Resources.GetTextArray(Resource.Array.tabs);
        }

        public override Java.Lang.ICharSequence GetPageTitleFormatted(int position)
        {
            return new Java.Lang.String(titles[position]);
        }

        public override Android.Support.V4.App.Fragment GetItem(int position)
        {
            switch (position)
            {
                case 0:
                    return AnnoucementsFragment.NewInstance();
                case 1:
                    return AboutFragment.NewInstance();
            }

            return null;
        }
        /// <summary>
        /// Every fragment is rebuilt whenever the data set changes.
        /// </summary>
        public override int GetItemPosition(Java.Lang.Object frag)
        {
            return PositionNone;
        }
    }
}
