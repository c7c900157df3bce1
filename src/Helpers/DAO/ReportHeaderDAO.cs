/*
 * Reads, updates and deletes report headers in the MySQL reportheader table and the views built on
 * it, and returns either plain id lists or collections built by
 * ViewFarmerXmlReportDetail.toViewFarmerXmlReportDetail. Every statement goes through one shared
 * static DbHelper, with values passed as MySqlParameter objects. The farmer view queries, apart
 * from the A/B pair lookup, take farm and species from the AppDataDAO singleton rather than from
 * arguments. Species codes 1, 2 and 3 choose the detail and animal tables that belong to a header.
 * deleteReportById removes a header together with its detail rows and either unlinks or deletes
 * the local animal rows that point at it.
 */
using winreg.Helpers.ApiModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System;
using MySql.Data.MySqlClient;
using winreg.Model;
using Microsoft.UI.Dispatching;
using System.Linq;
using System.Globalization;
using Windows.Services.Maps;
using Windows.Storage.Provider;
using Windows.Devices.Bluetooth;
using Windows.UI.Notifications;

namespace winreg.Helpers.DAO
{
    /// <summary>
    /// Data access for report headers. Instance methods serve list and lookup queries, and the
    /// static methods serve deletes and single-value reads.
    /// </summary>
    class ReportHeaderDAO
    {
        /// <summary>
        /// Static, so instance and static methods use the same helper object.
        /// </summary>
        private static DbHelper dbHelper = new DbHelper();

