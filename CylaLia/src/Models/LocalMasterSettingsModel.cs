/*
 * Local settings row holding the roll number, password, registration flag and token. SqliteDb
 * writes it with InsertOrReplace and reads back the first row.
 */
namespace CylaLia.Models
{
    public class LocalMasterSettingsModel
    {
        public string RollNo { get; set; }
        public string Password{ get; set; }
        public bool IsRegistrationFinished { get; set; }
        public string Token { get; set; }
    }
}
