using Android.App;
using Android.OS;
using Android.Content;

using Android.Content.PM;
using Android.Views;
using Android.Support.V7.App;

namespace CylaLia.Droid
{
    [Activity(Label = "@string/app_name", Theme = "@style/SplashTheme", MainLauncher = true)]
    public class SplashActivity : AppCompatActivity
    {
        /// <summary>
        /// Shows only the splash theme while starting; MainActivity for a registered student, else
        /// LoginActivity, is launched at once and the splash is finished so Back cannot return to it.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            var intent = new Intent(this, SqliteDb.IsRegistred() ? typeof(MainActivity) : typeof(LoginActivity));
            intent.AddFlags(ActivityFlags.ClearTop | ActivityFlags.SingleTop);
            StartActivity(intent);
            Finish();

        }
    }
}
