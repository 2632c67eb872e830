/*
 * Shows the sign-in form and turns a successful sign-in into a stored session before handing over
 * to MainActivity. OnCreate inflates the layout, finds the two fields and the button and hooks the
 * click. The click handler runs LoginViewModel's LoginCommand on the typed values, stops if
 * IsLoginSuccess is false, then asks AnnoucementClass for a token. On success the roll number,
 * password and token go to CurrentUser, secure storage and the local master settings row. The
 * fetched profile is then stored and sent as push tags, and the activity gives way to
 * MainActivity.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Widget;
using Com.OneSignal;
using CylaLia.Database;
using CylaLia.Models;
using CylaLia.ViewModels;
using Plugin.SecureStorage;
using XaaLib.Droid;

namespace CylaLia.Droid
{
    [Activity(Label = "@string/app_name")]
    public class LoginActivity : AppCompatActivity
    {
        EditText userId, password;
        Button loginButton;

        public LoginViewModel ViewModel { get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The layout must be set before FindViewById, which searches only the views this
            // inflates.
            SetContentView(Resource.Layout.activity_login);
            ViewModel = new LoginViewModel();

            userId = FindViewById<EditText>(Resource.Id.editTextUserId);
            password = FindViewById<EditText>(Resource.Id.editTextPassword);
            loginButton = FindViewById<Button>(Resource.Id.buttonLogin);

            loginButton.Click += LoginButton_Click;
        }

        /// <summary>
        /// Checks the fields, gets a token from the server, then keeps the session, the student's
        /// profile and push tags (the ones MainActivity's RemoveMyTags deletes) before the main screen.
        /// </summary>
        void LoginButton_Click(object sender, EventArgs e)
        {
            ViewModel.LoginCommand.Execute(new LoginModel { Userid = userId.Text, Password = password.Text });
            if (!ViewModel.IsLoginSuccess)
            {
                Toast.MakeText(this, ViewModel.ErrorString, ToastLength.Long).Show();
                // The field to flag is picked from the message text: one containing "UserId" marks
                // the user id box, any other the password box.
                editText.SetRequiredError(ViewModel.ErrorString.Contains("UserId") ? userId : password);
                return;
            }
            var token = AnnoucementClass.MyAuth(userId.Text, password.Text);
            // A null token means the server gave none even though the view model accepted the
            // form.
            if (token == null)
            {
                Toast.MakeText(this, "Sign-in failed: wrong user id or password, or no connection", ToastLength.Long).Show();
                return;
            }

            // A sign-out drops the local tables while the process lives on; creating them again is harmless.
            SqliteDb.DefaultDatabaseCreation();
            CurrentUser.RollNo = userId.Text;
            CurrentUser.Token = token.token;
            // MainApplication reads "RollNo" and "Token" back under these same keys on the next
            // start.
            CrossSecureStorage.Current.SetValue("RollNo", CurrentUser.RollNo);
            CrossSecureStorage.Current.SetValue("Password", password.Text);
            CrossSecureStorage.Current.SetValue("Token", CurrentUser.Token);
            SqliteDb.MasterSettingsModelInsert(new LocalMasterSettingsModel { RollNo = CurrentUser.RollNo, Password = password.Text, Token = CurrentUser.Token, IsRegistrationFinished = true });

            var profile = AnnoucementClass.GetStudentProfile(CurrentUser.RollNo);
            AnnoucementClass.InsertStudentProfile(profile);
            OneSignal.Current.SendTags(new Dictionary<string, string>
            {
                { "RollNo", profile.RollNo },
                { "CorId", profile.CorId },
                { "BrId", profile.BrId },
                { "InstId", profile.InstId },
                { "Batch", profile.Batch }
            });

            StartActivity(new Intent(this, typeof(MainActivity)));
            // Finish takes the sign-in screen off the back stack, so it is not left below the main
            // screen.
            Finish();
        }
    }
}
