/*
 * Reads sheep report detail rows from sheep_reportdetailview and maps them to detail view models.
 * It also deletes sheep detail rows and headers from a given day onward, and purges detail rows of
 * old finished reports. All database work goes through one static DbHelper with parameterized SQL.
 * When no farm is supplied, AppDataDAO.Instance.farmCode is used.
 */
using Microsoft.UI.Xaml.Shapes;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using winreg.ViewModel;

namespace winreg.Helpers.DAO
{
    internal class ReportDetailsOvDAO
    {
        /// <summary>
        /// Shared by every instance and the static methods of this class.
        /// </summary>
        private static DbHelper dbHelper = new DbHelper();

        /// <summary>
        /// Combines rows already tied to reportId with this farm's unsent, report-less rows whose
        /// reportDate is on the same day, so a report being built also lists that day's pending
        /// rows.
        /// </summary>
        public ObservableCollection<ReportOvDetailViewModel> getOVDetailReportByReportId(int reportId, DateTime reportDate)
        {
            ReportOvDetailViewModel StavOvViewModel = new ReportOvDetailViewModel();
            var parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@reportId", reportId),
                new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                new MySqlParameter("@reportDate", reportDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture))
            };
            DataSet dataSet = dbHelper.ExecuteQuery(@"
                                                SELECT d.*
                                                FROM sheep_reportdetailview d
                                                where d.reportId = @reportId or (d.farmCode = @farmCode and d.reportId is null and StatusName = 'Neodoslané' and  DATE_FORMAT(d.reportDate, ""%Y-%m-%d"") = @reportDate)",
                CommandType.Text, parameters.ToArray());

            ObservableCollection<ReportOvDetailViewModel> list = StavOvViewModel.toDetailViewModels(dataSet);
            return list;
        }

        /// <summary>
        /// Returns only the rows linked to reportId, with no same-day unsent rows.
        /// </summary>
        public static ObservableCollection<ReportOvDetailViewModel> getOVDetailReportByReportId(int reportId)
        {
            ReportOvDetailViewModel StavOvViewModel = new ReportOvDetailViewModel();
            var parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@reportId", reportId),
                new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode)
            };
            DataSet dataSet = dbHelper.ExecuteQuery(@"
                                                SELECT d.*
                                                FROM sheep_reportdetailview d
                                                where d.reportId = @reportId ",
                CommandType.Text, parameters.ToArray());

            ObservableCollection<ReportOvDetailViewModel> list = StavOvViewModel.toDetailViewModels(dataSet);
            return list;
        }

        public List<ReportOvDetailViewModel> getOVDetailReportByEventTypes(List<string> udalosti, string farmCode)
        {
            // Falls back to the logged-in farm. If there is still no farm, the method logs and
            // returns an empty list without querying.
            if (string.IsNullOrEmpty(farmCode))
            {
                farmCode = AppDataDAO.Instance.farmCode;
            }
            if (string.IsNullOrEmpty(farmCode))
            {
                LogMessage.Instance.SaveLogMessage("Error", $"getOVDetailReportByEventTypes Nepodarilo sa stiahnut data k indRegistru oviec : ", null);
                return new List<ReportOvDetailViewModel>();
            }
            // An empty IN list would be invalid SQL and could match nothing anyway.
            if(udalosti == null || udalosti.Count == 0)
            {
                return new List<ReportOvDetailViewModel>();
            }

            var parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@farmCode", farmCode),
            };

            // Dynamically generate parameter placeholders for IN clause
            List<string> paramPlaceholders = new List<string>();
            // One parameter per event code, e.g. three codes give IN (@id0,@id1,@id2), so no value
            // is pasted into the query text.
            for (int i = 0; i < udalosti.Count; i++)
            {
                string paramName = $"@id{i}";
                paramPlaceholders.Add(paramName);
                parameters.Add(new MySqlParameter(paramName, MySqlDbType.Int32) { Value = udalosti[i] });
            }

            // Create the SQL query with dynamically generated parameters
            string query = @"
        SELECT d.*
        FROM sheep_reportdetailview d
        WHERE d.farmCode = @farmCode
          AND d.udalost IN (" + string.Join(",", paramPlaceholders) + ")";

            DataSet dataSet = dbHelper.ExecuteQuery(query, CommandType.Text, parameters.ToArray());

            ReportOvDetailViewModel StavOvViewModel = new ReportOvDetailViewModel();
            return StavOvViewModel.toListDetailViewModels(dataSet);
        }

        /// <summary>
        /// Removes sheep detail rows created on or after toDate, then sheep headers whose
        /// reportDate is on or after toDate. Failures are logged and not rethrown, so the caller is
        /// not told.
        /// </summary>
        public void deleteAllOvToCreateDate(DateTime toDate, string farmCode)
        {
            try
            {
                var parameters = new List<MySqlParameter>
                {
                    new MySqlParameter("@toDate", toDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)),
                    new MySqlParameter("@farmCode", farmCode),
                    new MySqlParameter("@zviera", 3) // 3=oves
                };

                // Although this is a left join, the speciesCode filter drops rows with no header,
                // so only details under a species 3 header are deleted. Details must go first:
                // once their headers were deleted, this join would no longer find them.
                dbHelper.ExecuteNonQuery(@"DELETE d FROM sheep_reportdetail d left join reportheader h on d.reportId = h.id 
                                            WHERE d.farmCode = @farmCode and DATE_FORMAT(d.createDate, ""%Y-%m-%d"") >= @toDate and h.speciesCode = @zviera",
                    CommandType.Text, parameters.ToArray());

                // Runs after the detail delete with the same parameter list, and uses reportDate,
                // not createDate, as its cut-off.
                dbHelper.ExecuteNonQuery(@"DELETE FROM reportheader WHERE farmCode=@farmCode and DATE_FORMAT(reportDate, ""%Y-%m-%d"") >= @toDate and speciesCode = @zviera",
                    CommandType.Text, parameters.ToArray());
            }
            catch (Exception)
            {
                LogMessage.Instance.SaveLogMessage("Error", "Unable to delete Headers: ", toDate.ToString());
            }
        }

        /// <summary>
        /// Deletes detail rows under this farm's species 3 headers in state 1 or 2 whose report day
        /// is before yesterday, keeping yesterday and today. Exceptions are swallowed and return
        /// false; true only means the statement ran, not that anything was deleted.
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
                                            where h.farmCode=@farmCode and h.speciesCode = 3 and (h.reportState = 1 or h.reportState = 2) and DATE(h.reportDate) < date_add(DATE(now()), interval -1 day);", CommandType.Text, parameters.ToArray());
                return true;
            }
            catch { }
            return false;
        }
    }
}
