using System.IO;

namespace XaaLib.Droid
{
    public class FileDirectoryUtils
    {
        /// <summary>
        /// The MIME type that a viewer app is chosen by; a name with no known extension gives "*/*",
        /// which lets every app offer itself.
        /// </summary>
        public static string GetFileMimeType(string path)
        {
            switch (Path.GetExtension(path).ToLowerInvariant())
            {
                case ".pdf": return "application/pdf";
                case ".doc": return "application/msword";
                case ".docx": return "application/vnd.openxmlformats-officedocument.wordprocessingml.document";
                case ".xls": return "application/vnd.ms-excel";
                case ".xlsx": return "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                case ".jpg":
                case ".jpeg": return "image/jpeg";
                case ".png": return "image/png";
                case ".txt": return "text/plain";
                default: return "*/*";
            }
        }

        /// <summary>
        /// The last segment of a path or URL, as the file is named when it is kept on the device.
        /// </summary>
        public static string GetFileNameWithExtension(string url) => url.Substring(url.LastIndexOf('/') + 1);
    }
}
