/*
 * Places content as plain text with the given label on the system clipboard, replacing whatever
 * clip was there before.
 */
using Android.Content;

namespace XaaLib.Droid
{
    public class ClipBoard
    {
        public static void CopyToClipboard(Context context, string label, string content)
        {
            ClipboardManager clipboard = (ClipboardManager)context.GetSystemService(Context.ClipboardService);
            ClipData clip = ClipData.NewPlainText(label, content);
            clipboard.PrimaryClip = clip;
        }
    }
}
