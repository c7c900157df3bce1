/*
 * Value-type bundle of credentials and an optional last sync date, copied on assignment.
 */
using System;

namespace winreg.Helpers.DAO
{
    public struct LoginModel
    {
        public string username;
        public string password;
        public DateTime? lastSyncDate;
    }
}
