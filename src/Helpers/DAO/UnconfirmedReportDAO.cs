/*
 * Keeps the local unconfirmedreports table in step with unconfirmed reports fetched from the web
 * service through ApiHelper. updateUnconfirmedTask starts updateUnconfirmed on a thread-pool task
 * and returns at once. That method reads the distinct farm codes from FarmDAO.getAllFarms, pages
 * through two kinds of reports per farm, and hands the collected list to insertUnconfirmed.
 * insertUnconfirmed first deletes all rows assigned to the farm, then inserts each report tagged
 * with that farm in assignedFarm. Failures are written to LogMessage rather than thrown, so
 * callers see no error.
 */
using Microsoft.UI.Xaml;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using winreg.Helpers.ApiModel;
using winreg.Model.Sheeps;
using winreg.Pages;
using winreg.ViewModel;
using Windows.ApplicationModel.Chat;
using Windows.ApplicationModel.DataTransfer;
using DataPackage = Windows.ApplicationModel.DataTransfer.DataPackage;
using HyperlinkButton = Microsoft.UI.Xaml.Controls.HyperlinkButton;

namespace winreg.Helpers.DAO
{
    public class UnconfirmedReportDAO
    {
        static DbHelper dbHelper = new DbHelper();

        /// <summary>
        /// Counts rows with the given id. The scalar is turned to text and parsed, so any count
        /// above zero gives true.
        /// </summary>
        private static bool existsUnconfirmed(int reportCode)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@id", reportCode )
            };
            string countStr = dbHelper.ExecuteScalar(@"SELECT count(id) 
                                                        from unconfirmedreports 
                                                        where id = @id", CommandType.Text, parameters.ToArray()).ToString();
            if (int.Parse(countStr) == 0)
            {
                return false;
            }
            return true;
        }

        public static void updateUnconfirmedTask()
        {
            // The task is neither awaited nor returned, so the caller cannot wait for the refresh;
            // updateUnconfirmed catches its own exceptions.
            Task t = Task.Run(() => updateUnconfirmed());
        }

        private static void updateUnconfirmed()
        {
            LogMessage.Instance.SaveLogMessage("Info", "UnconfirmedReportDAO.updateUnconfirmed", null);
            try
            {
                List<Model.FarmaSettings> farmaSettings = FarmDAO.getAllFarms();

                if (farmaSettings != null && farmaSettings.Count > 0)
                {
                    // Distinct means a farm code listed in several settings rows is fetched and
                    // rewritten only once.
                    List<string> farms = farmaSettings.Select(f => f.farmCode).Distinct().ToList();

                    UnconfirmedXmlReport report = null;
                    UnconfirmedXmlReport report2 = null;

                    foreach (string farmCode in farms)
                    {
                        List<UnconfirmedXmlReportDetail> unconfirmedReports = new List<UnconfirmedXmlReportDetail>();

                        // Pages are numbered from 1 and passed to the service as text.
                        int page = 1;



                        bool skipProcess = false;

                        //nacitanie udalosti W
                        do
                        {
                            // Each page asks for report kind "2". The loop ends when a page comes
                            // back null or without data, or when the date cutoff below is reached.
                            report = ApiHelper.GetUnconfirmedXmlReport(farmCode, "2", page.ToString());
                            if (report != null && report.data != null && report.data.Count > 0)
                            {
                                // Min is safe here because the page was just checked to hold at
                                // least one report.
                                DateTime minEventDate = report.data.Min(m => m.reportDate);

                                // The cutoff is earlier when the service URL contains "test", so
                                // runs against such a URL keep reports from an earlier date than
                                // runs against any other URL.
                                DateTime minEnabledDate = ApiHelper.getCehzUrl().Contains("test") ? new DateTime(2024, 5, 1) : new DateTime(2024, 7, 1);

                                List<UnconfirmedXmlReportDetail> reports = report.data;

                                // Once a page holds a report older than the cutoff, only that
                                // page's reports on or after the cutoff are kept and paging stops.
                                // For example, a page with one report two days before the cutoff
                                // and one three days after keeps just the later report.
                                if (minEventDate < minEnabledDate)
                                {
                                    var reports2 = reports.Where(f => f.reportDate >= minEnabledDate).ToList();
                                    unconfirmedReports.AddRange(reports2);
                                    break;
                                }
                                else
                                {
                                    unconfirmedReports.AddRange(reports);
                                }
                            }
                            page++;
                        }
                        while (!skipProcess && report != null && report.data != null && report.data.Count > 0);

                        //nacitavanie udalosti P
                        page = 1;
                        do
                        {
                            // The second pass reads kind "3" pages until one is empty, with no
                            // date cutoff. It keeps only reports whose farmCode differs from the
                            // farm being processed.
                            report2 = ApiHelper.GetUnconfirmedXmlReport(farmCode, "3", page.ToString());
                            if (report2 != null && report2.data != null && report2.data.Count > 0)
                            {
                                var reportsToSend = report2.data.Where(f => f.farmCode != farmCode).ToList();
                                if (reportsToSend != null)
                                {
                                    unconfirmedReports.AddRange(reportsToSend); //prekopovali sme si jeho hlasenia
                                }
                            }
                            page++;
                        }
                        while (report2 != null && report2.data != null && report2.data.Count > 0);
                        // Called even with an empty list, so a farm with no current reports ends
                        // with no stored rows. An exception from the service inside either loop
                        // goes to the outer catch and leaves this farm and all later farms
                        // unprocessed.
                        insertUnconfirmed(unconfirmedReports, farmCode);
                    }
                }
            }
            catch (Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", "nepodarilo sa stiahnut nepotvrdene hlasenia", e.Message);
            }
        }

