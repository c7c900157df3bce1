/*
 * Carries one user's application info: login, version, number of created reports and sync date.
 * The only constructor needs all four values, though each property stays settable afterwards.
 */
using System;

namespace winreg.Helpers.PlisApiModel
{
    public class PlisAppInfo
    {
        public PlisAppInfo(string login, string version, int created_reports_count, DateTime sync_date)
        {
            this.login = login;
            this.version = version;
            this.created_reports_count = created_reports_count;
            this.sync_date = sync_date;
        }

        public string login { get; set; }

        public string  version { get; set; }

        public int created_reports_count { get; set; }

        public DateTime sync_date { get; set; }

    }
}
