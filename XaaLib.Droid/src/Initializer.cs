/*
 * Holds an application context and optional host name in static fields that init sets and the
 * getters read; before init they return null.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;

namespace XaaLib.Droid
{
    public class Initializer
    {
        private static Context sAppContext;
        private static string sHostToPing;

        public static void init(Context context)
        {
            // Application context, so no activity is kept alive.
            sAppContext = context.ApplicationContext;
        }
        public static void init(Context context, string _hostToPing)
        {
            sAppContext = context.ApplicationContext;
            sHostToPing = _hostToPing;
        }

        public static Context getsAppContext()
        {
            return sAppContext;
        }
        public static string getsHostToPing()
        {
            return sHostToPing;
        }
        public static Resources getResources()
        {
            // Needs init first; otherwise sAppContext is null and this throws.
            return sAppContext.Resources;
        }
    }
}
