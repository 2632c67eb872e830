using System;
using Android.App;
using Android.Runtime;
using Plugin.SecureStorage;
using XaaLib.Droid;

namespace CylaLia.Droid
{
    /// <summary>
    /// Runs once when the app starts, before any activity: view model services, the local
    /// tables, XaaLib, push and the stored session.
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
            // A registered student's session comes back after a restart.
            CurrentUser.RollNo = CrossSecureStorage.Current.GetValue("RollNo", null);
            CurrentUser.Token = CrossSecureStorage.Current.GetValue("Token", null);
        }
    }
}
