/*
 * Reads report detail rows from a MySQL database and deletes them, and keeps a per-line error
 * table (reportdetailerror) up to date. Every method goes through the single static dbHelper. Read
 * methods build a MySqlParameter list and run a text SELECT through ExecuteQuery. They pass the
 * resulting DataSet to ReportDetailViewModel, ReportOsDetailViewModel or CRHZReport, which turn
 * the rows into collections. Count and date helpers use ExecuteScalar and parse its text result.
 * Many methods read the current farm or animal type from the AppDataDAO singleton, so that state
 * must be set first. Multi-step deletes are ordered so that rows a later statement joins on still
 * exist when it runs.
 */
using MySql.Data.MySqlClient;
using System.Collections.ObjectModel;
using System.Data;
using winreg.Model;
using winreg.ViewModel;
using winreg.Helpers;
using winreg.Helpers.ApiModel;
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.Generic;
using System;
using System.Linq;


namespace winreg.Helpers.DAO
{
    /// <summary>
    /// Holds no instance fields, so instance and static methods behave the same whichever instance
    /// calls them; all of them share the static dbHelper.
    /// </summary>
    class ReportDetailsDAO
    {
        /// <summary>
        /// One DbHelper is created when the class is first used and is shared by every instance and
        /// every static method.
        /// </summary>
        private static DbHelper dbHelper = new DbHelper();
        /// <summary>
        /// Returns the detail rows of one report. Each row carries enablecreate, which is true only
        /// when the left self-join finds no partner row. A partner has the same cislo and datum,
        /// reportType 'Doklad o premiestnení', and the opposite code of the HD_A/HD_B pair. For
        /// example, a row whose reportCode contains HD_A and that has a matching HD_B row for the
        /// same animal and date gets false. GROUP BY folds the duplicates that several partner
        /// matches would otherwise produce.
        /// </summary>
        public ObservableCollection<ReportDetailViewModel> getHDDetailReportByReportId(int reportId)
        {
            // Serves only as the receiver of toDetailViewModel; its own field values are not part
            // of the result.
            var udetail = new ReportDetailViewModel();
            List<MySqlParameter> parameters = new List<MySqlParameter>();

            // The id is passed as a parameter value, so the query text does not change between
            // calls.
            parameters.Add(new MySqlParameter("@reportId", reportId));

            DataSet dataset = dbHelper.ExecuteQuery(@"
                                                SELECT d.reportType,d.reportCode,d.reportId,d.operationCode,d.operationName,
                                                        d.createDate,d.info,d.farmCode,d.farmName,d.farmToCode,d.farmToName,
                                                        d.pageNr,d.lineNr,d.riadok,d.cislo,d.udalost,d.datum,d.statM,d.cisloM,
                                                        d.race1Code,d.race1Rate,d.race2Code,d.race2Rate,d.race3Code,d.race3Rate,
                                                        d.race4Code,d.race4Rate,d.farbaSrstiKod,d.dojciacaKrava,d.dojnica,
                                                        d.farbaSrsti,d.race1Text,d.race2Text,d.race3Text,d.race4Text,d.errText,
                                                        d.errCode,d.deletion,
                                                        case when (p.cislo is null) then true else false end as enablecreate 
                                                FROM reportdetailview d
                                                left join reportdetailview p on d.cislo = p.cislo and p.datum = d.datum and p.reportType = 'Doklad o premiestnení' and ((d.reportCode like '%HD_A%' and p.reportCode like '%HD_B%') or (d.reportCode like '%HD_B%' and p.reportCode like '%HD_A%'))
                                                where d.reportId = @reportId
                                                group by d.reportType,d.reportCode,d.reportId,d.operationCode,d.operationName,
                                                        d.createDate,d.info,d.farmCode,d.farmName,d.farmToCode,d.farmToName,
                                                        d.pageNr,d.lineNr,d.riadok,d.cislo,d.udalost,d.datum,d.statM,d.cisloM,
                                                        d.race1Code,d.race1Rate,d.race2Code,d.race2Rate,d.race3Code,d.race3Rate,
                                                        d.race4Code,d.race4Rate,d.farbaSrstiKod,d.dojciacaKrava,d.dojnica,
                                                        d.farbaSrsti,d.race1Text,d.race2Text,d.race3Text,d.race4Text,d.errText,
                                                        d.errCode,p.cislo", CommandType.Text, parameters.ToArray());

            // Each DataSet row becomes a ReportDetailViewModel inside toDetailViewModel; this
            // method adds no further filtering or sorting.
            ObservableCollection<ReportDetailViewModel> reportDetailList = udetail.toDetailViewModel(dataset);
            return reportDetailList;
        }

        /// <summary>
        /// Same as the single-id query, but for many reports in one round trip. The partner join
        /// here does not require the partner's reportType, and datumUhynu is also selected. The ids
        /// are joined into one comma-separated parameter and matched with FIND_IN_SET, which
        /// returns the 1-based position or 0. For example, ["12","15"] becomes "12,15", and a row
        /// with reportId 15 gets position 2 and is kept. An empty list yields "", so FIND_IN_SET is
        /// 0 for every row and nothing is returned.
        /// </summary>
        public ObservableCollection<ReportDetailViewModel> getHDDetailReportByReportIds(List<string> reportIds)
        {
            var udetail = new ReportDetailViewModel();
            List<MySqlParameter> parameters = new List<MySqlParameter>();

            // A null list makes String.Join throw ArgumentNullException before any query runs.
            parameters.Add(new MySqlParameter("@reportIds", String.Join(",", reportIds)));

            DataSet dataset = dbHelper.ExecuteQuery(@"
                                                SELECT d.reportType,d.reportCode,d.reportId,d.operationCode,d.operationName,
                                                        d.createDate,d.info,d.farmCode,d.farmName,d.farmToCode,d.farmToName,
                                                        d.pageNr,d.lineNr,d.riadok,d.cislo,d.udalost,d.datum,d.statM,d.cisloM,
                                                        d.race1Code,d.race1Rate,d.race2Code,d.race2Rate,d.race3Code,d.race3Rate,
                                                        d.race4Code,d.race4Rate,d.farbaSrstiKod,d.dojciacaKrava,d.dojnica,
                                                        d.farbaSrsti,d.race1Text,d.race2Text,d.race3Text,d.race4Text,d.errText,
                                                        d.errCode, d.datumUhynu,
                                                        case when (p.cislo is null) then true else false end as enablecreate,
                                                        d.deletion
                                                FROM reportdetailview d
                                                left join reportdetailview p on d.cislo = p.cislo and p.datum = d.datum and ((d.reportCode like '%HD_A%' and p.reportCode like '%HD_B%') or (d.reportCode like '%HD_B%' and p.reportCode like '%HD_A%'))
                                                where FIND_IN_SET(d.reportId, (@reportIds)) != 0
                                                group by d.reportType,d.reportCode,d.reportId,d.operationCode,d.operationName,
                                                        d.createDate,d.info,d.farmCode,d.farmName,d.farmToCode,d.farmToName,
                                                        d.pageNr,d.lineNr,d.riadok,d.cislo,d.udalost,d.datum,d.statM,d.cisloM,
                                                        d.race1Code,d.race1Rate,d.race2Code,d.race2Rate,d.race3Code,d.race3Rate,
                                                        d.race4Code,d.race4Rate,d.farbaSrstiKod,d.dojciacaKrava,d.dojnica,
                                                        d.farbaSrsti,d.race1Text,d.race2Text,d.race3Text,d.race4Text,d.errText,
                                                        d.errCode,p.cislo", CommandType.Text, parameters.ToArray());

            ObservableCollection<ReportDetailViewModel> reportDetailList = udetail.toDetailViewModel(dataset);
            return reportDetailList;
        }

        /// <summary>
        /// Reads every column of pig_reportdetailview for one report. When reportCode is exactly
        /// "Neodoslané hlásenia", it also returns the current farm's rows that have no reportId,
        /// StatusName 'Neodoslané', and a reportDate on the same calendar day as reportDate. Both
        /// sides of that date test are compared as "%Y-%m-%d" text, so the time of day never
        /// matters.
        /// </summary>
        public ObservableCollection<ReportOsDetailViewModel> getOSDetailReportByReportId(int reportId, DateTime reportDate, string reportCode)
        {
            var udetail = new ReportOsDetailViewModel();
            List<MySqlParameter> parameters = new List<MySqlParameter>();

            parameters.Add(new MySqlParameter("@reportId", reportId));
            // The current farm is always sent, even when the extra condition that uses it is not
            // appended.
            parameters.Add(new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode));
            // Invariant culture and the "yyyy-MM-dd" pattern give the same four-digit-year,
            // two-digit-month-and-day text that DATE_FORMAT(..., "%Y-%m-%d") produces, whatever
            // the machine's regional settings.
            parameters.Add(new MySqlParameter("@reportDate", reportDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture)));

            // Left empty, the query filters on reportId alone.
            string wherePart = "";
            if (reportCode == "Neodoslané hlásenia")
            {
                // Appended with OR, so these rows are added to the report's rows rather than
                // narrowing them. Because their reportId is null, they can never also match
                // @reportId.
                wherePart = "or (d.farmCode = @farmCode and d.reportId is null and StatusName = 'Neodoslané' and  DATE_FORMAT(d.reportDate, \"%Y-%m-%d\") = @reportDate)";
            }

            // string.Format inserts only wherePart, which is one of two fixed strings; every
            // caller-supplied value still travels as a parameter.
            DataSet dataset = dbHelper.ExecuteQuery(string.Format(@"
                                                SELECT d.*
                                                FROM pig_reportdetailview d
                                                where d.reportId = @reportId {0}", wherePart), CommandType.Text, parameters.ToArray());

            // toDetailViewModels (plural) is the ReportOsDetailViewModel converter; it turns each
            // row into one item.
            ObservableCollection<ReportOsDetailViewModel> reportDetailList = udetail.toDetailViewModels(dataset);
            return reportDetailList;
        }

        /// <summary>
        /// Uses the current farm with no report filter and bOnlyMissing false, so it returns every
        /// qualifying line of that farm.
        /// </summary>
        public static ObservableCollection<ReportOsDetailViewModel> getOSDetailReportSprac()
        {
            return getOSDetailReportSprac(AppDataDAO.Instance.farmCode, false);
        }

        /// <summary>
        /// Passes a null reportId, so the full query narrows by farm ownership instead of by
        /// report.
        /// </summary>
        public static ObservableCollection<ReportOsDetailViewModel> getOSDetailReportSprac(string farmCode, bool bOnlyMissing)
        {
            return getOSDetailReportSprac(farmCode, null, bOnlyMissing);
        }

        /// <summary>
        /// Builds one of two SELECTs over pig_reportdetail joined to reportheader, farmlist,
        /// reportdetailerror and messagecodes, and returns the matching lines as view models. Both
        /// keep header state 3 for any farm, and states 1, 4 or 6 only for lines of this farm. Both
        /// also require pocetOsipanych &gt; 0 and drop lines whose error is marked with '*'. With
        /// bOnlyMissing, reportId is ignored. Instead, the header must be species 2 and belong to
        /// the farm, and the joined pig_animals row must be absent or lack a registerPage.
        /// </summary>
        public static ObservableCollection<ReportOsDetailViewModel> getOSDetailReportSprac(string farmCode, int? reportId, bool bOnlyMissing)
        {
            var udetail = new ReportOsDetailViewModel();
            List<MySqlParameter> parameters = new List<MySqlParameter>();

            parameters.Add(new MySqlParameter("@farmCode", farmCode));

            // @reportId is added only when present. The missing-only SQL never uses it, and the
            // full SQL references it only in that same case.
            if (reportId.HasValue)
            {
                parameters.Add(new MySqlParameter("@reportId", reportId));
            }

            // Shared column derivations in both queries. farmToCode becomes the line's own
            // farmCode when the message type is 'PB'. identifikacnyKod falls back to the farm's
            // osNumber for udalost '01' or '02' with an empty code; otherwise it is stat followed
            // by the code. udalost becomes revertcode when deletion is 'áno'. reportState maps 1
            // to 7, 4 to 9 and 6 to 11; any other value passes through unchanged.
            string sql = "";
            // This branch keeps lines whose header matches the farm directly, or whose reportCode
            // contains the farm code after its first character. INSTR returns the 1-based start,
            // so a code containing the farm code from position 2 passes (INSTR = 2), while a code
            // starting with it fails this clause (INSTR = 1).
            if (bOnlyMissing)
            {   
                // Category rules, which take the first CASE branch that holds. An empty
                // kategoriaOs gives 'O' even when kategoriaOs2 is set. Otherwise a set
                // kategoriaOs2 wins, and the original kategoriaOs moves to fromAnimalCategory.
                // Example: kategoriaOs 'X' with kategoriaOs2 'Y' gives kategoriaOs 'Y' and
                // fromAnimalCategory 'X'. The messagecodes join uses operationCode = udalost when
                // udalost is present. When it is null, the join uses the operationCode 100 row
                // chosen by localoperationCode from the B/K prefixes and from the direction of the
                // move relative to @farmCode.
                sql = @"SELECT
                                        d.pageNr, d.lineNr, d.reportId, h.reportCode,
                                        case when(m.crhzreporttype = 'PB') then d.farmCode else d.farmToCode end as farmToCode,
                                        m.operationName,
                                        CASE WHEN((d.udalost = '01' or d.udalost = '02') and(d.identifikacnyKod is null or d.identifikacnyKod = '')) THEN fl.osNumber ELSE concat(d.stat, d.identifikacnyKod) END as identifikacnyKod,
                                      d.createDate as reportDate,
                                      d.pocetOsipanych,
                                      e.errText,
                                      case when d.deletion = 'áno' then m.revertcode else m.operationCode end as udalost,
                                      CASE WHEN(d.kategoriaOs IS null or d.kategoriaOs = '') THEN 'O' WHEN(d.kategoriaOs2 IS NOT null and d.kategoriaOs2<> '') THEN d.kategoriaOs2 ELSE d.kategoriaOs END as kategoriaOs,
                                        CASE WHEN(d.kategoriaOs2 IS NOT null and d.kategoriaOs2<> '') THEN d.kategoriaOs ELSE null END as fromAnimalCategory,
                                      m.crhzreporttype as reportType,
                                      @farmCode as farmCode,
                                      d.kodKrajiny,
                                        d.riadok,
                                        m.localOperationCode,
                                        d.datum as datumUdalosti,
                                        CASE WHEN(h.reportState = '1') THEN '7'
                                             WHEN(h.reportState = '4') THEN '9'
                                             WHEN(h.reportState = '6') THEN '11'
                                        ELSE h.reportState END as reportState,
                                        true as enableReportToRegister
                                FROM pig_reportdetail d
                                join reportheader h on d.reportId = h.id
                                left join farmlist fl on @farmCode = fl.farmCode
                                left join reportdetailerror e on d.reportId = e.reportId and d.pageNr = e.pageNr and d.lineNr = e.lineNr
                                left join messagecodes m on m.speciesCode = 2 and
                                    ((d.udalost is not null and d.udalost = m.operationCode) or(
                                        d.udalost is null and m.operationCode = 100
                                        and(
                                            (d.farmToCode like 'B%' and m.localoperationCode = 60) or
                                            (d.farmToCode like 'K%' and m.localoperationCode = 50) or
                                            (@farmCode like 'K%' and m.localoperationCode = 55) or
                                            (@farmCode like 'B%' and m.localoperationCode = 65) or
                                            (d.farmToCode not like 'B%' and d.farmToCode not like 'K%' and d.farmToCode = @farmCode and d.farmCode != @farmCode and m.localoperationCode = 30) or
                                            (d.farmToCode not like 'B%' and d.farmToCode not like 'K%' and d.farmToCode != @farmCode and d.farmCode = @farmCode and m.localoperationCode = 70)
                                        )
                                    ))
                                left join pig_animals p on h.id = p.crhzreportid and p.farmCode = @farmCode
                                where 
                                        (h.reportState = '3'  or ((h.reportState = '1' or h.reportState = '4' or h.reportState = '6') and d.farmCode = @farmCode)) and d.pocetOsipanych > 0 and h.speciesCode = 2 and 
                                        (h.farmCode = @farmCode or INSTR(h.reportCode, @farmCode) > 1) and 
                                        p.registerPage is null and (e.errText is null or (e.errText is not null and e.errText not like '*%'))
                                order by h.reportDate desc
                        ";
            }
            else
            {
                // The general branch selects the same columns without the pig_animals join or the
                // header species and farm tests. Its final condition comes from reportId: either
                // that report only, or lines owned by the farm plus incoming lines with null
                // udalost. `!instr(errText, '*')` keeps only errors with no '*' anywhere, which is
                // stricter than the prefix test in the missing-only branch. Any line that several
                // messagecodes rows match appears once per matching row.
                sql = string.Format(@"
                                                SELECT 
		                                                d.pageNr, d.lineNr, d.reportId, h.reportCode,
                                                        case when (m.crhzreporttype = 'PB') then d.farmCode else d.farmToCode end as farmToCode,
		                                                m.operationName,
		                                                CASE WHEN ((d.udalost = '01' or d.udalost = '02') and (d.identifikacnyKod is null or d.identifikacnyKod = '')) THEN fl.osNumber ELSE concat(d.stat, d.identifikacnyKod) END as identifikacnyKod,
	 	                                                d.createDate as reportDate,
	 	                                                d.pocetOsipanych,
	 	                                                e.errText,
	 	                                                case when d.deletion = 'áno' then m.revertcode else m.operationCode end as udalost,
	 	                                                CASE WHEN (d.kategoriaOs IS null or d.kategoriaOs = '') THEN 'O' WHEN (d.kategoriaOs2 IS NOT null and d.kategoriaOs2 <> '') THEN d.kategoriaOs2 ELSE d.kategoriaOs END as kategoriaOs,
                                                        CASE WHEN (d.kategoriaOs2 IS NOT null and d.kategoriaOs2 <> '') THEN d.kategoriaOs ELSE null END as fromAnimalCategory,
	 	                                                m.crhzreporttype as reportType,
	 	                                                @farmCode as farmCode,
	 	                                                d.kodKrajiny,
		                                                d.riadok,
                                                        m.localOperationCode,
                                                        d.datum as datumUdalosti,
                                                        CASE WHEN (h.reportState = '1') THEN '7' 
                                                             WHEN (h.reportState = '4') THEN '9'
                                                             WHEN (h.reportState = '6') THEN '11'
                                                        ELSE h.reportState END as reportState,
                                                        true as enableReportToRegister
                                                FROM pig_reportdetail d
                                                join reportheader h on d.reportId = h.id
                                                left join farmlist fl on @farmCode = fl.farmCode
                                                left join reportdetailerror e on d.reportId = e.reportId and d.pageNr = e.pageNr and d.lineNr = e.lineNr
                                                left join messagecodes m on m.speciesCode = 2 and 
                                                    ((d.udalost is not null and d.udalost = m.operationCode) or (
	                                                    d.udalost is null and m.operationCode = 100 
	                                                    and (
		                                                    (d.farmToCode like 'B%' and m.localoperationCode = 60) or
		                                                    (d.farmToCode like 'K%' and m.localoperationCode = 50) or
		                                                    (@farmCode like 'K%' and m.localoperationCode = 55) or
		                                                    (@farmCode like 'B%' and m.localoperationCode = 65) or
		                                                    (d.farmToCode not like 'B%' and d.farmToCode not like 'K%' and d.farmToCode = @farmCode and d.farmCode != @farmCode and m.localoperationCode = 30) or
                                                            (d.farmToCode not like 'B%' and d.farmToCode not like 'K%' and d.farmToCode != @farmCode and d.farmCode = @farmCode and m.localoperationCode = 70)
	                                                    )
                                                    ))
                                                where (h.reportState = '3' or ((h.reportState = '1' or h.reportState = '4' or h.reportState = '6') and d.farmCode = @farmCode)) and d.pocetOsipanych > 0 and (e.errText is null or !instr(errText, '*')) {0};", reportId.HasValue ? "and d.reportId = @reportId" : "and (d.farmCode = @farmCode or (d.farmToCode = @farmCode and d.udalost is null))");
            }

            // The same parameter list serves both SQL texts, because each names only parameters
            // that were added.
            DataSet dataset = dbHelper.ExecuteQuery(sql, CommandType.Text, parameters.ToArray());

            // The conversion is the same for both branches because they return identical column
            // sets.
            ObservableCollection<ReportOsDetailViewModel> reportDetailList = udetail.toDetailViewModels(dataset);
            return reportDetailList;
        }

        /// <summary>
        /// Merges the per-farm results of the two-argument overload, which has no report filter. A
        /// null or empty farm list returns null rather than an empty collection. Farms that return
        /// nothing are skipped. Union drops items that ReportOsDetailViewModel's equality treats as
        /// equal, so lines matched for more than one farm appear once only if that equality
        /// recognises them.
        /// </summary>
        public static ObservableCollection<ReportOsDetailViewModel> getOSDetailReportSprac(List<string> farmCodes, bool bOnlyMissing)
        {
            if (farmCodes != null && farmCodes.Count > 0)
            {
                var detailList = new ObservableCollection<ReportOsDetailViewModel>();
                foreach (string farmCode in farmCodes)
                {
                    var detailListFarm = getOSDetailReportSprac(farmCode, bOnlyMissing);
                    if (detailListFarm != null && detailListFarm.Count > 0)
                    {
                        // Each pass builds a new collection; items already collected come first,
                        // followed by this farm's new items in query order.
                        detailList = new ObservableCollection<ReportOsDetailViewModel>(detailList.Union(detailListFarm).ToList());
                    }
                }
                return detailList;
            }
            return null;
        }

        /// <summary>
        /// Returns one animal's detail rows (matched on cislo) where the current farm is the sender
        /// or the receiver. The partner join here ignores datum and reportType, so any opposite
        /// HD_A/HD_B row for the same animal, on any date, makes enablecreate false.
        /// </summary>
        public ObservableCollection<ReportDetailViewModel> getHDDetailReportByAnimaCode(string animalCode)
        {
            var udetail = new ReportDetailViewModel();
            List<MySqlParameter> parameters = new List<MySqlParameter>();

            parameters.Add(new MySqlParameter("@animalCode", animalCode));
            parameters.Add(new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode));

            DataSet dataset = dbHelper.ExecuteQuery(@"
                                                SELECT d.reportType,d.reportCode,d.reportId,d.operationCode,d.operationName,
                                                        d.createDate,d.info,d.farmCode,d.farmName,d.farmToCode,d.farmToName,
                                                        d.pageNr,d.lineNr,d.riadok,d.cislo,d.udalost,d.datum,d.statM,d.cisloM,
                                                        d.race1Code,d.race1Rate,d.race2Code,d.race2Rate,d.race3Code,d.race3Rate,
                                                        d.race4Code,d.race4Rate,d.farbaSrstiKod,d.dojciacaKrava,d.dojnica,
                                                        d.farbaSrsti,d.race1Text,d.race2Text,d.race3Text,d.race4Text,d.errText,
                                                        d.errCode,
                                                        case when (p.cislo is null) then true else false end as enablecreate,
                                                        d.deletion
                                                FROM reportdetailview d
                                                left join reportdetailview p on d.cislo = p.cislo and ((d.reportCode like '%HD_A%' and p.reportCode like '%HD_B%') or (d.reportCode like '%HD_B%' and p.reportCode like '%HD_A%'))
                                                where d.cislo = @animalCode and (d.farmCode=@farmCode or d.farmToCode = @farmCode)
                                                group by d.reportType,d.reportCode,d.reportId,d.operationCode,d.operationName,
                                                        d.createDate,d.info,d.farmCode,d.farmName,d.farmToCode,d.farmToName,
                                                        d.pageNr,d.lineNr,d.riadok,d.cislo,d.udalost,d.datum,d.statM,d.cisloM,
                                                        d.race1Code,d.race1Rate,d.race2Code,d.race2Rate,d.race3Code,d.race3Rate,
                                                        d.race4Code,d.race4Rate,d.farbaSrstiKod,d.dojciacaKrava,d.dojnica,
                                                        d.farbaSrsti,d.race1Text,d.race2Text,d.race3Text,d.race4Text,d.errText,
                                                        d.errCode,p.cislo", CommandType.Text, parameters.ToArray());

            ObservableCollection<ReportDetailViewModel> reportDetailList = udetail.toDetailViewModel(dataset);

            return reportDetailList;

        }

        /// <summary>
        /// Counts error rows with the same id, report, page and line. The InsertDelete methods use
        /// this as the existence test: 0 means none, and 1 or more means rows to replace.
        /// </summary>
        public int ExistsCRHZDetailHlaseniError(DetailErrorLine detailError, int reportId)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>();

            parameters.Add(new MySqlParameter("@id", detailError.id));
            parameters.Add(new MySqlParameter("@pageNr", detailError.pageNr));
            parameters.Add(new MySqlParameter("@lineNr", detailError.lineNr));
            parameters.Add(new MySqlParameter("@errCode", detailError.errCode));
            parameters.Add(new MySqlParameter("@errText", detailError.errText));
            parameters.Add(new MySqlParameter("@reportId", reportId));

            // COUNT always returns exactly one row, so the scalar is never null. Its text form is
            // the plain integer that int.Parse then reads.
            string count = dbHelper.ExecuteScalar(@"SELECT count(id) from reportdetailerror where id = @id and reportId = @reportId and pageNr = @pageNr and lineNr = @lineNr", CommandType.Text, parameters.ToArray()).ToString();


            return int.Parse(count);
        }

        /// <summary>
        /// Returns how many of the farm's pig_reportdetail lines have a null statusCode; 0 means
        /// every line has one.
        /// </summary>
        public static int ExistsCRHZDetailEmptyStatusCode(string farmCode)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>();

            parameters.Add(new MySqlParameter("@farmCode", farmCode));
            // The result is read back as text and parsed, the same way as the count in
            // ExistsCRHZDetailHlaseniError.
            string count = dbHelper.ExecuteScalar(@"SELECT count(*) from pig_reportdetail where statusCode is null and farmcode = @farmcode", CommandType.Text, parameters.ToArray()).ToString();

            return int.Parse(count);
        }

        /// <summary>
        /// Returns the earliest createDate of the farm's pig_reportdetail lines. A farm with no
        /// lines gives DateTime.MinValue, so callers test for that value rather than for null.
        /// </summary>
        public static DateTime GetMinCRHZDetailCreationDate(string farmCode)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>();

            parameters.Add(new MySqlParameter("@farmCode", farmCode));
            object result = dbHelper.ExecuteScalar(@"SELECT min(createDate) from pig_reportdetail where farmcode = @farmcode", CommandType.Text, parameters.ToArray());

            // MIN over no rows yields SQL NULL, which ADO.NET reports as DBNull.Value. Parsing its
            // text would throw, so it is caught here.
            if (result == null || result == DBNull.Value)
            {
                return DateTime.MinValue;
            }

            // DateTime.Parse reads the scalar's string form using the current culture.
            return DateTime.Parse(result.ToString());
        }

