/*
 * Student profile fetched from the API's profile endpoint and saved to its own SQLite table: roll
 * number, name, branch, college, batch and three identifier strings.
 */
namespace CylaLia.Models
{
    public class StudentProfileMobileModel
    {
        public string RollNo { get; set; }
        public string StudentName { get; set; }
        public string Branch { get; set; }
        public string College { get; set; }
        public string Batch { get; set; }
        public string BrId { get; set; }
        public string CorId { get; set; }
        public string InstId { get; set; }
    }
}
