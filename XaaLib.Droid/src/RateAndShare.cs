/*
 * Shares plain text through ACTION_SEND, optionally to one package; ShareMyApp appends a Play
 * Store link for a package name.
 */
using Android.Content;

namespace XaaLib.Droid
{
    public class RateAndShare
    {
        public void ShareWith(Context context, string Subject, string Description, string PackageName)
        {
            Intent sendIntent = new Intent();
            sendIntent.SetAction(Intent.ActionSend);
            sendIntent.PutExtra(Intent.ExtraText, Description);
            sendIntent.SetType("text/plain");
            sendIntent.AddFlags(ActivityFlags.NewTask);
            // Null leaves the intent implicit, so any app handling text/plain may take it; a name
            // sends it only to that package.
            if (PackageName!=null)
            sendIntent.SetPackage(PackageName);
            context.StartActivity(sendIntent);
        }
        public void ShareWith(Context context, string Subject, string Description)
        {
            ShareWith(context, Subject, Description,null);
        }

        public void ShareMyApp(Context context, string Subject, string Description, string MyAppPackageName)
        {
            // Joined to Description after one space.
            string URL =  "https://play.google.com/store/apps/details?id=" + MyAppPackageName;
            ShareWith(context, Subject, Description +" "+URL);
        }
    }
}
