using System.IO;
using System.Linq;
using Android;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CylaLia.Database;
using CylaLia.Droid;
using CylaLia.Models;
using CylaLia.ViewModels;
using Plugin.Connectivity;
using Plugin.SecureStorage;
using Xunit;

namespace CylaLia.Tests
{
    /// <summary>The app on the phone stand-in, driven as a user drives it.</summary>
    public class AppTests
    {
        /// <summary>A student who signed in before: the session that sign-in keeps, read back at the next start.</summary>
        static void SignedIn(string rollNo = "170401", string password = "alpha123")
        {
            CrossSecureStorage.Current.SetValue("RollNo", rollNo);
            CrossSecureStorage.Current.SetValue("Password", password);
            // The token is fetched with the same credentials, so the stored session is the one a
            // sign-in would keep, and tests can compare it with a fresh MyAuth call.
            CrossSecureStorage.Current.SetValue("Token", AnnoucementClass.MyAuth(rollNo, password).token);
        }

        static void Boot()
        {
            // Clearing first makes Reports hold only what this start and later steps produce,
            // which the Last and Single checks rely on.
            Phone.Reports.Clear();
            Phone.Start(typeof(MainApplication).Assembly);
        }

        /// <summary>
        /// A file opened through the phone's chooser is reported with a line starting "chooser", so
        /// counting them counts the files opened.
        /// </summary>
        static string[] Opened() => Phone.Reports.Where(r => r.StartsWith("chooser")).ToArray();

        /// <summary>A file's place in the Download folder, with no copy kept there yet.</summary>
        static string NotDownloaded(string name)
        {
            // Removing an earlier copy makes size and open-once checks see the file written by
            // this run, not one left over.
            var path = Path.Combine(Setup.Home, "Download", name);
            if (File.Exists(path))
                File.Delete(path);
            return path;
        }

        [Fact]
        public void StartShowsSignInUntilRegisteredThenTheMainScreenWithTheSession()
        {
            // With no session the start must stop at sign-in, yet the push player id must already
            // be set.
            SqliteDb.SignOut();
            Boot();
            Assert.IsType<LoginActivity>(Phone.Top);
            Assert.NotNull(CurrentUser.PlayerId);

            // With a session stored, the next start must skip sign-in and read the roll number and
            // token back into CurrentUser.
            SignedIn("180522", "beta456");
            Boot();
            Assert.IsType<MainActivity>(Phone.Top);
            Assert.Contains("tabs: *Announcements | About", Phone.Describe());
            Assert.Equal("180522", CurrentUser.RollNo);
            Assert.Equal(AnnoucementClass.MyAuth("180522", "beta456").token, CurrentUser.Token);
        }

        [Fact]
        public void SignInChecksTheFieldsAndThePasswordThenKeepsTheSession()
        {
            SqliteDb.SignOut();
            Boot();
            // A four-character user id is refused before any sign-in is tried; only the user id
            // field gets the shape background that marks it.
            Phone.Enter("editTextUserId", "1704");
            Phone.Enter("editTextPassword", "alpha123");
            Phone.Tap("buttonLogin");
            Assert.Equal("toast: Please verify UserId Length", Phone.Reports.Last());
            Assert.IsType<Android.Graphics.Drawables.ShapeDrawable>(Phone.Top.FindViewById<EditText>(CylaLia.Droid.Resource.Id.editTextUserId).Background);
            Assert.Null(Phone.Top.FindViewById<EditText>(CylaLia.Droid.Resource.Id.editTextPassword).Background);

            Phone.Enter("editTextUserId", "170401");
            // Right length but wrong password: a toast, the sign-in screen stays, and nothing is
            // registered.
            Phone.Enter("editTextPassword", "wrong");
            Phone.Tap("buttonLogin");
            Assert.StartsWith("toast: Sign-in failed", Phone.Reports.Last());
            Assert.IsType<LoginActivity>(Phone.Top);
            Assert.False(SqliteDb.IsRegistred());

            // The user id typed above is still in its field, so only the password is typed again.
            Phone.Enter("editTextPassword", "alpha123");
            Phone.Tap("buttonLogin");
            Assert.IsType<MainActivity>(Phone.Top);
            Assert.Equal("170401", CurrentUser.RollNo);
            Assert.Equal(CurrentUser.Token, CrossSecureStorage.Current.GetValue("Token"));
            Assert.Equal("alpha123", CrossSecureStorage.Current.GetValue("Password"));
            Assert.True(SqliteDb.GetMasterSettings().IsRegistrationFinished);
            Assert.Equal("Asha Verma", new SQLite.SQLiteConnection(SqliteDb.DbPath).Table<StudentProfileMobileModel>().Single().StudentName);
            // Tags are compared as sorted name=value strings, so the order in which they were sent
            // does not matter.
            Assert.Equal("RollNo=170401 CorId=3 BrId=12 InstId=41 Batch=2017".Split(' ').OrderBy(t => t),
                Com.OneSignal.OneSignal.Tags.Select(t => t.Key + "=" + t.Value).OrderBy(t => t));
        }

