/*
 * Thin view-model layer that hands report header queries to the DAOs and passes their collections
 * back unchanged. Each method creates its own DAO instance, except the revert query, which uses a
 * static DAO method, and the class keeps no state of its own.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using winreg.Helpers;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using winreg.Model;
using System.Security.Cryptography;

namespace winreg.ViewModel
{
    /// <summary>
    /// Inherits change notification from ObservableObject but raises no notifications itself.
    /// </summary>
    class ReportViewModel : ObservableObject
    {
        /// <summary>
        /// The empty collection made first is replaced by the DAO's result, so the caller gets
        /// exactly what getAllFarmerXmlReportDetail returns.
        /// </summary>
        public ObservableCollection<ViewFarmerXmlReportDetail> LoadCRHZReportData()
        {
            ReportHeaderDAO reportObj = new ReportHeaderDAO();
            ObservableCollection<ViewFarmerXmlReportDetail> crhzreport = new ObservableCollection<ViewFarmerXmlReportDetail>();

            crhzreport = reportObj.getAllFarmerXmlReportDetail();

            return crhzreport;
        }

        /// <summary>
        /// Filters by animal number entirely inside the DAO query, and this method does no checking
        /// of its own.
        /// </summary>
        public ObservableCollection<ViewFarmerXmlReportDetail> GetCRHZReportDataByAnimalNr(string animalNr)
        {
            ReportHeaderDAO reportObj = new ReportHeaderDAO();
            ObservableCollection<ViewFarmerXmlReportDetail> crhzreport = new ObservableCollection<ViewFarmerXmlReportDetail>();

            crhzreport = reportObj.getAllFarmerXmlReportDetailByAnimalNr(animalNr);

            return crhzreport;
        }

        /// <summary>
        /// All five filters, including the start and end dates, are passed on as raw strings, so
        /// any parsing or validation happens in the DAO.
        /// </summary>
        public ObservableCollection<ViewFarmerXmlReportDetail> GetCRHZReportBasedOnFilter(string usneCislo, string stavHlasenia, string sDatStart,
            string sDatEnd, string operationCode)
        {
            ReportHeaderDAO reportObj = new ReportHeaderDAO();
            ObservableCollection<ViewFarmerXmlReportDetail> crhzreport = new ObservableCollection<ViewFarmerXmlReportDetail>();

            crhzreport = reportObj.getAllFarmerXmlReportDetailBasedOnFilter(usneCislo, stavHlasenia, sDatStart, sDatEnd, operationCode);

            return crhzreport;
        }

        /// <summary>
        /// Passes the list of animal pairs straight to the DAO's AB pair query.
        /// </summary>
        public ObservableCollection<ViewFarmerXmlReportDetail> GetCRHZReportABPair(List<StructCreateABReportAnimals> createABReportAnimals)
        {
            ReportHeaderDAO reportObj = new ReportHeaderDAO();
            ObservableCollection<ViewFarmerXmlReportDetail> crhzreport = new ObservableCollection<ViewFarmerXmlReportDetail>();

            crhzreport = reportObj.getAllFarmerXmlReportDetailABPair(createABReportAnimals);

            return crhzreport;
        }

        /// <summary>
        /// Internal and static-backed, it returns a List of CRHZReport rather than an observable
        /// collection.
        /// </summary>
        internal List<CRHZReport> GetCRHZRevertReport(List<StructCreateABReportAnimals> createABReportAnimals)
        {
            List<CRHZReport> crhzreport = new List<CRHZReport>();
            crhzreport = ReportDetailsDAO.GetCRHZRevertReport(createABReportAnimals);
            return crhzreport;
        }

    }
}
