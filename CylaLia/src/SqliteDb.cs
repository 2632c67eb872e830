/*
 * Owns the local SQLite file in the user's documents folder and ends the session on sign-out.
 * DefaultDatabaseCreation creates the tables, each through its own short-lived connection.
 * Settings reads and writes go through one static connection, and AnnoucementClass opens another
 * on the same DbPath. IsRegistred treats a RollNo in secure storage as a registered user.
 */
using System;
using System.Linq;
using CylaLia.Models;
using SQLite;
using System.Threading.Tasks;
using Plugin.SecureStorage;

namespace CylaLia{
    public class SqliteDb
    {
        public static string Error { get; set; }
        /// <summary>
        /// Declared before db because static field initializers run in textual order; otherwise db
        /// would open with a null path.
        /// </summary>
        public static string DbPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "BELRINIXApp.db3");
        static SQLiteConnection db = new SQLiteConnection(DbPath, storeDateTimeAsTicks: true);   
        public async static Task<bool> CreateTable<T>()
        {
            try
            {
                // Errors are kept in Error as text and reported as false. The method has no await,
                // so it completes synchronously.
                using (SQLiteConnection conn = new SQLiteConnection(DbPath, storeDateTimeAsTicks: true))
                    conn.CreateTable<T>();
                return true;
            }
            catch (Exception e)
            {
                Error = e.ToString();
                return false;
            }
        }  
        public  static bool MasterSettingsModelInsert(LocalMasterSettingsModel model)
        {
            // Always returns true; any SQLite error propagates to the caller.
            db.InsertOrReplace(model);
            return true;
        }

        public static LocalMasterSettingsModel GetMasterSettings()
        {
            try
            {
                // Returns the first settings row. It returns null when the table is empty, or when
                // the query throws, for example because the table does not exist.
                return db.Table<LocalMasterSettingsModel>().Select(s => s).FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }

        public static void AlterDB()
        {
            // Adds the Token column to a settings table created without it. If the column already
            // exists, SQLite throws a duplicate column error.
            db.Execute("ALTER TABLE LocalMasterSettingsModel ADD COLUMN Token VARCHAR(800)");
        }
        public static bool DefaultDatabaseCreation()
        {
            // .Result does not wait, because CreateTable completes synchronously. The &= keeps
            // creating the remaining tables after a failure and gives true only if all three
            // succeed.
            bool created = CreateTable<AnnoucementsModel>().Result;
            created &= CreateTable<LocalMasterSettingsModel>().Result;
            created &= CreateTable<StudentProfileMobileModel>().Result;
            return created;
        }
        public static bool IsRegistred()
        {
            // GetValue with a null default returns null when the key is absent.
            if(CrossSecureStorage.Current.GetValue("RollNo", null)!=null)
            {
                return true;
            }
            return false;
        }
        public static bool SignOut()
        {
            try
            {
                
                // The steps run in order. If one throws, the remaining steps are skipped and false
                // is returned.
                CrossSecureStorage.Current.DeleteKey("RollNo");
                CrossSecureStorage.Current.DeleteKey("Password");
                CrossSecureStorage.Current.DeleteKey("Token");
                db.Execute("DELETE FROM AnnoucementsModel");
                db.Execute("DELETE FROM LocalMasterSettingsModel");
                db.Execute("DELETE FROM StudentProfileMobileModel");
                // Dropping the tables means DefaultDatabaseCreation must run again before the next
                // session uses them.
                db.Execute("DROP TABLE AnnoucementsModel");
                db.Execute("DROP TABLE LocalMasterSettingsModel");
                db.Execute("DROP TABLE StudentProfileMobileModel");
                CurrentUser.RollNo = null;
                CurrentUser.PlayerId = null;
                CurrentUser.Token =null;
                


                return true;
            }
            catch(Exception)
            {
                return false;
            }
        }

    }

}