        /// <summary>
        /// Replaces the error row for this id, report, page and line key. An existing row is
        /// deleted and the new one inserted; otherwise the new row is simply inserted. Either way,
        /// after a successful insert the key holds exactly the passed error. The count, delete and
        /// insert run as separate commands, so a failed insert after the delete leaves the key with
        /// no row.
        /// </summary>
        public void InsertDeleteCRHZDetailHlaseniError(DetailErrorLine detailError, int reportId)
        {
            if (ExistsCRHZDetailHlaseniError(detailError, reportId) >= 1)
            {
                DeleteCRHZDetailHlaseniError(detailError, reportId);
                InsertCRHZDetailHlaseniError(detailError, reportId);
            }
            else
            {
                InsertCRHZDetailHlaseniError(detailError, reportId);
            }
        }

        /// <summary>
        /// The same replace sequence for OS error lines; it writes to the same reportdetailerror
        /// table and uses the same key columns.
        /// </summary>
        public void InsertDeleteCRHZDetailHlaseniError(OSDetailErrorLine detailError, int reportId)
        {
            if (ExistsCRHZDetailHlaseniError(detailError, reportId) >= 1)
            {
                DeleteCRHZDetailHlaseniError(detailError, reportId);
                InsertCRHZDetailHlaseniError(detailError, reportId);
            }
            else
            {
                InsertCRHZDetailHlaseniError(detailError, reportId);
            }
        }