        /// <summary>
        /// A null list leaves stored rows untouched; any other list, even an empty one, replaces
        /// the farm's rows. Each insert runs as its own command, and a failing insert is logged
        /// without stopping the rest.
        /// </summary>
        private static void insertUnconfirmed(List<UnconfirmedXmlReportDetail> reports, string farmCode)
        {
            if (reports != null)
            {
                deleteUnconfirmed(farmCode);

                if (reports.Count > 0)
                {
                    foreach (var report in reports)
                    {
                        insertUnconfirmed(report, farmCode);
                    }
                }
            }
        }
        /// <summary>
        /// assignedFarm records the farm whose download produced the report. For reports from the
        /// second pass, this always differs from report.farmCode.
        /// </summary>
        private static void insertUnconfirmed(UnconfirmedXmlReportDetail report, string farmCode)
        {
            LogMessage.Instance.SaveLogMessage("Info", "UnconfirmedReportDAO.insert", null);
            try
            {

                List<MySqlParameter> parameters = new List<MySqlParameter>
                {
                    new MySqlParameter("@id", report.id),
                    new MySqlParameter("@reportcode", report.reportCode),
                    new MySqlParameter("@farmcode", report.farmCode),
                    new MySqlParameter("@farmfromcode", report.farmFromCode),
                    new MySqlParameter("@farmtocode", report.farmToCode),
                    new MySqlParameter("@assignedFarm", farmCode),
                    new MySqlParameter("@speciescode", report.speciesCode),
                    new MySqlParameter("@speciesshortname", report.speciesShortName),
                    new MySqlParameter("@reportstate", report.reportState),
                    new MySqlParameter("@reporttype", report.reportType),
                };
                string cmdText = @"INSERT INTO unconfirmedreports
                                            (   id,
	                                            reportcode,
	                                            farmcode,
	                                            farmfromcode,
	                                            farmtocode,
	                                            speciescode,
	                                            speciesshortname,
	                                            reportstate,
	                                            reporttype,
                                                assignedFarm
                                            )
                                        VALUES(
                                                @id,
	                                            @reportcode,
	                                            @farmcode,
	                                            @farmfromcode,
	                                            @farmtocode,
	                                            @speciescode,
	                                            @speciesshortname,
	                                            @reportstate,
	                                            @reporttype,
                                                @assignedFarm);";
                long reportId = dbHelper.ExecuteNonQueryInsert(cmdText, CommandType.Text, parameters.ToArray());
            }
            catch (Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", "nepodarilo sa ulozit zaznam do tabulky unconfirmedreports: " + report.id.ToString(), e.Message);
            }
        }

        /// <summary>
        /// Passing null as reportId removes every row assigned to the farm.
        /// </summary>
        private static void deleteUnconfirmed(string farmCode)
        {
            UnconfirmedReportDAO.deleteUnconfirmed(farmCode, null);
        }

        /// <summary>
        /// With reportId set, only that id is removed, and only if it is assigned to the given
        /// farm. The farm code is matched against the assignedFarm column.
        /// </summary>
        public static void deleteUnconfirmed(string farmCode, int? reportId)
        {
            LogMessage.Instance.SaveLogMessage("Info", "UnconfirmedReportDAO.deleteUnconfirmed", null);
            try
            {
                List<MySqlParameter> parameters = new List<MySqlParameter>
                {
                    new MySqlParameter("@farmtocode", farmCode )
                };
                string cmdText = "DELETE FROM unconfirmedreports WHERE assignedFarm = @farmtocode;";
                if (reportId.HasValue)
                {
                    parameters.Add(new MySqlParameter("@id", reportId));
                    cmdText = "DELETE FROM unconfirmedreports WHERE assignedFarm = @farmtocode and id = @id;";
                }

                long reportCode = dbHelper.ExecuteNonQuery(cmdText, CommandType.Text, parameters.ToArray());
            }
            catch (Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", "nepodarilo sa ulozit zaznam do tabulky unconfirmedreports: " + farmCode, e.Message);
            }
        }
    }
}
