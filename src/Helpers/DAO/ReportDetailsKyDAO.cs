/*
 * Reads goat report detail rows from goat_reportdetailview, turns each resulting DataSet into
 * detail view models, and purges detail rows of old finished reports. Every query runs through one
 * shared DbHelper with MySqlParameter values. The farm comes from AppDataDAO.Instance.farmCode
 * when the caller gives none.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using MySql.Data.MySqlClient;
using winreg.ViewModel;

namespace winreg.Helpers.DAO
{
    internal class ReportDetailsKyDAO
    {
        /// <summary>
        /// Static, so every instance and both static methods share this one helper.
        /// </summary>
        private static DbHelper dbHelper = new DbHelper();

        /// <summary>
        /// Returns rows already attached to reportId, plus this farm's unsent rows that have no
        /// report yet and whose reportDate falls on the same calendar day. A report being prepared
        /// therefore also lists the day's pending rows.
        /// </summary>
        public ObservableCollection<ReportOvDetailViewModel> getKyDetailReportByReportId(int reportId, DateTime reportDate)
        {
            ReportOvDetailViewModel StavOvViewModel = new ReportOvDetailViewModel();
            // The date is formatted as year-month-day with the invariant culture so it matches the
            // DATE_FORMAT string on the server whatever the user's regional settings are.
            var parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@reportId", reportId),
                new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                new MySqlParameter("@reportDate", reportDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture))
            };
            DataSet dataSet = dbHelper.ExecuteQuery(@"
                                                SELECT d.*
                                                FROM goat_reportdetailview d
                                                where d.reportId = @reportId or (d.farmCode = @farmCode and d.reportId is null and StatusName = 'Neodoslané' and  DATE_FORMAT(d.reportDate, ""%Y-%m-%d"") = @reportDate)",
                CommandType.Text, parameters.ToArray());

            ObservableCollection<ReportOvDetailViewModel> list = StavOvViewModel.toDetailViewModels(dataSet);
            return list;
        }

        /// <summary>
        /// Returns only rows linked to reportId, without the same-day unsent rows.
        /// </summary>
        public static ObservableCollection<ReportOvDetailViewModel> getKyDetailReportByReportId(int reportId)
        {
            ReportOvDetailViewModel StavOvViewModel = new ReportOvDetailViewModel();
            var parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@reportId", reportId),
                new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode)
            };
            DataSet dataSet = dbHelper.ExecuteQuery(@"
                                                SELECT d.*
                                                FROM goat_reportdetailview d
                                                where d.reportId = @reportId ",
                CommandType.Text, parameters.ToArray());

            ObservableCollection<ReportOvDetailViewModel> list = StavOvViewModel.toDetailViewModels(dataSet);
            return list;
        }

        public List<ReportOvDetailViewModel> getKyDetailReportByEventTypes(List<string> udalosti, string farmCode)
        {
            // A null or empty farmCode falls back to the logged-in farm. If that is empty too, the
            // method logs an error and returns an empty list without querying.
            if (string.IsNullOrEmpty(farmCode))
            {
                farmCode = AppDataDAO.Instance.farmCode;
            }
            if (string.IsNullOrEmpty(farmCode))
            {
                LogMessage.Instance.SaveLogMessage("Error", $"getOVDetailReportByEventTypes Nepodarilo sa stiahnut data k indRegistru oviec : ", null);
                return new List<ReportOvDetailViewModel>();
            }
            // No event codes can match nothing, and an empty IN list is not valid SQL, so an empty
            // list is returned.
            if (udalosti == null || udalosti.Count == 0)
            {
                return new List<ReportOvDetailViewModel>();
            }

            var parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@farmCode", farmCode),
            };

            // Dynamically generate parameter placeholders for IN clause
            List<string> paramPlaceholders = new List<string>();
            // Each code gets its own parameter, so two codes give IN (@id0,@id1) and no value
            // enters the SQL text.
            for (int i = 0; i < udalosti.Count; i++)
            {
                string paramName = $"@id{i}";
                paramPlaceholders.Add(paramName);
                parameters.Add(new MySqlParameter(paramName, MySqlDbType.Int32) { Value = udalosti[i] });
            }

            // Create the SQL query with dynamically generated parameters
            string query = @"
        SELECT d.*
        FROM goat_reportdetailview d
        WHERE d.farmCode = @farmCode
          AND d.udalost IN (" + string.Join(",", paramPlaceholders) + ")";

            DataSet dataSet = dbHelper.ExecuteQuery(query, CommandType.Text, parameters.ToArray());

            ReportOvDetailViewModel StavOvViewModel = new ReportOvDetailViewModel();
            return StavOvViewModel.toListDetailViewModels(dataSet);
        }
        /// <summary>
        /// Deletes detail rows under this farm's species 4 headers in state 1 or 2 dated before
        /// yesterday, so yesterday's and today's rows stay. Any exception yields false. True means
        /// only that the statement ran.
        /// </summary>
        public static bool deleteOldReports(string farmCode)
        {
            try
            {
                var parameters = new List<MySqlParameter>
                {
                    new MySqlParameter("@farmCode", farmCode)
                };

                dbHelper.ExecuteNonQuery(@"
                                            delete d
                                            from sheep_reportdetail d
                                            join reportheader h on d.reportId = h.id 
                                            where h.farmCode=@farmCode and h.speciesCode = 4 and (h.reportState = 1 or h.reportState = 2) and DATE(h.reportDate) < date_add(DATE(now()), interval -1 day);", CommandType.Text, parameters.ToArray());
                return true;
            }
            catch { }
            return false;
        }
    }
}
