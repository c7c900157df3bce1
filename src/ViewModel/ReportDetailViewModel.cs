/*
 * Holds one detail row of an animal report as properties and builds such rows from database
 * results. The Get… methods pass the lookup to ReportDetailsDAO and return the collection it gives
 * back. The DataSet overloads walk the first table and send each DataRow to
 * toDetailViewModel(DataRow), which maps it column by column. A separate mapper turns a summary
 * row into a ViewFarmerXmlReportDetail. The loaders and mappers read no instance fields, so a
 * blank instance can be created just to call them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using winreg.Helpers;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;
using winreg.Model;

namespace winreg.ViewModel
{
    internal class ReportDetailViewModel
    {
        public int reportId { get; set; }
        public int strana { get; set; }
        public int riadok { get; set; }
        public string? reportCode { get; set; }
        /// <summary>
        /// statZviera and rejected are not filled by toDetailViewModel(DataRow), so rows built
        /// there leave them null.
        /// </summary>
        public string? statZviera { get; set; }
        public string? cisloZviera { get; set; }
        public string? cisloM { get; set; }
        public string? statM { get; set; }
        public string? operationCode { get; set; }
        public string? operationName { get; set; }
        public string? dojciacaKrava { get; set; }
        public string? dojnica { get; set; }
        public string? race1Code { get; set; }
        public string? race1Text { get; set; }
        public string? race1Rate { get; set; }
        public string? race2Code { get; set; }
        public string? race2Text { get; set; }
        public string? race2Rate { get; set; }
        public string? race3Code { get; set; }
        public string? race3Text { get; set; }
        public string? race3Rate { get; set; }
        public string? race4Code { get; set; }
        public string? race4Text { get; set; }
        public string? race4Rate { get; set; }
        public string? farbaSrstiKod { get; set; }
        public string? farbaSrsti { get; set; }
        public DateTime? datum { get; set; }
        public DateTime? dateOfDeath { get; set; }
        public string? rejected { get; set; }
        public string? errText { get; set; }
        public string? errCode { get; set; }
        public string? reportType { get; set; }
        public string? farmCode { get; set; }
        public string? farmToCode { get; set; }
        public string? farmToName { get; set; }
        /// <summary>
        /// IsChecked is not read from the database, so every mapped row starts out false.
        /// </summary>
        public bool IsChecked { get; set; }
        public bool? enablecreate { get; set; }
        public string? deletion { get; set; }
        public string? udalost { get; set; }


        /// <summary>
        /// Delegates to ReportDetailsDAO for one report's rows and returns the collection it gives
        /// back unchanged.
        /// </summary>
        public ObservableCollection<ReportDetailViewModel> GetCRHZReportRowsById(int reportId)
        {
            ReportDetailsDAO reportDetailsDAO = new ReportDetailsDAO();
            ObservableCollection<ReportDetailViewModel> data = new ObservableCollection<ReportDetailViewModel>();
            data = reportDetailsDAO.getHDDetailReportByReportId(reportId);
            return data;
        }

        /// <summary>
        /// Same as above for several reports at once; the ids are passed as strings, which is the
        /// type the DAO method takes.
        /// </summary>
        public ObservableCollection<ReportDetailViewModel> GetCRHZReportRowsByIds(List<string> reportIds)
        {
            ReportDetailsDAO reportDetailsDAO = new ReportDetailsDAO();
            ObservableCollection<ReportDetailViewModel> data = new ObservableCollection<ReportDetailViewModel>();
            data = reportDetailsDAO.getHDDetailReportByReportIds(reportIds);
            return data;
        }

        /// <summary>
        /// Looks rows up by animal code rather than by report id, through the DAO's
        /// getHDDetailReportByAnimaCode.
        /// </summary>
        public ObservableCollection<ReportDetailViewModel> GetCRHZReportRowsByAnimalCode(string animalCode)
        {
            ReportDetailsDAO reportDetailsDAO = new ReportDetailsDAO();
            ObservableCollection<ReportDetailViewModel> data = new ObservableCollection<ReportDetailViewModel>();
            data = reportDetailsDAO.getHDDetailReportByAnimaCode(animalCode);
            return data;
        }

        /// <summary>
        /// Only the first table of the DataSet is read, and rows keep their table order; a DataSet
        /// with no tables throws. ObservableCollection raises change notifications when items are
        /// added or removed, which suits UI binding.
        /// </summary>
        public ObservableCollection<ReportDetailViewModel> toDetailViewModel(DataSet ds)
        {
            var reports = new ObservableCollection<ReportDetailViewModel>();
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                reports.Add(toDetailViewModel(r));
            }
            return reports;
        }

        /// <summary>
        /// Same mapping as the overload above, but into a plain List.
        /// </summary>
        public List<ReportDetailViewModel> toListDetailViewModel(DataSet ds)
        {
            var reports = new List<ReportDetailViewModel>();
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                reports.Add(toDetailViewModel(r));
            }
            return reports;
        }

        /// <summary>
        /// Maps one row field by field. Most text columns go through Utils.setDbNullToEmpty.
        /// datumUhynu and reportId are optional columns checked with Columns.Contains. Every other
        /// column named here must exist, or the DataRow indexer throws ArgumentException.
        /// </summary>
        public ReportDetailViewModel toDetailViewModel(DataRow dr)
        {
            ReportDetailViewModel viewModel = new ReportDetailViewModel();
            // The indexer returns DBNull rather than null for empty cells, so the check tests the
            // text; an empty cell leaves strana and riadok at 0.
            if (!string.IsNullOrEmpty(dr["riadok"].ToString()))
            {
                // The riadok column holds page and line as text, such as "3/12", which gives
                // strana 3 and riadok 12. Text without a slash throws at index [1], and a
                // non-numeric part throws FormatException from int.Parse.
                string pageNr = dr["riadok"].ToString().Split('/')[0];
                string lineNr = dr["riadok"].ToString().Split('/')[1];
                viewModel.strana = int.Parse(pageNr);
                viewModel.riadok = int.Parse(lineNr);
            }
            viewModel.reportCode = Utils.setDbNullToEmpty(dr["reportCode"]);
            viewModel.cisloZviera = Utils.setDbNullToEmpty(dr["cislo"]);
            viewModel.dojciacaKrava = Utils.setDbNullToEmpty(dr["dojciacaKrava"]); 
            viewModel.operationCode = Utils.setDbNullToEmpty(dr["operationCode"]);
            viewModel.operationName = Utils.setDbNullToEmpty(dr["operationName"]);
            viewModel.udalost = Utils.setDbNullToEmpty(dr["udalost"]);
            viewModel.statM = Utils.setDbNullToEmpty(dr["statM"]); ;
            viewModel.cisloM = Utils.setDbNullToEmpty(dr["cisloM"]);
            viewModel.dojnica = Utils.setDbNullToEmpty(dr["dojnica"]);
            viewModel.race1Code = Utils.setDbNullToEmpty(dr["race1Code"]);
            viewModel.race1Text = Utils.setDbNullToEmpty(dr["race1Text"]);
            viewModel.race1Rate = Utils.setDbNullToEmpty(dr["race1Rate"]);
            viewModel.race2Code = Utils.setDbNullToEmpty(dr["race2Code"]);
            viewModel.race2Text = Utils.setDbNullToEmpty(dr["race2Text"]);
            viewModel.race2Rate = Utils.setDbNullToEmpty(dr["race2Rate"]);
            viewModel.race3Code = Utils.setDbNullToEmpty(dr["race3Code"]);
            viewModel.race3Text = Utils.setDbNullToEmpty(dr["race3Text"]);
            viewModel.race3Rate = Utils.setDbNullToEmpty(dr["race3Rate"]);
            viewModel.race4Code = Utils.setDbNullToEmpty(dr["race4Code"]);
            viewModel.race4Text = Utils.setDbNullToEmpty(dr["race4Text"]);
            viewModel.race4Rate = Utils.setDbNullToEmpty(dr["race4Rate"]);
            viewModel.farbaSrsti = Utils.setDbNullToEmpty(dr["farbaSrsti"]);
            viewModel.farbaSrstiKod = Utils.setDbNullToEmpty(dr["farbaSrstiKod"]);
            viewModel.errCode = Utils.setDbNullToEmpty(dr["errCode"]);
            viewModel.errText = Utils.setDbNullToEmpty(dr["errText"]);
            viewModel.reportType = Utils.setDbNullToEmpty(dr["reportType"]);
            viewModel.farmCode = Utils.setDbNullToEmpty(dr["farmCode"]);
            viewModel.farmToCode = Utils.setDbNullToEmpty(dr["farmToCode"]);
            viewModel.farmToName = Utils.setDbNullToEmpty(dr["farmToName"]);
            // An empty cell gives null. Otherwise the value is unboxed directly, so the column
            // must hold a DateTime; a date stored as text would throw InvalidCastException.
            viewModel.datum = string.IsNullOrEmpty(dr["datum"].ToString()) ? null : (DateTime?)dr["datum"];
            // datumUhynu is optional. If the column is missing, or its text does not parse as a
            // date in the current culture, dateOfDeath stays null instead of throwing.
            if (dr.Table.Columns.Contains("datumUhynu"))
            {
                DateTime dateOfDeath;
                if (DateTime.TryParse(dr["datumUhynu"].ToString(), out dateOfDeath))
                {
                    viewModel.dateOfDeath = dateOfDeath;
                }
            }
            // reportId is read only when the column exists and is not empty; otherwise it is 0.
            // The cast needs a boxed int, so a long or decimal column would throw.
            viewModel.reportId = dr.Table.Columns.Contains("reportId") && !string.IsNullOrEmpty(dr["reportId"].ToString())  ? (int)dr["reportId"] : 0;
            // An empty cell gives null. Otherwise Convert.ToBoolean accepts a bool, the text
            // "True" or "False", or a number, where nonzero means true.
            viewModel.enablecreate = string.IsNullOrEmpty(dr["enablecreate"].ToString()) ? null : Convert.ToBoolean(dr["enablecreate"]);
            viewModel.deletion = Utils.setDbNullToEmpty(dr["deletion"]);
            return viewModel;
        }

        /// <summary>
        /// Unlike the mapper above, most fields here use direct casts. A DBNull in id, reportCode,
        /// reportDate, reportType, formatedReportDate, farmName or nrOfRows therefore throws
        /// InvalidCastException. Only reportState and speciesShortName go through ToString, where
        /// DBNull becomes an empty string.
        /// </summary>
        public ViewFarmerXmlReportDetail toViewFarmerXmlReportDetail(DataRow dr)
        {
            ViewFarmerXmlReportDetail viewModel = new ViewFarmerXmlReportDetail();
            viewModel.id = (int)dr["id"];
            viewModel.reportCode = (string)dr["reportCode"];
            viewModel.reportDate = (DateTime)dr["reportDate"];
            viewModel.reportType = (string)dr["reportType"];
            viewModel.reportDateFormated = (string)dr["formatedReportDate"];
            viewModel.farmName = (string)dr["farmName"];
            viewModel.reportState = dr["reportState"].ToString();
            viewModel.speciesShortName = dr["speciesShortName"].ToString();
            // nrOfRows must arrive as a 64-bit integer; a boxed int here would fail the cast to
            // long.
            viewModel.nrOfRows = (long)dr["nrOfRows"];

            return viewModel;
        }

        /// <summary>
        /// Passes the report id and the list of animal pairs to the DAO and returns its collection
        /// as is.
        /// </summary>
        public ObservableCollection<ReportDetailViewModel> GetCRHZReportRowsABPair(int reportId, List<StructCreateABReportAnimals> createABReportAnimals)
        {
            ReportDetailsDAO reportDetailsDAO = new ReportDetailsDAO();
            ObservableCollection<ReportDetailViewModel> data = new ObservableCollection<ReportDetailViewModel>();
            data = reportDetailsDAO.getHDDetailReportABPair(reportId, createABReportAnimals);
            return data;
        }
    }
}