        /// <summary>
        /// Returns the header ids for one species code. A header is kept when its reportState
        /// differs from '3'. Otherwise it is kept only when the named detail table holds no row for
        /// it, and, for species 2 only, when its reportDate is on or after the fixed cutoff in the
        /// query.
        /// </summary>
        public List<int> getAllReportHeaderIds(int species, String reportDetailTableName)
        {
            List<int> ids = new List<int>();
            MySqlParameter parameter = new MySqlParameter();


            List<MySqlParameter> parameters =
            new List<MySqlParameter>() {
                new MySqlParameter("@species", species)
            };

            DataSet ds = dbHelper.ExecuteQuery(
                @"SELECT id FROM reportheader WHERE speciescode = @species 
                            and (reportState <> '3' or (id not in (select reportid from `" + (reportDetailTableName ?? string.Empty).Replace("`", "``") + @"` r) and (@species <> 2 or (@species = 2 and reportDate >= '2024-07-01'))))",
                CommandType.Text,
                parameters.ToArray());

            // Column 0 is the selected id. An empty result gives an empty list.
            ids = ds.Tables[0].AsEnumerable().Select(r => r.Field<int>(0)).ToList();

            return ids;
        }

        /// <summary>
        /// Returns the ids of one farm's headers for a species dated on or after toDate. States
        /// other than '3' always pass. State '3' passes only when the species' detail table has no
        /// row for the header. Unlike getAllReportHeaderIds, there is no extra cutoff date for
        /// species 2.
        /// </summary>
        public List<int> getAllReportHeaderIdsToDate(int species, DateTime toDate, String farmCode)
        {
            List<int> ids = new List<int>();
            // Any species code outside 1 to 3 falls through to the cattle table reportdetail.
            var detailTable = "reportdetail";
            switch (species)
            {
                case 1: // hovadzi skot
                    detailTable = "reportdetail";
                    break;
                case 2: // ošípané
                    detailTable = "pig_reportdetail";
                    break;
                case 3: // ovce a kozy
                    detailTable = "sheep_reportdetail";
                    break;
            }
            MySqlParameter parameter = new MySqlParameter();


            List<MySqlParameter> parameters =
            new List<MySqlParameter>() {
                new MySqlParameter("@species", species),
                new MySqlParameter("@farmCode", farmCode),
                new MySqlParameter("@reportDate", toDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)),
            };

            DataSet ds = dbHelper.ExecuteQuery(
                 $@"SELECT id FROM reportheader WHERE speciescode = @species and farmCode = @farmCode
                            and (reportState <> '3' or id not in (select reportid from {detailTable})) 
                            and DATE_FORMAT(reportDate, ""%Y-%m-%d"") >= @reportDate",
                CommandType.Text,
                parameters.ToArray());

            ids = ds.Tables[0].AsEnumerable().Select(r => r.Field<int>(0)).ToList();

            return ids;
        }

        /// <summary>
        /// Lists the current farm's reports for the current species, newest id first.
        /// </summary>
        public ObservableCollection<ViewFarmerXmlReportDetail> getAllFarmerXmlReportDetail()
        {
            ViewFarmerXmlReportDetail viewReports = new ViewFarmerXmlReportDetail();
            MySqlParameter parameter = new MySqlParameter();

            // Reverse lookup: finds the SpeciesList key whose value equals the app's speciesCode.
            // If no value matches, FirstOrDefault yields a default pair, so the key, and with it
            // @speciesCode, is null.
            string speciesCode = Utils.SpeciesList.FirstOrDefault(k => k.Value == AppDataDAO.Instance.speciesCode).Key;
            List<MySqlParameter> parameters = new List<MySqlParameter>() {
                new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                new MySqlParameter("@speciesCode", speciesCode)
            };
            // Rows recorded in deletedunpairedreports for this farm are dropped through the left
            // join plus d.id is null. A report also belongs to the farm when its reportCode
            // contains the farm code after the first character, because INSTR is 1-based and 0
            // means not found. enablecreate is true when unconfirmedreports has the report
            // assigned to this farm. DISTINCT removes duplicates that the joins could add.
            DataSet ds = dbHelper.ExecuteQuery(@"SELECT 
                                                    distinct h.*,
	                                                CASE when (u.id is not null) THEN true ELSE false END AS enablecreate
                                                FROM crhzHlaseniaView h
                                                left join deletedunpairedreports d on h.farmCode = d.farmcode and h.id = d.reportid
                                                left join unconfirmedreports u on h.id = u.id and @farmCode = u.assignedFarm
                                    where d.id is null and (h.farmCode = @farmCode or INSTR(h.reportCode, @farmCode) > 1)  and h.speciesCode = @speciesCode
                                    order by h.id desc", 
                                    CommandType.Text, 
                                    parameters.ToArray());

            ObservableCollection<ViewFarmerXmlReportDetail> result = viewReports.toViewFarmerXmlReportDetail(ds);

            return result;

        }

        /// <summary>
        /// Finds reports that have a detail row whose animal number contains animalNr. A header is
        /// repeated once per matching detail row, because there is no DISTINCT or GROUP BY.
        /// </summary>
        public ObservableCollection<ViewFarmerXmlReportDetail> getAllFarmerXmlReportDetailByAnimalNr(string animalNr)
        {
            ViewFarmerXmlReportDetail viewReports = new ViewFarmerXmlReportDetail();
            List<MySqlParameter> parameters = new List<MySqlParameter>() {
                new MySqlParameter("@animalNr", "%"+ animalNr + "%"),
                new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode)

            };
            DataSet ds = dbHelper.ExecuteQuery(
            @"SELECT h.* FROM crhzHlaseniaView h
                                                    left join reportdetailview r on h.ID = r.reportId 
                                                    where r.cislo like @animalNr and
                                                    h.speciesShortName=@speciesCode
                                                    order by h.reportDate desc",
                            CommandType.Text,
                            parameters.ToArray());

            ObservableCollection<ViewFarmerXmlReportDetail> result = viewReports.toViewFarmerXmlReportDetail(ds);

            return result;

        }

        public ObservableCollection<ViewFarmerXmlReportDetail> getAllFarmerXmlReportDetailBasedOnFilter(string usneCislo, string stavHlasenia, string sDatStart, string sDatEnd, string operationCode)
        {
            LogMessage.Instance.SaveLogMessage("Info", "getAllFarmerXmlReportDetailBasedOnFilter()");
            ViewFarmerXmlReportDetail viewReports = new ViewFarmerXmlReportDetail();
            List<MySqlParameter> parameters = new List<MySqlParameter> { 
                new MySqlParameter("@usneCislo", !string.IsNullOrEmpty(usneCislo) ? $"%{usneCislo}%" : (object)DBNull.Value)
                    {
                        
                        // The explicit type lets a DBNull value still bind as a string parameter.
                        MySqlDbType = MySqlDbType.VarChar
                    },
                new MySqlParameter("@operationCode", !string.IsNullOrEmpty(operationCode) && operationCode != "Všetky" ? $"%{operationCode}%" : (object)DBNull.Value)
                    {
                        MySqlDbType = MySqlDbType.VarChar
                    },
                new MySqlParameter("@stavHlasenia", !string.IsNullOrEmpty(stavHlasenia) ? stavHlasenia : (object)DBNull.Value)
                    {
                        
                        MySqlDbType = MySqlDbType.VarChar
                    },
                new MySqlParameter("@sDatStart", string.IsNullOrEmpty(sDatStart) ? new DateTime(1,1,1) : DateTime.Parse(sDatStart))
                    {
                        
                        MySqlDbType = MySqlDbType.Date
                    },
                new MySqlParameter("@sDatEnd", string.IsNullOrEmpty(sDatEnd) ? DateTime.Now.Date : DateTime.Parse(sDatEnd))
                    {
                        MySqlDbType = MySqlDbType.Date
                    },
                new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode)
                    {
                        MySqlDbType = MySqlDbType.VarChar
                    },
                new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode)
                    {
                        MySqlDbType = MySqlDbType.VarChar
                    }
            };
            // enablecreate is 0 unless reportCode contains HD_A or HD_B; otherwise it is the
            // report's abenabled value, or 0 when the report has none. In the subquery, each HD_B
            // detail row of this farm, or HD_A row of another farm, is matched to opposite-side
            // rows with the same cislo and datum. Example: 3 detail rows of which 2 find a partner
            // give COUNT 3 - 2 = 1 > 0, so abenabled is 1. With every row paired, the result is 0.
            // enablerevert is 0 when checkrevertview has no row. Grouping by r.farmToCode can
            // return one header several times, once per distinct detail farmToCode.
            DataSet ds = dbHelper.ExecuteQuery(
            @"
                SELECT 
                    h.id, 
                    h.reportCode, 
                    h.reportDate, 
                    h.reportType, 
                    h.formatedReportDate, 
                    h.farmName, 
                    h.reportState, 
                    h.speciesShortName, 
                    h.nrOfRows, 
                    h.hasError, 
                    h.farmCode,
                    CASE 
                        WHEN INSTR(h.reportCode, 'HD_A') = 0 
                         AND INSTR(h.reportCode, 'HD_B') = 0 
                            THEN 0
                        ELSE COALESCE(ab.abenabled, 0)
                    END AS enablecreate,
                    r.farmToCode, 
                    h.deletion,
                    CASE 
                        WHEN (b.enableRevert IS NULL) 
                            THEN 0 
                        ELSE b.enableRevert 
                    END AS enablerevert
                FROM crhzHlaseniaView h
                LEFT JOIN reportdetailview r 
                       ON h.ID = r.reportId
                LEFT JOIN crhzhlaseniaparab p 
                       ON h.id = p.id
                LEFT JOIN deletedunpairedreports d 
                       ON h.farmCode = d.farmcode 
                      AND h.id = d.reportid
                LEFT JOIN checkrevertview b 
                       ON h.farmCode = b.farmcode 
                      AND h.id = b.reportid
                -- náhrada F_ABPAIRENABLE(h.ID, @farmCode)
                LEFT JOIN (
                    SELECT 
                        d.reportId,
                        CASE 
                            WHEN (COUNT(d.reportCode) - COUNT(p.reportCode) <= 0) 
                                THEN 0 
                            ELSE 1 
                        END AS abenabled
                    FROM reportdetailview d
                    LEFT JOIN reportdetailview p 
                        ON d.cislo = p.cislo
                       AND d.datum = p.datum
                       AND (
                            (d.reportCode LIKE '%HD_A%' AND p.reportCode LIKE '%HD_B%')
                         OR (d.reportCode LIKE '%HD_B%' AND p.reportCode LIKE '%HD_A%')
                       )
                    WHERE 
                        (
                            (d.reportCode LIKE '%HD_B%' AND d.farmCode = @farmCode)
                         OR (d.reportCode LIKE '%HD_A%' AND d.farmCode <> @farmCode)
                        )
                    GROUP BY d.reportId
                ) ab ON ab.reportId = h.id
                WHERE 
                    d.id IS NULL
                    AND (@usneCislo IS NULL OR r.cislo LIKE @usneCislo)
                    AND (@stavHlasenia IS NULL OR h.reportState = @stavHlasenia)
                    AND h.speciesShortName = @speciesCode
                    -- už žiadne DATE_FORMAT na stĺpci, aby šli indexy
                    AND Date(h.reportDate) >= @sDatStart
                    AND Date(h.reportDate) <= @sDatEnd
                    AND (h.farmCode = @farmCode OR INSTR(h.reportCode, @farmCode) > 1)
                    AND (@operationCode IS NULL OR r.operationCode LIKE @operationCode)
                GROUP BY 
                    h.id, 
                    h.reportCode, 
                    h.reportDate, 
                    h.reportType, 
                    h.formatedReportDate, 
                    h.farmName, 
                    h.reportState, 
                    h.speciesShortName, 
                    h.nrOfRows, 
                    h.hasError,
                    r.farmToCode,
                    (CASE 
                        WHEN (
                                (h.reportCode LIKE '%HD_A%' AND p.farmToCode = @farmCode) 
                             OR (h.reportCode LIKE '%HD_B%' AND p.farmCode   = @farmCode)
                             ) 
                            THEN 1 
                        ELSE 0 
                     END)
                ORDER BY h.id DESC
            ", 
        CommandType.Text, 
        parameters.ToArray());

            ObservableCollection<ViewFarmerXmlReportDetail> result = viewReports.toViewFarmerXmlReportDetail(ds);

            return result;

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
        /// Loads the headers referenced by the given animal entries, newest reportDate first, with
        /// enablecreate always null.
        /// </summary>
        public ObservableCollection<ViewFarmerXmlReportDetail> getAllFarmerXmlReportDetailABPair(List<StructCreateABReportAnimals> createABReportAnimals)
        {
            // One id per distinct reportId. Example: entries with reports 5, 5 and 9 give
            // ["5","9"], which are joined below into "5,9".
            var reportIds = createABReportAnimals.GroupBy(g => g.reportId).Select(r => { StructCreateABReportAnimals a = (StructCreateABReportAnimals)r.First(); return a.reportId.ToString(); }).ToArray();
            ViewFarmerXmlReportDetail viewReports = new ViewFarmerXmlReportDetail();
            List<MySqlParameter> parameters = new List<MySqlParameter>() {
                new MySqlParameter("@reportIds", string.Join(",", reportIds)),


            };
            DataSet ds = dbHelper.ExecuteQuery(
            @"select h.id, h.reportCode, h.reportDate, h.reportType, h.formatedReportDate, h.farmName, h.reportState, 
                                                    h.speciesShortName, h.nrOfRows, h.hasError, null as enablecreate, h.datumUhynu
                                                FROM crhzHlaseniaView h
                                                where FIND_IN_SET(id, @reportIds) != 0
                                                group by 
                                                h.id, h.reportCode, h.reportDate, h.reportType, h.formatedReportDate, h.farmName, h.reportState, 
                                                h.speciesShortName, h.nrOfRows, h.hasError
                                                    order by h.reportDate desc",
                            CommandType.Text,
                            parameters.ToArray());

            ObservableCollection<ViewFarmerXmlReportDetail> result = viewReports.toViewFarmerXmlReportDetail(ds);

            return result;

        }

        /// <summary>
        /// Deletes the farm's headers for the current animal type whose date is on or after toDate.
        /// It does not touch detail or animal tables.
        /// </summary>
        public static void deleteAllHeadersToDate(DateTime toDate, String farmCode)
        {
            // Updates the progress text before the delete runs, so the message is visible while
            // the statement executes.
            Utils.setReportProgressBarText("Mažem hlásenia určené na synchronizáciu", AppDataDAO.Instance.animalType.ToString());
            List<MySqlParameter> parameters =
            new List<MySqlParameter>() {
                new MySqlParameter("@toDate", toDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)),
                new MySqlParameter("@farmCode", farmCode),
                new MySqlParameter("@zviera", AppDataDAO.Instance.animalType),
            };

            UInt64 ret = (UInt64)dbHelper.ExecuteNonQuery(
                @"DELETE FROM reportheader WHERE farmCode=@farmCode and DATE_FORMAT(reportDate, ""%Y-%m-%d"") >= @toDate and speciesCode = @zviera",
                CommandType.Text,
                parameters.ToArray());
        }

        /// <summary>
        /// Returns the farmCode of the header with this id, or null when the scalar call returns
        /// null.
        /// </summary>
        public static String getHeadersFarmCodeById(int id)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>()
            {
                new MySqlParameter("@id", id),
            };

            object farmCode = dbHelper.ExecuteScalar(@"SELECT farmCode FROM reportheader WHERE id=@id", CommandType.Text, parameters.ToArray());

            if (farmCode == null)
            {
                return null;
            }
            return farmCode.ToString();
        }

        /// <summary>
        /// Deletes only the reportheader row. Detail and animal rows that refer to it are left as
        /// they are.
        /// </summary>
        public static void deleteHeadersByReportId(int id)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>()
            {
                new MySqlParameter("@id", id),
            };

            dbHelper.ExecuteNonQuery(@"DELETE FROM reportheader WHERE id=@id", CommandType.Text, parameters.ToArray());
        }

        /// <summary>
        /// Deletes the farm's headers for a species with reportState 1 or 2 dated before yesterday.
        /// Example: on day D, rows dated D-2 and earlier go, while rows from D-1 and D stay. Any
        /// exception is caught and reported as false.
        /// </summary>
        public static bool deleteOldReports(string farmCode, string speciesCode)
        {
            try
            {
                List<MySqlParameter> parameters = new List<MySqlParameter>() {
                    new MySqlParameter("@farmCode", farmCode),
                    new MySqlParameter("@speciesCode", speciesCode)
                };
                dbHelper.ExecuteNonQuery("DELETE FROM reportheader WHERE farmCode=@farmCode and speciesCode = @speciesCode and (reportState = 1 or reportState = 2) and DATE(reportDate) < date_add(DATE(now()), interval -1 day)",
                    CommandType.Text,
                    parameters.ToArray());
                return true;
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Removes one report: first its detail rows from the species table, then its header, then
        /// the local animal rows linked through crhzreportid. With bLeaveInLocal those animal rows
        /// are kept and their link is set to null; otherwise they are deleted. A speciesCode other
        /// than "1", "2" or "3" removes only the header and touches no animal table. Returns false
        /// on any exception, and statements that already ran are not undone by this method.
        /// </summary>
        public static bool deleteReportById(int reportId, bool bLeaveInLocal, string speciesCode )
        {
            try
            {
                List<MySqlParameter> parameters = new List<MySqlParameter>() {
                    new MySqlParameter("@reportId", reportId)
                };

                // The species code picks the detail table, matching the mapping used in
                // getAllReportHeaderIdsToDate.
                if (speciesCode == "1")
                {
                    dbHelper.ExecuteNonQuery(
                        $@"delete from reportdetail where reportId = @reportId;",
                        CommandType.Text,
                        parameters.ToArray());
                }

                if (speciesCode == "2")
                {
                    dbHelper.ExecuteNonQuery(
                        $@"delete from pig_reportdetail where reportId = @reportId;",
                        CommandType.Text,
                        parameters.ToArray());
                }

                if (speciesCode == "3")
                {
                    dbHelper.ExecuteNonQuery(
                        $@"delete from sheep_reportdetail where reportId = @reportId;",
                        CommandType.Text,
                        parameters.ToArray());
                }

                // Runs after the detail delete, so it only executes once that step has gone
                // through without an exception.
                dbHelper.ExecuteNonQuery(
                    $@"delete from reportheader where id = @reportId;",
                    CommandType.Text,
                    parameters.ToArray());

                // All the remaining statements in this method use the same @reportId parameter
                // objects.
                if (bLeaveInLocal)
                {
                    if(speciesCode == "1")
                    {
                        dbHelper.ExecuteNonQuery(
                        $@"update crhzreport set crhzreportid = null where crhzreportid = @reportId;",
                        CommandType.Text,
                        parameters.ToArray());
                    }
                    
                    if(speciesCode == "2")
                    {
                        dbHelper.ExecuteNonQuery(
                        $@"update pig_animals set crhzreportid = null where crhzreportid = @reportId;",
                        CommandType.Text,
                        parameters.ToArray());
                    }

                    if(speciesCode == "3")
                    {
                        dbHelper.ExecuteNonQuery(
                        $@"update sheep_animals set crhzreportid = null where crhzreportid = @reportId;",
                        CommandType.Text,
                        parameters.ToArray());
                    }
                }
                else
                {
                    if(speciesCode == "1")
                    {
                        dbHelper.ExecuteNonQuery(
                        $@"delete from crhzreport where crhzreportid = @reportId;",
                        CommandType.Text,
                        parameters.ToArray());
                    }

                    if(speciesCode == "2")
                    {
                        dbHelper.ExecuteNonQuery(
                        $@"delete from pig_animals where crhzreportid = @reportId;",
                        CommandType.Text,
                        parameters.ToArray());
                    }
                    if (speciesCode == "3")
                    {
                        dbHelper.ExecuteNonQuery(
                        $@"delete from sheep_animals where crhzreportid = @reportId;",
                        CommandType.Text,
                        parameters.ToArray());
                    }
                }
                return true;
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Pig-only cleanup (species 2) of headers with reportState 1 or 2. Rows of the reportType
        /// literal named in the query stay for 10 days, while all other types go once they are
        /// older than yesterday, as in deleteOldReports. Any exception returns false.
        /// </summary>
        public static bool deleteOldOsReports(string farmCode)
        {
            try
            {
                List<MySqlParameter> parameters = new List<MySqlParameter>() {
                    new MySqlParameter("@farmCode", farmCode)
                };
                dbHelper.ExecuteNonQuery(@"DELETE FROM reportheader 
                WHERE farmCode=@farmCode and 
                    speciesCode = 2 and 
                    (reportState = 1 or reportState = 2) and 
                    (
                        (DATE(reportDate) < date_add(DATE(now()), interval -1 day) and reportType != 'Doklad o premiestnení') or 
                        (DATE(reportDate) < date_add(DATE(now()), interval -10 day) and reportType = 'Doklad o premiestnení')
                    );",
                    CommandType.Text,
                    parameters.ToArray());
                return true;
            }
            catch { }
            return false;
        }
    }
}
