/*
 * Reads and writes goat records in a MySQL database. The goat_animals table holds one register row
 * per animal event. Reads also draw on farmanimals, bloodraces, report header and detail tables,
 * and a summary view. All calls go through parameterized SQL on a shared DbHelper, and most
 * methods use AppDataDAO.Instance.farmCode when no farm is passed. Saving runs saveBloodRace
 * first, then bRegisterExist chooses between UPDATE and INSERT, and an insert writes the new id
 * back to the caller. Report methods stamp rows with a report id and send time, change their
 * status, and purge rows tied to old or vanished report headers.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Linq;
using winreg.Helpers.ApiModel;
using winreg.Model;
using winreg.Model.Goats;
using winreg.Model.Interface;
using winreg.Model.Sheeps;

namespace winreg.Helpers.DAO
{
    /// <summary>
    /// Nearly everything is static; AutosuggestData is the one instance member and is how this
    /// class implements IAutosuggestPopulate for registration-number suggestions.
    /// </summary>
    public class GoatAnimalsDAO : IAutosuggestPopulate
    {
        static int rowsPerPage = 20;
        /// <summary>
        /// One DbHelper instance is shared by every static method and by AutosuggestData;
        /// DeleteCreatedReports is the exception and creates its own local instance.
        /// </summary>
        private static DbHelper dbHelper = new DbHelper();
        /// <summary>
        /// Takes the farm from AppDataDAO.Instance and delegates to the overload that accepts an
        /// explicit farm code.
        /// </summary>
        public static ObservableCollection<GoatAnimal> getZvierataPodlaFarmy()
        {
            return getZvierataPodlaFarmy(AppDataDAO.Instance.farmCode);
        }
        /// <summary>
        /// Returns the summary-view rows of one farm sorted by regNr. The DataSet goes to
        /// GoatAnimal.toGoatAnimals without the empty-result guard that the single-record lookups
        /// use.
        /// </summary>
        public static ObservableCollection<GoatAnimal> getZvierataPodlaFarmy(string farmCode)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@farmCode", farmCode),
            };

            // Reads from goatAnimalsSummaryView, filtered only by farm code.
            DataSet dataSet = dbHelper.ExecuteQuery(@"select * from goatAnimalsSummaryView
                    WHERE farmCode = @farmCode
                    ORDER BY regNr", CommandType.Text, parameters.ToArray());

            ObservableCollection<GoatAnimal> goatAnimalsSummary = GoatAnimal.toGoatAnimals(dataSet);
            return goatAnimalsSummary;
        }
        /// <summary>
        /// Builds a goat record from the farm's master data in farmanimals, limited to speciesCode
        /// 4, rather than from goat_animals. Report columns come back NULL, crhzstatus is the
        /// literal '3' and datumUdalosti is the current time from NOW(). The farm is always the
        /// current one from AppDataDAO, and the result is null when that farm has no such animal.
        /// </summary>
        public static GoatAnimal getZvierataPodlaCisla(string animalCode)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                new MySqlParameter("@animalCode", animalCode),
            };

            // Up to four bloodraces rows, picked by raceOrder 1 to 4, are each joined to
            // animalraces by full name to yield race codes as PLEMENO_1 to PLEMENO_4. The blood
            // shares then select KRV from sheep_podkrvi, with missing shares 2 to 4 coalesced to
            // 0. For example, an animal with a single race of share 100 matches the row with Pl1
            // 100 and Pl2, Pl3, Pl4 all 0. Without an order-1 bloodraces row, b1.blood is NULL, no
            // sheep_podkrvi row matches and KRV is NULL.
            DataSet dataSet = dbHelper.ExecuteQuery(@"select f.id as id,
				f.farmCode as farmCode,
                NULL as crhzreportid,
                NULL as crhzreporttype,
                '3' as crhzstatus,
                f.speciesCode as speciesCode,
                f.speciesShortName as speciesShortName,
                f.animalCode as animalCode,
                NULL as UDALOST,
                NOW() as datumUdalosti,
                f.motherCode as REG_CISLO_MATKA,
                a1.raceCode as PLEMENO_1,
                a2.raceCode as PLEMENO_2,                
                a3.raceCode as PLEMENO_3,
                a4.raceCode as PLEMENO_4,                
				k.CisKod as KRV,
                f.sex as sex,
                NULL as TransferFarm,
                NULL as TransferState,
                NULL as FarmToId,
                NULL as DatumOdsunu,
                NULL as Typ,
                NULL as ExportFarm,
                f.bornDate as bornDate,
                NULL as BrookerFarm,
                NULL as stat0,
                NULL as cislo0,
                NULL as computerName,
                NULL as cisloDopravcu,
                NULL as nazovDopravcu,
                NULL as znackaVozidla,
                fatherCode as fatherCode,
                NULL as datumOdoslania,
                productionKindCode
         from farmanimals f 
         left join bloodraces b1 on f.animalCode = b1.animalCode and f.speciesCode = b1.speciesCode and b1.raceOrder = 1
         left join animalraces a1 on f.speciesCode = a1.speciesCode and b1.race = a1.fullName
         left join bloodraces b2 on f.animalCode = b2.animalCode and f.speciesCode = b2.speciesCode and b2.raceOrder = 2
         left join animalraces a2 on f.speciesCode = a2.speciesCode and b2.race = a2.fullName         
         left join bloodraces b3 on f.animalCode = b3.animalCode and f.speciesCode = b3.speciesCode and b3.raceOrder = 3
         left join animalraces a3 on f.speciesCode = a3.speciesCode and b3.race = a3.fullName         
         left join bloodraces b4 on f.animalCode = b4.animalCode and f.speciesCode = b4.speciesCode and b4.raceOrder = 4
         left join animalraces a4 on f.speciesCode = a4.speciesCode and b4.race = a4.fullName
         left join sheep_podkrvi k on b1.blood = k.Pl1 and coalesce(b2.blood, 0) = k.Pl2 and coalesce(b3.blood, 0) = k.Pl3 and coalesce(b4.blood, 0) = k.Pl4
         where f.speciesCode = 4 and f.farmCode = @farmCode and f.animalCode = @animalCode",
                    CommandType.Text, parameters.ToArray());

            // Each level of the result is checked, so a null DataSet, no tables or zero rows yield
            // null instead of an exception; when several rows come back only the first is
            // converted.
            if (dataSet == null ||
                dataSet.Tables == null ||
                dataSet.Tables.Count == 0 ||
                dataSet.Tables[0].Rows == null ||
                dataSet.Tables[0].Rows.Count == 0)
            {
                return null;
            }

            GoatAnimal goatAnimal = GoatAnimal.toGoatAnimal(dataSet.Tables[0].Rows[0]);

            return goatAnimal;
        }

        /// <summary>
        /// Detaches goat_animals rows from the listed reports by setting crhzreportid to 0 and
        /// reportState to 1, one UPDATE per id in list order. An empty list runs no query and
        /// returns false. A report id of 0 drops a row out of sendedReportCountForActDay, which
        /// tests crhzreportid &gt; 0. The same row still passes the IS NOT NULL test in
        /// getSubmitedAnimals.
        /// </summary>
        public static bool resetSheepAnimalStatus(List<int> crhzIds)
        {
            foreach (int crhzId in crhzIds)
            {
                List<MySqlParameter> parameters = new List<MySqlParameter>
                {
                    new MySqlParameter("@crhzreportid", crhzId),
                };

                string query = @"UPDATE goat_animals set
                                        crhzreportid = 0,
                                        reportState = 1
                                    WHERE crhzreportid = @crhzreportid;";

                int ret = dbHelper.ExecuteNonQuery(query, CommandType.Text, parameters.ToArray());
                if (ret > 0)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// For each registration number, deletes all of the current farm's rows with that
        /// REG_CISLO, so every stored event of the animal goes at once. Each code has its own try
        /// block, so a failed deletion is logged and the loop continues with the next code. Nothing
        /// is returned, so callers learn neither failures nor row counts.
        /// </summary>
        public static void deleteGoatAnima(List<String> animals)
        {
            foreach (String animal in animals)
            {
                try
                {
                    List<MySqlParameter> parameters = new List<MySqlParameter>
                    {
                        new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                        new MySqlParameter("@REG_CISLO", animal),
                    };
                    string query = @"DELETE FROM goat_animals WHERE farmCode = @farmCode and REG_CISLO = @REG_CISLO;";

                    dbHelper.ExecuteNonQuery(query, CommandType.Text, parameters.ToArray());

                }
                catch (Exception ex)
                {
                    LogMessage.Instance.SaveLogMessage("Error", "deleteGoatAnima: " + ex.ToString(), ex.Message);

                }
            }
        }

        /// <summary>
        /// Performs a substring search by wrapping the typed value as %value%. A value of 'K12'
        /// therefore matches any regNr containing those characters, and any % or _ the user types
        /// acts as a LIKE wildcard. GROUP BY collapses the several event rows one animal can have
        /// into a single suggestion, and ORDER BY returns them alphabetically.
        /// </summary>
        public List<string> AutosuggestData(string value, string condition)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                new MySqlParameter("@regNr", "%" + value + "%"),
            };

            List<string> autosuggestList = dbHelper.ExecuteReader(@"select regNr from goat_animals
                    WHERE farmCode = @farmCode and regNr like @regNr GROUP BY regNr  ORDER BY regNr"
            , CommandType.Text, parameters.ToArray());

            return autosuggestList;
        }
        /// <summary>
        /// Returns the farm's rows that carry a report id and whose send time is before now. DATE()
        /// cuts datumOdoslania to midnight, so a row sent earlier today still compares below now().
        /// A NULL datumOdoslania makes the comparison NULL and drops the row. The DataSet is
        /// converted and copied into a plain List.
        /// </summary>
        public static List<GoatAnimal> getSubmitedAnimals(string farmCode)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@farmCode", farmCode),
            };
            DataSet dataSet = dbHelper.ExecuteQuery(@"select * from goat_animals
                    WHERE farmCode = @farmCode
                    AND crhzreportid is not null and DATE(datumOdoslania) < now()",
                    CommandType.Text, parameters.ToArray());

            ObservableCollection<GoatAnimal> goatAnimals = GoatAnimal.toGoatAnimals(dataSet);
            return goatAnimals.ToList();
        }

        /// <summary>
        /// Counts goat_animals rows across all farms, not only the current one. The scalar is
        /// turned into text and parsed, so true means the whole table has no rows.
        /// </summary>
        public static bool bRegisterEmpty()
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
            };
            string sCount = dbHelper.ExecuteScalar("select count(*) from goat_animals;", CommandType.Text, parameters.ToArray()).ToString();

            if (int.Parse(sCount) == 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Decides whether a save should update an existing row, and must match the WHERE that
        /// updateSheepAnimalRegister builds. For a new entry (bIsEdit false), a row exists when the
        /// same farm, registration number, event code and event day are already stored, so
        /// re-saving an identical event updates it instead of duplicating it. For an edit, the
        /// stored row id must match too. The farm is always taken from AppDataDAO, not from
        /// goatRegister.farmCode.
        /// </summary>
        public static bool bRegisterExist(GoatAnimal goatRegister, bool bIsEdit)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                    new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                    new MySqlParameter("@animalCode", goatRegister.animalCode),
            };
            string sWhere = "";
            if (!bIsEdit)
            {
                sWhere = " AND udalost = @udalost AND datumUdalosti = @datumUdalosti";
                parameters.Add(new MySqlParameter("@udalost", goatRegister.udalost));
                // datumUdalosti is read with .Value, so a record without an event date throws
                // InvalidOperationException here. The date is sent as zero-padded year-month-day
                // text with no time part, the same form the insert stores.
                parameters.Add(new MySqlParameter("@datumUdalosti", goatRegister.datumUdalosti.Value.ToDateTime(TimeOnly.MinValue).ToString("yyyy-MM-dd")));
            }
            else
            {
                sWhere = " AND id = @id";
                parameters.Add(new MySqlParameter("@id", goatRegister.id));
            }
            // Only one of the two fixed clauses chosen above is spliced into the SQL text; every
            // value still travels as a parameter. The scalar is parsed as an int, and any count
            // above zero means the row exists.
            string sCount = dbHelper.ExecuteScalar(@$"select count(*) from goat_animals
                    WHERE farmCode = @farmCode
                    AND REG_CISLO = @animalCode {sWhere};", CommandType.Text, parameters.ToArray()).ToString();

            if (int.Parse(sCount) == 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Counts the current farm's rows with a positive report id whose executionDate falls on
        /// today's date. Rows reset to report id 0 or never reported (NULL) do not count.
        /// </summary>
        public static int sendedReportCountForActDay()
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                    new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
            };
            int cnt = 0;
            string resultCnt = dbHelper.ExecuteScalar("select count(*) from goat_animals WHERE farmCode = @farmCode and crhzreportid > 0 " +
                "AND DATE(executionDate) = DATE(now())", CommandType.Text, parameters.ToArray()).ToString();
            // If the scalar text does not parse, TryParse leaves cnt at 0, so a failed count reads
            // as no reports today.
            int.TryParse(resultCnt, out cnt);
            return cnt;
        }
        /// <summary>
        /// Entry point for saving a register entry. The machine name is stamped first so both the
        /// insert and the update write it, and blood races are stored before the goat_animals row.
        /// The existence check receives the same bIsEdit as the update, so both select the same
        /// row. goatRegister is passed by ref so a successful insert can put the generated id into
        /// the caller's variable. Any exception, including a missing event date, is logged and
        /// returns false; a null record returns false without logging.
        /// </summary>
        public static bool saveGoatAnimalRegister(ref GoatAnimal goatRegister, bool bIsEdit)
        {
            try
            {
                if (goatRegister == null)
                {
                    return false;
                }
                goatRegister.computerName = Environment.MachineName;
                saveBloodRace(goatRegister);
                // insert/update goat_animals
                if (bRegisterExist(goatRegister, bIsEdit))
                {
                    return updateSheepAnimalRegister(goatRegister, bIsEdit);
                }

                return insertSheepAnimalRegister(ref goatRegister);
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "GoatAnimalsDAO.saveSheepAnimalRegister", ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Writes blood-race records, the reverse of the lookup in getZvierataPodlaCisla. The krv
        /// code is resolved to its shares PL1 to PL4 via AnimalRacesDAO.getSheepBloodByCode, and
        /// share N is paired with plemenoN and order N. The first share is written whenever a
        /// sheepBlood row is found; shares 2 to 4 only when above 0. For example, shares 50, 50, 0,
        /// 0 produce two records, orders 1 and 2. An unknown krv code writes nothing.
        /// </summary>
        private static void saveBloodRace(GoatAnimal goatRegister)
        {
            if (!string.IsNullOrEmpty(goatRegister.plemeno1) || !string.IsNullOrEmpty(goatRegister.plemeno2) ||
                !string.IsNullOrEmpty(goatRegister.plemeno3) || !string.IsNullOrEmpty(goatRegister.plemeno4) &&
                !string.IsNullOrEmpty(goatRegister.krv))
            {
                SheepBlood sheepBlood = AnimalRacesDAO.getSheepBloodByCode(goatRegister.krv);
                if (sheepBlood != null)
                {
                    FarmerAnimalMovement.BloodRace single = prepareBloodRace(sheepBlood.PL1, goatRegister.plemeno1, 1);
                    BloodRacesDAO.createBloodRace(single, goatRegister.animalCode);
                    if (sheepBlood.PL2 > 0)
                    {
                        single = prepareBloodRace(sheepBlood.PL2, goatRegister.plemeno2, 2);
                        BloodRacesDAO.createBloodRace(single, goatRegister.animalCode);
                    }
                    if (sheepBlood.PL3 > 0)
                    {
                        single = prepareBloodRace(sheepBlood.PL3, goatRegister.plemeno3, 3);
                        BloodRacesDAO.createBloodRace(single, goatRegister.animalCode);
                    }
                    if (sheepBlood.PL4 > 0)
                    {
                        single = prepareBloodRace(sheepBlood.PL4, goatRegister.plemeno4, 4);
                        BloodRacesDAO.createBloodRace(single, goatRegister.animalCode);
                    }
                }
            }
        }

        /// <summary>
        /// Resolves a race code within species "4" to the full race name that bloodraces rows store
        /// and the read-side join matches on. Returns null when the code is unknown, and
        /// saveBloodRace passes that null to createBloodRace unchanged.
        /// </summary>
        private static FarmerAnimalMovement.BloodRace prepareBloodRace(float blood, string raceCode, int order)
        {
            AnimalRacesData racesData = AnimalRacesDAO.SearchAnimalRaceByCode(raceCode, "4");
            if (racesData != null)
            {
                FarmerAnimalMovement.BloodRace single = new FarmerAnimalMovement.BloodRace
                {
                    blood = blood,
                    raceOrder = order,
                    speciesCode = 4,
                    race = racesData.fullName
                };
                return single;
            }
            return null;
        }

        /// <summary>
        /// Inserts a new goat_animals row with species fixed to 4 and short name 'KY'. Empty
        /// strings become database NULL rather than '', and an empty farmCode falls back to the
        /// current farm. Any exception is logged and returns false.
        /// </summary>
        private static bool insertSheepAnimalRegister(ref GoatAnimal goatRegister)
        {
            try
            {
                string sFarmCode = string.IsNullOrEmpty(goatRegister.farmCode) ? AppDataDAO.Instance.farmCode : goatRegister.farmCode;

                // Several columns share one source: TransferState and stat0 both take exportStat,
                // TransferFarm and cislo0 both take transferFarm, and FarmToId and ExportFarm both
                // take moveFarm. deadDate and CrhzReportStatus are passed as they are, without the
                // empty-to-NULL mapping; bornDate maps to NULL only when it has no value.
                List<MySqlParameter> parameters = new List<MySqlParameter>
                {
                    new MySqlParameter("@farmCode", sFarmCode),
                    new MySqlParameter("@crhzstatus", goatRegister.CrhzReportStatus),
                    new MySqlParameter("@speciesCode", "4"),
                    new MySqlParameter("@speciesShortName", "KY"),
                    new MySqlParameter("@REG_CISLO", goatRegister.animalCode),
                    new MySqlParameter("@UDALOST", goatRegister.udalost),
                    new MySqlParameter("@datumUdalosti", goatRegister.datumUdalosti.Value.ToDateTime(TimeOnly.MinValue).ToString("yyyy-MM-dd")),
                    new MySqlParameter("@REG_CISLO_MATKA", string.IsNullOrEmpty(goatRegister.motherCode) ? DBNull.Value : goatRegister.motherCode),
                    new MySqlParameter("@PLEMENO_1", string.IsNullOrEmpty(goatRegister.plemeno1) ? DBNull.Value : goatRegister.plemeno1),
                    new MySqlParameter("@PLEMENO_2", string.IsNullOrEmpty(goatRegister.plemeno2) ? DBNull.Value : goatRegister.plemeno2),
                    new MySqlParameter("@PLEMENO_3", string.IsNullOrEmpty(goatRegister.plemeno3) ? DBNull.Value : goatRegister.plemeno3),
                    new MySqlParameter("@PLEMENO_4", string.IsNullOrEmpty(goatRegister.plemeno4) ? DBNull.Value : goatRegister.plemeno4),
                    new MySqlParameter("@KRV", string.IsNullOrEmpty(goatRegister.krv) ? DBNull.Value : goatRegister.krv),
                    new MySqlParameter("@productionKindCode", string.IsNullOrEmpty(goatRegister.zameranie) ? DBNull.Value : goatRegister.zameranie),
                    new MySqlParameter("@DATUMUHYNU", goatRegister.deadDate),
                    new MySqlParameter("@pohlavie", string.IsNullOrEmpty(goatRegister.sex) ? DBNull.Value : goatRegister.sex),
                    new MySqlParameter("@TransferFarm", string.IsNullOrEmpty(goatRegister.transferFarm) ? DBNull.Value : goatRegister.transferFarm),
                    new MySqlParameter("@TransferState", string.IsNullOrEmpty(goatRegister.exportStat) ? DBNull.Value : goatRegister.exportStat),
                    new MySqlParameter("@FarmToId", string.IsNullOrEmpty(goatRegister.moveFarm) ? DBNull.Value : goatRegister.moveFarm),
                    new MySqlParameter("@computerName", string.IsNullOrEmpty(goatRegister.computerName) ? DBNull.Value: goatRegister.computerName),
                    new MySqlParameter("@ExportFarm", string.IsNullOrEmpty(goatRegister.moveFarm) ? DBNull.Value : goatRegister.moveFarm),
                    new MySqlParameter("@DATUMNAROD", !goatRegister.bornDate.HasValue ? DBNull.Value: goatRegister.bornDate),
                    new MySqlParameter("@BrookerFarm", string.IsNullOrEmpty(goatRegister.brookerFarm) ? DBNull.Value : goatRegister.brookerFarm),
                    new MySqlParameter("@stat0", string.IsNullOrEmpty(goatRegister.exportStat) ? DBNull.Value : goatRegister.exportStat),
                    new MySqlParameter("@cislo0", string.IsNullOrEmpty(goatRegister.transferFarm) ? DBNull.Value : goatRegister.transferFarm),
                    new MySqlParameter("@crhzreportid", string.IsNullOrEmpty(goatRegister.crhzreportid) ? DBNull.Value : goatRegister.crhzreportid),
                    new MySqlParameter("@crhzreporttype", string.IsNullOrEmpty(goatRegister.crhzreporttype) ? DBNull.Value : goatRegister.crhzreporttype),
                    new MySqlParameter("@cisloDopravcu", string.IsNullOrEmpty(goatRegister.cisloDopravcu) ? DBNull.Value : goatRegister.cisloDopravcu),
                    new MySqlParameter("@nazovDopravcu", string.IsNullOrEmpty(goatRegister.nazovDopravcu) ? DBNull.Value : goatRegister.nazovDopravcu),
                    new MySqlParameter("@znackaVozidla", string.IsNullOrEmpty(goatRegister.znackaVozidla) ? DBNull.Value : goatRegister.znackaVozidla),
                    new MySqlParameter("@fatherCode", string.IsNullOrEmpty(goatRegister.fatherCode) ? DBNull.Value : goatRegister.fatherCode),
                    new MySqlParameter("@Typ", string.IsNullOrEmpty(goatRegister.Typ) ? DBNull.Value : goatRegister.Typ),
                };

                string query = @"insert into goat_animals (
                                                            farmCode,
                                                            crhzreportid,
                                                            crhzreporttype,
                                                            crhzstatus,
                                                            speciesCode,
                                                            speciesShortName,
                                                            REG_CISLO,
                                                            UDALOST,
                                                            datumUdalosti,
                                                            REG_CISLO_MATKA,
                                                            PLEMENO_1,
                                                            PLEMENO_2,
                                                            PLEMENO_3,
                                                            PLEMENO_4,
                                                            KRV,
                                                            DATUMUHYNU,
                                                            pohlavie,
                                                            TransferFarm,
                                                            TransferState,
                                                            FarmToId,
                                                            computerName,
                                                            ExportFarm,
                                                            DATUMNAROD,
                                                            BrookerFarm,
                                                            stat0,
                                                            cislo0,
                                                            cisloDopravcu,
                                                            nazovDopravcu,
                                                            znackaVozidla,
                                                            fatherCode,
                                                            Typ,
                                                            productionKindCode
                                                        ) values (
                                                            @farmCode,
                                                            @crhzreportid,
                                                            @crhzreporttype,
                                                            @crhzstatus,
                                                            @speciesCode,
                                                            @speciesShortName,
                                                            @REG_CISLO,
                                                            @UDALOST,
                                                            @datumUdalosti,
                                                            @REG_CISLO_MATKA,
                                                            @PLEMENO_1,
                                                            @PLEMENO_2,
                                                            @PLEMENO_3,
                                                            @PLEMENO_4,
                                                            @KRV,
                                                            @DATUMUHYNU,
                                                            @pohlavie,
                                                            @TransferFarm,
                                                            @TransferState,
                                                            @FarmToId,
                                                            @computerName,
                                                            @ExportFarm,
                                                            @DATUMNAROD,
                                                            @BrookerFarm,
                                                            @stat0,
                                                            @cislo0,
                                                            @cisloDopravcu,
                                                            @nazovDopravcu,
                                                            @znackaVozidla,
                                                            @fatherCode,
                                                            @Typ,
                                                            @productionKindCode
                                                        );";

                // A returned id of zero or less counts as a failed insert and leaves
                // goatRegister.id unchanged. A positive id is narrowed to int and written back to
                // the ref argument, so the caller can edit the same row by id later.
                long rowId = dbHelper.ExecuteNonQueryInsertReturnId(query, CommandType.Text, parameters.ToArray());
                if (rowId > 0)
                {
                    goatRegister.id = (int)rowId;
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "GoatAnimalsDAO.insertSheepAnimalRegister: " + ex.ToString(), ex.Message);

            }
            return false;
        }

        /// <summary>
        /// Rewrites every listed column of the matched row from the record. farmCode is used only
        /// in WHERE and never in SET, so a row cannot move to another farm through this method.
        /// Returns true when at least one row is affected.
        /// </summary>
        private static bool updateSheepAnimalRegister(GoatAnimal goatRegister, bool bIsEdit)
        {
            string sFarmCode = string.IsNullOrEmpty(goatRegister.farmCode) ? AppDataDAO.Instance.farmCode : goatRegister.farmCode;

            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@farmCode", sFarmCode),
                new MySqlParameter("@crhzstatus", goatRegister.CrhzReportStatus),
                new MySqlParameter("@speciesCode", "4"),
                new MySqlParameter("@speciesShortName", "KY"),
                new MySqlParameter("@REG_CISLO", goatRegister.animalCode),
                new MySqlParameter("@udalost", goatRegister.udalost),
                new MySqlParameter("@datumUdalosti",goatRegister.datumUdalosti.Value.ToDateTime(TimeOnly.MinValue).ToString("yyyy-MM-dd")),

                new MySqlParameter("@REG_CISLO_MATKA", string.IsNullOrEmpty(goatRegister.motherCode) ? DBNull.Value : goatRegister.motherCode),
                new MySqlParameter("@PLEMENO_1", string.IsNullOrEmpty(goatRegister.plemeno1) ? DBNull.Value : goatRegister.plemeno1),
                new MySqlParameter("@PLEMENO_2", string.IsNullOrEmpty(goatRegister.plemeno2) ? DBNull.Value : goatRegister.plemeno2),
                new MySqlParameter("@PLEMENO_3", string.IsNullOrEmpty(goatRegister.plemeno3) ? DBNull.Value : goatRegister.plemeno3),
                new MySqlParameter("@PLEMENO_4", string.IsNullOrEmpty(goatRegister.plemeno4) ? DBNull.Value : goatRegister.plemeno4),
                new MySqlParameter("@KRV", string.IsNullOrEmpty(goatRegister.krv) ? DBNull.Value : goatRegister.krv),
                new MySqlParameter("@productionKindCode", string.IsNullOrEmpty(goatRegister.zameranie) ? DBNull.Value : goatRegister.zameranie),
                new MySqlParameter("@DATUMUHYNU", goatRegister.deadDate),
                new MySqlParameter("@pohlavie", string.IsNullOrEmpty(goatRegister.sex) ? DBNull.Value : goatRegister.sex),
                new MySqlParameter("@TransferFarm", string.IsNullOrEmpty(goatRegister.transferFarm) ? DBNull.Value : goatRegister.transferFarm),
                new MySqlParameter("@TransferState", string.IsNullOrEmpty(goatRegister.exportStat) ? DBNull.Value : goatRegister.exportStat),
                new MySqlParameter("@FarmToId", string.IsNullOrEmpty(goatRegister.moveFarm) ? DBNull.Value : goatRegister.moveFarm),
                new MySqlParameter("@computerName", string.IsNullOrEmpty(goatRegister.computerName) ? DBNull.Value: goatRegister.computerName),
                new MySqlParameter("@ExportFarm", string.IsNullOrEmpty(goatRegister.moveFarm) ? DBNull.Value : goatRegister.moveFarm),
                new MySqlParameter("@DATUMNAROD", !goatRegister.bornDate.HasValue ? DBNull.Value: goatRegister.bornDate),
                new MySqlParameter("@BrookerFarm", string.IsNullOrEmpty(goatRegister.brookerFarm) ? DBNull.Value : goatRegister.brookerFarm),
                new MySqlParameter("@stat0", string.IsNullOrEmpty(goatRegister.exportStat) ? DBNull.Value : goatRegister.exportStat),
                new MySqlParameter("@cislo0", string.IsNullOrEmpty(goatRegister.transferFarm) ? DBNull.Value : goatRegister.transferFarm),
                new MySqlParameter("@crhzreportid", string.IsNullOrEmpty(goatRegister.crhzreportid) ? DBNull.Value : goatRegister.crhzreportid),
                new MySqlParameter("@crhzreporttype", string.IsNullOrEmpty(goatRegister.crhzreporttype) ? DBNull.Value : goatRegister.crhzreporttype),
                new MySqlParameter("@cisloDopravcu", string.IsNullOrEmpty(goatRegister.cisloDopravcu) ? DBNull.Value : goatRegister.cisloDopravcu),
                new MySqlParameter("@nazovDopravcu", string.IsNullOrEmpty(goatRegister.nazovDopravcu) ? DBNull.Value : goatRegister.nazovDopravcu),
                new MySqlParameter("@znackaVozidla", string.IsNullOrEmpty(goatRegister.znackaVozidla) ? DBNull.Value : goatRegister.znackaVozidla),
                new MySqlParameter("@fatherCode", string.IsNullOrEmpty(goatRegister.fatherCode) ? DBNull.Value : goatRegister.fatherCode),
                new MySqlParameter("@Typ", string.IsNullOrEmpty(goatRegister.Typ) ? DBNull.Value : goatRegister.Typ),
            };

            // Without edit, the row is found by event code and event day; these values appear in
            // both SET and WHERE, so they stay unchanged. With edit, the row id is used, and an id
            // of 0 is sent as NULL. Since id = NULL is never true in SQL, such an update touches
            // no row and returns false.
            string sWhere = "";
            if (!bIsEdit)
            {
                sWhere = " AND udalost = @udalost AND datumUdalosti = @datumUdalosti";
            }
            else
            {
                parameters.Add(new MySqlParameter("@id", goatRegister.id == 0 ? DBNull.Value : goatRegister.id));
                sWhere = " AND id = @id";
            }

            // string.Format inserts only the clause chosen above. The SQL has no other braces, so
            // no escaping is needed. REG_CISLO is set to the same value it is matched on.
            string query = string.Format(@"UPDATE goat_animals set
                                        crhzreportid=@crhzreportid,
                                        crhzreporttype=@crhzreporttype,
                                        crhzstatus=@crhzstatus,
                                        speciesCode=@speciesCode,
                                        speciesShortName=@speciesShortName,
                                        REG_CISLO=@REG_CISLO,
                                        UDALOST = @udalost,
                                        datumUdalosti = @datumUdalosti,
                                        REG_CISLO_MATKA=@REG_CISLO_MATKA,
                                        PLEMENO_1=@PLEMENO_1,
                                        PLEMENO_2=@PLEMENO_2,
                                        PLEMENO_3=@PLEMENO_3,
                                        PLEMENO_4=@PLEMENO_4,
                                        KRV=@KRV,
                                        productionKindCode=@productionKindCode,
                                        DATUMUHYNU=@DATUMUHYNU,
                                        pohlavie=@pohlavie,
                                        TransferFarm=@TransferFarm,
                                        TransferState=@TransferState,
                                        FarmToId=@FarmToId,
                                        computerName=@computerName,
                                        ExportFarm=@ExportFarm,
                                        DATUMNAROD=@DATUMNAROD,
                                        BrookerFarm=@BrookerFarm,
                                        stat0=@stat0,
                                        cislo0=@cislo0,
                                        cisloDopravcu=@cisloDopravcu,
                                        nazovDopravcu=@nazovDopravcu,
                                        znackaVozidla=@znackaVozidla,
                                        fatherCode=@fatherCode,
                                        Typ=@Typ
                                    WHERE farmCode = @farmCode
                                            AND REG_CISLO = @REG_CISLO
                                            {0};

            ", sWhere);

            int ret = dbHelper.ExecuteNonQuery(query, CommandType.Text, parameters.ToArray());
            if (ret > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sets crhzstatus for one animal within one report of a farm. A match of zero rows and a
        /// logged exception both return false, so callers cannot tell them apart.
        /// </summary>
        public static bool updateStatusByReportId(string farmCode, int crhzId, string animalCode, string reportStatusCode)
        {
            try
            {
                List<MySqlParameter> parameters = new List<MySqlParameter>
                {
                    new MySqlParameter("@farmCode", farmCode),
                    new MySqlParameter("@crhzreportid", crhzId),
                    new MySqlParameter("@reportState", reportStatusCode),
                    new MySqlParameter("@REG_CISLO", animalCode),
                };

                string query = @"UPDATE goat_animals set crhzstatus = @reportState
                                    WHERE farmCode = @farmCode
                                        AND crhzreportid = @crhzreportid
                                        AND REG_CISLO = @REG_CISLO; 

            ";
                int ret = dbHelper.ExecuteNonQuery(query, CommandType.Text, parameters.ToArray());
                if (ret > 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "GoatAnimalsDAO.updateStatusByReportId: " + ex.ToString(), ex.Message);

            }
            return false;
        }
        /// <summary>
        /// Stamps each line of a built report with the report id via the per-row overload below.
        /// The animal code is STAT and REGCISLO concatenated, and the header's RUSENIE value is
        /// passed along to pick a default event code when a line has none.
        /// </summary>
        public static bool updateCrhzReportId(CEHZGoatReport crhzReport, string _crhzreportid)
        {
            try
            {
                foreach (Model.Goats.RIADOK reportDetail in crhzReport.RIADKY.RIADOK)
                {
                    DateTime date = new DateTime();
                    // DATUM must be exactly six digits (day, month, two-digit year) under the
                    // invariant culture, whose calendar maps the two-digit year into a fixed
                    // century window. A line whose date fails, such as '311399' with month 13, is
                    // skipped without a log entry.
                    if (DateTime.TryParseExact(reportDetail.DATUM, "ddMMyy",
                                    CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                    {
                        updateCrhzReportId("", reportDetail.STAT + reportDetail.REGCISLO, reportDetail.UDALOST,
                            date, _crhzreportid, crhzReport.HLAVICKA.RUSENIE);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "GoatAnimalsDAO.updateStatusByReportId: " + ex.ToString(), ex.Message);

            }
            return false;
        }
        /// <summary>
        /// Links one stored event row to a report and records the send time that getSubmitedAnimals
        /// later tests. A row is identified by farm, registration number, event code and event
        /// date; an empty farm falls back to the current one.
        /// </summary>
        public static bool updateCrhzReportId(string _farmCode, string _animalCode, string _udalost, DateTime _datumUdalosti, string _crhzreportid, string rusenie)
        {
            try
            {
                string sFarmCode = string.IsNullOrEmpty(_farmCode) ? AppDataDAO.Instance.farmCode : _farmCode;
                // When _udalost is empty the event code is derived: rusenie '1' gives '101' and
                // any other value gives '100'. For example, an empty code with rusenie '0' matches
                // rows stored with UDALOST '100'. A date from the ddMMyy parse carries no time of
                // day.
                List<MySqlParameter> parameters = new List<MySqlParameter>
                {
                    new MySqlParameter("@farmCode", sFarmCode),
                    new MySqlParameter("@REG_CISLO", _animalCode),
                    new MySqlParameter("@UDALOST", string.IsNullOrEmpty(_udalost) ? (rusenie == "1" ? "101" : "100") : _udalost),
                    new MySqlParameter("@datumUdalosti", _datumUdalosti),
                    new MySqlParameter("@crhzreportid", _crhzreportid),
                };

                string query = @"UPDATE goat_animals set crhzreportid = @crhzreportid, datumOdoslania = now()
                                    WHERE farmCode = @farmCode
                                        AND REG_CISLO =  @REG_CISLO
                                        AND UDALOST = @UDALOST
                                        AND datumUdalosti = @datumUdalosti; 

            ";
                int ret = dbHelper.ExecuteNonQuery(query, CommandType.Text, parameters.ToArray());
                if (ret > 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "ShepAnimalsDAO.updateCrhzReportId: " + ex.ToString(), ex.Message);

            }
            return false;
        }
        /// <summary>
        /// With a farm code, deletes that farm's goat_animals rows; with a null or empty code, both
        /// the WHERE clause and the parameter are left out, so every row of the table is deleted.
        /// </summary>
        public static bool deleteSheepAnimalAll(string farmCode)
        {
            try
            {
                List<MySqlParameter> parameters = new List<MySqlParameter>
                {
                };
                if (!string.IsNullOrEmpty(farmCode))
                {
                    parameters.Add(new MySqlParameter("@farmCode", farmCode));
                }

                int? ret = dbHelper.ExecuteNonQuery(string.Format(@"delete 
                                                                    from goat_animals {0}", !string.IsNullOrEmpty(farmCode) ? "where farmCode = @farmCode" : ""),
                    CommandType.Text, parameters.ToArray());
                // Deleting zero rows, for example for a farm that already has none, returns false
                // just as a logged exception does.
                if ((ret == null) || (ret == 0))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "GoatAnimalsDAO.deleteSheepAnimalAll: " + ex.ToString(), ex.Message);

            }
            return false;
        }

        /// <summary>
        /// Removes one animal's rows from a given report of a farm. The Info log line is written
        /// only when something was deleted. No try block is used here, so database exceptions reach
        /// the caller.
        /// </summary>
        public static void DeleteCreatedReports(string farmCode, int reportId, string animalCode)
        {
            DbHelper dbHelper = new DbHelper();
            int cnt = dbHelper.ExecuteNonQuery(@"
                            delete from goat_animals
                            where farmCode = @farmCode and crhzreportid = @crhzReportId and REG_CISLO = @animalCode;",
                    CommandType.Text,
                    new List<MySqlParameter>
                          {
                                new MySqlParameter("@farmCode", farmCode),
                                new MySqlParameter("@crhzReportId", reportId),
                                new MySqlParameter("@animalCode", animalCode)
                          }.ToArray());

            if (cnt > 0)
            {
                LogMessage.Instance.SaveLogMessage("Info", "InsertCRHZDetailHlaseni ClearOVCreatedReports: cleared for (string farmCode, int reportId, string animalCode)" + farmCode + ", " + reportId, null);
            }
        }
        /// <summary>
        /// Runs two purges for a farm. Any exception is swallowed without logging and returns
        /// false. Because both statements share one try block, a failure in the first means the
        /// second never runs. True only means both statements ran, not that rows were removed.
        /// </summary>
        public static bool deleteOldOsReports(string farmCode)
        {
            try
            {
                List<MySqlParameter> parameters = new List<MySqlParameter>
                {
                    new MySqlParameter("@farmCode", farmCode),
                };
                // Deletes rows whose report header is species 4 in state 1 or 2, or in state 3
                // with hasError 0, and dated before yesterday. date_add yields yesterday's date,
                // so a report from two days back is removed while one from yesterday stays.
                dbHelper.ExecuteNonQuery(@"
                                            delete c
                                            from goat_animals c
                                            join reportheader h on c.crhzreportid = h.id
                                            where h.farmCode=@farmCode and h.speciesCode = 4 and (h.reportState = 1 or h.reportState = 2 or (h.reportState = 3 and h.hasError = 0)) and DATE(h.reportDate) < date_add(DATE(now()), interval -1 day);",
                    CommandType.Text, parameters.ToArray());

                // The left join with h.id IS NULL keeps only rows whose non-null report id points
                // to no header. Here the farm is matched through farmlist by farmId, not by the
                // row's own farmCode.
                dbHelper.ExecuteNonQuery(@"
                                            delete c
                                            from goat_animals c
                                            join farmlist f on c.farmId = f.id 
                                            left join reportheader h on c.crhzreportid = h.id
                                            where f.farmCode = @farmCode and h.id is null and c.speciesCode = 4 and c.crhzreportid is not null ;",
                    CommandType.Text, parameters.ToArray());
                return true;
            }
            catch
            {
            }
            return false;
        }
        /// <summary>
        /// Reads the stored register row from goat_animals, unlike getZvierataPodlaCisla, which
        /// reads master data. Columns are aliased, for example REG_CISLO to animalCode and
        /// DATUMUHYNU to deadDate. One animal can have several event rows, but only the first
        /// returned row is converted. Returns null when the current farm has none.
        /// </summary>
        public static GoatAnimal getZvierataPodlaCislaGoat(string animalCode)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                new MySqlParameter("@animalCode", animalCode),
            };

            DataSet dataSet = dbHelper.ExecuteQuery(@"select id as id,
                farmCode as farmCode,
                crhzreportid as crhzreportid,
                crhzreporttype as crhzreporttype,
                crhzstatus as crhzstatus,
                speciesCode as speciesCode,
                speciesShortName as speciesShortName,
                REG_CISLO as animalCode,
                UDALOST as UDALOST,
                datumUdalosti as datumUdalosti,
                REG_CISLO_MATKA as REG_CISLO_MATKA,
                PLEMENO_1 as PLEMENO_1,
                PLEMENO_2 as PLEMENO_2,
                PLEMENO_3 as PLEMENO_3,
                PLEMENO_4 as PLEMENO_4,
                KRV as KRV,
                DATUMUHYNU as deadDate,
                pohlavie as pohlavie,
                TransferFarm as TransferFarm,
                TransferState as TransferState,
                FarmToId as FarmToId,
                DatumOdsunu as DatumOdsunu,
                Typ as Typ,
                ExportFarm as ExportFarm,
                DATUMNAROD as DATUMNAROD,
                BrookerFarm as BrookerFarm,
                stat0 as stat0,
                cislo0 as cislo0,
                computerName as computerName,
                cisloDopravcu as cisloDopravcu,
                nazovDopravcu as nazovDopravcu,
                znackaVozidla as znackaVozidla,
                fatherCode as fatherCode,
                datumOdoslania as datumOdoslania,
                productionKindCode
                 from goat_animals
                    WHERE farmCode = @farmCode
                        and REG_CISLO = @animalCode
                    ORDER BY REG_CISLO",
                    CommandType.Text, parameters.ToArray());

            if (dataSet == null ||
                dataSet.Tables == null ||
                dataSet.Tables.Count == 0 ||
                dataSet.Tables[0].Rows == null ||
                dataSet.Tables[0].Rows.Count == 0)
            {
                return null;
            }

            GoatAnimal goatAnimal = GoatAnimal.toGoatAnimal(dataSet.Tables[0].Rows[0]);

            return goatAnimal;
        }
        /// <summary>
        /// Loads all stored event rows of the current farm for several registration numbers in one
        /// query. The codes are joined into one comma-separated parameter, and FIND_IN_SET returns
        /// a code's 1-based position in that list or 0. For example, ['A1','B2'] becomes 'A1,B2',
        /// and a row with REG_CISLO 'B2' gets position 2 and is kept. An empty list gives '' and no
        /// rows, and a code containing a comma can never match.
        /// </summary>
        public static ObservableCollection<GoatAnimal> getZvierataPodlaCisiel(List<string> animalCodes)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                new MySqlParameter("@animalCodes", string.Join(",", animalCodes)),
            };

            DataSet dataSet = dbHelper.ExecuteQuery(@"select id as id,
                farmCode as farmCode,
                crhzreportid as crhzreportid,
                crhzreporttype as crhzreporttype,
                crhzstatus as crhzstatus,
                speciesCode as speciesCode,
                speciesShortName as speciesShortName,
                REG_CISLO as animalCode,
                UDALOST as UDALOST,
                datumUdalosti as datumUdalosti,
                REG_CISLO_MATKA as REG_CISLO_MATKA,
                PLEMENO_1 as PLEMENO_1,
                PLEMENO_2 as PLEMENO_2,
                PLEMENO_3 as PLEMENO_3,
                PLEMENO_4 as PLEMENO_4,
                KRV as KRV,
                DATUMUHYNU as deadDate,
                pohlavie as pohlavie,
                TransferFarm as TransferFarm,
                TransferState as TransferState,
                FarmToId as FarmToId,
                DatumOdsunu as DatumOdsunu,
                Typ as Typ,
                ExportFarm as ExportFarm,
                DATUMNAROD as DATUMNAROD,
                BrookerFarm as BrookerFarm,
                stat0 as stat0,
                cislo0 as cislo0,
                computerName as computerName,
                cisloDopravcu as cisloDopravcu,
                nazovDopravcu as nazovDopravcu,
                znackaVozidla as znackaVozidla,
                fatherCode as fatherCode,
                datumOdoslania as datumOdoslania,
                productionKindCode
                 from goat_animals
                    WHERE farmCode = @farmCode
                        and FIND_IN_SET(REG_CISLO, (@animalCodes)) != 0
                    ORDER BY REG_CISLO",
                    CommandType.Text, parameters.ToArray());

            ObservableCollection<GoatAnimal> goatAnimals = GoatAnimal.toGoatAnimals(dataSet);
            return goatAnimals;
        }
        /// <summary>
        /// Looks up offspring by the mother's registration number across all farms, since no farm
        /// filter is applied. Every event row of each matching animal is returned, ordered by
        /// registration number.
        /// </summary>
        public static ObservableCollection<GoatAnimal> getZvierataPodlaMatky(string matka)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@REG_CISLO_MATKA", matka),
            };

            DataSet dataSet = dbHelper.ExecuteQuery(@"select id as id,
                farmCode as farmCode,
                crhzreportid as crhzreportid,
                crhzreporttype as crhzreporttype,
                crhzstatus as crhzstatus,
                speciesCode as speciesCode,
                speciesShortName as speciesShortName,
                REG_CISLO as animalCode,
                UDALOST as UDALOST,
                datumUdalosti as datumUdalosti,
                REG_CISLO_MATKA as REG_CISLO_MATKA,
                PLEMENO_1 as PLEMENO_1,
                PLEMENO_2 as PLEMENO_2,
                PLEMENO_3 as PLEMENO_3,
                PLEMENO_4 as PLEMENO_4,
                KRV as KRV,
                DATUMUHYNU as deadDate,
                pohlavie as pohlavie,
                TransferFarm as TransferFarm,
                TransferState as TransferState,
                FarmToId as FarmToId,
                DatumOdsunu as DatumOdsunu,
                Typ as Typ,
                ExportFarm as ExportFarm,
                DATUMNAROD as DATUMNAROD,
                BrookerFarm as BrookerFarm,
                stat0 as stat0,
                cislo0 as cislo0,
                computerName as computerName,
                cisloDopravcu as cisloDopravcu,
                nazovDopravcu as nazovDopravcu,
                znackaVozidla as znackaVozidla,
                fatherCode as fatherCode,
                datumOdoslania as datumOdoslania,
                productionKindCode
                 from goat_animals
                    WHERE REG_CISLO_MATKA = @REG_CISLO_MATKA
                    ORDER BY REG_CISLO",
                    CommandType.Text, parameters.ToArray());

            ObservableCollection<GoatAnimal> goatAnimals = GoatAnimal.toGoatAnimals(dataSet);
            return goatAnimals;
        }

        /// <summary>
        /// Builds minimal records from sheep_reportdetail for the listed reports in which the
        /// current farm is the destination (farmToCode). Each record holds animal code, report id,
        /// a fixed event code '100' and the detail date. The report ids go through the same
        /// comma-joined FIND_IN_SET list as the animal lookups. Returns null rather than an empty
        /// collection when nothing matches, so callers must check for null.
        /// </summary>
        internal static ObservableCollection<GoatAnimal> getPodlaReportIds(List<string> reportIds)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                new MySqlParameter("@reportIds", string.Join(",", reportIds)),
            };

            DataSet dataSet = dbHelper.ExecuteQuery(@"select cislo as animalCode, reportid as crhzreportid, '100' as UDALOST, datum as datumUdalosti from sheep_reportdetail
                    WHERE farmToCode = @farmCode and FIND_IN_SET(reportId, (@reportIds)) != 0;",
                    CommandType.Text, parameters.ToArray());

            if (dataSet == null ||
                dataSet.Tables == null ||
                dataSet.Tables.Count == 0 ||
                dataSet.Tables[0].Rows == null ||
                dataSet.Tables[0].Rows.Count == 0)
            {
                return null;
            }

            ObservableCollection<GoatAnimal> goatAnimals = GoatAnimal.toGoatAnimals(dataSet);
            return goatAnimals;

        }
        /// <summary>
        /// Prepares reversal entries for the listed reports of the current farm. Each report detail
        /// is joined to its header and to the species-4 messagecodes row for its event code, and
        /// UDALOST becomes that row's revertCode. A detail with no event code is looked up as
        /// '100'. The inner join drops details with no matching message code. Breeds, blood code,
        /// mother, death date and report state are carried over, and the result is null when
        /// nothing matches.
        /// </summary>
        internal static ObservableCollection<GoatAnimal> getGoatRegisterCancelById(List<string> reportIds)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                new MySqlParameter("@reportIds", string.Join(",", reportIds)),
            };

            DataSet dataSet = dbHelper.ExecuteQuery(@"select h.reportCode as reportName, d.farmCode, d.farmToCode as TransferFarm, d.cislo as animalCode, m.revertCode  as UDALOST, d.datum as datumUdalosti, statM as TransferState,
                                                    d.cisloM as REG_CISLO_MATKA, h.reportState as CrhzReportStatus, 1pl as PLEMENO_1, 2pl as PLEMENO_2, 3pl as PLEMENO_3, 4pl as PLEMENO_4 ,
                                                    d.krv as KRV, d.datumUhynu as deadDate, m.crhzreporttype, m.Typ
                                                from sheep_reportdetail d
                                                    join reportheader h on d.reportId = h.id
                                                join messagecodes m on (d.udalost = m.operationCode or (d.udalost is null and m.operationCode = '100')) and m.speciesCode = '4'
                                                WHERE d.farmCode = @farmCode and FIND_IN_SET(d.reportId, (@reportIds)) != 0;",
                    CommandType.Text, parameters.ToArray());

            if (dataSet == null ||
                dataSet.Tables == null ||
                dataSet.Tables.Count == 0 ||
                dataSet.Tables[0].Rows == null ||
                dataSet.Tables[0].Rows.Count == 0)
            {
                return null;
            }

            ObservableCollection<GoatAnimal> goatAnimals = GoatAnimal.toGoatAnimals(dataSet);
            return goatAnimals;
        }
        /// <summary>
        /// Deletes the farm's species-4 rows whose non-null report id points to no header, plus
        /// rows with speciesCode 0 of any farm, since that OR branch has no farm test. Exceptions
        /// are swallowed and return false; true only means the statement ran.
        /// </summary>
        public static bool deleteOldSendMissingInReports(string farmCode)
        {
            try
            {
                List<MySqlParameter> parameters = new List<MySqlParameter>
                {
                    new MySqlParameter("@farmCode", farmCode),
                };
                dbHelper.ExecuteNonQuery(@"
                                            delete c
                                            from goat_animals c
                                            left join reportheader h on c.crhzreportid = h.id
                                            where (c.farmCode = @farmCode and h.id is null and c.speciesCode = 4 and c.crhzreportid is not null) or c.speciesCode = 0 ;",
                    CommandType.Text, parameters.ToArray());
                return true;
            }
            catch
            {
            }
            return false;
        }
        /// <summary>
        /// Purges the farm's rows linked to a report header in state 3 dated before today;
        /// DATE(DATE(now())) is simply today's date. Any exception is swallowed and returns false.
        /// </summary>
        public static bool deleteOldReports(string farmCode)
        {
            try
            {
                List<MySqlParameter> parameters = new List<MySqlParameter>
                {
                    new MySqlParameter("@farmCode", farmCode),
                };
                // Detail and error rows are left-joined by report id, animal code and line number.
                // A row survives only when its detail has error text starting with '*'. Rows with
                // no error, with no matching detail, or with any other error text are deleted.
                dbHelper.ExecuteNonQuery(@"
                                            delete c
                                            from goat_animals c
                                                join reportheader h on c.crhzreportid = h.id
                                                left join reportdetail d on c.crhzreportid = d.reportId and c.REG_CISLO = d.cislo
                                                left join reportdetailerror e on d.reportId = e.reportId and d.lineNr = e.lineNr and e.errText is not null 
                                            where c.farmCode=@farmCode and c.crhzreportid is not null and h.reportState = 3 and c.crhzreportid <> '' and DATE(h.reportDate) < DATE(DATE(now()))
                                            and (e.errText is null or (e.errText is not null and e.errText not like '*%'));",
                    CommandType.Text, parameters.ToArray());
                return true;
            }
            catch
            {
            }
            return false;
        }
        /// <summary>
        /// Flattens goat rows for the listed animals, from any farm, into report rows whose dates
        /// are formatted as day.month.year. PLEMENO_1 carries a combined label: race codes joined
        /// by ', ', then ' - ', then the sheep_podkrvi shares joined by '/', skipping zero shares.
        /// For example, races 'A' and 'B' with shares 75 and 25 give 'A, B - 75/25'. Because MySQL
        /// CONCAT returns NULL when any argument is NULL, a NULL PLEMENO_1 or a KRV with no
        /// sheep_podkrvi match makes the whole label NULL.
        /// </summary>
        public static List<CRHZReport> getCRHZReportByAnimalsForXtraReport(List<string> animalCodes)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@animalIds", string.Join(",", animalCodes))
            };

            // Stav is 'Odoslané' when crhzreportid is not null and 'Neodoslané' otherwise. The
            // other blood and breed columns, along with the cow and Donorka columns, are returned
            // as empty text. The farm id comes from farmlist by farm code, and the father from the
            // otec table by animal code.
            DataSet dataSet = dbHelper.ExecuteQuery(@"
                select 
                    c.id,f.id as farmId,c.crhzreportid,c.crhzstatus,c.speciesCode,c.speciesShortName,c.REG_CISLO,
                    c.UDALOST,DATE_FORMAT(c.datumUdalosti, '%d.%m.%Y') as DATUM,c.REG_CISLO_MATKA,
                    CONCAT(
    	                c.PLEMENO_1, 
    	                (CASE WHEN (c.PLEMENO_2 is not null) THEN CONCAT(', ',c.PLEMENO_2) ELSE '' END),
    	                (CASE WHEN (c.PLEMENO_3 is not null) THEN CONCAT(', ',c.PLEMENO_3) ELSE '' END),
    	                (CASE WHEN (c.PLEMENO_4 is not null) THEN CONCAT(', ',c.PLEMENO_4) ELSE '' END),
    	                ' - ',
    	                concat(k.Pl1, 
    		                (CASE WHEN (k.Pl2 > 0) then CONCAT('/',k.Pl2) else '' end),
    		                (CASE WHEN (k.Pl3 > 0) then CONCAT('/',k.Pl3) else '' end),
    		                (CASE WHEN (k.Pl4 > 0) then CONCAT('/',k.Pl4) else '' end)
		                )
	                )as PLEMENO_1,
                    '' as KRV_1, '' as PLEMENO_2, '' as KRV_2, '' as PLEMENO_3, '' as KRV_3, '' as PLEMENO_4, '' as KRV_4,
                    '' as SUCKLER_COW, '' as DAIRY_COW,
                    c.DATUMUHYNU,c.pohlavie,
                    c.TransferFarm,c.TransferState, '' as blin, '' as breg,
                    c.FarmToId,DATE_FORMAT(c.DatumOdsunu, '%d.%m.%Y') as DatumOdsunu,c.Typ,c.ExportFarm,c.DATUMNAROD,
                    o.otec,c.productionKindCode  as SRST, case when (c.crhzreportid is not null) then 'Odoslané' else 'Neodoslané' end as Stav,
                    '' as Donorka
                from goat_animals c
                    left join otec o on c.REG_CISLO = o.animalCode
                    left join farmlist f on c.farmCode = f.farmCode
                    left join sheep_podkrvi k on c.KRV = k.CisKod 
                                                        where FIND_IN_SET(c.REG_CISLO, (@animalIds)) != 0;
                                                        ;",
                CommandType.Text, parameters.ToArray());

            return CRHZReport.toCRHZTReports(dataSet);
        }

    }
}
