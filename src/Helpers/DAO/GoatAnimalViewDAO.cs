/*
 * Reads the current farm's goat animal records from the goatanimalssummaryview and
 * piganimalsdetailview database views and maps the result sets to GoatAnimal collections through
 * GoatAnimal.toGoatAnimals. Every query filters by AppDataDAO.Instance.farmCode, so the current
 * farm must be set before any call. getCount gives the number of rows in the same filtered view
 * that getStrankuZvierat pages through. getZvierataPodlaFarmy returns the whole farm at once, and
 * getZvierataPodlaFarmyAStatusu sums movement counts into per-animal totals.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using MySql.Data.MySqlClient;
using winreg.Helpers.ApiModel;
using winreg.Model.Goats;

namespace winreg.Helpers.DAO
{
    class GoatAnimalViewDAO
    {
        /// <summary>
        /// This field is static so the static getZvierataPodlaFarmy can use it, and every instance
        /// of this class shares the one DbHelper.
        /// </summary>
        private static DbHelper dbHelper = new DbHelper();
        /// <summary>
        /// Counts the farm-filtered rows of the view. The boxed count(*) value is unboxed straight
        /// to long, which works only when the provider returns it as a 64-bit integer.
        /// </summary>
        public long getCount(DateTime? statusDate)
        {

            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
            new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
            };
            object result = dbHelper.ExecuteScalar(@"select count(*) from goatanimalssummaryview
                    WHERE farmCode = @farmCode", CommandType.Text, parameters.ToArray());
            return (long)result;
        }


        public ObservableCollection<GoatAnimal> getStrankuZvierat(int offset, int pageSize)
        {

            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                new MySqlParameter("@offset", offset),
                new MySqlParameter("@limit", pageSize)
            };

            DataSet dt = dbHelper.ExecuteQuery(@"select * from goatanimalssummaryview
                    WHERE farmCode = @farmCode
                    ORDER BY animalCode DESC LIMIT @offset, @limit", CommandType.Text, parameters.ToArray());

            ObservableCollection<GoatAnimal> statuses = GoatAnimal.toGoatAnimals(dt);

            return statuses;
        }


        /// <summary>
        /// Loads all of the farm's animals in ascending animal code order. The column list is
        /// explicit, so the DataSet holds only these columns for GoatAnimal.toGoatAnimals to map.
        /// </summary>
        public static ObservableCollection<GoatAnimal> getZvierataPodlaFarmy()
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
            };

            DataSet dt = dbHelper.ExecuteQuery(@"select id,farmId,animalCode,CrhzReportStatus,CrhzReportStatusText,sex,color,plemSkladba,ageInMonths,farmCode,farmName
                        ,villageName,bornDate,bornFarmCode,bornFarmName,bornVillageName,deadDate,et,imported,motherCode,motherSpecies
                        ,motherColor,fatherCode,fatherSpecies,fatherColor,passDate,passDeadDate,abortCount,speciesCode,speciesShortName
                        ,speciesFullName,abortZCount,donorCode,datumUdalosti, productionKindCode, udalost, TransferFarm
                    from goatanimalssummaryview
                    WHERE farmCode = @farmCode
                    ORDER BY animalCode", CommandType.Text, parameters.ToArray());

            ObservableCollection<GoatAnimal> statuses = GoatAnimal.toGoatAnimals(dt);

            return statuses;
        }

        /// <summary>
        /// Sums movement counts per animal for the current farm. Results can be narrowed by status
        /// name and by an inclusive day range, and a null or empty argument drops the matching
        /// filter.
        /// </summary>
        public ObservableCollection<GoatAnimal> getZvierataPodlaFarmyAStatusu(string status, DateTime? dateStart, DateTime? dateEnd)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
            };
            string dateQuery = "";
            string statusQuery = "";
            // An empty status and a null status both leave out the status filter, so every status
            // is counted.
            if (!string.IsNullOrEmpty(status))
            {
                parameters.Add(new MySqlParameter("@status", status));
                statusQuery = "and dv.statusName = @status";
            }            

            // Both the bound value and DATE(dv.eventDate) are cut to the day, so the range covers
            // whole days whatever the time of day.
            if (dateStart.HasValue && dateStart.HasValue)
            {
                parameters.Add(new MySqlParameter("@dateStart", dateStart.Value.Date));
                dateQuery = "and DATE(dv.eventDate) >= @dateStart";
            }
            // The end filter is appended after any start filter. With both dates set, dateQuery
            // reads "and DATE(dv.eventDate) >= @dateStart and DATE(dv.eventDate) <= @dateEnd";
            // with only the end date set, it holds just the <= part.
            if (dateEnd.HasValue && dateEnd.HasValue)
            {
                parameters.Add(new MySqlParameter("@dateEnd", dateEnd.Value.Date));
                if (string.IsNullOrEmpty(dateQuery))
                {
                    dateQuery = "and DATE(dv.eventDate) <= @dateEnd";
                }
                else
                {
                    dateQuery = dateQuery + " and DATE(dv.eventDate) <= @dateEnd";
                }
            }

            // Only the fixed SQL fragments are interpolated into the text, and user values travel
            // as parameters. pocetCelkom is the Prísun sum minus the Odsun sum, and IFNULL turns a
            // missing kind into 0: 5 in and 2 out give 3, while 2 out and none in give -2. Rows
            // with any other typPohybu value count in neither sum.
            DataSet dt = dbHelper.ExecuteQuery($@"
                    select 
                        dv.animalCode,
                        dv.animalCategory,
                        dv.farmCode,
                        f.farmName,
                        IFNULL (sum(case when dv.typPohybu='Prísun' then dv.nrAnimals end), 0) - IFNULL (sum(case when dv.typPohybu='Odsun' then dv.nrAnimals end), 0) as pocetCelkom,
                        IFNULL (sum(case when dv.typPohybu='Prísun' then dv.nrAnimals end), 0) as plusZvierata,
                        IFNULL (sum(case when dv.typPohybu='Odsun' then dv.nrAnimals end), 0) as minusZvierata

                        from piganimalsdetailview dv
                        left join farmlist f on
                            dv.farmCode = f.farmCode
                        WHERE dv.farmCode = @farmCode {statusQuery} {dateQuery}
                        group by 
                        dv.regNr,
                        dv.animalCode,
                        dv.animalCategory,
                        dv.farmCode,
                        f.farmName
                        ORDER BY dv.regNr", CommandType.Text, parameters.ToArray());

            // Rows are grouped by regNr and animalCode, so the mapper receives one row per regNr
            // and animalCode pair.
            ObservableCollection <GoatAnimal> statuses = GoatAnimal.toGoatAnimals(dt);

            return statuses;
        }
    }
}
