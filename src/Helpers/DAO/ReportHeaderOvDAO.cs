/*
 * Reads, updates and deletes report headers in a MySQL database through one shared DbHelper.
 * Results come back either as bare id lists or as an
 * ObservableCollection<ViewFarmerXmlReportDetail> that toViewFarmerXmlReportDetail builds from the
 * query result. The list queries scope rows to the current farm and species taken from
 * AppDataDAO.Instance, drop reports recorded in deletedunpairedreports for that farm, and compute
 * an enableCreate flag per row. Paired methods differ only in the header view they read
 * (sheep_crhzhlaseniaview or goat_crhzhlaseniaview) and in whether the species code is looked up
 * or fixed at 3. Values are passed as MySqlParameter objects; only table names are spliced into
 * the SQL text.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Linq;
using winreg.Helpers.ApiModel;

namespace winreg.Helpers.DAO
{
    class ReportHeaderOvDAO
    {
        /// <summary>
        /// Static, so every instance and the static deleteOldOvReports share one helper.
        /// </summary>
        private static DbHelper dbHelper = new DbHelper();

        /// <summary>
        /// Returns ids of headers for the given species. It keeps every report whose state is not
        /// '3', plus those in state '3' that have no row in the named detail table, so a state '3'
        /// header with detail rows is the only kind left out.
        /// </summary>
        public List<int> getAllReportHeaderIds(int species, string reportDetailTableName)
        {
            List<int> list = new List<int>();

            List<MySqlParameter> parameters = new List<MySqlParameter> {
                new MySqlParameter("@species", species)
            };

            // Backticks in the table name are doubled so the name stays inside the quoted
            // identifier; a name like a`b becomes `a``b` in the SQL.
            DataSet reportHeader = dbHelper.ExecuteQuery(
                string.Format(@"SELECT id FROM reportheader WHERE speciescode = @species 
                            and (reportState <> '3' or id not in (select reportid from `{0}` r))", reportDetailTableName?.Replace("`", "``")),
                CommandType.Text,
                parameters.ToArray());

            // Field<int> needs the id column to come back as a non-null Int32, otherwise it
            // throws; ids are in whatever order the server returns them.
            list = reportHeader.Tables[0].AsEnumerable().Select(r => r.Field<int>(0)).ToList();

            return list;
        }

        /// <summary>
        /// Uses the same state filter as getAllReportHeaderIds. The detail table is chosen by
        /// species (sheep_reportdetail for 3, reportdetail for anything else), and only reports
        /// dated on or after toDate are kept.
        /// </summary>
        public List<int> getAllReportHeaderIdsToDate(int species, DateTime toDate)
        {
            List<int> list = new List<int>();

            // The date is sent as invariant yyyy-MM-dd text and the SQL formats reportDate the
            // same way, so >= is a string comparison; it follows date order because the year comes
            // first and every part is zero-padded.
            List<MySqlParameter> parameters = new List<MySqlParameter> {
                new MySqlParameter("@species", species),
                new MySqlParameter("@reportDate", toDate.ToString("yyyy-MM-dd",CultureInfo.InvariantCulture)),   
            };

            DataSet reportHeader = dbHelper.ExecuteQuery(
                string.Format(@"SELECT id FROM reportheader WHERE speciescode = @species 
                            and (reportState <> '3' or id not in (select reportid from {0} r))
                            and DATE_FORMAT(reportDate, ""%Y-%m-%d"") >= @reportDate", species == 3 ? "sheep_reportdetail" : "reportdetail"),
                CommandType.Text,
                parameters.ToArray());

            list = reportHeader.Tables[0].AsEnumerable().Select(r => r.Field<int>(0)).ToList();

            return list;
        }

        /// <summary>
        /// Lists reports for the current farm from sheep_crhzhlaseniaview, newest id first. A row
        /// qualifies when the farm owns it or when its reportCode contains the farm code at
        /// position 2 or later; INSTR is 1-based and returns 0 when absent. For example, farm F1
        /// matches reportCode X_F1 (INSTR 3) but not F1_X through that branch (INSTR 1).
        /// </summary>
        public ObservableCollection<ViewFarmerXmlReportDetail> getAllFarmerXmlReportDetail()
        {
            ViewFarmerXmlReportDetail view = new ViewFarmerXmlReportDetail();


            // Reverse lookup: takes the first SpeciesList entry whose Value equals the current
            // species code and sends its Key as the species filter.
            string speciesCode = Utils.SpeciesList.FirstOrDefault(k => k.Value == AppDataDAO.Instance.speciesCode).Key;

            var parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                new MySqlParameter("@speciesCode", speciesCode),

            };

            // The left join on deletedunpairedreports plus d.id is null removes reports this farm
            // has deleted. The join on unconfirmedreports is limited to rows assigned to this
            // farm, so enableCreate is true only when such a row exists.
            var dt = dbHelper.ExecuteQuery(
                @"SELECT 
                                                    h.ID, h.farmCode, h.reportCode, h.reportType, h.farmToCode, h.farmToName, h.farmName, h.reportDate, h.hasError,
                                                    h.formatedReportDate, h.reportState, h.speciesShortName, h.speciesCode, h.nrOfRows, h.enableRevert,
                                                    case when (u.id is not null) then true else false end as enableCreate
                                                FROM sheep_crhzhlaseniaview h
                                                    left join deletedunpairedreports d on h.farmCode = d.farmcode and h.id = d.reportid
                                                    left join unconfirmedreports u on h.id = u.id and u.assignedFarm = @farmCode
                                    where d.id is null and (h.farmCode = @farmCode or INSTR(h.reportCode, @farmCode) > 1)  and h.speciesCode = @speciesCode
                                    order by h.id desc",

                CommandType.Text,
                parameters.ToArray());

            ObservableCollection<ViewFarmerXmlReportDetail> collection = view.toViewFarmerXmlReportDetail(dt);

            return collection;
        }

        /// <summary>
        /// Runs the same query as getAllFarmerXmlReportDetail, but against goat_crhzhlaseniaview
        /// with the species code fixed at 3 instead of looked up.
        /// </summary>
        public ObservableCollection<ViewFarmerXmlReportDetail> getAllFarmerXmlReportDetail_KY()
        {
            ViewFarmerXmlReportDetail view = new ViewFarmerXmlReportDetail();


            var parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                new MySqlParameter("@speciesCode", 3),

            };

            var dt = dbHelper.ExecuteQuery(
                @"SELECT 
                                                    h.ID, h.farmCode, h.reportCode, h.reportType, h.farmToCode, h.farmToName, h.farmName, h.reportDate, h.hasError,
                                                    h.formatedReportDate, h.reportState, h.speciesShortName, h.speciesCode, h.nrOfRows, h.enableRevert,
                                                    case when (u.id is not null) then true else false end as enableCreate
                                                FROM goat_crhzhlaseniaview h
                                                    left join deletedunpairedreports d on h.farmCode = d.farmcode and h.id = d.reportid
                                                    left join unconfirmedreports u on h.id = u.id and u.assignedFarm = @farmCode
                                    where d.id is null and (h.farmCode = @farmCode or INSTR(h.reportCode, @farmCode) > 1)  and h.speciesCode = @speciesCode
                                    order by h.id desc",

                CommandType.Text,
                parameters.ToArray());

            ObservableCollection<ViewFarmerXmlReportDetail> collection = view.toViewFarmerXmlReportDetail(dt);

            return collection;
        }

        /// <summary>
        /// Like getAllFarmerXmlReportDetail, but keeps only reports that have a detail row whose
        /// cislo contains animalNr.
        /// </summary>
        public ObservableCollection<ViewFarmerXmlReportDetail> getAllFarmerXmlReportDetailByAnimalNr(string animalNr)
        {
            ViewFarmerXmlReportDetail view = new ViewFarmerXmlReportDetail();


            string speciesCode = Utils.SpeciesList.FirstOrDefault(k => k.Value == AppDataDAO.Instance.speciesCode).Key;

            // Wrapping in % makes LIKE a substring match; an empty animalNr gives %%, which
            // matches any non-null cislo.
            var parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@animalNr", "%" + animalNr + "%"),
                new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                new MySqlParameter("@speciesCode", speciesCode),

            };

            // The condition on r.cislo discards rows where the left join found nothing, so headers
            // without detail rows never appear. distinct collapses a header that matched through
            // several detail rows into one row.
            var dt = dbHelper.ExecuteQuery(
                @"SELECT 
                                                    distinct h.*,
                                                    case when (u.id is not null) then true else false end as enableCreate
                                                FROM sheep_crhzhlaseniaview h
                                                    left join sheep_reportdetailview r on h.ID = r.reportId 
                                                    left join deletedunpairedreports d on h.farmCode = d.farmcode and h.id = d.reportid
                                                    left join unconfirmedreports u on h.id = u.id and u.assignedFarm = @farmCode
                                    where r.cislo like @animalNr and d.id is null and (h.farmCode = @farmCode or INSTR(h.reportCode, @farmCode) > 1)  and h.speciesCode = @speciesCode
                                    order by h.id desc",

                CommandType.Text,
                parameters.ToArray());

            ObservableCollection<ViewFarmerXmlReportDetail> collection = view.toViewFarmerXmlReportDetail(dt);

            return collection;
        }

        /// <summary>
        /// Reads the goat header view with species fixed at 3, while the detail rows still come
        /// from sheep_reportdetailview.
        /// </summary>
        public ObservableCollection<ViewFarmerXmlReportDetail> getAllFarmerXmlReportDetailByAnimalNr_KY(string animalNr)
        {
            ViewFarmerXmlReportDetail view = new ViewFarmerXmlReportDetail();


            var parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@animalNr", "%" + animalNr + "%"),
                new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                new MySqlParameter("@speciesCode", 3),

            };

            var dt = dbHelper.ExecuteQuery(
                @"SELECT 
                                                    distinct h.*,
                                                    case when (u.id is not null) then true else false end as enableCreate
                                                FROM goat_crhzhlaseniaview h
                                                    left join sheep_reportdetailview r on h.ID = r.reportId 
                                                    left join deletedunpairedreports d on h.farmCode = d.farmcode and h.id = d.reportid
                                                    left join unconfirmedreports u on h.id = u.id and u.assignedFarm = @farmCode
                                    where r.cislo like @animalNr and d.id is null and (h.farmCode = @farmCode or INSTR(h.reportCode, @farmCode) > 1)  and h.speciesCode = @speciesCode
                                    order by h.id desc",

                CommandType.Text,
                parameters.ToArray());

            ObservableCollection<ViewFarmerXmlReportDetail> collection = view.toViewFarmerXmlReportDetail(dt);

            return collection;
        }

        /// <summary>
        /// Lists reports of the current farm and species, narrowed by an optional animal number,
        /// report state and date range; each empty or null argument switches its filter off.
        /// </summary>
        public ObservableCollection<ViewFarmerXmlReportDetail> getAllFarmerXmlReportDetailBasedOnFilter(string usneCislo, string stavHlasenia, string sDatStart, string sDatEnd)
        {

            LogMessage.Instance.SaveLogMessage("Info", $"getAllFarmerXmlReportDetailBasedOnFilter()");


            ViewFarmerXmlReportDetail view = new ViewFarmerXmlReportDetail();


            // Empty filters become null, so the "@x is null" branch in the SQL passes every row.
            // The start date falls back to the earliest DateTime and the end date to today, both
            // as yyyy-MM-dd. Caller-supplied dates must use that same format because they are
            // compared as text.
            var parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@usneCislo", string.IsNullOrEmpty(usneCislo) ? null : "%" + usneCislo + "%"),
                new MySqlParameter("@stavHlasenia", string.IsNullOrEmpty(stavHlasenia) ? null : stavHlasenia),
                new MySqlParameter("@sDatStart", string.IsNullOrEmpty(sDatStart) ? DateTime.MinValue.ToString("yyyy-MM-dd") : sDatStart),
                new MySqlParameter("@sDatEnd", string.IsNullOrEmpty(sDatEnd) ? DateTime.Now.ToString("yyyy-MM-dd") : sDatEnd),
                new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode)

            };

            // enablecreate is false unless reportCode contains HD_A or HD_B; in that case the
            // stored function F_ABPAIRENABLE decides for this farm. Species is matched on
            // speciesShortName with the raw current species code, not a SpeciesList key. Both date
            // bounds are inclusive. GROUP BY folds rows multiplied by the detail join into one per
            // header and farmToCode, so a header whose details name two target farms appears
            // twice.
            var dt = dbHelper.ExecuteQuery(
                @"select h.id, h.reportCode, h.reportDate, h.reportType, h.formatedReportDate, h.farmName, h.reportState, 
                                                    h.speciesShortName, h.nrOfRows, h.hasError, h.farmCode,
	                                                case when (INSTR(h.reportCode, 'HD_A') = 0 and INSTR(h.reportCode, 'HD_B') = 0) 
		                                                then false else F_ABPAIRENABLE(h.ID, @farmCode) end as enablecreate,
                                                    r.farmToCode
                                                FROM crhzHlaseniaView h
                                                left join reportdetailview r on h.ID = r.reportId
                                                left join crhzhlaseniaparab p on h.id = p.id
                                                left join deletedunpairedreports d on h.farmCode = d.farmcode and h.id = d.reportid
                                                    where d.id is null and
                                                    (@usneCislo is null or (@usneCislo is not  null and r.cislo like @usneCislo)) and
                                                    (@stavHlasenia is null or (@stavHlasenia is not null and h.reportState = @stavHlasenia)) and
                                                    h.speciesShortName=@speciesCode and
                                                    DATE_FORMAT(h.reportDate, ""%Y-%m-%d"") >= @sDatStart and DATE_FORMAT(h.reportDate, ""%Y-%m-%d"") <= @sDatEnd
                                                    and (h.farmCode = @farmCode or INSTR(h.reportCode, @farmCode) > 1)
                                                    GROUP BY h.id, h.reportCode, h.reportDate, h.reportType, h.formatedReportDate, h.farmName, h.reportState, 
                                                    h.speciesShortName, h.nrOfRows, h.hasError,r.farmToCode,
                                                    (case when ((h.reportCode like '%HD_A%' and p.farmToCode = @farmCode) or (h.reportCode like '%HD_B%' and p.farmCode = @farmCode)) then true else false end)
                                                    order by  h.id desc",

                CommandType.Text,
                parameters.ToArray());

            ObservableCollection<ViewFarmerXmlReportDetail> collection = view.toViewFarmerXmlReportDetail(dt);

            return collection;
        }

        public void updateCrhzHlasenieById(List<MySqlParameter> updateParams)
        {
            dbHelper.ExecuteNonQuery(
                @"UPDATE reportheader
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
                                        WHERE id = @id",

                CommandType.Text,
                updateParams.ToArray()).ToString();

        }

        /// <summary>
        /// Deletes this farm's species-3 headers in state 1 or 2 dated before yesterday, so reports
        /// from yesterday and today stay. Returns true when the statement ran and false when any
        /// exception was thrown, which is caught and discarded.
        /// </summary>
        public static bool deleteOldOvReports(string farmCode)
        {
            try
            {
                List<MySqlParameter> parameters = new List<MySqlParameter> {
                    new MySqlParameter("@farmCode", farmCode),
                };

                dbHelper.ExecuteNonQuery(
                    @"DELETE FROM reportheader WHERE farmCode=@farmCode and speciesCode = 3 and (reportState = 1 or reportState = 2) and DATE(reportDate) < date_add(DATE(now()), interval -1 day)",
                    CommandType.Text,
                     parameters.ToArray());

                return true;
            }
            catch { }
            return false;
        }
    }
}
