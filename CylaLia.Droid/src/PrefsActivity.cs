/*
 * Hosts a TabulationFragment under a simple toolbar when started with FragName "Tabulation". It
 * titles the screen from the DocType extra and passes that code on as a fragment argument.
 */
using Android.App;
using Android.OS;
using Android.Support.V7.App;
using Android.Support.V7.Widget;

namespace CylaLia.Droid
{
    [Activity(Label = "PrefsActivity")]

    public class PrefsActivity : AppCompatActivity
    {
        public static FragmentManager fm;
        public PrefsActivity()
        {
        }
        /// <summary>
        /// Back finishes only this activity, returning to the screen that started it.
        /// </summary>
        public override void OnBackPressed()
        {
            Finish();
        }
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.SimpleToolbar);

            var toolbar = FindViewById<Toolbar>(Resource.Id.simpleToolbar);
            if (toolbar != null)
            {
                SetSupportActionBar(toolbar);
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.SetHomeButtonEnabled(true);
            }

            // Without the extra, the fallback string matches no branch below, so the screen stays
            // empty under the toolbar.
            string fragName = Intent.GetStringExtra("FragName") ?? "Data not available";

            // Stores the activity's own FragmentManager in a static field, not the support manager
            // used for the transaction below.
            fm = FragmentManager;
            if (fragName== "Tabulation")
            {
                var DocType = Intent.GetStringExtra("DocType");
                // An unrecognised DocType keeps the activity label as the title, but the fragment
                // is still shown.
                if (DocType == "DMC")
                    Title = "DMC";
                else if (DocType == "PDC")
                    Title = "PDC/Mig/Trans.";
                else if (DocType == "TABU")
                    Title = "Tabulation";
                else if (DocType == "THESIS")
                    Title = "Thesis";
                Android.Support.V4.App.Fragment fragTabs = new TabulationFragment();
                Android.OS.Bundle arguments = new Android.OS.Bundle();
                // TabulationFragment reads this in OnCreateView to choose its rows and how to get
                // each file's address.
                arguments.PutString("DocType", DocType);

                fragTabs.Arguments = arguments;

                var fragmentTxn = this.SupportFragmentManager.BeginTransaction();
                // Puts the fragment in the layout's frame below the toolbar.
                fragmentTxn.Replace(Resource.Id.contentFrame, fragTabs);
                fragmentTxn.Commit();
            }
            

        }
    }
}
