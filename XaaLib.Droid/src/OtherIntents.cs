/*
 * Starts implicit intents through a system chooser: composing mail to one address, or viewing a
 * local file with an app matching its MIME type.
 */
using Android.Content;

namespace XaaLib.Droid
{
    public class OtherIntents
    {
        public static void SendMail(Context context, string emailId, string subject, string chooserTitle)
        {
            var email = new Intent(Intent.ActionSendto);
            // The mailto scheme with SENDTO narrows the chooser to mail apps; the address goes in
            // as an array because EXTRA_EMAIL takes one.
            email.SetData(Android.Net.Uri.Parse("mailto:"));
            email.PutExtra(Intent.ExtraEmail, new string[] { emailId });
            email.PutExtra(Intent.ExtraSubject, subject);
            var chooser = Intent.CreateChooser(email, chooserTitle);
            chooser.AddFlags(ActivityFlags.NewTask);
            context.StartActivity(chooser);
        }

        public static void OpenFileWithDefaultApp(Context context, string LocalPath,
          string TitleOnOpenApp, bool OpenWithDefaultAppInBackGround = true)
        {
            // The value is used as the MIME type in SetDataAndType.
            var extension = FileDirectoryUtils.GetFileMimeType(LocalPath);
            Android.Net.Uri path = Android.Net.Uri.Parse("file://" + LocalPath);
            Intent intent = new Intent(Intent.ActionView);
            intent.SetDataAndType(path, extension);
            // NewTask, on the chooser that is started too, lets this start from a non-activity
            // context; OpenWithDefaultAppInBackGround is not read.
            intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
            var chooser = Intent.CreateChooser(intent, TitleOnOpenApp);
            chooser.AddFlags(ActivityFlags.NewTask);
            context.StartActivity(chooser);
        }
    }
}
