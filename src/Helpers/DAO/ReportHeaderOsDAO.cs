/*
 * Reads and changes report headers in a MySQL database, with every statement going through one
 * DbHelper. Most reads query the view pig_rhzHlaseniaView, while the update and the delete work on
 * the reportheader table. Lookups return lists of header ids or report rows. The report rows are
 * turned into an ObservableCollection of ViewFarmerXmlReportDetail through that class's
 * toViewFarmerXmlReportDetail. The farm-scoped queries take the current farm and species from
 * AppDataDAO.Instance, so their results depend on the session state held there. Dates are passed
 * as yyyy-MM-dd strings and compared with DATE_FORMAT(reportDate) as text; this orders correctly
 * because both sides are zero-padded and fixed-width.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Linq;
using winreg.Helpers.ApiModel;

namespace winreg.Helpers.DAO {
    class ReportHeaderOsDAO {
        /// <summary>
        /// Every method below runs its SQL through this one helper, which is created together with
        /// the DAO instance.
        /// </summary>
        private DbHelper dbHelper = new DbHelper();

        /// <summary>
        /// Gets the reportheaderids.
        /// </summary>
        /// <param name="species">The species.</param>
        /// <param name="toDate">To date.</param>
        public List<int> getAllReportHeaderIdsToDate(int species, DateTime toDate) {
            List<int> reportHeaderIds = new List<int>();
            // The date is formatted with the invariant culture, so the string stays yyyy-MM-dd
            // whatever the machine's regional settings are. That fixed format is what makes the
            // text comparison in the query a valid date comparison.
            List<MySqlParameter> parameters = new List<MySqlParameter> {
                new MySqlParameter("@species", species),
                new MySqlParameter("@reportDate", toDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)) };

            // Only the day part of reportDate is compared, so the time of day is ignored. A header
            // dated on toDate itself is included because the test is >=, as are all later ones.
            DataSet ds = dbHelper.ExecuteQuery(@"SELECT id FROM pig_rhzHlaseniaView WHERE speciescode = @species 
                            and DATE_FORMAT(reportDate, ""%Y-%m-%d"") >= @reportDate",
                                                CommandType.Text, parameters.ToArray());

            // The first column of each row is read as int. If the query finds nothing, the result
            // is an empty list, not null.
            reportHeaderIds = ds.Tables[0].AsEnumerable().Select(r => r.Field<int>(0)).ToList();

            return reportHeaderIds;
        }

        /// <summary>
        /// Runs one query per entry in reportStates and appends the ids in that order. An empty
        /// list returns an empty result without touching the database, and a state listed twice
        /// adds its ids twice. Here species is matched as text against speciesShortName, not as the
        /// numeric species code used by getAllReportHeaderIdsToDate.
        /// </summary>
        public List<int> getAllReportHeaderIdsByReportState(List<int> reportStates, string species) {
            List<int> reportHeaderIds = new List<int>();

            foreach (int reportState in reportStates) {
                // The parameters are rebuilt for each state, because every call to ExecuteQuery
                // gets its own array.
                List<MySqlParameter> parameters = new List<MySqlParameter> {
                new MySqlParameter("@species", species),
                new MySqlParameter("@reportStateId", reportState)};

                DataSet ds = dbHelper.ExecuteQuery(@"SELECT id FROM reportheader WHERE speciesShortName = @species 
                            and reportState = @reportStateId",
                                                    CommandType.Text, parameters.ToArray());

                reportHeaderIds.AddRange(ds.Tables[0].AsEnumerable().Select(r => r.Field<int>(0)).ToList());
            }

            return reportHeaderIds;
        }

        /// <summary>
        /// Gets all farmer XML report details.
        /// </summary>
        public ObservableCollection<ViewFarmerXmlReportDetail> getAllFarmerXmlReportDetail() {
            // This instance serves only as the object whose toViewFarmerXmlReportDetail converts
            // the DataSet; its own fields are never filled.
            ViewFarmerXmlReportDetail selectedFarmerXmlReportDetail = new ViewFarmerXmlReportDetail();
            // The same @farmCode value feeds several places in the query: the farm filter, both
            // joins and two of the flag expressions.
            List<MySqlParameter> parameters = new List<MySqlParameter> {
                new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                new MySqlParameter("@speciesShortName", AppDataDAO.Instance.speciesCode) };

            // Inner query: enablecreate is true when unconfirmedreports has the header assigned to
            // this farm. enableReportToRegister is true when the state is 3 or the header belongs
            // to this farm, and no pig_animals row matches the header's page/line. Because
            // p.reportPageRow is in the inner GROUP BY, a header can yield several rows. The outer
            // query then merges rows that differ only in enableReportToRegister, keeping MAX, so a
            // single true wins. INSTR(...) > 1 matches a farm code found in reportCode anywhere
            // except at its first character.
            DataSet ds = dbHelper.ExecuteQuery(@"
select 
id,reportCode,reportDate,reportType,formatedReportDate,farmName,reportState,StatusName,speciesShortName,nrOfRows,hasError,farmToName,enablecreate, max(enableReportToRegister) as enableReportToRegister,enablerevert
from (
SELECT h.id
	                                                ,h.reportCode
	                                                ,(case when h.reportState = 1 then STR_TO_DATE(DATE_FORMAT(h.reportDate, '%Y-%m-%d'), '%Y-%m-%d') else h.reportDate end) as reportDate
	                                                ,h.reportType
	                                                ,h.formatedReportDate
	                                                ,h.farmName
	                                                ,h.reportState
	                                                ,h.StatusName
	                                                ,h.speciesShortName
	                                                ,count(h.id) as nrOfRows
	                                                ,h.hasError
                                                    ,h.farmToName
													,CASE when (u.id is not null) THEN true ELSE false END AS enablecreate
                                                    ,case when ((h.reportState = 3 or h.farmCode = @farmCode) and p.registerPage is null) then true else false end as enableReportToRegister
                                                    ,case when ((DATE(reportDate) = DATE(now())) or (h.reportState = 6 and h.farmCode = @farmCode)) THEN true else false end as enablerevert
                                                FROM pig_rhzhlaseniaview h
                                                	left join unconfirmedreports u on h.id = u.id and @farmCode = u.assignedFarm
                                                    left join pig_animals p on h.id = p.crhzreportid and p.farmCode = @farmCode and p.reportPageRow = concat(h.pageNr, '/', h.lineNr)
                                                WHERE (h.farmCode = @farmCode or INSTR(h.reportCode, @farmCode) > 1) and h.speciesShortName = @speciesShortName
                                                GROUP BY h.id
	                                                ,h.reportCode
	                                                ,(case when h.reportState = 1 then STR_TO_DATE(DATE_FORMAT(h.reportDate, '%Y-%m-%d'), '%Y-%m-%d') else h.reportDate end)
	                                                ,h.reportType
	                                                ,h.formatedReportDate
	                                                ,h.farmName
                                                    ,h.farmToName
	                                                ,h.reportState
	                                                ,h.speciesShortName
	                                                ,h.nrOfRows
	                                                ,h.hasError
	                                                ,u.id
	                                                ,p.reportPageRow
                                                ORDER BY h.reportDate desc
                                                ) a
                                                group by id,reportCode,reportDate,reportType,formatedReportDate,farmName,reportState,StatusName,speciesShortName,nrOfRows,hasError,farmToName,enablecreate,enablerevert;",
                                                            CommandType.Text, parameters.ToArray());

            // The conversion into view objects happens in ViewFarmerXmlReportDetail, so the
            // columns selected above must match what it reads.
            ObservableCollection<ViewFarmerXmlReportDetail> obsViewXmlReportDetails = selectedFarmerXmlReportDetail.toViewFarmerXmlReportDetail(ds);

            return obsViewXmlReportDetails;
        }

        /// <summary>
        /// Gets all farmer XML report details by identifier nr.
        /// </summary>
        /// <param name="identNr">The ident nr.</param>
        public ObservableCollection<ViewFarmerXmlReportDetail> getAllFarmerXmlReportDetailByIdentNr(string identNr) {
            ViewFarmerXmlReportDetail selectedFarmerXmlReportDetail = new ViewFarmerXmlReportDetail();
            // The identifier is wrapped in % so it matches anywhere inside identifikacnyKod.
            // Filtering on r in the WHERE clause drops headers with no detail rows. A header with
            // several matching details comes back once for each match. This query has no farm or
            // species filter.
            List<MySqlParameter> parameters = new List<MySqlParameter> {
                new MySqlParameter("@identNr","%" + identNr + "%") };

            DataSet ds = dbHelper.ExecuteQuery(@"SELECT h.* FROM pig_rhzHlaseniaView h
                                                    left join reportdetailview r on h.ID = r.reportId 
                                                    where r.identifikacnyKod like @identNr 
                                                    order by h.reportDate desc",
                                                            CommandType.Text, parameters.ToArray());

            ObservableCollection<ViewFarmerXmlReportDetail> obsViewXmlReportDetails = selectedFarmerXmlReportDetail.toViewFarmerXmlReportDetail(ds);

            return obsViewXmlReportDetails;
        }

        /// <summary>
        /// Gets all report details based on filter.
        /// </summary>
        /// <param name="identifikacnyKod">The identifikacny kod.</param>
        /// <param name="stavHlasenia">The stav hlasenia.</param>
        /// <param name="sDatStart">The s dat start.</param>
        /// <param name="sDatEnd">The s dat end.</param>
        public ObservableCollection<ViewFarmerXmlReportDetail> getAllFarmerXmlReportDetailBasedOnFilter(string identifikacnyKod, string stavHlasenia, string sDatStart, string sDatEnd) {
            // Writes an Info entry naming this method before the query runs.
            LogMessage.Instance.SaveLogMessage("Info", "getAllFarmerXmlReportDetailBasedOnFilter()", null);
            ViewFarmerXmlReportDetail selectedFarmerXmlReportDetail = new ViewFarmerXmlReportDetail();
            // An empty or null filter argument becomes a null parameter, which switches that
            // condition off. The farm condition always applies; there is no species filter. For
            // state 1, nrOfRows is the count of grouped view rows, because the date is truncated
            // to the day; for other states it is the stored value. enablecreate is true only for
            // states 1 and 3. The dates are compared as yyyy-MM-dd text, so callers must pass them
            // in that format.
            List<MySqlParameter> parameters = new List<MySqlParameter> {
                new MySqlParameter("@identifikacnyKod",string.IsNullOrEmpty(identifikacnyKod) ? null : "%" + identifikacnyKod + "%"),
                new MySqlParameter("@stavHlasenia",string.IsNullOrEmpty(stavHlasenia) ? null : stavHlasenia),
                new MySqlParameter("@sDatStart",string.IsNullOrEmpty(sDatStart) ? null : sDatStart ),
                new MySqlParameter("@sDatEnd",string.IsNullOrEmpty(sDatEnd) ? null : sDatEnd ),
                new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode)};

            // Filter parameters passed as null switch their condition off through the "IS NULL OR"
            // pattern; a null @sDatStart or @sDatEnd likewise leaves that date bound open.
            DataSet ds = dbHelper.ExecuteQuery(@"SELECT h.id
	                                                ,h.reportCode
	                                                ,(case when h.reportState = 1 then STR_TO_DATE(DATE_FORMAT(h.reportDate, '%Y-%m-%d'), '%Y-%m-%d') else h.reportDate end) as reportDate
	                                                ,h.reportType
	                                                ,h.formatedReportDate
	                                                ,h.farmName
	                                                ,h.reportState
	                                                ,h.StatusName
	                                                ,h.speciesShortName
	                                                ,(case when h.reportState = 1 then count(h.nrOfRows) else h.nrOfRows end) as nrOfRows
	                                                ,h.hasError
	                                                ,CASE 
		                                                WHEN h.reportState = 3
			                                                OR h.reportState = 1
			                                                THEN true
		                                                ELSE false
		                                                END AS enablecreate
                                                FROM pig_rhzhlaseniaview h
                                                WHERE (
		                                                @identifikacnyKod IS NULL
		                                                OR (
			                                                @identifikacnyKod IS NOT NULL
			                                                AND h.identifikacnyKod LIKE @identifikacnyKod
			                                                )
		                                                )
	                                                AND (
		                                                @stavHlasenia IS NULL
		                                                OR (
			                                                @stavHlasenia IS NOT NULL
			                                                AND h.StatusName = @stavHlasenia
			                                                )
		                                                )
	                                                AND (@sDatStart IS NULL OR DATE_FORMAT(h.reportDate, ""%Y-%m-%d"") >= @sDatStart)
	                                                AND (@sDatEnd IS NULL OR DATE_FORMAT(h.reportDate, ""%Y-%m-%d"") <= @sDatEnd)
	                                                AND (
		                                                h.farmCode = @farmCode
		                                                OR INSTR(h.reportCode, @farmCode) > 1
		                                                )
                                                GROUP BY h.id
	                                                ,h.reportCode
	                                                ,(case when h.reportState = 1 then STR_TO_DATE(DATE_FORMAT(h.reportDate, '%Y-%m-%d'), '%Y-%m-%d') else h.reportDate end)
	                                                ,h.reportType
	                                                ,h.formatedReportDate
	                                                ,h.farmName
	                                                ,h.reportState
	                                                ,h.speciesShortName
	                                                ,h.nrOfRows
	                                                ,h.hasError
	                                                ,CASE 
		                                                WHEN h.reportState = 3
			                                                OR h.reportState = 1
			                                                THEN true
		                                                ELSE false
		                                                END
                                                ORDER BY h.reportDate desc",
                                                            CommandType.Text, parameters.ToArray());

            // The result is shaped by the same converter used by the other report lists, and it
            // arrives in descending report-date order.
            ObservableCollection<ViewFarmerXmlReportDetail> obsViewXmlReportDetails = selectedFarmerXmlReportDetail.toViewFarmerXmlReportDetail(ds);

            return obsViewXmlReportDetails;
        }

        /// <summary>
        /// Returns every row and column of the view as a raw DataSet, with no farm, species or date
        /// filter. Callers read the rows through Tables[0].
        /// </summary>
        public DataSet getAllcrhzHlaseniaView() {
            DataSet ds = dbHelper.ExecuteQuery(@"SELECT * FROM pig_rhzHlaseniaView",
                                                            CommandType.Text);
            return ds;
        }

        public void updateCrhzHlasenieById(List<MySqlParameter> updateParams) {
            dbHelper.ExecuteNonQuery(@"UPDATE reportheader
                                        SET reportCode = @reportCode
	                                        ,farmFromCode = @farmFromCode
	                                        ,farmToCode = @farmToCode
	                                        ,farmName = @farmName
	                                        ,farmToName = @farmToName
	                                        ,speciesCode = @speciesCode
	                                        ,reportDate = @reportDate
	                                        ,reportState = @reportState
	                                        ,reportType = @reportType
	                                        ,speciesShortName = @speciesShortName
	                                        ,hasError = @hasError
	                                        ,createDate = @createDate
	                                        ,farmCode = @farmCode
	                                        ,speciesName = @speciesName
	                                        ,reportNotices = @reportNotices
                                        WHERE id = @id"
                                                    , CommandType.Text, updateParams.ToArray());
        }

        public void deleteAllHeadersToDate(DateTime toDate) {
            // The date is formatted in the invariant culture, the same way as in
            // getAllReportHeaderIdsToDate, so both methods select the same set of headers.
            List<MySqlParameter> parameters = new List<MySqlParameter> {
                new MySqlParameter("@toDate",toDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) )
            };

            // Removes reportheader rows whose day is on or after toDate, toDate included. This
            // applies across every farm and species, because no other condition is added.
            dbHelper.ExecuteNonQuery(@"DELETE FROM reportheader WHERE DATE_FORMAT(reportDate, ""%Y-%m-%d"") >= @toDate", CommandType.Text, parameters.ToArray());
        }
    }
}
