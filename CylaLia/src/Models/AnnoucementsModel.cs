/*
 * Describes one announcement row. It is stored in SQLite keyed by DLI_ID and filled from the
 * announcements API. Year, Day and Month are read-only text views of DLI_DateTime for display.
 */
using System;
using System.ComponentModel.DataAnnotations;
using SQLite;

namespace CylaLia.Models
{
    public class AnnoucementsModel
    {
        
        /// <summary>
        /// As the primary key, each id can be stored only once; AnnoucementClass uses this to skip
        /// ids it has already saved.
        /// </summary>
        [PrimaryKey]
        public int DLI_ID { get; set; }
        public DateTime DLI_DateTime { get; set; }
        public string DLI_Title { get; set; }
        public string DLI_Desc { get; set; }
        public string DLT_Title { get; set; }
        public string UploadBy { get; set; }
        public string DLI_FilePath { get; set; }
        /// <summary>
        /// With an unset DLI_DateTime, which is DateTime.MinValue, this gives "1", Day gives "1"
        /// and Month gives "Jan".
        /// </summary>
        public virtual string Year { get
            {
                return DLI_DateTime.Year.ToString();
            }
        }
        /// <summary>
        /// Day of the month without padding, so the 5th gives "5", not "05".
        /// </summary>
        public virtual string Day
        {
            get
            {
                return DLI_DateTime.Day.ToString();
            }
        }
        /// <summary>
        /// Maps month numbers 1 to 12 to three-letter English abbreviations, for example 3 gives
        /// "Mar". DateTime.Month is always within 1 to 12, so one branch always matches.
        /// </summary>
        public virtual string Month
        {
            get
            {
                string month = "";
                if (DLI_DateTime.Month == 1)
                {
                    month = "Jan";
                }
                else if (DLI_DateTime.Month == 2)
                {
                    month = "Feb";
                }
                else if (DLI_DateTime.Month == 3)
                {
                    month = "Mar";
                }
                else if (DLI_DateTime.Month == 4)
                {
                    month = "Apr";
                }
                else if (DLI_DateTime.Month ==5)
                {
                    month = "May";
                }
                else if (DLI_DateTime.Month == 6)
                {
                    month = "Jun";
                }
                else if (DLI_DateTime.Month == 7)
                {
                    month = "Jul";
                }
                else if (DLI_DateTime.Month == 8)
                {
                    month = "Aug";
                }
                else if (DLI_DateTime.Month == 9)
                {
                    month = "Sep";
                }
                else if (DLI_DateTime.Month == 10)
                {
                    month = "Oct";
                }
                else if (DLI_DateTime.Month == 11)
                {
                    month = "Nov";
                }
                else if (DLI_DateTime.Month == 12)
                {
                    month = "Dec";
                }
                return month;
            }
        }
    }
}