        /// <summary>
        /// Writes one reportdetailerror row from the error line plus the owning report id. Neither
        /// overload checks for duplicates; callers that need uniqueness go through
        /// InsertDeleteCRHZDetailHlaseniError.
        /// </summary>
        public void InsertCRHZDetailHlaseniError(DetailErrorLine detailError, int reportId)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>();

            parameters.Add(new MySqlParameter("@id", detailError.id));
            parameters.Add(new MySqlParameter("@pageNr", detailError.pageNr));
            parameters.Add(new MySqlParameter("@lineNr", detailError.lineNr));
            parameters.Add(new MySqlParameter("@errCode", detailError.errCode));
            parameters.Add(new MySqlParameter("@errText", detailError.errText));
            parameters.Add(new MySqlParameter("@reportId", reportId));

            string insertQuery = @"INSERT INTO reportdetailerror(
                                        id
                                    ,pagenr
                                    ,linenr
                                    ,errcode
                                    ,errtext
                                    ,reportId
                                    ) VALUES (
                                    @id
                                    ,@pageNr
                                    ,@lineNr
                                    ,@errCode
                                    ,@errText
                                    ,@reportId)";
            // ExecuteNonQueryInsert runs the statement; its return value is not used here.
            dbHelper.ExecuteNonQueryInsert(insertQuery, CommandType.Text, parameters.ToArray());
        }

        /// <summary>
        /// Same columns and values as the DetailErrorLine overload, taken from an
        /// OSDetailErrorLine.
        /// </summary>
        public void InsertCRHZDetailHlaseniError(OSDetailErrorLine detailError, int reportId)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>();

            parameters.Add(new MySqlParameter("@id", detailError.id));
            parameters.Add(new MySqlParameter("@pageNr", detailError.pageNr));
            parameters.Add(new MySqlParameter("@lineNr", detailError.lineNr));
            parameters.Add(new MySqlParameter("@errCode", detailError.errCode));
            parameters.Add(new MySqlParameter("@errText", detailError.errText));
            parameters.Add(new MySqlParameter("@reportId", reportId));

            string insertQuery = @"INSERT INTO reportdetailerror(
                                        id
                                    ,pagenr
                                    ,linenr
                                    ,errcode
                                    ,errtext
                                    ,reportId
                                    ) VALUES (
                                    @id
                                    ,@pageNr
                                    ,@lineNr
                                    ,@errCode
                                    ,@errText
                                    ,@reportId)";
            dbHelper.ExecuteNonQueryInsert(insertQuery, CommandType.Text, parameters.ToArray());
        }

        /// <summary>
        /// Removes every error row with this id, report, page and line. errCode and errText are not
        /// part of the match, so a row with different text under the same key is also removed.
        /// </summary>
        public void DeleteCRHZDetailHlaseniError(DetailErrorLine detailError, int reportId)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>();

            parameters.Add(new MySqlParameter("@id", detailError.id));
            parameters.Add(new MySqlParameter("@pageNr", detailError.pageNr));
            parameters.Add(new MySqlParameter("@lineNr", detailError.lineNr));
            parameters.Add(new MySqlParameter("@reportId", reportId));

            string updateState = dbHelper.ExecuteNonQuery(@"DELETE from reportdetailerror where id = @id and reportId = @reportId and pageNr = @pageNr and lineNr = @lineNr", CommandType.Text, parameters.ToArray()).ToString();
        }

        /// <summary>
        /// Same delete for OS error lines, against the same table and key.
        /// </summary>
        public void DeleteCRHZDetailHlaseniError(OSDetailErrorLine detailError, int reportId)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>();

            parameters.Add(new MySqlParameter("@id", detailError.id));
            parameters.Add(new MySqlParameter("@pageNr", detailError.pageNr));
            parameters.Add(new MySqlParameter("@lineNr", detailError.lineNr));
            parameters.Add(new MySqlParameter("@reportId", reportId));

            string updateState = dbHelper.ExecuteNonQuery(@"DELETE from reportdetailerror where id = @id and reportId = @reportId and pageNr = @pageNr and lineNr = @lineNr", CommandType.Text, parameters.ToArray()).ToString();
        }

        /// <summary>
        /// Returns the rows of one report whose cislo appears among the animals listed for that
        /// report in createABReportAnimals. Entries for other reports are ignored. enablecreate is
        /// the constant empty string, not a partner test. If the list has no animal for this
        /// report, the joined codes are "" and FIND_IN_SET matches nothing.
        /// </summary>
        public ObservableCollection<ReportDetailViewModel> getHDDetailReportABPair(int reportId, List<StructCreateABReportAnimals> createABReportAnimals)
        {
            // The filter and projection keep the list's order and duplicates; duplicates are
            // harmless because FIND_IN_SET only tests membership.
            string[] animalCodes = createABReportAnimals
                                                            .Where(s => s.reportId == reportId)
                                                            .Select(r => r.animalCode).ToArray();
            var udetail = new ReportDetailViewModel();
            List<MySqlParameter> parameters = new List<MySqlParameter>();

            parameters.Add(new MySqlParameter("@reportId", reportId));
            parameters.Add(new MySqlParameter("@animalCodes", string.Join(",", animalCodes)));

            DataSet dataset = dbHelper.ExecuteQuery(@"SELECT *, '' as enablecreate FROM reportdetailview 
                                                where reportId = @reportId and FIND_IN_SET(cislo, @animalCodes) != 0", CommandType.Text, parameters.ToArray());

            ObservableCollection<ReportDetailViewModel> reportDetailList = udetail.toDetailViewModel(dataset);
            return reportDetailList;
        }

        /// <summary>
        /// Returns every row of reportdetailview for all farms, oldest datum first, except rows
        /// whose error text starts with '*'. `errText is null` must be ORed in, because NOT LIKE on
        /// NULL yields NULL, which WHERE treats as false.
        /// </summary>
        public List<ReportDetailViewModel> getAllReportDetails()
        {
            var udetail = new ReportDetailViewModel();
            List<MySqlParameter> parameters = new List<MySqlParameter>();


            // No parameters are needed; the empty array still satisfies ExecuteQuery's signature.
            DataSet dataset = dbHelper.ExecuteQuery(@"SELECT * FROM reportdetailview 
                                                        where errText not like '*%' 
                                                            or errText is null 
                                                            order by datum asc", CommandType.Text, parameters.ToArray());

            List<ReportDetailViewModel> reportDetailList = udetail.toListDetailViewModel(dataset);
            return reportDetailList;
        }

        /// <summary>
        /// Removes the farm's reportdetail rows and reportheader rows of the current species dated
        /// on or after toDate (the comparison is &gt;=). Details go first, because their species
        /// test reads the joined header. Details without a header are kept, since their NULL
        /// speciesCode fails the comparison. Any exception is logged with toDate and not rethrown,
        /// so a failure in the first statement skips the second.
        /// </summary>
        public static void deleteAllToCreateDate(DateTime toDate, string farmCode)
        {
            try
            {

                List<MySqlParameter> parameters = new List<MySqlParameter>();
                parameters.Add(new MySqlParameter("@toDate", toDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture)));
                parameters.Add(new MySqlParameter("@farmCode", farmCode));
                // The species filter comes from AppDataDAO.Instance.animalType, which must hold a
                // speciesCode value.
                parameters.Add(new MySqlParameter("@zviera", AppDataDAO.Instance.animalType));

                dbHelper.ExecuteNonQuery(@"DELETE d FROM reportdetail d left join reportheader h on d.reportId = h.id 
                                            WHERE d.farmCode = @farmCode and DATE_FORMAT(d.createDate, ""%Y-%m-%d"") >= @toDate and h.speciesCode = @zviera", CommandType.Text, parameters.ToArray());

                // Header dates are compared as "%Y-%m-%d" text against the same
                // invariant-formatted toDate, so the whole toDate day is included.
                dbHelper.ExecuteNonQuery(@"DELETE FROM reportheader WHERE farmCode=@farmCode and DATE_FORMAT(reportDate, ""%Y-%m-%d"") >= @toDate and speciesCode = @zviera",
                CommandType.Text, parameters.ToArray());
            }
            catch (Exception err)
            {
                LogMessage.Instance.SaveLogMessage("Error", "Unable to delete Headers: ", toDate.ToString());
            }

        }

        /// <summary>
        /// Removes reportdetail rows created on or after toDate. These are rows the farm owns, plus
        /// rows sent to the farm in reports whose code contains HD_B. Headers are left in place.
        /// Own rows are matched without the header, while the incoming case needs the left-joined
        /// header's reportCode. Errors are logged and swallowed.
        /// </summary>
        public void deleteAllDetailsToDate(DateTime toDate, string farmCode)
        {
            try
            {

                List<MySqlParameter> parameters = new List<MySqlParameter>();
                parameters.Add(new MySqlParameter("@toDate", toDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture)));
                parameters.Add(new MySqlParameter("@farmCode", farmCode));

                dbHelper.ExecuteNonQuery(@"DELETE d FROM reportdetail d left join reportheader h on d.reportId = h.id 
                                            WHERE (d.farmCode = @farmCode or (d.farmToCode = @farmCode and h.reportCode like '%HD_B%')) and DATE_FORMAT(d.createDate, ""%Y-%m-%d"") >= @toDate", CommandType.Text, parameters.ToArray());
            }
            catch (Exception err)
            {
                LogMessage.Instance.SaveLogMessage("Error", "Unable to delete Headers: ", toDate.ToString());
            }

        }

        /// <summary>
        /// Removes the farm's pig report data from toDate on: first error rows, then headers, then
        /// details. The first two deletes find their targets by joining pig_reportdetail, so the
        /// details must stay until last. Joins use reportId only, so all errors and the header of
        /// any report with at least one in-range line go, even if other lines fall outside the
        /// range.
        /// </summary>
        public static void deleteAllPigReportsToCreateDate(DateTime toDate, string farmCode)
        {
            // The progress text is set before the deletes run and is shown whether or not they
            // succeed.
            AppDataDAO.Instance.crhzReportOSProgressBar.progressBarText = "Mažem hlásenia určené na synchronizáciu.";
            try
            {
                List<MySqlParameter> parameters = new List<MySqlParameter>();
                parameters.Add(new MySqlParameter("@toDate", toDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture)));
                parameters.Add(new MySqlParameter("@farmCode", farmCode));

                dbHelper.ExecuteNonQuery(@"DELETE e FROM reportdetailerror e
                                            join pig_reportdetail d on e.reportId=d.reportId 
                                            WHERE (d.farmCode = @farmCode or d.farmToCode = @farmCode) and DATE_FORMAT(d.createDate, ""%Y-%m-%d"") >= @toDate", CommandType.Text, parameters.ToArray());

                dbHelper.ExecuteNonQuery(@"DELETE h FROM reportheader h
                                            join pig_reportdetail d on h.id=d.reportId 
                                            WHERE (d.farmCode = @farmCode or d.farmToCode = @farmCode) and DATE_FORMAT(d.createDate, ""%Y-%m-%d"") >= @toDate", CommandType.Text, parameters.ToArray());

                // Lines count when the farm is the sender or the receiver, matching the two
                // deletes above.
                dbHelper.ExecuteNonQuery(@"DELETE FROM pig_reportdetail WHERE (farmCode = @farmCode or farmToCode = @farmCode) and DATE_FORMAT(createDate, ""%Y-%m-%d"") >= @toDate", CommandType.Text, parameters.ToArray());

            }
            catch (Exception err)
            {
                LogMessage.Instance.SaveLogMessage("Error", "Unable to delete Headers: ", toDate.ToString());
            }

        }

        /// <summary>
        /// Unlike the other pig delete, this one compares the event date Datum rather than
        /// createDate, matches only lines the farm sends, and leaves headers and errors untouched.
        /// </summary>
        public void deleteAllPigDetailsToDate(DateTime toDate, string farmCode)
        {
            try
            {

                List<MySqlParameter> parameters = new List<MySqlParameter>();
                parameters.Add(new MySqlParameter("@toDate", toDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture)));
                parameters.Add(new MySqlParameter("@farmCode", farmCode));

                dbHelper.ExecuteNonQuery(@"DELETE FROM pig_reportdetail WHERE farmCode = @farmCode and DATE_FORMAT(Datum, ""%Y-%m-%d"") >= @toDate", CommandType.Text, parameters.ToArray());
            }
            catch (Exception err)
            {
                LogMessage.Instance.SaveLogMessage("Error", "Unable to delete Headers: ", toDate.ToString());
            }

        }

        /// <summary>
        /// Builds rows shaped for CRHZReport.toCRHZTReports that undo earlier lines of the listed
        /// reports. GroupBy followed by First yields each reportId once. Only lines with null
        /// errCode are included. UDALOST stays 100 for operationCode 100; otherwise it becomes
        /// revertCode. Typ is 'O' or 'P' for code 100, depending on whether the line's farm is the
        /// current farm, 'O' for revertCode 99, and otherwise NULL. Rusenie is 1 only for code 100.
        /// </summary>
        public static List<CRHZReport> GetCRHZRevertReport(List<StructCreateABReportAnimals> createABReportAnimals)
        {

            string[] reportIds = createABReportAnimals
                                                            .GroupBy(g => g.reportId)
                                                            .Select(r =>
                                                            {
                                                                var item = r.First();
                                                                return item.reportId.ToString();
                                                            })
                                                            .ToArray();
            var udetail = new ViewFarmerXmlReportDetail();
            List<MySqlParameter> parameters = new List<MySqlParameter>();

            // The distinct ids travel as one comma-separated string for FIND_IN_SET, as in
            // getHDDetailReportByReportIds.
            parameters.Add(new MySqlParameter("@reportIds", string.Join(",", reportIds)));
            parameters.Add(new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode));

            // The left join keeps lines with no usable message code, and they come back with NULL
            // UDALOST. For a null udalost, it picks the operationCode 100 row whose Typ matches
            // ownership: 'O' for the current farm's lines, 'P' for others.
            DataSet dataset = dbHelper.ExecuteQuery(@"select
    d.reportId as id,
    d.farmCode as farmId,
    null as crhzreportid,
    '1' as speciesCode,
    'HD' as speciesShortName,
    d.cislo as REG_CISLO,
    substr(d.cislo, 1, 2) as Stat,
    case when (m.operationCode = '100') then '100' else m.revertCode end as UDALOST,
    DATE_FORMAT(d.datum, '%d.%m.%Y') as DATUM,
    d.cisloM as REG_CISLO_MATKA,
    d.statM as STATMATKA,
    d.race1Code as PLEMENO_1,
    d.race1Rate as KRV_1,
    d.race2Code as PLEMENO_2,
    d.race2Rate as KRV_2,
    d.race3Code as PLEMENO_3,
    d.race3Rate as KRV_3,
    d.race4Code as PLEMENO_4,
    d.race4Rate as KRV_4,
    d.farbaSrstiKod as SRST,
    d.dojciacaKrava as SUCKLER_COW,
    d.dojnica as DAIRY_COW,
    DATE_FORMAT(d.datumUhynu, '%d.%m.%Y') as DATUMUHYNU,
    null as pohlavie,
    d.farmToCode as TransferFarm,
    '' as TransferState,
    '' as DatumOdsunu,
    case when (m.operationCode = '100') then CASE WHEN (d.farmCode = @farmCode) THEN 'O' ELSE 'P' end  when (m.revertCode = '99') then 'O' else NULL end as Typ,
    '' as ExportFarm,
    '' as DATUMNAROD,
    '' as otec,
    '' as Stav,
    '' as Donorka,
    case when (m.operationCode = '100') then 1 else 0 end as Rusenie
from reportdetailview d
    left join messagecodes m on (d.udalost = m.operationCode or (m.operationCode = '100' and d.udalost is null and ((d.farmCode = @farmCode and m.Typ = 'O') or (d.farmCode != @farmCode and m.Typ = 'P')))) and m.revertCode is not null and m.speciesCode = 1
                                                where d.errCode is null and FIND_IN_SET(reportId, @reportIds) != 0
                                                ", CommandType.Text, parameters.ToArray());

            // Each row becomes one CRHZReport through toCRHZTReports.
            List<CRHZReport> CRHZReports = CRHZReport.toCRHZTReports(dataset);

            return CRHZReports;
        }


        /// <summary>
        /// Deletes detail rows, but not headers, of the farm's species-1 reports in state 1 or 2
        /// dated before yesterday. date_add(DATE(now()), interval -1 day) is yesterday, and the
        /// test is strict. So if today is day D, a report from D-2 loses its lines while reports
        /// from D-1 and D keep them. Returns true on success and false on any exception, which is
        /// discarded.
        /// </summary>
        public static Boolean deleteOldReports(string farmCode)
        {
            try
            {
                List<MySqlParameter> parameters = new List<MySqlParameter>();
                parameters.Add(new MySqlParameter("@farmCode", farmCode));

                dbHelper.ExecuteNonQuery(@"
                                            delete d
                                            from reportdetail d
                                            join reportheader h on d.reportId = h.id 
                                            where h.farmCode=@farmCode and h.speciesCode = 1 and (h.reportState = 1 or h.reportState = 2) and DATE(h.reportDate) < date_add(DATE(now()), interval -1 day);", CommandType.Text, parameters.ToArray());

                return true;
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Same age and state rule as deleteOldReports, applied to pig_reportdetail lines under
        /// species-2 headers.
        /// </summary>
        public static Boolean deleteOldOsReports(string farmCode)
        {
            try
            {
                List<MySqlParameter> parameters = new List<MySqlParameter>();
                parameters.Add(new MySqlParameter("@farmCode", farmCode));

                dbHelper.ExecuteNonQuery(@"
                                            delete d
                                            from pig_reportdetail d
                                            join reportheader h on d.reportId = h.id 
                                            where h.farmCode=@farmCode and h.speciesCode = 2 and (h.reportState = 1 or h.reportState = 2) and DATE(h.reportDate) < date_add(DATE(now()), interval -1 day);", CommandType.Text, parameters.ToArray());

                return true;
            }
            catch { }
            return false;
        }


        /// <summary>
        /// Runs one multi-statement transaction for the current farm's species-2 headers without
        /// errors, and returns false if it throws. It removes pig_animals rows linked by
        /// crhzreportid and reportPageRow = riadok to lines with null kategoriaOs. Then it removes
        /// those lines and deletes the headers that had no categorised line at all.
        /// </summary>
        public static Boolean deleteOldOsReportsWithoutCategory()
        {
            try
            {
                List<MySqlParameter> parameters = new List<MySqlParameter>();
                parameters.Add(new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode));

                // The temporary table stores the header ids before the lines are deleted, because
                // afterwards the header-to-line join could no longer find them. Headers with any
                // categorised line fail the count subquery, so they survive with their remaining
                // lines. Animals are deleted before lines because they are located through the
                // line join.
                dbHelper.ExecuteNonQuery(@"
                                            START TRANSACTION;
                                                -- 
                                                CREATE TEMPORARY TABLE tmp_report_ids (
                                                    id BIGINT PRIMARY KEY
                                                );
                                                -- uloz header id pre neskorsie zmazanie
                                                INSERT INTO tmp_report_ids (id)
                                                    select h.id
                                                    from pig_reportdetail d
                                                    join reportheader h on d.reportId = h.id 
                                                    where h.farmCode=@farmCode and h.speciesCode = 2 and d.kategoriaOs is null and h.hasError = 0 and (select count(reportId) from pig_reportdetail where reportId = d.reportId and kategoriaOs is not null) = 0
                                                    group by h.id;

                                                -- zmaz zvierata podla report id
                                                delete a
                                                from pig_reportdetail d
                                                join reportheader h on d.reportId = h.id
                                                join pig_animals a on d.reportId = a.crhzreportid and d.riadok = a.reportPageRow 
                                                where h.farmCode=@farmCode and h.speciesCode = 2 and d.kategoriaOs is null and h.hasError = 0;

                                                -- zmaz detail ak je kategoria null
                                                delete d
                                                from pig_reportdetail d
                                                join reportheader h on d.reportId = h.id 
                                                where h.farmCode=@farmCode and h.speciesCode = 2 and d.kategoriaOs is null and h.hasError = 0;

                                                -- zmaz header
                                                DELETE FROM reportheader
                                                WHERE id IN (SELECT id FROM tmp_report_ids);
                                            COMMIT;", CommandType.Text, parameters.ToArray());

                return true;
            }
            catch { }
            return false;
        }


        /// <summary>
        /// Returns the farm's reportdetailview rows whose udalost is in the given list; an empty
        /// farmCode falls back to the current farm. If no farm is known, it logs and returns an
        /// empty list. A null or empty event list also returns an empty list, which keeps the query
        /// from producing `IN ()`, a MySQL syntax error.
        /// </summary>
        public List<ReportDetailViewModel> getHDDetailReportByEventTypes(List<string> udalosti, string farmCode)
        {
            if (string.IsNullOrEmpty(farmCode))
            {
                farmCode = AppDataDAO.Instance.farmCode;
            }

            if (string.IsNullOrEmpty(farmCode))
            {
                LogMessage.Instance.SaveLogMessage("Error", "getDetailReportByEventTypes Nepodarilo sa stiahnut data k indRegistru hd : ", null);
                return new List<ReportDetailViewModel>();
            }

            if (udalosti == null || udalosti.Count == 0)
            {
                return new List<ReportDetailViewModel>();
            }

            var parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@farmCode", farmCode)
            };


            // One parameter per event, named @id0, @id1 and so on. For example, ["01","05"] gives
            // `IN (@id0,@id1)`. Only these generated names enter the SQL text, never the event
            // values.
            var eventParams = new List<string>();

            for (int i = 0; i < udalosti.Count; i++)
            {
                string paramName = $"@id{i}";
                eventParams.Add(paramName);
                // Each value is typed as a string, so codes with leading zeros keep them.
                parameters.Add(new MySqlParameter(paramName, MySqlDbType.String) { Value = udalosti[i] });
            }

            string sql = $@"
        SELECT d.*, '' as enablecreate
        FROM reportdetailview d
        WHERE d.farmCode = @farmCode
          AND d.udalost IN ({string.Join(",", eventParams)})";

            DataSet dataset = dbHelper.ExecuteQuery(sql, CommandType.Text, parameters.ToArray());

            // A fresh ReportDetailViewModel serves only as the converter.
            return new ReportDetailViewModel().toListDetailViewModel(dataset);
        }

        public List<ReportDetailViewModel> getAllHDDetailReportWithEventTypes(string farmCode, DateTime? datumDo)
        {
            if (string.IsNullOrEmpty(farmCode))
            {
                farmCode = AppDataDAO.Instance.farmCode;
            }

            if (string.IsNullOrEmpty(farmCode))
            {
                LogMessage.Instance.SaveLogMessage("Error", "getDetailReportByEventTypes Nepodarilo sa stiahnut data k indRegistru hd : ", null);
                return new List<ReportDetailViewModel>();
            }

            var parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@farmCode", farmCode)
            };

            var sql = new System.Text.StringBuilder(@"
        SELECT d.*, '' AS enablecreate
        FROM reportdetailview d
        WHERE d.farmCode = @farmCode AND operationCode is not null
    ");

            if (datumDo != null)
            {
                sql.Append(" AND d.createDate >= @toDate ");
                // .Date drops the time part, and MySqlDbType.Date sends a date-only value, so the
                // bound starts at midnight of that day.
                parameters.Add(new MySqlParameter("@toDate", MySqlDbType.Date) { Value = datumDo.Value.Date });
            }

            DataSet dataset = dbHelper.ExecuteQuery(sql.ToString(), CommandType.Text, parameters.ToArray());

            return new ReportDetailViewModel().toListDetailViewModel(dataset);
        }

    }
}
