/*
 * One entry of the tabulation list returned by the API, filled from JSON by property name. Every
 * field is a string except TempDateforOrder, whose JSON value must parse as a date or
 * deserialization fails.
 */
using System;

namespace CylaLia.Models
{
    public class TabulationModel
    {
        public string SCH_TITLE { get; set; }
        public string ES_NAME { get; set; }
        public string OLR_NotiNum { get; set; }
        public string OLR_FileName { get; set; }
        public string RType { get; set; }
        public string Sch_Semid { get; set; }
        public string OLR_ResultDate { get; set; }
        public DateTime TempDateforOrder { get; set; }
        public string DocType { get; set; }

    }
}
