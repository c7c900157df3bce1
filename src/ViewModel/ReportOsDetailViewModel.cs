/*
 * Models one detail row of a report and maps database rows into it. GetCEHZReportRowsById hands
 * the report id, date and code to ReportDetailsDAO and returns its collection. toDetailViewModels
 * walks the first table of a DataSet and sends each row to toDetailViewModel(DataRow). That mapper
 * first picks the row's date, then copies required columns with casts and optional ones behind
 * Columns.Contains.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using winreg.Helpers;
using winreg.Helpers.DAO;

namespace winreg.ViewModel
{
    public class ReportOsDetailViewModel
    {
        public int? id { get; set; }
        public int strana { get; set; }
        public int riadok { get; set; }
        public int reportId { get; set; }
        public string reportType { get; set; }
        public string errCode { get; set; }
        public string errText { get; set; }
        public string operationCode { get; set; }
        public string operationName { get; set; }
        public int pocetOsipanych { get; set; }
        public string kategoriaOsipanych { get; set; }
        public string fromAnimalCategory { get; set; }
        public string udalost { get; set; }
        public string identifikacnyKod { get; set; }
        public string farmCode { get; set; }
        public string kodKrajiny { get; set; }
        public DateTime? datum { get; set; }
        public DateTime? datumUdalosti { get; set; }
        public string? farmToCode { get; set; }
        public bool? enablecreate { get; set; }
        public string? localOperationCode { get; set; }
        public bool? enableReportToRegister { get; set; }
        public string? reportState { get; set; }
        public string? deletion { get; set; }
        /// <summary>
        /// Delegates to ReportDetailsDAO with the report's id, date and code, and returns its
        /// collection unchanged.
        /// </summary>
        public ObservableCollection<ReportOsDetailViewModel> GetCEHZReportRowsById(int reportId, DateTime reportDate, string reportCode)
        {
            ReportDetailsDAO reportDetailsDAO = new ReportDetailsDAO();
           
            ObservableCollection<ReportOsDetailViewModel> data = new ObservableCollection<ReportOsDetailViewModel>();
            data = reportDetailsDAO.getOSDetailReportByReportId(reportId, reportDate, reportCode);
            return data;
        }

        /// <summary>
        /// Reads only the first table of the DataSet and keeps the row order; a DataSet with no
        /// tables throws.
        /// </summary>
        public ObservableCollection<ReportOsDetailViewModel> toDetailViewModels(DataSet ds)
        {
            var reports = new ObservableCollection<ReportOsDetailViewModel>();
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                reports.Add(toDetailViewModel(r));
            }
            return reports;
        }

        public ReportOsDetailViewModel toDetailViewModel(DataRow dr)
        {
            // The row's date falls back to a fixed default. Rows whose udalost column holds one of
            // the three listed codes always get that date. Other rows use the reportDate text, and
            // fall back to the default when it is empty or unparsable.
            DateTime? defaultDate = new DateTime(2024, 7, 1);
            DateTime reportDate = new DateTime();
            if (dr["udalost"].ToString() == "17" ||
                dr["udalost"].ToString() == "76" ||
                dr["udalost"].ToString() == "77")
                reportDate = defaultDate.Value;
            else
                if (!DateTime.TryParse(dr["reportDate"].ToString(), out reportDate))
                {
                    reportDate = defaultDate.Value;
                }

            ReportOsDetailViewModel viewModel = new ReportOsDetailViewModel();
            // id is optional: a missing column leaves null, and otherwise Utils.setDbNullToInt
            // decides the value.
            viewModel.id = !dr.Table.Columns.Contains("id") ? null : Utils.setDbNullToInt(dr["id"]);
            // pageNr, lineNr and pocetOsipanych are cast directly, so each must be present as a
            // non-null int.
            viewModel.strana = (int)dr["pageNr"];
            viewModel.riadok = (int)dr["lineNr"];
            viewModel.reportId = dr["reportId"] == DBNull.Value ? 0 : (int)dr["reportId"];
            // The columns cross over here. The udalost property takes the reportCode column, while
            // operationCode below takes the udalost column, which is the one the date rule above
            // checks.
            viewModel.udalost = Utils.setDbNullToEmpty(dr["reportCode"]);
            viewModel.operationName = Utils.setDbNullToEmpty(dr["operationName"]);
            viewModel.identifikacnyKod = Utils.setDbNullToEmpty(dr["identifikacnyKod"]);
            viewModel.datum = reportDate;
            // DBNull gives null. Otherwise Convert.ToDateTime accepts a DateTime or date text in
            // the current culture.
            viewModel.datumUdalosti = dr["datumUdalosti"] != DBNull.Value ? Convert.ToDateTime(dr["datumUdalosti"]) : null;
            viewModel.pocetOsipanych = (int)dr["pocetOsipanych"];
            viewModel.errText = Utils.setDbNullToEmpty(dr["errText"]);
            viewModel.operationCode = Utils.setDbNullToEmpty(dr["udalost"]);
            viewModel.kategoriaOsipanych = Utils.setDbNullToEmpty(dr["kategoriaOs"]);
            // These columns are optional. When one is missing, the first four become empty
            // strings; localOperationCode, farmToCode, reportState and deletion become null; and
            // enableReportToRegister becomes false.
            viewModel.fromAnimalCategory = dr.Table.Columns.Contains("fromAnimalCategory") ? Utils.setDbNullToEmpty(dr["fromAnimalCategory"]) : "";
            viewModel.reportType = dr.Table.Columns.Contains("reportType") ? Utils.setDbNullToEmpty(dr["reportType"]) : "";
            viewModel.farmCode = dr.Table.Columns.Contains("farmCode") ? Utils.setDbNullToEmpty(dr["farmCode"]) : ""; 
            viewModel.kodKrajiny = dr.Table.Columns.Contains("kodKrajiny") ? Utils.setDbNullToEmpty(dr["kodKrajiny"]) : "";
            viewModel.localOperationCode = dr.Table.Columns.Contains("localOperationCode") ? Utils.setDbNullToEmpty(dr["localOperationCode"]) : null;
            viewModel.farmToCode = dr.Table.Columns.Contains("farmToCode") ? Utils.setDbNullToEmpty(dr["farmToCode"]) : null;
            viewModel.enableReportToRegister = dr.Table.Columns.Contains("enableReportToRegister") ? Utils.setDbNullToBool(dr["enableReportToRegister"]) : false;
            viewModel.reportState = dr.Table.Columns.Contains("reportState") ? Utils.setDbNullToEmpty(dr["reportState"]) : null;
            viewModel.deletion = dr.Table.Columns.Contains("deletion") ? Utils.setDbNullToEmpty(dr["deletion"]) : null;
            return viewModel;
        }
    }
}
