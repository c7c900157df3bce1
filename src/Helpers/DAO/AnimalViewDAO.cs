/*
 * Reads animal lists and counts from MySQL through DbHelper for the farm code and animalType held
 * in the AppDataDAO singleton. Most queries combine two sources with UNION ALL. Current animals
 * come from farmanimals and get an empty statusDate. Dated snapshots come from animals and carry
 * their own statusDate. An outer WHERE then picks one source by comparing statusDate with either
 * an empty string or a date. The list queries also build breed text from up to four bloodraces
 * rows and turn the cow flags into yes/no text. Animal.toAnimals then maps the DataSet into an
 * ObservableCollection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using MySql.Data.MySqlClient;
using winreg.Model;
using winreg.Helpers;

namespace winreg.Helpers.DAO
{
    /// <summary>
    /// Each instance owns its own DbHelper and keeps no results between calls. Every method builds
    /// fresh parameters from the singleton when it is called, so changing the farm or species there
    /// affects the next call.
    /// </summary>
    class AnimalViewDAO
    {
        /// <summary>
        /// Used by every query of this instance; unlike the static helper in BloodRacesDAO, one is
        /// created per DAO object.
        /// </summary>
        private DbHelper dbHelper = new DbHelper();

        /// <summary>
        /// Counts the rows of the current farm at one statusDate. DateTime.MinValue selects the
        /// current farmanimals rows, and any other date selects the animals snapshot rows stored
        /// with exactly that date. The count has no species condition, so it covers every species
        /// kept on the farm.
        /// </summary>
        public long getCount(DateTime? statusDate)
        {
            // DateTime.MinValue is sent as an empty string so that it equals the "" literal the
            // farmanimals branch puts in statusDate.
            List<MySqlParameter> parameterList = new List<MySqlParameter>
            {
                new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                new MySqlParameter("@statusDate", statusDate == DateTime.MinValue ? "" : (object)statusDate)
            };

            // Both branches select only the three columns the outer filter needs, in the same
            // order, because UNION ALL matches columns by position. ALL keeps duplicate rows; a
            // plain UNION would collapse all rows with the same farmId, statusDate and farmCode
            // into one, and the count would shrink to one per farm and date.
            object count = dbHelper.ExecuteScalar("select count(*) from (\r\n" +
					"\t\t\t\t\tselect\r\n" +
					"\t\t\t\t\ta.farmId, \"\" as statusDate, a.farmCode \r\n" +
                    "                    FROM farmanimals a\r\n" +
                    "\r\n" +
                    "                    union all\r\n" +
                    "                    \r\n" +
                    "                    select \r\n" +
                    "                    a.farmId, a.statusDate, a.farmCode \r\n" +
                    "                    from animals a\r\n" +
                    "                    ) r WHERE r.farmCode = @farmCode and r.statusDate = @statusDate", CommandType.Text, parameterList.ToArray());
            
            // MySQL returns COUNT(*) as a BIGINT, which the connector hands back as a boxed long.
            // The direct unboxing cast depends on that exact type.
            return (long)count;
        }

        /// <summary>
        /// Returns one page of animals for the farm, the selected species and one statusDate,
        /// newest born first. Both null and DateTime.MinValue select the current farmanimals rows.
        /// offset is the number of rows skipped and pageSize the most returned: with offset 40 and
        /// pageSize 20, MySQL's LIMIT 40, 20 yields the 41st to 60th rows of the sorted result.
        /// </summary>
        public ObservableCollection<Animal> getStrankuZvierat(int offset, int pageSize, DateTime? statusDate)
        {
            // The species filter compares speciesCode with AppDataDAO.Instance.animalType in both
            // branches, and farmCode also comes from the singleton. Switching either of them
            // between page requests changes what the following pages contain.
            List<MySqlParameter> parameterList = new List<MySqlParameter>
            {
                new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                new MySqlParameter("@offset", (object)offset),
                new MySqlParameter("@limit", (object)pageSize),
                new MySqlParameter("@statusDate", statusDate == null || statusDate == DateTime.MinValue ? "" : (object)statusDate),
                new MySqlParameter("@speciesCode", AppDataDAO.Instance.animalType)
            };

            // The snapshot branch lists the same columns in the same order as the current branch,
            // because UNION ALL matches by position and takes names from the first select. For
            // snapshot rows, motherCode, motherColor, fatherColor, passDeadDate and passDate are
            // always null and speciesFullName is ''. plemSkladba joins bloodraces orders 1 to 4,
            // each as race code, " - ", blood, with ", " before orders 2 to 4. For example, order
            // 1 with code A and blood 75 plus order 2 with code B and blood 25 gives "A - 75, B -
            // 25". The cow flags give NULL for NULL, 'áno' for 1 and 'nie' otherwise.
            DataSet dataSetAnimal = dbHelper.ExecuteQuery("select * from (\r\n" +
					"\t\t\t\t\tselect\r\n" +
					"\t\t\t\t\ta.farmId , a.animalCode , a.bornDate , a.species , a.color , a.villageName , a.bornFarmCode , a.bornFarmName ,\r\n" +
					"\t\t\t\t\ta.ownerFiscalNumber , a.ownerName , a.motherCode , a.motherSpecies , a.motherColor, a.fatherCode , a.fatherSpecies ,a.fatherColor, \r\n" +
					"\t\t\t\t\ta.bornVillageName , a.deadDate , a.passDeadDate , a.passDate , a.earDate , a.donorCode , a.et , a.farmCode ,\r\n" +
					"\t\t\t\t\ta.farmName , a.herdBook , a.imported , a.sex , a.abortCount , a.speciesCode , a.speciesShortName , a.speciesFullName ,\r\n" +
                    "                    concat(\r\n" +
                    "                    case when b.blood is not null then concat(r.raceCode, \" - \", b.blood) else \"\" end,\r\n" +
                    "                    case when b2.blood is not null then concat( \", \", r2.raceCode, \" - \", b2.blood) else \"\" end,\r\n" +
                    "                    case when b3.blood is not null then concat( \", \", r3.raceCode, \" - \", b3.blood) else \"\" end,\r\n" +
                    "                    case when b4.blood is not null then concat( \", \", r4.raceCode, \" - \", b4.blood) else \"\" end) as plemSkladba,\r\n" +
                    "                    case when (c.sucklerCow is null) then null when(c.sucklerCow = 1) then 'áno' else 'nie' end as sucklerCow,\r\n" +
                    "                    case when(c.dairyCow is null) then null when(c.dairyCow = 1) then 'áno' else 'nie' end as dairyCow,\r\n" +
                    "                    \"\" as statusDate \r\n" +
                    "                FROM farmanimals a\r\n" +
                    "                    left join cowattributes c on a.animalCode = c.animalCode\r\n" +
                    "                    left join bloodraces b on a.animalCode = b.animalCode and b.raceOrder = 1\r\n" +
                    "                    left join bloodraces b2 on a.animalCode = b2.animalCode and b2.raceOrder = 2\r\n" +
                    "                    left join bloodraces b3 on a.animalCode = b3.animalCode and b3.raceOrder = 3\r\n" +
                    "                    left join bloodraces b4 on a.animalCode = b4.animalCode and b4.raceOrder = 4\r\n" +
                    "                    left join animalraces r on b.race = r.fullName and a.speciesCode = r.speciesCode\r\n" +
                    "                    left join animalraces r2 on b2.race = r2.fullName and a.speciesCode = r2.speciesCode\r\n" +
                    "                    left join animalraces r3 on b3.race = r3.fullName and a.speciesCode = r3.speciesCode\r\n" +
                    "                    left join animalraces r4 on b4.race = r4.fullName and a.speciesCode = r4.speciesCode\r\n" +
                    "                    \r\n" +
                    "                    union all\r\n" +
                    "                    \r\n" +
                    "                    select \r\n" +
                    "                    a.farmId , a.animalCode , a.bornDate , a.species , a.color , a.villageName , a.bornFarmCode , a.bornFarmName ,\r\n" +
					"\t\t\t\t\ta.ownerFiscalNumber , a.ownerName , null as motherCode , a.motherSpecies , null as motherColor, a.fatherCode , a.fatherSpecies , null as fatherColor,\r\n" +
					"\t\t\t\t\ta.bornVillageName , a.deadDate , null as passDeadDate , null as passDate , a.earDate , a.donorCode , a.et , a.farmCode ,\r\n" +
					"\t\t\t\t\ta.farmName , a.herdBook , a.imported , a.sex , a.abortCount , a.speciesCode , a.speciesShortName , '' as speciesFullName ,\r\n" +
                    "                    concat(\r\n" +
                    "                    case when b.blood is not null then concat(r.raceCode, \" - \", b.blood) else \"\" end,\r\n" +
                    "                    case when b2.blood is not null then concat( \", \", r2.raceCode, \" - \", b2.blood) else \"\" end,\r\n" +
                    "                    case when b3.blood is not null then concat( \", \", r3.raceCode, \" - \", b3.blood) else \"\" end,\r\n" +
                    "                    case when b4.blood is not null then concat( \", \", r4.raceCode, \" - \", b4.blood) else \"\" end) as plemSkladba,\r\n" +
                    "                    case when (a.sucklerCow is null) then null when(a.sucklerCow = 1) then 'áno' else 'nie' end as sucklerCow,\r\n" +
                    "                    case when(a.dairyCow is null) then null when(a.dairyCow = 1) then 'áno' else 'nie' end as dairyCow,\r\n" +
                    "                    a.statusDate \r\n" +
                    "                    from animals a\r\n" +
                    "                    left join bloodraces b on a.animalCode = b.animalCode and b.raceOrder = 1\r\n" +
                    "                    left join bloodraces b2 on a.animalCode = b2.animalCode and b2.raceOrder = 2\r\n" +
                    "                    left join bloodraces b3 on a.animalCode = b3.animalCode and b3.raceOrder = 3\r\n" +
                    "                    left join bloodraces b4 on a.animalCode = b4.animalCode and b4.raceOrder = 4\r\n" +
                    "                    left join animalraces r on b.race = r.fullName and a.speciesCode = r.speciesCode\r\n" +
                    "                    left join animalraces r2 on b2.race = r2.fullName and a.speciesCode = r2.speciesCode\r\n" +
                    "                    left join animalraces r3 on b3.race = r3.fullName and a.speciesCode = r3.speciesCode\r\n" +
                    "                    left join animalraces r4 on b4.race = r4.fullName and a.speciesCode = r4.speciesCode\r\n" +
                    "                    ) r WHERE r.farmCode = @farmCode and r.statusDate = @statusDate and r.speciesCode = @speciesCode \r\n" +
                    "                    ORDER BY bornDate DESC LIMIT @offset, @limit", CommandType.Text, parameterList.ToArray());
            ObservableCollection<Animal> animals = new ObservableCollection<Animal>();
            // The result columns carry the names from the first select of the union, so both
            // current and snapshot rows reach Animal.toAnimals under the same names.
            animals = Animal.toAnimals(dataSetAnimal);
            return animals;
        }
        /// <summary>
        /// Returns every animal of the farm and selected species at one statusDate, newest born
        /// first, with no paging. It also adds vekMesiace, the age in months with one decimal.
        /// Current rows measure age up to today (CURDATE()), and snapshot rows measure it up to
        /// their own statusDate. The current rows are selected by DateTime.MinValue; null is bound
        /// as SQL NULL, which the equality in the outer WHERE never matches.
        /// </summary>
        public ObservableCollection<Animal> getZvierataPodlaFarmy(DateTime? statusDate)
        {
            // Same farm, statusDate and species parameters as the paged query, without offset or
            // limit.
            List<MySqlParameter> parameterList = new List<MySqlParameter>
            {
                new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                new MySqlParameter("@statusDate", statusDate == DateTime.MinValue ? "" : (object)statusDate),
                new MySqlParameter("@speciesCode", AppDataDAO.Instance.animalType)
            };

            // vekMesiace adds the whole months from TIMESTAMPDIFF(MONTH, bornDate, end) to a
            // fraction. The fraction is the days since the last monthly anniversary of bornDate
            // divided by the days up to the next one, truncated to one decimal. An animal 14 whole
            // months and 15 days old, in a 30-day span, gives 14 + TRUNCATE(15 / 30, 1) = 14.5. In
            // the current branch, the cow flags come only from the cowattributes row with the
            // latest changeDate for each animal. Repeated attribute changes therefore do not add
            // rows, unless two rows share that latest changeDate.
            DataSet dataSetAnimal = dbHelper.ExecuteQuery("select * from (\r\n" +
        				"        \t\t\t\tselect\r\n" +
                        "\t                        a.farmId , a.animalCode , a.bornDate , a.species , a.color , a.villageName , a.bornFarmCode , a.bornFarmName ,\r\n" +
                        "\t                        a.ownerFiscalNumber , a.ownerName , a.motherCode , a.motherSpecies , a.motherColor, a.fatherCode , a.fatherSpecies ,a.fatherColor, \r\n" +
                        "\t                        a.bornVillageName , a.deadDate , a.passDeadDate , a.passDate , a.earDate , a.donorCode , a.et , a.farmCode ,\r\n" +
                        "\t                        a.farmName , a.herdBook , a.imported , a.sex , a.abortCount , a.speciesCode , a.speciesShortName , a.speciesFullName ,\r\n" +
                        "                            concat(\r\n" +
                        "                            case when b.blood is not null then concat(r.raceCode, \" - \", b.blood) else \"\" end,\r\n" +
                        "                            case when b2.blood is not null then concat( \", \", r2.raceCode, \" - \", b2.blood) else \"\" end,\r\n" +
                        "                            case when b3.blood is not null then concat( \", \", r3.raceCode, \" - \", b3.blood) else \"\" end,\r\n" +
                        "                            case when b4.blood is not null then concat( \", \", r4.raceCode, \" - \", b4.blood) else \"\" end) as plemSkladba,\r\n" +
                        "                            case when (c.sucklerCow is null) then null when(c.sucklerCow = 1) then 'áno' else 'nie' end as sucklerCow,\r\n" +
                        "                            case when(c.dairyCow is null) then null when(c.dairyCow = 1) then 'áno' else 'nie' end as dairyCow,\r\n" +
                        "                            \"\" as statusDate,  ROUND(\r\n" +
                        "                                                        TIMESTAMPDIFF(MONTH, bornDate, CURDATE()) +\r\n" +
                        "                                                        TRUNCATE(\r\n" +
                        "                                                        DATEDIFF(\r\n" +
                        "                                                            CURDATE(),\r\n" +
                        "                                                            DATE_ADD(\r\n" +
                        "                                                                bornDate,\r\n" +
                        "                                                                INTERVAL TIMESTAMPDIFF(MONTH, bornDate, CURDATE()) MONTH\r\n" +
                        "                                                            )\r\n" +
                        "                                                        ) /\r\n" +
                        "                                                        DATEDIFF(\r\n" +
                        "                                                            DATE_ADD(\r\n" +
                        "                                                                bornDate,\r\n" +
                        "                                                                INTERVAL TIMESTAMPDIFF(MONTH, bornDate, CURDATE()) + 1 MONTH\r\n" +
                        "                                                            ),\r\n" +
                        "                                                            DATE_ADD(\r\n" +
                        "                                                                bornDate,\r\n" +
                        "                                                                INTERVAL TIMESTAMPDIFF(MONTH, bornDate, CURDATE()) MONTH\r\n" +
                        "                                                            )\r\n" +
                        "                                                        ), 1),\r\n" +
                        "                                                        1\r\n" +
                        "                                                    ) AS vekMesiace\r\n" +
                        "                        FROM farmanimals a\r\n" +
                        "                            left join (select c2.sucklerCow, c2.dairyCow, c2.animalCode from cowattributes c2 join \r\n" +
	                    "\t                                        (select ma.animalcode, max(ma.changeDate) as changeDate from cowattributes ma group by ma.animalcode) atmax\r\n" +
	                    "\t                                        on c2.animalCode = atmax.animalcode and c2.changeDate = atmax.changeDate) c on a.animalCode = c.animalCode\r\n" +
                        "                            left join bloodraces b on a.animalCode = b.animalCode and b.raceOrder = 1\r\n" +
                        "                            left join bloodraces b2 on a.animalCode = b2.animalCode and b2.raceOrder = 2\r\n" +
                        "                            left join bloodraces b3 on a.animalCode = b3.animalCode and b3.raceOrder = 3\r\n" +
                        "                            left join bloodraces b4 on a.animalCode = b4.animalCode and b4.raceOrder = 4\r\n" +
                        "                            left join animalraces r on b.race = r.fullName and a.speciesCode = r.speciesCode\r\n" +
                        "                            left join animalraces r2 on b2.race = r2.fullName and a.speciesCode = r2.speciesCode\r\n" +
                        "                            left join animalraces r3 on b3.race = r3.fullName and a.speciesCode = r3.speciesCode\r\n" +
                        "                            left join animalraces r4 on b4.race = r4.fullName and a.speciesCode = r4.speciesCode\r\n" +
                        "                    union all\r\n" +
                        "                    \r\n" +
                        "                    select \r\n" +
                        "                    a.farmId , a.animalCode , a.bornDate , a.species , a.color , a.villageName , a.bornFarmCode , a.bornFarmName ,\r\n" +
						"\t\t\t\t\ta.ownerFiscalNumber , a.ownerName , null as motherCode , a.motherSpecies , null as motherColor, a.fatherCode , a.fatherSpecies , null as fatherColor,\r\n" +
						"\t\t\t\t\ta.bornVillageName , a.deadDate , null as passDeadDate , null as passDate , a.earDate , a.donorCode , a.et , a.farmCode ,\r\n" +
						"\t\t\t\t\ta.farmName , a.herdBook , a.imported , a.sex , a.abortCount , a.speciesCode , a.speciesShortName , '' as speciesFullName ,\r\n" +
                        "                    concat(\r\n" +
                        "                    case when b.blood is not null then concat(r.raceCode, \" - \", b.blood) else \"\" end,\r\n" +
                        "                    case when b2.blood is not null then concat( \", \", r2.raceCode, \" - \", b2.blood) else \"\" end,\r\n" +
                        "                    case when b3.blood is not null then concat( \", \", r3.raceCode, \" - \", b3.blood) else \"\" end,\r\n" +
                        "                    case when b4.blood is not null then concat( \", \", r4.raceCode, \" - \", b4.blood) else \"\" end) as plemSkladba,\r\n" +
                        "                    case when (a.sucklerCow is null) then null when(a.sucklerCow = 1) then 'áno' else 'nie' end as sucklerCow,\r\n" +
                        "                    case when(a.dairyCow is null) then null when(a.dairyCow = 1) then 'áno' else 'nie' end as dairyCow,\r\n" +
                        "                    a.statusDate,\r\n" +
                        "                    ROUND(\r\n    " +
                        "TIMESTAMPDIFF(MONTH, bornDate,  a.statusDate) +\r\n    " +
                        "TRUNCATE(\r\n    " +
                        "DATEDIFF(\r\n         " +
                        "a.statusDate,\r\n        " +
                        "DATE_ADD(\r\n            " +
                        "bornDate,\r\n            " +
                        "INTERVAL TIMESTAMPDIFF(MONTH, bornDate,  a.statusDate) MONTH\r\n        " +
                        ")\r\n    ) /\r\n    " +
                        "DATEDIFF(\r\n        " +
                        "DATE_ADD(\r\n            " +
                        "bornDate,\r\n            " +
                        "INTERVAL TIMESTAMPDIFF(MONTH, bornDate,  a.statusDate) + 1 MONTH\r\n        " +
                        "),\r\n        " +
                        "DATE_ADD(\r\n            " +
                        "bornDate,\r\n            " +
                        "INTERVAL TIMESTAMPDIFF(MONTH, bornDate,  a.statusDate) MONTH\r\n        " +
                        ")\r\n    ), 1),\r\n    " +
                        "1\r\n" +
                        ") AS vekMesiace\r\n" +
                        "                    from animals a\r\n" +
                        "                    left join bloodraces b on a.animalCode = b.animalCode and b.raceOrder = 1\r\n" +
                        "                    left join bloodraces b2 on a.animalCode = b2.animalCode and b2.raceOrder = 2\r\n" +
                        "                    left join bloodraces b3 on a.animalCode = b3.animalCode and b3.raceOrder = 3\r\n" +
                        "                    left join bloodraces b4 on a.animalCode = b4.animalCode and b4.raceOrder = 4\r\n" +
                        "                    left join animalraces r on b.race = r.fullName and a.speciesCode = r.speciesCode\r\n" +
                        "                    left join animalraces r2 on b2.race = r2.fullName and a.speciesCode = r2.speciesCode\r\n" +
                        "                    left join animalraces r3 on b3.race = r3.fullName and a.speciesCode = r3.speciesCode\r\n" +
                        "                    left join animalraces r4 on b4.race = r4.fullName and a.speciesCode = r4.speciesCode\r\n" +
                        "                    ) r WHERE r.farmCode = @farmCode and r.statusDate = @statusDate and r.speciesCode = @speciesCode \r\n" +
                        "                    ORDER BY bornDate DESC", CommandType.Text, parameterList.ToArray());
            ObservableCollection<Animal> animals = new ObservableCollection<Animal>();
            animals = Animal.toAnimals(dataSetAnimal);
            return animals;
        }

        /// <summary>
        /// Returns the earliest bornDate among the farm's animals of the selected species in
        /// zoznamzvieratview. If there is none, it returns a date three years before now.
        /// </summary>
        public DateTime getOldestLivingAnimal()
        {
            Animal animal = new Animal();

            // Both values are read from the singleton at call time, like the filters of the other
            // queries.
            List<MySqlParameter> parameterList = new List<MySqlParameter>
            {
                new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                new MySqlParameter("@speciesCode", AppDataDAO.Instance.animalType)
            };

            //toto je ľahšie než tu čarovať ešte aj oceňovaním a histórami, viď. ObservableCollection<Animal> getZvierataPodlaFarmy(DateTime? statusDate)
            object result = dbHelper.ExecuteScalar("select min(bornDate) from zoznamzvieratview where farmCode = @farmCode and speciesCode = @speciesCode", CommandType.Text, parameterList.ToArray());
            // MIN over no rows yields SQL NULL, which arrives as DBNull. DBNull.ToString() is the
            // empty string, so this check covers that case as well as a null result.
            if (result == null ||  string.IsNullOrEmpty(result.ToString()))
            {
                // The fallback comes from the local clock at each call, so repeated calls for an
                // empty farm return slightly different values.
                return DateTime.Now.AddYears(-3);
            }
            // A non-empty result is unboxed directly, which requires bornDate in the view to come
            // back as a DateTime.
            return (DateTime)result;
        }

        /// <summary>
        /// Returns the current animals from farmanimals for the farm and selected species, oldest
        /// born first. Each row has every farmanimals column through a.*, plus plemSkladba,
        /// sucklerCow and dairyCow built as in the paged query.
        /// </summary>
        public ObservableCollection<Animal> getVsetkyZvierata()
        {
            List<MySqlParameter> parameterList = new List<MySqlParameter>
            {
                new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                new MySqlParameter("@speciesCode", AppDataDAO.Instance.animalType)
            };

            // Only farmanimals is read here, so there is no statusDate filter or column and no
            // vekMesiace. The bloodraces and animalraces joins follow the same order 1 to 4
            // pattern as the union queries.
            DataSet dataSetAnimal = dbHelper.ExecuteQuery("SELECT  \r\n" +
                    "                    a.*,\r\n" +
                    "                    concat(\r\n" +
                    "                    case when b.blood is not null then concat(r.raceCode, \" - \", b.blood) else \"\" end,\r\n" +
                    "                    case when b2.blood is not null then concat( \", \", r2.raceCode, \" - \", b2.blood) else \"\" end,\r\n" +
                    "                    case when b3.blood is not null then concat( \", \", r3.raceCode, \" - \", b3.blood) else \"\" end,\r\n" +
                    "                    case when b4.blood is not null then concat( \", \", r4.raceCode, \" - \", b4.blood) else \"\" end) as plemSkladba,\r\n" +
                    "                    case when (c.sucklerCow is null) then null when(c.sucklerCow = 1) then 'áno' else 'nie' end as sucklerCow,\r\n" +
                    "                    case when(c.dairyCow is null) then null when(c.dairyCow = 1) then 'áno' else 'nie' end as dairyCow\r\n" +
                    "                FROM farmanimals a\r\n" +
                    "                    left join cowattributes c on a.animalCode = c.animalCode\r\n" +
                    "                    left join bloodraces b on a.animalCode = b.animalCode and b.raceOrder = 1\r\n" +
                    "                    left join bloodraces b2 on a.animalCode = b2.animalCode and b2.raceOrder = 2\r\n" +
                    "                    left join bloodraces b3 on a.animalCode = b3.animalCode and b3.raceOrder = 3\r\n" +
                    "                    left join bloodraces b4 on a.animalCode = b4.animalCode and b4.raceOrder = 4\r\n" +
                    "                    left join animalraces r on b.race = r.fullName and a.speciesCode = r.speciesCode\r\n" +
                    "                    left join animalraces r2 on b2.race = r2.fullName and a.speciesCode = r2.speciesCode\r\n" +
                    "                    left join animalraces r3 on b3.race = r3.fullName and a.speciesCode = r3.speciesCode\r\n" +
                    "                    left join animalraces r4 on b4.race = r4.fullName and a.speciesCode = r4.speciesCode\r\n" +
                    "                WHERE farmCode = @farmCode and a.speciesCode = @speciesCode ORDER BY bornDate", CommandType.Text, parameterList.ToArray());
            ObservableCollection<Animal> animals = new ObservableCollection<Animal>();
            animals = Animal.toAnimals(dataSetAnimal);            
            return animals;
        }

    }
}
