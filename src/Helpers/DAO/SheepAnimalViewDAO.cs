/*
 * Reads sheep animal rows for the farm held in AppDataDAO.Instance.farmCode and returns them as an
 * ObservableCollection built by SheepAnimal.toSheepAnimals from the DataSet. getCount and
 * getStrankuZvierat work together for paging: the count gives the total, and each page is read
 * with MySQL's LIMIT offset, count in descending animal-code order. getZvierataPodlaFarmy reads
 * the whole farm in ascending order. getZvierataPodlaFarmyAStatusu adds optional status and date
 * filters and totals the movement rows per animal. Every query binds the farm code as a parameter,
 * so the farm must be set before any call.
 */
using Microsoft.UI.Xaml;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;

namespace winreg.Helpers.DAO
{
    class SheepAnimalViewDAO
    {
        /// <summary>
        /// Shared by the static and the instance methods, so every call goes through this one
        /// DbHelper object.
        /// </summary>
        static DbHelper dbHelper = new DbHelper();


        public long getCount(DateTime? statusDate)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode)
            };

            object count = dbHelper.ExecuteScalar(@"select count(*) from sheepAnimalsSummaryView
                    WHERE farmCode = @farmCode", CommandType.Text, parameters.ToArray());
            // The cast expects COUNT(*) to arrive as a boxed long, which is how MySQL's BIGINT
            // count comes back through MySql.Data.
            return (long)count;
        }

        public ObservableCollection<Model.Sheeps.SheepAnimal> getStrankuZvierat(int offset, int pageSize)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                new MySqlParameter("@offset", offset),
                new MySqlParameter("@limit", pageSize)
            };

            // MySQL reads LIMIT a, b as offset then row count, so offset 40 with pageSize 20
            // returns the 41st to 60th animals in descending code order.
            DataSet ds = dbHelper.ExecuteQuery(@"select * from sheepAnimalsSummaryView
                    WHERE farmCode = @farmCode
                    ORDER BY animalCode DESC LIMIT @offset, @limit", CommandType.Text, parameters.ToArray());

            var zvierata = Model.Sheeps.SheepAnimal.toSheepAnimals(ds);

            return zvierata;
        }

        /// <summary>
        /// Static, unlike the other readers here. Returns every animal of the farm sorted ascending
        /// by code, using an explicit column list.
        /// </summary>
        public static ObservableCollection<Model.Sheeps.SheepAnimal> getZvierataPodlaFarmy()
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode)
            };

            DataSet ds = dbHelper.ExecuteQuery(@"select id,farmId,animalCode,CrhzReportStatus,CrhzReportStatusText,sex,color,plemSkladba,ageInMonths,farmCode,farmName
                        ,villageName,bornDate,bornFarmCode,bornFarmName,bornVillageName,deadDate,et,imported,motherCode,motherSpecies
                        ,motherColor,fatherCode,fatherSpecies,fatherColor,passDate,passDeadDate,abortCount,speciesCode,speciesShortName
                        ,speciesFullName,abortZCount,donorCode,datumUdalosti, productionKindCode, udalost, TransferFarm
                    from sheepAnimalsSummaryView
                    WHERE farmCode = @farmCode
                    ORDER BY animalCode", CommandType.Text, parameters.ToArray());

            var zvierata = Model.Sheeps.SheepAnimal.toSheepAnimals(ds);

            return zvierata;
        }

        public ObservableCollection<Model.Sheeps.SheepAnimal> getZvierataPodlaFarmyAStatusu(string status, DateTime? dateStart, DateTime? dateEnd)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode)
            };

            string dateCondition = "";
            string statusCondition = "";

            // An empty or null status adds no filter; otherwise only rows whose statusName matches
            // exactly are kept.
            if (!string.IsNullOrEmpty(status))
            {
                parameters.Add(new MySqlParameter("@status", status));
                statusCondition = "and dv.statusName = @status";
            }

            if (dateStart.HasValue)
            {
                // .Date drops the time part, so each bound compares against DATE(eventDate) by
                // calendar day and is inclusive.
                parameters.Add(new MySqlParameter("@dateStart", dateStart.Value.Date));
                dateCondition = "and DATE(dv.eventDate) >= @dateStart";
            }

            if (dateEnd.HasValue)
            {
                parameters.Add(new MySqlParameter("@dateEnd", dateEnd.Value.Date));
                // Joins the two bounds. With only an end date the clause is just the end
                // condition; with both, the end condition is appended after the start condition.
                if (string.IsNullOrEmpty(dateCondition))
                {
                    dateCondition = "and DATE(dv.eventDate) <= @dateEnd";
                }
                else
                {
                    dateCondition += " and DATE(dv.eventDate) <= @dateEnd";
                }
            }

            // The optional clauses are pasted into {0} and {1}, while their values stay
            // parameters. For each animal, pocetCelkom is the Prísun total minus the Odsun total,
            // each side 0 when absent: 10 in and 3 out give 7, with plusZvierata 10 and
            // minusZvierata 3. The left join keeps rows whose farm has no farmlist entry, with
            // farmName null.
            DataSet ds = dbHelper.ExecuteQuery(string.Format(@"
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
                        WHERE dv.farmCode = @farmCode {0} {1}
                        group by 
                        dv.animalCode,
                        dv.animalCategory,
                        dv.farmCode,
                        f.farmName
                        ORDER BY dv.animalCode", statusCondition, dateCondition), CommandType.Text, parameters.ToArray());

            var zvierata = Model.Sheeps.SheepAnimal.toSheepAnimals(ds);

            return zvierata;
        }
    }
}