        [Fact]
        public void AnnouncementsShowCachedRowsAndFetchOnlyNewerOnes()
        {
            SqliteDb.SignOut();
            SignedIn();
            // SignOut drops the tables (the sign-out test counts none left), so they are made
            // again before the cached row with id 103 goes in.
            SqliteDb.DefaultDatabaseCreation();
            AnnoucementClass.InsertAnnoucements(new AnnoucementsModel { DLI_ID = 103, DLI_Title = "kept here" });
            Boot();
            var rows = Phone.Describe().Split('\n').Where(l => l.StartsWith("row")).ToArray();
            // The download test taps row 4 after a plain sign-out, so the full list has at least
            // five rows; three here shows only announcements newer than the cached 103 were
            // fetched, shown above it.
            Assert.Equal(3, rows.Length);
            Assert.EndsWith("Results declared", rows[0]);
            Assert.EndsWith("kept here", rows[2]);
        }

        [Fact]
        public void OfflineKeepsTheCachedListAndSaysSo()
        {
            SignedIn();
            // The flag is a shared static, so it is put back in finally; otherwise a failing Boot
            // would leave later tests offline.
            CrossConnectivity.Current.IsConnected = false;
            try { Boot(); }
            finally { CrossConnectivity.Current.IsConnected = true; }
            Assert.Contains("toast: No internet connection. Showing saved announcements.", Phone.Reports);
        }

        [Fact]
        public void AnnouncementIsDownloadedOnceWithoutSpacesAndOpenedOnceWritten()
        {
            SqliteDb.SignOut();
            SignedIn();
            var saved = NotDownloaded("DateSheet2026.pdf");
            Boot();
            Phone.Row(4);
            // One chooser with an empty title opens the saved PDF, and the byte count in the
            // report is the size of the file now on disk.
            Assert.Equal($"chooser \"\": intent VIEW data=file://{saved} type=application/pdf file={saved} ({new FileInfo(saved).Length} bytes)", Opened().Single());
            Assert.True(new FileInfo(saved).Length > 0);

            // Leaving the screen and coming back must not add the click handler twice.
            Phone.Menu("cards_dmc");
            Phone.Back();
            // Clearing here makes Opened count the second tap alone.
            Phone.Reports.Clear();
            Phone.Row(4);
            Assert.Single(Opened());
            // The file is already on disk, so the second tap must open it without any dialog being
            // reported.
            Assert.DoesNotContain(Phone.Reports, r => r.StartsWith("dialog"));
        }

        [Fact]
        public void AboutLearnMoreOpensTheBrowser()
        {
            SignedIn();
            Boot();
            // Tab 1 is About, the second of the tabs shown at start.
            Phone.Tab(1);
            Phone.Tap("textViewLearnMore");
            Assert.Contains("intent VIEW data=https://xamarin.com/platform", Phone.Reports);
        }

        [Fact]
        public void TabulationFromTheMenuListsAndOpensTheStudentsFile()
        {
            SignedIn();
            var saved = NotDownloaded("tabulation-170401-7.pdf");
            Boot();
            // This menu item opens the tabulation list, shown by PrefsActivity.
            Phone.Menu("cards_marksheet");
            var screen = Phone.Describe();
            Assert.StartsWith("== Tabulation (PrefsActivity) ==", screen);
            Assert.Contains("row 0: B.Tech CSE , Regular | Dec 2025 | 2026-01-28 | N-2231", screen);
            // Row 0's address comes from ExtraPDF with the signed-in token, and the file is saved
            // under the Download name cleared above.
            Phone.Row(0);
            Assert.StartsWith($"chooser \"B.Tech CSE \": intent VIEW data=file://{saved}", Opened().Single());
            Assert.DoesNotContain("(missing)", Opened().Single());

            // Leaving the screen and coming back must not add the click handler twice.
            Phone.StartActivity("AddItemActivity", null);
            Phone.Back();
            Phone.Reports.Clear();
            Phone.Row(0);
            Assert.Single(Opened());

            // A token the server refuses is told, not a crash.
            CurrentUser.Token = null;
            // With no token the Authorization header cannot equal Bearer plus the hash of the
            // student's id and password, so the server answers ExtraPDF with 401; the app must
            // show a toast and stay on the list.
            Phone.Row(1);
            Assert.StartsWith("toast: ", Phone.Reports.Last());
            Assert.IsType<PrefsActivity>(Phone.Top);
        }

