/*
 * Two shapes for report rows and a converter from database results to a bindable view.
 * FarmerXmlReport wraps a page of FarmerXmlReportDetail rows. ViewFarmerXmlReportDetail is the
 * display form, built from the first table of a DataSet by toViewFarmerXmlReportDetail, which maps
 * each DataRow through its single-row overload. The view raises PropertyChanged only for
 * IsChecked, so its other properties give no change notice.
 */
using Microsoft.UI.Xaml.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace winreg.Helpers.ApiModel
{
    internal class FarmerXmlReport
    {
        public object info { get; set; }
        public object count { get; set; }
        public bool hasNext { get; set; }
        public object filterValues { get; set; }
        public List<FarmerXmlReportDetail> data { get; set; }
    }
    public class FarmerXmlReportDetail
    {   
        public int id { get; set; }
        public string reportCode { get; set; }
        public object farmFromCode { get; set; }
        public object farmToCode { get; set; }
        public string farmName { get; set; }
        public object farmToName { get; set; }
        public int speciesCode { get; set; }
        public DateTime? reportDate { get; set; }
        public int? reportState { get; set; }
        public string reportType { get; set; }
        public string speciesShortName { get; set; }
        public bool hasError { get; set; }
        public DateTime? createDate { get; set; }
        public string farmCode { get; set; }
        public string speciesName { get; set; }
        public List<string> reportNotices { get; set; }
    }
    public class ViewFarmerXmlReportDetail : INotifyPropertyChanged
    {   
        public int id { get; set; }
        public string reportCode { get; set; }
        public string farmName { get; set; }
        public string reportDateFormated { get; set; }
        public DateTime reportDate { get; set; }
        public string formatedReportDate { get; set; }
        public string reportState { get; set; }
        public string statusName { get; set; }
        public string speciesShortName { get; set; }
        public bool? hasError { get; set; } = false;
        public long nrOfRows { get; set; }
        public string reportType { get; set; }
        public bool? enablecreate { get; set; }
        public bool? enablerevert { get; set; }
        public bool? enableReportToRegister { get; set; }
        /// <summary>
        /// buttonEnabled is derived by the row converter from enablecreate, enablerevert and
        /// enableReportToRegister. It is not recomputed when those properties change later.
        /// </summary>
        public bool buttonEnabled { get; set; }

        private bool _isChecked;
        public bool IsChecked
        {
            get => _isChecked;
            set
            {
                if (_isChecked != value)
                {
                    _isChecked = value;
                    OnPropertyChanged(nameof(IsChecked));
                }
            }
        }
        public string farmToName { get; set; }
        public string farmCode { get; set; }
        public string farmToCode { get; set; }
        public string deletion { get; set; }
        public DateTime? datumUhynu { get; set; }
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Reads only ds.Tables[0] and adds one view row per data row in row order; an empty table
        /// gives an empty collection. The method builds new objects and does not use the instance
        /// it is called on.
        /// </summary>
        public ObservableCollection<ViewFarmerXmlReportDetail> toViewFarmerXmlReportDetail(DataSet ds)
        {
            ObservableCollection<ViewFarmerXmlReportDetail> viewFarmerXmlReportDetail = new ObservableCollection<ViewFarmerXmlReportDetail>();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                viewFarmerXmlReportDetail.Add(toViewFarmerXmlReportDetail(row));
            }
            return viewFarmerXmlReportDetail;
        }

        public ViewFarmerXmlReportDetail toViewFarmerXmlReportDetail(DataRow dr)
        {
            ViewFarmerXmlReportDetail viewFarmerXmlReportDetail = new ViewFarmerXmlReportDetail();
            viewFarmerXmlReportDetail.buttonEnabled = false;
            // A DBNull id becomes 0; any other value must be a boxed int, because the direct cast
            // throws on other types such as long.
            viewFarmerXmlReportDetail.id = dr["id"] == System.DBNull.Value ? 0 : (int)dr["id"];
            viewFarmerXmlReportDetail.reportCode = dr["reportCode"] == System.DBNull.Value ? "Neodoslané hlásenia" : (string)dr["reportCode"];
            // reportDate, reportType, formatedReportDate, farmName and nrOfRows are cast directly.
            // Each column must therefore exist and hold a non-null value of exactly DateTime,
            // string, string, string and long respectively; DBNull or another type throws.
            viewFarmerXmlReportDetail.reportDate = (DateTime)dr["reportDate"];
            viewFarmerXmlReportDetail.reportType = (string)dr["reportType"];
            viewFarmerXmlReportDetail.reportDateFormated = (string)dr["formatedReportDate"];
            viewFarmerXmlReportDetail.farmName = (string)dr["farmName"];
            // reportState and speciesShortName go through ToString, so a DBNull value becomes the
            // empty string rather than throwing.
            viewFarmerXmlReportDetail.reportState = dr["reportState"].ToString();
            viewFarmerXmlReportDetail.statusName = dr.Table.Columns.Contains("StatusName") ? dr["StatusName"].ToString() : "";
            viewFarmerXmlReportDetail.speciesShortName = dr["speciesShortName"].ToString();
            viewFarmerXmlReportDetail.nrOfRows = (long)dr["nrOfRows"];
            // The hasError and enablecreate columns must exist. An empty or DBNull value gives
            // null; otherwise Convert.ToBoolean turns the value into true or false, and it throws
            // on text it cannot read, such as "yes".
            viewFarmerXmlReportDetail.hasError = String.IsNullOrEmpty(dr["hasError"].ToString()) ? null :  Convert.ToBoolean(dr["hasError"]);
            viewFarmerXmlReportDetail.enablecreate = String.IsNullOrEmpty(dr["enablecreate"].ToString()) ? null : Convert.ToBoolean(dr["enablecreate"]);
            viewFarmerXmlReportDetail.deletion = dr.Table.Columns.Contains("deletion") ? dr["deletion"].ToString() : "";
            // enablerevert and enableReportToRegister have three outcomes. A missing column gives
            // false, and a present but empty or DBNull value gives null. Any other value goes
            // through Convert.ToBoolean, so 1 becomes true.
            viewFarmerXmlReportDetail.enablerevert = dr.Table.Columns.Contains("enablerevert") ? 
                (String.IsNullOrEmpty(dr["enablerevert"].ToString()) ? null : Convert.ToBoolean(dr["enablerevert"])) : false;
            viewFarmerXmlReportDetail.enableReportToRegister = dr.Table.Columns.Contains("enableReportToRegister") ?
                (String.IsNullOrEmpty(dr["enableReportToRegister"].ToString()) ? null : Convert.ToBoolean(dr["enableReportToRegister"])) : false;
            viewFarmerXmlReportDetail.farmToName = dr.Table.Columns.Contains("farmToName")? dr["farmToName"].ToString() : "";
            viewFarmerXmlReportDetail.farmCode = dr.Table.Columns.Contains("farmCode") ? dr["farmCode"].ToString() : "";
            viewFarmerXmlReportDetail.farmToCode = dr.Table.Columns.Contains("farmToCode") ? dr["farmToCode"].ToString() : "";

            // datumUhynu is set only when the column exists and its text parses as a date under
            // the current culture; otherwise it stays null.
            DateTime parsedDatumUhynu;
            if (dr.Table.Columns.Contains("datumUhynu") && DateTime.TryParse(dr["datumUhynu"].ToString(), out parsedDatumUhynu))
            {
                viewFarmerXmlReportDetail.datumUhynu = parsedDatumUhynu;
            }

            // buttonEnabled becomes true when at least one of the three flags is exactly true, and
            // null counts as not true. For example, enablecreate null, enablerevert false and
            // enableReportToRegister true gives true.
            if (viewFarmerXmlReportDetail.buttonEnabled == false)
            {
                if (viewFarmerXmlReportDetail.enablecreate is true || viewFarmerXmlReportDetail.enableReportToRegister is true
                    || viewFarmerXmlReportDetail.enablerevert is true)
                {
                    viewFarmerXmlReportDetail.buttonEnabled = true;
                }
                else
                {
                    viewFarmerXmlReportDetail.buttonEnabled = false;
                }
            }

            return viewFarmerXmlReportDetail;
        }
    }
}
