using System;
using Android.App;
using Android.Runtime;
using XaaLib.Droid;

namespace CylaLia.Droid
{
    /// <summary>
    /// Runs once when the app starts, before any activity: view model services, the local
    /// tables, XaaLib and push.
    /// </summary>
    [Application]
    public class MainApplication : Application
    {
        public MainApplication(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            App.Initialize();
            SqliteDb.DefaultDatabaseCreation();
            Initializer.init(this);
            myOneSignal.Initialize();
        }
    }
}