        [Fact]
        public void DocumentRowsShowTheNumberAgainWhenARowIsReused()
        {
            SignedIn();
            Boot();
            Phone.Menu("cards_dmc");
            Assert.StartsWith("== DMC (PrefsActivity) ==\nrow 0: B.Tech CSE , Regular | May 2026 | 2026-07-05 | N-2310", Phone.Describe().Replace("\r", ""));
            Phone.Back();
            Phone.Menu("cards_marksheet");
            var list = Phone.Top.FindViewById<RecyclerView>(CylaLia.Droid.Resource.Id.recyclerView);
            // One holder is made and bound to row 1 and then row 0, as a list does when it reuses
            // a row for another position.
            var holder = list.GetAdapter().OnCreateViewHolder(list, 0);
            var number = holder.ItemView.FindViewById<TextView>(CylaLia.Droid.Resource.Id.txtNotiNo);
            list.GetAdapter().OnBindViewHolder(holder, 1);
            Assert.Equal(ViewStates.Gone, number.Visibility);
            // Binding row 0 into the same holder must show the field again with that row's number;
            // a bind that only hides it would leave it Gone.
            list.GetAdapter().OnBindViewHolder(holder, 0);
            Assert.Equal(ViewStates.Visible, number.Visibility);
            Assert.Equal("N-2231", number.Text);
        }

        [Fact]
        public void SignOutRemovesTheSessionTagsAndClosesTheAppThenSignInWorksAgain()
        {
            SignedIn();
            Boot();
            // Tags are sent directly here so sign-out has some to delete.
            Com.OneSignal.OneSignal.Current.SendTags(new System.Collections.Generic.Dictionary<string, string> { ["RollNo"] = "170401", ["Batch"] = "2017" });
            Phone.Menu("cards_signout");
            Assert.Null(CrossSecureStorage.Current.GetValue("Token"));
            Assert.False(SqliteDb.IsRegistred());
            Assert.Null(CurrentUser.RollNo);
            // sqlite_master lists the file's tables; none may remain after sign-out.
            var left = new SQLite.SQLiteConnection(SqliteDb.DbPath).ExecuteScalar<int>("SELECT count(*) FROM sqlite_master WHERE type = 'table'");
            Assert.Equal(0, left);
            Assert.Empty(Com.OneSignal.OneSignal.Tags);
            // Sign-out also closes the app, leaving no activity on top and "app closed" as the
            // last report.
            Assert.Null(Phone.Top);
            Assert.Equal("app closed", Phone.Reports.Last());

            // Opened again in the same process: signing in must create the dropped tables again.
            Phone.StartActivity("SplashActivity", null);
            Assert.IsType<LoginActivity>(Phone.Top);
            Phone.Enter("editTextUserId", "170401");
            Phone.Enter("editTextPassword", "alpha123");
            Phone.Tap("buttonLogin");
            Assert.IsType<MainActivity>(Phone.Top);
            // The first row is the same "Results declared" announcement as in the cache test,
            // fetched again into the recreated tables.
            Assert.Contains("row 0: 2 | Nov | 2026 | Results declared", Phone.Describe());
        }

        [Fact]
        public void AddItemSavesToTheDataStore()
        {
            SignedIn();
            Boot();
            Phone.StartActivity("AddItemActivity", null);
            Phone.Enter("editTextTitle", "Lab report");
            Phone.Enter("editTextDescription", "Due Friday");
            Phone.Tap("buttonSave");
            Assert.IsType<MainActivity>(Phone.Top);
            // A new view model reads the item back from the data store rather than from the
            // screen.
            var items = new ItemsViewModel();
            items.LoadItemsCommand.Execute(null);
            Assert.Equal("Due Friday", items.Items.Single(i => i.Text == "Lab report").Description);
        }

        [Fact]
        public void ItemDetailShowsTheItemGivenAsJson()
        {
            SignedIn();
            Boot();
            // The second argument is the item as JSON; its Text becomes the screen title and its
            // Description the one text shown.
            Phone.StartActivity("BrowseItemDetailActivity", "{\"Text\":\"Lab report\",\"Description\":\"Due Friday\"}");
            Assert.Equal("== Lab report (BrowseItemDetailActivity) ==\ntextViewDescription: Due Friday", Phone.Describe().Replace("\r", ""));
        }
    }
}
