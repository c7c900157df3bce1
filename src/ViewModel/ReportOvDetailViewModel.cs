/*
 * Turns rows of report detail data into ReportOvDetailViewModel objects, one object per row. The
 * two Get methods each create a fresh DAO and return its collection as-is. The two to...Models
 * methods read only the first table of a DataSet and pass each row to toDetailViewModel, which
 * does the column-by-column mapping. Some columns must be present and others are optional, so one
 * mapper serves result sets of different shapes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using winreg.Helpers;
using winreg.Helpers.DAO;

namespace winreg.ViewModel
{
    /// <summary>
    /// Serves both as the row model and as the mapper, so the conversion methods are instance
    /// methods that build new instances of the same class.
    /// </summary>
    public class ReportOvDetailViewModel
    {
        /// <summary>
        /// Stays null when the source table has no id column, so callers cannot rely on it to
        /// identify a row.
        /// </summary>
        public int? id { get; set; }
        public int strana { get; set; }
        public int riadok { get; set; }
        public int reportId { get; set; }
        public string reportType { get; set; }
        public string errCode { get; set; }
        public string reportCode { get; set; }
        public string errText { get; set; }
        public string operationCode { get; set; }
        public string operationName { get; set; }
        public string cisloZviera { get; set; }
        public string udalost { get; set; }
        public string farmCode { get; set; }
        public string kodKrajiny { get; set; }
        public string farmToCode { get; set; }
        /// <summary>
        /// Always filled by toDetailViewModel, either from the row's reportDate or from a fixed
        /// fallback date.
        /// </summary>
        public DateTime? datum { get; set; }
        public DateTime? datumUdalosti { get; set; }
        public DateTime? datumUhynu { get; set; }
        public bool? enablecreate { get; set; }
        public string localOperationCode { get; set; }
        public bool? enableReportToRegister { get; set; }

        public string reportState { get; set; }
        public string deletion { get; set; }
        public string statM { get; set; }
        public string cisloM { get; set; }
        public string stat0 { get; set; }
        public string cislo0 { get; set; }
        public string pl1 { get; set; }
        public string pl2 { get; set; }
        public string pl3 { get; set; }
        public string pl4 { get; set; }
        public string krv { get; set; }
        public string plemSkladba { get; set; }

        /// <summary>
        /// Builds a new ReportDetailsOvDAO on every call and holds no state between calls.
        /// </summary>
        public ObservableCollection<ReportOvDetailViewModel> GetCEHZReportRowsById(int reportId, DateTime reportDate)
        {
            ReportDetailsOvDAO obj = new ReportDetailsOvDAO();
            var tmp = obj.getOVDetailReportByReportId(reportId, reportDate);
            return tmp;
        }
        /// <summary>
        /// Same as GetCEHZReportRowsById but goes through ReportDetailsKyDAO and its Ky query.
        /// </summary>
        public ObservableCollection<ReportOvDetailViewModel> GetKyCEHZReportRowsById(int reportId, DateTime reportDate)
        {
            ReportDetailsKyDAO obj = new ReportDetailsKyDAO();
            var tmp = obj.getKyDetailReportByReportId(reportId, reportDate);
            return tmp;
        }

        /// <summary>
        /// Only Tables[0] is read, and a DataSet with no tables fails on that index. An empty first
        /// table gives an empty collection.
        /// </summary>
        public ObservableCollection<ReportOvDetailViewModel> toDetailViewModels(DataSet ds)
        {
            ObservableCollection<ReportOvDetailViewModel> objList = new ObservableCollection<ReportOvDetailViewModel>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                objList.Add(toDetailViewModel(dr));
            }
            return objList;
        }

        // Helper method to convert DataSet to List<ReportOvDetailViewModel>
        public List<ReportOvDetailViewModel> toListDetailViewModels(DataSet ds)
        {
            // Same mapping as toDetailViewModels, but returns a plain List, which has no change
            // notification.
            List<ReportOvDetailViewModel> objList = new List<ReportOvDetailViewModel>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                objList.Add(toDetailViewModel(dr));
            }
            return objList;
        }

        // Helper method to convert a DataRow to a ReportOvDetailViewModel
        public ReportOvDetailViewModel toDetailViewModel(DataRow dr)
        {
            // Starts at DateTime's default value, which every branch below overwrites.
            DateTime reportDate = new DateTime();
            // For rows whose udalost is "17", the reportDate column is never read, so those rows
            // map even if the table has no such column.
            if (dr["udalost"].ToString() == "17")
            {
                reportDate = new DateTime(2024, 7, 1);
            }
            else if (!DateTime.TryParse(dr["reportDate"].ToString(), out reportDate))
            {
                // A DBNull reportDate turns into an empty string, so it fails to parse and gets
                // the same fixed date as text that cannot be read.
                reportDate = new DateTime(2024, 7, 1);
            }

            // pageNr and lineNr are cast directly, so DBNull there throws. A null reportId becomes
            // 0. Columns read without a Contains check must exist or the indexer throws. Absent
            // optional columns default to "" for most fields, and to null for localOperationCode,
            // farmToCode, reportState and deletion. enableReportToRegister defaults to false.
            // operationCode is a second copy of udalost.
            return new ReportOvDetailViewModel
            {
                id = dr.Table.Columns.Contains("id") ? Utils.setDbNullToInt(dr["id"]) : null,
                strana = (int)dr["pageNr"],
                riadok = (int)dr["lineNr"],
                reportId = dr["reportId"] == DBNull.Value ? 0 : (int)dr["reportId"],
                udalost = Utils.setDbNullToEmpty(dr["udalost"]),
                reportCode = Utils.setDbNullToEmpty(dr["reportCode"]),
                operationName = Utils.setDbNullToEmpty(dr["operationName"]),
                datum = reportDate,
                datumUdalosti = (dr["datumUdalosti"] != DBNull.Value) ? Convert.ToDateTime(dr["datumUdalosti"]) : null,
                errText = Utils.setDbNullToEmpty(dr["errText"]),
                operationCode = Utils.setDbNullToEmpty(dr["udalost"]),
                cisloZviera = dr.Table.Columns.Contains("cislo") ? Utils.setDbNullToEmpty(dr["cislo"]) : "",
                reportType = dr.Table.Columns.Contains("reportType") ? Utils.setDbNullToEmpty(dr["reportType"]) : "",
                farmCode = dr.Table.Columns.Contains("farmCode") ? Utils.setDbNullToEmpty(dr["farmCode"]) : "",
                kodKrajiny = dr.Table.Columns.Contains("kodKrajiny") ? Utils.setDbNullToEmpty(dr["kodKrajiny"]) : "",
                localOperationCode = dr.Table.Columns.Contains("localOperationCode") ? 
                                     Utils.setDbNullToEmpty(dr["localOperationCode"]) : null,
                farmToCode = dr.Table.Columns.Contains("farmToCode") ? Utils.setDbNullToEmpty(dr["farmToCode"]) : null,
                enableReportToRegister = dr.Table.Columns.Contains("enableReportToRegister") ? 
                                     Utils.setDbNullToBool(dr["enableReportToRegister"]) : false,
                reportState = dr.Table.Columns.Contains("reportState") ? Utils.setDbNullToEmpty(dr["reportState"]) : null,
                deletion = dr.Table.Columns.Contains("deletion") ? Utils.setDbNullToEmpty(dr["deletion"]) : null,
                statM = dr.Table.Columns.Contains("statM") ? Utils.setDbNullToEmpty(dr["statM"]) : "",
                cisloM = dr.Table.Columns.Contains("cisloM") ? Utils.setDbNullToEmpty(dr["cisloM"]) : "",
                stat0 = dr.Table.Columns.Contains("stat0") ? Utils.setDbNullToEmpty(dr["stat0"]) : "",
                cislo0 = dr.Table.Columns.Contains("cislo0") ? Utils.setDbNullToEmpty(dr["cislo0"]) : "",
                pl1 = dr.Table.Columns.Contains("pl1") ? Utils.setDbNullToEmpty(dr["pl1"]) : "",
                pl2 = dr.Table.Columns.Contains("pl2") ? Utils.setDbNullToEmpty(dr["pl2"]) : "",
                pl3 = dr.Table.Columns.Contains("pl3") ? Utils.setDbNullToEmpty(dr["pl3"]) : "",
                pl4 = dr.Table.Columns.Contains("pl4") ? Utils.setDbNullToEmpty(dr["pl4"]) : "",
                krv = dr.Table.Columns.Contains("krv") ? Utils.setDbNullToEmpty(dr["krv"]) : "",
                plemSkladba = dr.Table.Columns.Contains("plemSkladba") ? Utils.setDbNullToEmpty(dr["plemSkladba"]) : "",
                datumUhynu = dr.Table.Columns.Contains("datumUhynu") ? 
                            (dr["datumUhynu"] != DBNull.Value ? Convert.ToDateTime(dr["datumUhynu"]) : null) : null
            };
        }
    }
}
