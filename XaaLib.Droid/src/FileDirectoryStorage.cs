/*
 * Returns the path of the shared public Downloads directory on external storage.
 */
using Java.IO;

namespace XaaLib.Droid
{
    public class FileDirectoryStorage
    {
        public static string GetDefaultDownloadDirectory()
        {
            return new File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads),"").Path;
        }
    }
}
