/*
 * Holds four count-and-title pairs (processReports, unconfimed, unpaired and errorReports), plus a
 * second title, errorReportsTitle1, next to the common count and hasNext fields.
 */
namespace winreg.Helpers.ApiModel
{
    internal class FarmerInformations
    {
        public object info { get; set; }
        public object count { get; set; }
        public bool hasNext { get; set; }
        public object filterValues { get; set; }
        public int processReportsCount { get; set; }
        public string processReportsTitle { get; set; }
        public int unconfimedCount { get; set; }
        public string unconfimedTitle { get; set; }
        public int unpairedCount { get; set; }
        public string unpairedTitle { get; set; }
        public int errorReportsCount { get; set; }
        public string errorReportsTitle { get; set; }
        public string errorReportsTitle1 { get; set; }
    }
}
