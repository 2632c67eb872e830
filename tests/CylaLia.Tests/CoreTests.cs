/*
 * Checks the app's SQLite store, its calls to the results API and two view models against the
 * local server that Setup starts before any test. Tests that touch the database call FreshStore
 * first, so each one starts from empty tables, while the others read fixed server data for known
 * roll numbers. CurrentUser.Token is static state shared across tests, so the PDF test sets it and
 * clears it again.
 */
using System.Linq;
using System.Net;
using CylaLia.Database;
using CylaLia.Models;
using CylaLia.Services;
using CylaLia.ViewModels;
using Xunit;

namespace CylaLia.Tests
{
    public class CoreTests
    {
        /// <summary>
        /// Signing out and then recreating the default tables leaves no master settings row, as the
        /// first assertion of the next test shows.
        /// </summary>
        static void FreshStore()
        {
            SqliteDb.SignOut();
            SqliteDb.DefaultDatabaseCreation();
        }

        [Fact]
        public void MasterSettingsAreStoredAndRead()
        {
            FreshStore();
            Assert.Null(SqliteDb.GetMasterSettings());
            SqliteDb.MasterSettingsModelInsert(new LocalMasterSettingsModel { RollNo = "170401", Password = "alpha123", Token = "t", IsRegistrationFinished = true });
            var settings = SqliteDb.GetMasterSettings();
            Assert.Equal("170401", settings.RollNo);
            Assert.Equal("t", settings.Token);
            Assert.True(settings.IsRegistrationFinished);
        }

        [Fact]
        public void AlterDBAddsTokenToAnOldTable()
        {
            FreshStore();
            // A second connection to the same file swaps in a table without a Token column, so
            // AlterDB must add that column before a Token can round-trip.
            var old = new SQLite.SQLiteConnection(SqliteDb.DbPath);
            old.Execute("DROP TABLE LocalMasterSettingsModel");
            old.Execute("CREATE TABLE LocalMasterSettingsModel (RollNo varchar, Password varchar, IsRegistrationFinished integer)");
            SqliteDb.AlterDB();
            SqliteDb.MasterSettingsModelInsert(new LocalMasterSettingsModel { RollNo = "170401", Token = "kept" });
            Assert.Equal("kept", SqliteDb.GetMasterSettings().Token);
        }

        [Fact]
        public void StoredAnnouncementsSkipKnownIdsAndNewerOnesComeFromTheServer()
        {
            FreshStore();
            // The highest stored ID is the lower bound sent to the server: with 103 cached, only
            // 104 and 105 come back, while 0 returns all five.
            Assert.Equal(0, AnnoucementClass.GetMaxAnnouceId());
            AnnoucementClass.InsertAnnoucements(new AnnoucementsModel { DLI_ID = 103, DLI_Title = "cached" });
            var newer = AnnoucementService.GetAnnoucements(AnnoucementClass.GetMaxAnnouceId()).Result;
            Assert.Equal(new[] { 104, 105 }, newer.Select(a => a.DLI_ID));
            var all = AnnoucementService.GetAnnoucements(0).Result;
            // Reinserting all five keeps the cached title of 103, so known IDs are skipped rather
            // than overwritten, and reads list the newest ID first.
            AnnoucementClass.InsertAnnoucements(all);
            Assert.Equal(new[] { 105, 104, 103, 102, 101 }, AnnoucementClass.GetAnnoucements().Select(a => a.DLI_ID));
            Assert.Equal("cached", AnnoucementClass.GetAnnoucements().Single(a => a.DLI_ID == 103).DLI_Title);
            Assert.Equal(105, AnnoucementClass.GetMaxAnnouceId());
        }

        [Fact]
        public void MyAuthGivesATokenOnlyForTheRightPassword()
        {
            // A wrong password or an unknown roll number gives null rather than an exception.
            Assert.True(AnnoucementClass.MyAuth("170401", "alpha123").token.Length > 50);
            Assert.Null(AnnoucementClass.MyAuth("170401", "wrong"));
            Assert.Null(AnnoucementService.MyAuth("999999", "alpha123"));
        }

        [Fact]
        public void StudentProfileIsFetchedAndStored()
        {
            FreshStore();
            var profile = AnnoucementClass.GetStudentProfile("180522");
            Assert.Equal("Ravi Kumar", profile.StudentName);
            Assert.Equal("58", profile.InstId);
            AnnoucementClass.InsertStudentProfile(profile);
            Assert.Null(AnnoucementClass.GetStudentProfile("000000"));
        }

        [Theory]
        [InlineData("TABU", 2)]
        [InlineData("DMC", 1)]
        [InlineData("PDC", 1)]
        [InlineData("THESIS", 1)]
        public void TabulationListsTheStudentsDocumentsOfOneType(string type, int count)
        {
            var rows = AnnoucementClass.GetTabulation(type, "170401");
            Assert.Equal(count, rows.Count);
            Assert.All(rows, r => Assert.Equal(type, r.DocType));
            // An unknown roll number gives an empty list, not null.
            Assert.Empty(AnnoucementService.GetTabulation(type, "000000"));
        }

        [Fact]
        public void ExtraPDFNeedsTheStudentsToken()
        {
            CurrentUser.Token = null;
            // GetAwaiter().GetResult() rethrows the request's own exception instead of an
            // AggregateException, so ThrowsAny can match WebException or a subclass of it.
            Assert.ThrowsAny<WebException>(() => AnnoucementService.ExtraPDF("tabulation-170401-7.pdf", "170401").GetAwaiter().GetResult());
            CurrentUser.Token = AnnoucementClass.MyAuth("170401", "alpha123").token;
            var url = AnnoucementService.ExtraPDF("tabulation-170401-7.pdf", "170401").Result;
            Assert.Equal(Setup.Api + "files/tabulation-170401-7.pdf", url);
            Assert.StartsWith("%PDF", new WebClient().DownloadString(url));
            CurrentUser.Token = null;
        }

        [Fact]
        public void LoginCommandChecksTheLengths()
        {
            var vm = new LoginViewModel();
            // The same view model is reused across all three calls, so each call overwrites
            // ErrorString, and success comes only with the last, valid pair.
            vm.LoginCommand.Execute(new LoginModel { Userid = "1704", Password = "alpha123" });
            Assert.Equal("Please verify UserId Length", vm.ErrorString);
            Assert.False(vm.IsLoginSuccess);
            vm.LoginCommand.Execute(new LoginModel { Userid = "170401", Password = "al" });
            Assert.Equal("Please verify Password Length", vm.ErrorString);
            vm.LoginCommand.Execute(new LoginModel { Userid = "170401", Password = "alpha123" });
            Assert.True(vm.IsLoginSuccess);
        }

        [Fact]
        public void AddedItemLoadsFromTheRegisteredStore()
        {
            App.Initialize();
            var vm = new ItemsViewModel();
            vm.AddItemCommand.Execute(new Item { Id = "x1", Text = "Lab report", Description = "Due Friday" });
            vm.LoadItemsCommand.Execute(null);
            // The seven items include the one just added, which loads last, and IsBusy must be
            // back to false once loading ends.
            Assert.Equal(7, vm.Items.Count);
            Assert.Equal("Lab report", vm.Items.Last().Text);
            Assert.False(vm.IsBusy);
        }
    }
}
