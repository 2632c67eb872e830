/*
 * Keeps announcements and student profiles in the local SQLite database, and fetches tabulation
 * lists, tokens and profiles from the results API through MyHttp. All database members share one
 * static connection opened on SqliteDb.DbPath, so the tables SqliteDb creates must exist before
 * these calls. GetMaxAnnouceId reports the highest stored announcement id. InsertAnnoucements adds
 * only rows whose id is not yet stored.
 */
using System;
using System.Collections.Generic;
using CylaLia.Models;
using SQLite;
using System.Linq;

namespace CylaLia.Database
{
    public class AnnoucementClass
    {
        /// <summary>
        /// Stores DateTime as ticks, the same setting SqliteDb uses for its connections to this
        /// file.
        /// </summary>
        static SQLiteConnection db = new SQLiteConnection(SqliteDb.DbPath, storeDateTimeAsTicks: true);
        public static int GetMaxAnnouceId()
        {
            try
            {
                // Orders by id descending and takes the first row. On an empty or missing table
                // the property access throws, and the catch returns 0.
                return db.Table<AnnoucementsModel>().OrderByDescending(s => s.DLI_ID).Take(1).FirstOrDefault().DLI_ID;
            }
            catch(Exception)
            {
                return 0;
            }
        }
        public static List<AnnoucementsModel> GetAnnoucements()
        {
            // Newest first, by descending DLI_ID.
            return db.Table<AnnoucementsModel>().OrderByDescending(s=>s.DLI_ID).ToList();
        }
        public async static void InsertAnnoucements(List<AnnoucementsModel> Annouces)
        {
            foreach (var item in Annouces)
            {
                // Checks each id one row at a time and skips ids already stored. The single-item
                // overload inserts before it returns, so a repeated id later in the same list
                // finds the earlier row and is also skipped.
                var v = db.Table<AnnoucementsModel>().Where(o => o.DLI_ID == item.DLI_ID).FirstOrDefault();
                if(v==null)
                {
                    InsertAnnoucements(item);
                }
            }
        }
        public async static void InsertAnnoucements(AnnoucementsModel annoucementsModel)
        {
            // DLI_ID is the primary key, so inserting an id that is already stored throws.
            db.Insert(annoucementsModel);
        }
        public static List<TabulationModel> GetTabulation(string Type,string RollNo)
        {
            // Both values are URL-escaped, and null is sent as an empty value. For example, Type
            // "Result" and RollNo "A 1" give ?Type=Result&RollNo=A%201.
            return MyHttp.FetchSingleAPIData<List<TabulationModel>>(CurrentUser.ApiUrl + "Annoucements/GetTabu/?Type=" + Uri.EscapeDataString(Type ?? "") + "&RollNo=" + Uri.EscapeDataString(RollNo ?? ""));
        }
        public class Token
        {
            public string token { get; set; }
        }
        public static AnnoucementClass.Token MyAuth(string UserId, string Password)
        {
            try
            {
                // Posts the anonymous object as JSON with UserId and Password fields. Any network,
                // HTTP or parse failure returns null.
                return MyHttp.FetchSingleAPIData<Token>(CurrentUser.ApiUrl + "MyAuth/GenerateToken/", new { UserId, Password });
            }
            catch (Exception)
            {
                return null;
            }
        }
        public static StudentProfileMobileModel GetStudentProfile(string RollNo)
        {
            try
            {
                // Returns null on any failure instead of throwing.
                return MyHttp.FetchSingleAPIData<StudentProfileMobileModel>(CurrentUser.ApiUrl + "Annoucements/GetStudentProfileMobile/?RollNo=" + Uri.EscapeDataString(RollNo ?? ""));
            }
            catch(Exception)
            {
                return null;
            }

        }
        public static void InsertStudentProfile(StudentProfileMobileModel Profile)
        {
            db.Insert(Profile);
        }
    }
}
