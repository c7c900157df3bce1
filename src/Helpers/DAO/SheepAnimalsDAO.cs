/*
 * Reads and writes sheep register rows in the MySQL table sheep_animals, and assembles records
 * from farm animal, report detail and report header tables. Every statement runs through a
 * DbHelper with parameters, and most methods fall back to the active farm in
 * AppDataDAO.Instance.farmCode. A save goes through saveSheepAnimalRegister. It writes blood races
 * first, then asks bRegisterExist whether to update or insert, using the same key the update
 * filters on. updateCrhzReportId stamps rows with a report id and the current time,
 * updateStatusByReportId records a status, and the reset and delete methods clear or prune rows by
 * report state.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using winreg.Model;
using winreg.Model.Sheeps;
using MySql.Data.MySqlClient;
using MySqlX.XDevAPI;
using static System.Net.Mime.MediaTypeNames;
using winreg.Helpers.ApiModel;
using System.Linq;
using static winreg.Helpers.ApiModel.FarmerAnimalMovement;
using Grid = Microsoft.UI.Xaml.Controls.Grid;

namespace winreg.Helpers.DAO {
    /// <summary>
    /// Apart from the instance method AutosuggestData, every member is static, so most callers use
    /// the class without creating an instance.
    /// </summary>
    public class SheepAnimalsDAO : Model.Interface.IAutosuggestPopulate {

        private static int rowsPerPage = 20;
        /// <summary>
        /// Shared by every method below except DeleteOVCreatedReports, which creates its own
        /// helper.
        /// </summary>
        private static DbHelper dbHelper = new DbHelper();

        /// <summary>
        /// Reads the farm held in AppDataDAO.Instance.farmCode at call time, so the result follows
        /// whichever farm is active when it runs.
        /// </summary>
        public static ObservableCollection<SheepAnimal> getZvierataPodlaFarmy() {
            string tmp = AppDataDAO.Instance.farmCode;
            return getZvierataPodlaFarmy(tmp);
        }

        /// <summary>
        /// Reads sheepAnimalsSummaryView rather than sheep_animals, so the columns, including regNr
        /// used for ordering, are those of the view. SheepAnimal.toSheepAnimals maps the DataSet
        /// into the returned collection.
        /// </summary>
        public static ObservableCollection<SheepAnimal> getZvierataPodlaFarmy(string farmCode) {
            List<MySqlParameter> parameters = new List<MySqlParameter>() {
                    new MySqlParameter("@farmCode", farmCode)
                };

            DataSet ds = dbHelper.ExecuteQuery(@"select * from sheepAnimalsSummaryView
                    WHERE farmCode = @farmCode
                    ORDER BY regNr", CommandType.Text, parameters.ToArray());

            ObservableCollection<SheepAnimal> animals = SheepAnimal.toSheepAnimals(ds);

            return animals;
        }


        /// <summary>
        /// Builds a sheep record from the farm animal table for species 3 rather than from
        /// sheep_animals. Report fields therefore come back NULL, crhzstatus is fixed at '3' and
        /// datumUdalosti is the server's current time. Returns null when the active farm has no
        /// animal with that code.
        /// </summary>
        public static SheepAnimal? getZvierataPodlaCisla(string animalCode) {
            List<MySqlParameter> parameters = new List<MySqlParameter>() {
                new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode) ,
                new MySqlParameter("@animalCode", animalCode )
            };            

            // Each bloodraces join picks one raceOrder from 1 to 4 and maps that race's full name
            // to a race code through animalraces. The blood values then select the sheep_podkrvi
            // code, with missing orders 2 to 4 coalesced to 0. An animal with order 1 at 50 and
            // order 2 at 50 matches Pl1 = 50, Pl2 = 50, Pl3 = 0, Pl4 = 0. Without an order 1 row,
            // b1.blood is NULL and KRV stays NULL.
            DataSet ds = dbHelper.ExecuteQuery(@"select f.id as id,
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
         where f.speciesCode = 3 and f.farmCode = @farmCode and f.animalCode = @animalCode", CommandType.Text, parameters.ToArray());
            // Treats a null DataSet and an empty result the same way, so callers see either null
            // or a mapped record; only the first row is used.
            if (ds == null || ds.Tables == null || ds.Tables.Count == 0 || ds.Tables[0].Rows == null || ds.Tables[0].Rows.Count == 0) {
                return null;
            }

            SheepAnimal animal = SheepAnimal.toSheepAnimal(ds.Tables[0].Rows[0]);
            return animal;
        }

        /// <summary>
        /// Returns true when at least one report id cleared at least one row; every id in the
        /// list is processed. Returns false for an empty list or when no id
        /// matched.
        /// </summary>
        public static bool resetSheepAnimalStatus(List<int> crhzIds) {
            // Starts false and is only ever set to true, so a later id that clears nothing does
            // not undo an earlier success.
            bool bResult = false;
            foreach(int crhzId in crhzIds) {
                List<MySqlParameter> parameters = new List<MySqlParameter>() {
                    new MySqlParameter("@crhzreportid", crhzId) ,
                };

                // crhzreportid is set to 0, not NULL. The row therefore drops out of
                // sendedReportCountForActDay, which counts crhzreportid > 0, while the IS NOT NULL
                // test in getSubmitedAnimals still passes for it. One UPDATE runs per id, so n ids
                // cost n round trips.
                string strSqlCommand = @"UPDATE sheep_animals set
                                        crhzreportid = 0,
                                        reportState = 1
                                    WHERE crhzreportid = @crhzreportid;";

                // Any positive count for this id is enough to make the method return true.
                int iResult = dbHelper.ExecuteNonQuery(strSqlCommand, CommandType.Text, parameters.ToArray());
                if(iResult > 0) {
                    bResult = true;
                }
            }
            return bResult;
        }

        /// <summary>
        /// Deletes by farm and code only, so every row of each listed code on the active farm goes,
        /// whatever its event or date. An empty list does nothing.
        /// </summary>
        public static void deleteSheepAnima(List<string> animals)
        {
            foreach (string animal in animals)
            {
                // The try sits inside the loop, so a failure on one code is logged and the
                // remaining codes are still deleted; the affected-row count is not used.
                try
                {
                    List<MySqlParameter> parameters = new List<MySqlParameter>() {
                        new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode) ,
                        new MySqlParameter("@REG_CISLO", animal) ,
                    };

                    string strSqlCommand = @"DELETE FROM sheep_animals WHERE farmCode = @farmCode and REG_CISLO = @REG_CISLO;";

                    int iResult = dbHelper.ExecuteNonQuery(strSqlCommand, CommandType.Text, parameters.ToArray());
                }
                catch (Exception ex) {
                    LogMessage.Instance.SaveLogMessage("Error", "deleteSheepAnima: " + ex.ToString(), ex.Message);

                }
            }
        }

        /// <summary>
        /// All codes travel in one parameter as comma-joined text. ["A1","B2"] becomes "A1,B2", and
        /// FIND_IN_SET returns 1 for A1, 2 for B2 and 0 for anything else. A code that itself
        /// contains a comma cannot match. No farm filter is applied, so equal codes on other farms
        /// are included.
        /// </summary>
        public static List<CRHZReport> getCRHZReportByAnimalsForXtraReport(List<string> animalCodes)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>() {
                    new MySqlParameter("@animalIds", String.Join(",", animalCodes)),
                };

            // PLEMENO_1 packs breeds and blood values into one text. PLEMENO_1 'A' and PLEMENO_2
            // 'B' with a KRV row of Pl1 50, Pl2 50 give 'A, B - 50/50'. Later breeds are added
            // only when not null, and later values only when above 0. MySQL CONCAT yields NULL if
            // any argument is NULL, so a missing PLEMENO_1 or an unmatched KRV makes the whole
            // column NULL. Dates come out as day.month.year text, and Stav depends only on whether
            // crhzreportid is set.
            DataSet ds = dbHelper.ExecuteQuery($@"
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
                from sheep_animals c
                    left join otec o on c.REG_CISLO = o.animalCode
                    left join farmlist f on c.farmCode = f.farmCode
                    left join sheep_podkrvi k on c.KRV = k.CisKod 
                                                        where FIND_IN_SET(c.REG_CISLO, (@animalIds)) != 0;
                                                        ;",
            System.Data.CommandType.Text,
            parameters.ToArray());

            // Turning the rows into report objects is left to CRHZReport.toCRHZTReports.
            return CRHZReport.toCRHZTReports(ds);
        }

        /// <summary>
        /// The value is wrapped in % on both sides, so it matches anywhere inside regNr: "12" finds
        /// both "A0012" and "123". Any % or _ typed by the user also acts as a LIKE wildcard. GROUP
        /// BY collapses the several event rows one animal can have into a single suggestion.
        /// </summary>
        public List<string> AutosuggestData(string value, string condition)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>() {
                    new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                    new MySqlParameter("@regNr", "%" + value + "%")
                };

            List<string> Result = dbHelper.ExecuteReader(@"select regNr from sheep_animals
                    WHERE farmCode = @farmCode and regNr like @regNr GROUP BY regNr  ORDER BY regNr", CommandType.Text, parameters.ToArray());
            return Result;
        }



        /// <summary>
        /// Selects the farm's rows that carry a report id and whose datumOdoslania, cut to its
        /// date, is earlier than the current time. Rows with no datumOdoslania fail the comparison
        /// and are left out.
        /// </summary>
        public static List<SheepAnimal> getSubmitedAnimals(string farmCode)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>() {
                    new MySqlParameter("@farmCode", farmCode)
                };

            // DATE() drops the time but now() keeps it, so a row stamped earlier today already
            // passes once the clock is past midnight.
            DataSet ds = dbHelper.ExecuteQuery(@"select * from sheep_animals
                    WHERE farmCode = @farmCode
                    AND crhzreportid is not null and DATE(datumOdoslania) < now()", CommandType.Text, parameters.ToArray());

            ObservableCollection<SheepAnimal> animals = SheepAnimal.toSheepAnimals(ds);
            // ToList copies the observable collection into a plain list for the caller.
            return animals.ToList();
        }

        /// <summary>
        /// Counts all rows of sheep_animals across every farm, so it returns true only when the
        /// table as a whole is empty.
        /// </summary>
        public static bool bRegisterEmpty()
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>() {};
            // The scalar is turned into text and parsed back, so int.Parse throws if the result
            // cannot be read as an integer.
            string sResult = dbHelper.ExecuteScalar(@"select count(*) from sheep_animals;", CommandType.Text, parameters.ToArray()).ToString();

            if (int.Parse(sResult) == 0) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Chooses between update and insert with the same key that the UPDATE in
        /// updateSheepAnimalRegister filters on. In edit mode the key is farm and animal code;
        /// otherwise the event code and event date are added. A new event for a known animal
        /// therefore counts as absent and is inserted as another row.
        /// </summary>
        public static bool bRegisterExist(SheepAnimal sheepRegister, bool bIsEdit)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>() {
                    new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                    new MySqlParameter("@animalCode", sheepRegister.animalCode)
                };
            String strAdd = "";
            if (!bIsEdit) {
                strAdd = " AND udalost = @udalost AND datumUdalosti = @datumUdalosti";
                parameters.Add(new MySqlParameter("@udalost", sheepRegister.udalost));
                // The DateOnly event date is sent as yyyy-MM-dd text at midnight. datumUdalosti
                // must have a value, because .Value on an empty nullable throws
                // InvalidOperationException.
                parameters.Add(new MySqlParameter("@datumUdalosti", sheepRegister.datumUdalosti.Value.ToDateTime(TimeOnly.MinValue).ToString("yyyy-MM-dd")));
            }
            // strAdd is one of two fixed strings chosen above, so only parameters carry the
            // caller's values into the query.
            string sResult = dbHelper.ExecuteScalar($@"select count(*) from sheep_animals
                    WHERE farmCode = @farmCode
                    AND REG_CISLO = @animalCode {strAdd};", CommandType.Text, parameters.ToArray()).ToString();

            // Any count above 0 means a match; several rows with the same key also count as
            // existing, and the update then matches all of them.
            if (int.Parse(sResult) == 0) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Counts the active farm's rows that hold a positive report id and whose executionDate
        /// falls on the server's current calendar day.
        /// </summary>
        public static int sendedReportCountForActDay()
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>() {
                    new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode) ,
                };

            int result = 0;
            object vysledok = dbHelper.ExecuteScalar(@"select count(*) from sheep_animals WHERE farmCode = @farmCode and crhzreportid > 0 AND DATE(executionDate) = DATE(now())", CommandType.Text, parameters.ToArray());
            // TryParse leaves result at 0 when the text is not a number, so an unreadable count is
            // reported as zero.
            Int32.TryParse(vysledok.ToString(), out result);
            return result;
        }

        /// <summary>
        /// Returns false for a null record and logs errors instead of throwing, so callers see only
        /// true or false. Blood rows are written before the insert or update and are not undone if
        /// that later step fails.
        /// </summary>
        public static bool saveSheepAnimalRegister(ref SheepAnimal sheepRegister, bool bIsEdit)
        {
            try {
                if (sheepRegister == null) {
                    return false;
                }

                // Writes the machine name onto the caller's object; insert and update then store
                // it in computerName.
                sheepRegister.computerName = Environment.MachineName;

                // Runs before the existence check, so blood race rows are written on every save,
                // for new and existing registers alike.
                saveBloodRace(sheepRegister);

                if (bRegisterExist(sheepRegister, bIsEdit)) {
                    return updateSheepAnimalRegister(sheepRegister, bIsEdit);
                }
                else {
                    return insertSheepAnimalRegister(ref sheepRegister);
                }
            }
            catch (Exception ex) {
                LogMessage.Instance.SaveLogMessage("Error", "SheepAnimalsDAO.saveSheepAnimalRegister", ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Expands the KRV code into one blood race row per order. The sheep_podkrvi entry gives a
        /// value for each order: order 1 is written whenever the entry is found, and orders 2 to 4
        /// only when their value is above 0. For an entry with PL1 75, PL2 25 and PL3, PL4 0, rows
        /// are created for plemeno1 at 75 and plemeno2 at 25.
        /// </summary>
        private static void saveBloodRace(SheepAnimal sheepRegister) {
            if (!String.IsNullOrEmpty(sheepRegister.plemeno1) || !String.IsNullOrEmpty(sheepRegister.plemeno2) ||
                !String.IsNullOrEmpty(sheepRegister.plemeno3) || !String.IsNullOrEmpty(sheepRegister.plemeno4) &&
                !String.IsNullOrEmpty(sheepRegister.krv)) {

                // A KRV code with no entry yields null, and no blood race row is written.
                SheepBlood blood = AnimalRacesDAO.getSheepBloodByCode(sheepRegister.krv);
                if (blood != null) {
                    BloodRace bloodRace = prepareBloodRace(blood.PL1, sheepRegister.plemeno1, 1);
                    BloodRacesDAO.createBloodRace(bloodRace, sheepRegister.animalCode);

                    if (blood.PL2 > 0) {
                        bloodRace = prepareBloodRace(blood.PL2, sheepRegister.plemeno2, 2);
                        BloodRacesDAO.createBloodRace(bloodRace, sheepRegister.animalCode);
                    }

                    if (blood.PL3 > 0) {
                        bloodRace = prepareBloodRace(blood.PL3, sheepRegister.plemeno3, 3);
                        BloodRacesDAO.createBloodRace(bloodRace, sheepRegister.animalCode);
                    }
    
                    if (blood.PL4 > 0) {
                        bloodRace = prepareBloodRace(blood.PL4, sheepRegister.plemeno4, 4);
                        BloodRacesDAO.createBloodRace(bloodRace, sheepRegister.animalCode);
                    }
                }
            
            }

        }

        /// <summary>
        /// Resolves the race code to its full name within species "3". bloodraces stores full
        /// names, and getZvierataPodlaCisla joins them back through animalraces.fullName. Returns
        /// null when the code is unknown.
        /// </summary>
        private static BloodRace prepareBloodRace(float blood, string raceCode, int order) {
            
            AnimalRacesData race = AnimalRacesDAO.SearchAnimalRaceByCode(raceCode, "3");
            if (race != null) {
                BloodRace bloodRace = new BloodRace() {
                    blood = blood,
                    raceOrder = order,
                    speciesCode = 3,
                    race = race.fullName
                };
                return bloodRace;
            }

            return null;
        }

        /// <summary>
        /// Inserts one new row and reports success when the helper returns a count above 0. Any
        /// exception is logged with its full text and turns into false.
        /// </summary>
        private static bool insertSheepAnimalRegister(ref SheepAnimal sheepRegister)
        {
            try {
                // A null or empty farmCode on the record falls back to the active farm.
                string farmCode = String.IsNullOrEmpty(sheepRegister.farmCode) ? AppDataDAO.Instance.farmCode : sheepRegister.farmCode;
                // Null or empty strings become DBNull, so the columns store NULL rather than empty
                // text. Some fields feed two columns: moveFarm goes to FarmToId and ExportFarm,
                // exportStat to TransferState and stat0, and transferFarm to TransferFarm and
                // cislo0. speciesCode and speciesShortName are fixed values.
                List<MySqlParameter> parameters =
                    new List<MySqlParameter>()
                    {
                        new MySqlParameter("@farmCode", farmCode) ,
                        new MySqlParameter("@crhzstatus", sheepRegister.CrhzReportStatus) ,
                        new MySqlParameter("@speciesCode", "3") ,
                        new MySqlParameter("@speciesShortName", "OV") ,
                        new MySqlParameter("@REG_CISLO", sheepRegister.animalCode) ,
                        new MySqlParameter("@UDALOST", sheepRegister.udalost) ,
                        new MySqlParameter("@datumUdalosti", sheepRegister.datumUdalosti.Value.ToDateTime(TimeOnly.MinValue).ToString("yyyy-MM-dd")) ,
                        new MySqlParameter("@REG_CISLO_MATKA", !String.IsNullOrEmpty(sheepRegister.motherCode)?sheepRegister.motherCode:DBNull.Value),
                        new MySqlParameter("@PLEMENO_1", !String.IsNullOrEmpty(sheepRegister.plemeno1)?sheepRegister.plemeno1:DBNull.Value),
                        new MySqlParameter("@PLEMENO_2", !String.IsNullOrEmpty(sheepRegister.plemeno2)?sheepRegister.plemeno2:DBNull.Value),
                        new MySqlParameter("@PLEMENO_3", !String.IsNullOrEmpty(sheepRegister.plemeno3)?sheepRegister.plemeno3:DBNull.Value),
                        new MySqlParameter("@PLEMENO_4", !String.IsNullOrEmpty(sheepRegister.plemeno4)?sheepRegister.plemeno4:DBNull.Value),
                        new MySqlParameter("@KRV", !String.IsNullOrEmpty(sheepRegister.krv)?sheepRegister.krv:DBNull.Value),
                        new MySqlParameter("@productionKindCode", !String.IsNullOrEmpty(sheepRegister.zameranie)?sheepRegister.zameranie:DBNull.Value),
                        new MySqlParameter("@DATUMUHYNU", sheepRegister.deadDate),
                        new MySqlParameter("@pohlavie", !String.IsNullOrEmpty(sheepRegister.sex)?sheepRegister.sex:DBNull.Value),
                        new MySqlParameter("@TransferFarm", !String.IsNullOrEmpty(sheepRegister.transferFarm)?sheepRegister.transferFarm:DBNull.Value),
                        new MySqlParameter("@TransferState", !String.IsNullOrEmpty(sheepRegister.exportStat)?sheepRegister.exportStat:DBNull.Value),
                        new MySqlParameter("@FarmToId", !String.IsNullOrEmpty(sheepRegister.moveFarm)?sheepRegister.moveFarm:DBNull.Value),
                        new MySqlParameter("@computerName", !String.IsNullOrEmpty(sheepRegister.computerName)?sheepRegister.computerName:DBNull.Value),
                        new MySqlParameter("@ExportFarm", !String.IsNullOrEmpty(sheepRegister.moveFarm)?sheepRegister.moveFarm:DBNull.Value),
                        new MySqlParameter("@DATUMNAROD", sheepRegister.bornDate== null?DBNull.Value: sheepRegister.bornDate),
                        new MySqlParameter("@BrookerFarm", !String.IsNullOrEmpty(sheepRegister.brookerFarm)?sheepRegister.brookerFarm:DBNull.Value),
                        new MySqlParameter("@stat0", !String.IsNullOrEmpty(sheepRegister.exportStat)?sheepRegister.exportStat:DBNull.Value),
                        new MySqlParameter("@cislo0", !String.IsNullOrEmpty(sheepRegister.transferFarm)?sheepRegister.transferFarm:DBNull.Value),
                        new MySqlParameter("@crhzreportid", !String.IsNullOrEmpty(sheepRegister.crhzreportid)?sheepRegister.crhzreportid:DBNull.Value),
                        new MySqlParameter("@crhzreporttype", !String.IsNullOrEmpty(sheepRegister.crhzreporttype)?sheepRegister.crhzreporttype:DBNull.Value),
                        new MySqlParameter("@cisloDopravcu", !String.IsNullOrEmpty(sheepRegister.cisloDopravcu)?sheepRegister.cisloDopravcu:DBNull.Value),
                        new MySqlParameter("@nazovDopravcu", !String.IsNullOrEmpty(sheepRegister.nazovDopravcu)?sheepRegister.nazovDopravcu:DBNull.Value),
                        new MySqlParameter("@znackaVozidla", !String.IsNullOrEmpty(sheepRegister.znackaVozidla)?sheepRegister.znackaVozidla:DBNull.Value),
                        new MySqlParameter("@fatherCode", !String.IsNullOrEmpty(sheepRegister.fatherCode)?sheepRegister.fatherCode:DBNull.Value),
                        new MySqlParameter("@Typ", !String.IsNullOrEmpty(sheepRegister.Typ)?sheepRegister.Typ:DBNull.Value),
                    };

                string strSqlCommand = @"insert into sheep_animals (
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

                // Success is judged only by the count this helper returns.
                int iResult = dbHelper.ExecuteNonQueryInsertAffectedRows(strSqlCommand, CommandType.Text, parameters.ToArray());
                if (iResult > 0) {
                    return true;
                }
            }
            catch (Exception ex) {
                LogMessage.Instance.SaveLogMessage("Error", "SheepAnimalsDAO.insertSheepAnimalRegister: " + ex.ToString(), ex.Message);
            }

            return false;
        }
        /// <summary>
        /// Has no try of its own, so exceptions reach saveSheepAnimalRegister, which logs them and
        /// returns false. Its parameter list mirrors the insert, so a new column must be added to
        /// both lists and to both SQL texts.
        /// </summary>
        private static bool updateSheepAnimalRegister(SheepAnimal sheepRegister, bool bIsEdit) {

            string farmCode = String.IsNullOrEmpty(sheepRegister.farmCode) ? AppDataDAO.Instance.farmCode : sheepRegister.farmCode;
            List<MySqlParameter> parameters =
                    new List<MySqlParameter>()
                    {
                        new MySqlParameter("@farmCode", farmCode) ,
                        new MySqlParameter("@crhzstatus", sheepRegister.CrhzReportStatus) ,
                        new MySqlParameter("@speciesCode", "3") ,
                        new MySqlParameter("@speciesShortName", "OV") ,
                        new MySqlParameter("@REG_CISLO", sheepRegister.animalCode) ,
                        new MySqlParameter("@udalost", sheepRegister.udalost) ,
                        new MySqlParameter("@datumUdalosti", sheepRegister.datumUdalosti.Value.ToDateTime(TimeOnly.MinValue).ToString("yyyy-MM-dd")) ,
                        new MySqlParameter("@REG_CISLO_MATKA", !String.IsNullOrEmpty(sheepRegister.motherCode)?sheepRegister.motherCode:DBNull.Value),
                        new MySqlParameter("@PLEMENO_1", !String.IsNullOrEmpty(sheepRegister.plemeno1)?sheepRegister.plemeno1:DBNull.Value),
                        new MySqlParameter("@PLEMENO_2", !String.IsNullOrEmpty(sheepRegister.plemeno2)?sheepRegister.plemeno2:DBNull.Value),
                        new MySqlParameter("@PLEMENO_3", !String.IsNullOrEmpty(sheepRegister.plemeno3)?sheepRegister.plemeno3:DBNull.Value),
                        new MySqlParameter("@PLEMENO_4", !String.IsNullOrEmpty(sheepRegister.plemeno4)?sheepRegister.plemeno4:DBNull.Value),
                        new MySqlParameter("@KRV", !String.IsNullOrEmpty(sheepRegister.krv)?sheepRegister.krv:DBNull.Value),
                        new MySqlParameter("@productionKindCode", !String.IsNullOrEmpty(sheepRegister.zameranie)?sheepRegister.zameranie:DBNull.Value),
                        new MySqlParameter("@DATUMUHYNU", sheepRegister.deadDate),
                        new MySqlParameter("@pohlavie", !String.IsNullOrEmpty(sheepRegister.sex)?sheepRegister.sex:DBNull.Value),
                        new MySqlParameter("@TransferFarm", !String.IsNullOrEmpty(sheepRegister.transferFarm)?sheepRegister.transferFarm:DBNull.Value),
                        new MySqlParameter("@TransferState", !String.IsNullOrEmpty(sheepRegister.exportStat)?sheepRegister.exportStat:DBNull.Value),
                        new MySqlParameter("@FarmToId", !String.IsNullOrEmpty(sheepRegister.moveFarm)?sheepRegister.moveFarm:DBNull.Value),
                        new MySqlParameter("@computerName", !String.IsNullOrEmpty(sheepRegister.computerName)?sheepRegister.computerName:DBNull.Value),
                        new MySqlParameter("@ExportFarm", !String.IsNullOrEmpty(sheepRegister.moveFarm)?sheepRegister.moveFarm:DBNull.Value),
                        new MySqlParameter("@DATUMNAROD", sheepRegister.bornDate== null?DBNull.Value: sheepRegister.bornDate),
                        new MySqlParameter("@BrookerFarm", !String.IsNullOrEmpty(sheepRegister.brookerFarm)?sheepRegister.brookerFarm:DBNull.Value),
                        new MySqlParameter("@stat0", !String.IsNullOrEmpty(sheepRegister.exportStat)?sheepRegister.exportStat:DBNull.Value),
                        new MySqlParameter("@cislo0", !String.IsNullOrEmpty(sheepRegister.transferFarm)?sheepRegister.transferFarm:DBNull.Value),
                        new MySqlParameter("@crhzreportid", !String.IsNullOrEmpty(sheepRegister.crhzreportid)?sheepRegister.crhzreportid:DBNull.Value),
                        new MySqlParameter("@crhzreporttype", !String.IsNullOrEmpty(sheepRegister.crhzreporttype)?sheepRegister.crhzreporttype:DBNull.Value),
                        new MySqlParameter("@cisloDopravcu", !String.IsNullOrEmpty(sheepRegister.cisloDopravcu)?sheepRegister.cisloDopravcu:DBNull.Value),
                        new MySqlParameter("@nazovDopravcu", !String.IsNullOrEmpty(sheepRegister.nazovDopravcu)?sheepRegister.nazovDopravcu:DBNull.Value),
                        new MySqlParameter("@znackaVozidla", !String.IsNullOrEmpty(sheepRegister.znackaVozidla)?sheepRegister.znackaVozidla:DBNull.Value),
                        new MySqlParameter("@fatherCode", !String.IsNullOrEmpty(sheepRegister.fatherCode)?sheepRegister.fatherCode:DBNull.Value),
                        new MySqlParameter("@Typ", !String.IsNullOrEmpty(sheepRegister.Typ)?sheepRegister.Typ:DBNull.Value),
                    };

            // Outside edit mode the row must also match the stored event code and date, so only
            // that one event is overwritten. In edit mode only farm and code are matched, so every
            // row of the animal on the farm receives the same values, including event code and
            // date.
            string addDateForEdit = "";
            if (!bIsEdit) {
                addDateForEdit = " AND udalost = @udalost AND datumUdalosti = @datumUdalosti";
            }

            // REG_CISLO is set to the value it is matched on, so the animal code never changes
            // here. farmCode is absent from the SET list, so a row stays with its farm.
            string strSqlCommand = $@"UPDATE sheep_animals set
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
                                            {addDateForEdit};

            ";

            int iResult = dbHelper.ExecuteNonQuery(strSqlCommand, CommandType.Text, parameters.ToArray());
            if (iResult > 0) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes the given status into crhzstatus, not into the reportState column that
        /// resetSheepAnimalStatus changes. The row must match farm, report id and code together, so
        /// a row without that report id is left alone. Errors are logged and give false.
        /// </summary>
        public static bool updateStatusByReportId(string farmCode, int crhzId, string animalCode, string reportStatusCode) {
            try {
                List<MySqlParameter> parameters =
                new List<MySqlParameter>()
                {
                        new MySqlParameter("@farmCode", farmCode) ,
                        new MySqlParameter("@crhzreportid", crhzId) ,
                        new MySqlParameter("@reportState", reportStatusCode) ,
                        new MySqlParameter("@REG_CISLO", animalCode) ,
                };

                string strSqlCommand = @"UPDATE sheep_animals set crhzstatus = @reportState
                                    WHERE farmCode = @farmCode
                                        AND crhzreportid = @crhzreportid
                                        AND REG_CISLO = @REG_CISLO; 

            ";

                int iResult = dbHelper.ExecuteNonQuery(strSqlCommand, CommandType.Text, parameters.ToArray());
                if (iResult > 0) {
                    return true;
                }
            }
            catch (Exception ex) {
                LogMessage.Instance.SaveLogMessage("Error", "SheepAnimalsDAO.updateStatusByReportId: " + ex.ToString(), ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Walks each line of a parsed report and passes it to the overload below with an empty
        /// farm, so the active farm is used. Lines whose DATUM does not parse in day, month,
        /// two-digit-year form are skipped without logging.
        /// </summary>
        public static bool updateCrhzReportId(Model.Sheeps.CEHZSheepReport crhzReport, string _crhzreportid) {

            try {
                foreach (Model.Sheeps.RIADOK element in crhzReport.RIADKY.RIADOK) {
                
                    // result keeps the DateTime default unless the parse succeeds, and only
                    // successful parses reach the update.
                    DateTime result = new DateTime();
                    if (DateTime.TryParseExact(element.DATUM, "ddMMyy",
                                               CultureInfo.InvariantCulture,
                                               DateTimeStyles.None, // Použitie None pre baseline, ak formát neobsahuje časové jednotky
                                               out result)) {

                        // The animal code is the STAT prefix followed by the number, so STAT "AB"
                        // and REGCISLO "123" look up REG_CISLO "AB123". The header's RUSENIE value
                        // sets the default event code for lines that have none.
                        updateCrhzReportId("",
                            element.STAT + element.REGCISLO,
                            element.UDALOST,
                            result,
                            _crhzreportid,
                            crhzReport.HLAVICKA.RUSENIE);
                    }
                }
            }
            catch (Exception ex) {
                LogMessage.Instance.SaveLogMessage("Error", "SheepAnimalsDAO.updateStatusByReportId: " + ex.ToString(), ex.Message);
            }

            return false;
        }


        /// <summary>
        /// Stamps one register row with a report id and sets datumOdoslania to the server's current
        /// time. The row must match farm, code, event code and event date, otherwise nothing is
        /// updated and false is returned. An empty _farmCode falls back to the active farm.
        /// </summary>
        public static bool updateCrhzReportId(string _farmCode, string _animalCode, string _udalost, DateTime _datumUdalosti, string _crhzreportid, string rusenie) {

            try {
                string farmCode = String.IsNullOrEmpty(_farmCode) ? AppDataDAO.Instance.farmCode : _farmCode;
                List<MySqlParameter> parameters =
                new List<MySqlParameter>()
                {
                        new MySqlParameter("@farmCode", farmCode) ,
                        new MySqlParameter("@REG_CISLO", _animalCode) ,
                        new MySqlParameter("@UDALOST", String.IsNullOrEmpty(_udalost)?(rusenie == "1"?"101":"100"):_udalost) ,
                        new MySqlParameter("@datumUdalosti", _datumUdalosti) ,
                        new MySqlParameter("@crhzreportid", _crhzreportid) ,
                };

            string strSqlCommand = @"UPDATE sheep_animals set crhzreportid = @crhzreportid, datumOdoslania = now()
                                    WHERE farmCode = @farmCode
                                        AND REG_CISLO =  @REG_CISLO
                                        AND UDALOST = @UDALOST
                                        AND datumUdalosti = @datumUdalosti; 

            ";

            int iResult = dbHelper.ExecuteNonQuery(strSqlCommand, CommandType.Text, parameters.ToArray());
            if (iResult > 0) {
                return true;
            }
            
            }
            catch(Exception ex) {
                LogMessage.Instance.SaveLogMessage("Error", "ShepAnimalsDAO.updateCrhzReportId: " + ex.ToString(), ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Removes every row of the farm. With a null or empty farmCode the WHERE clause is dropped
        /// and the whole table is emptied for all farms. Returns false both on error and when no
        /// row was deleted, so clearing an already empty register also reports false.
        /// </summary>
        public static bool deleteSheepAnimalAll(string farmCode) {
            try { 
                List<MySqlParameter> parameters = new List<MySqlParameter>();
                if(!String.IsNullOrEmpty(farmCode)) {
                    parameters.Add(new MySqlParameter("@farmCode", farmCode));
                }

                int? vysledok = dbHelper.ExecuteNonQuery($@"delete 
                                                                    from sheep_animals {(!String.IsNullOrEmpty(farmCode)?"where farmCode = @farmCode":"")}"
                    , CommandType.Text, parameters.ToArray());
                if (vysledok == null || vysledok == 0) {
                    return false;
                }

                return true;
            }
            catch (Exception ex) {
                LogMessage.Instance.SaveLogMessage("Error", "SheepAnimalsDAO.deleteSheepAnimalAll: " + ex.ToString(), ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Removes the single register row that matches farm, report id and animal code, and writes
        /// an Info log entry only when something was deleted. There is no try, so database errors
        /// go to the caller.
        /// </summary>
        public static void DeleteOVCreatedReports(string farmCode, int reportId, string animalCode) {
            // This local helper shadows the shared static field for this call only.
            DbHelper dbHelper = new DbHelper();
            int delCount = dbHelper.ExecuteNonQuery(@"
                            delete from sheep_animals
                            where farmCode = @farmCode and crhzreportid = @crhzReportId and REG_CISLO = @animalCode;",
                CommandType.Text,
                new List<MySqlParameter>() {
                                new MySqlParameter("@farmCode", farmCode),
                                new MySqlParameter("@crhzReportId", reportId),
                                new MySqlParameter("@animalCode", animalCode)
                }.ToArray());
            if (delCount > 0)
            {
                LogMessage.Instance.SaveLogMessage("Info", "InsertCRHZDetailHlaseni ClearOVCreatedReports: cleared for (string farmCode, int reportId, string animalCode)" + farmCode + ", " + reportId, null);
            }
        }

        /// <summary>
        /// Runs two deletes, both limited to speciesCode 2. The first drops rows whose report
        /// header for this farm is in state 1 or 2, or in state 3 with hasError 0, and dated before
        /// yesterday. The second drops this farm's rows that point at a report id with no header at
        /// all. Any exception is swallowed and gives false; otherwise the method returns true
        /// however many rows were deleted.
        /// </summary>
        public static bool deleteOldOsReports(string farmCode)
        {
            try
            {
                List<MySqlParameter> parameters = new List<MySqlParameter>() {
                   new MySqlParameter("@farmCode",  farmCode),
                };

                // date_add(DATE(now()), interval -1 day) is yesterday's date and the comparison is
                // strict. A report from two days ago is therefore deleted, while one from
                // yesterday is kept.
                dbHelper.ExecuteNonQuery(@"
                                            delete c
                                            from sheep_animals c
                                            join reportheader h on c.crhzreportid = h.id
                                            where h.farmCode=@farmCode and h.speciesCode = 2 and (h.reportState = 1 or h.reportState = 2 or (h.reportState = 3 and h.hasError = 0)) and DATE(h.reportDate) < date_add(DATE(now()), interval -1 day);"
                    , CommandType.Text, parameters.ToArray());

                // Here the farm is matched through farmlist by farmId, not by c.farmCode as in the
                // first statement.
                dbHelper.ExecuteNonQuery(@"
                                            delete c
                                            from sheep_animals c
                                            join farmlist f on c.farmId = f.id 
                                            left join reportheader h on c.crhzreportid = h.id
                                            where f.farmCode = @farmCode and h.id is null and c.speciesCode = 2 and c.crhzreportid is not null ;"
                    , CommandType.Text, parameters.ToArray());

                return true;
            }
            catch {

            }

            return false;
        }

        /// <summary>
        /// Unlike getZvierataPodlaCisla, this reads the stored register row itself. Columns are
        /// renamed for the mapping in SheepAnimal.toSheepAnimal, for example REG_CISLO to
        /// animalCode and DATUMUHYNU to deadDate. Only the first returned row is used, and null
        /// comes back when the active farm has no row for the code.
        /// </summary>
        public static SheepAnimal? getZvierataPodlaCislaSheep(string animalCode) {
            List<MySqlParameter> parameters = new List<MySqlParameter>() {
                new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode) ,
                new MySqlParameter("@animalCode", animalCode )
            };

            DataSet ds = dbHelper.ExecuteQuery(@"select id as id,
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
                 from sheep_animals
                    WHERE farmCode = @farmCode
                        and REG_CISLO = @animalCode
                    ORDER BY REG_CISLO", CommandType.Text, parameters.ToArray());

            if (ds == null || ds.Tables == null || ds.Tables.Count == 0 || ds.Tables[0].Rows == null || ds.Tables[0].Rows.Count == 0) {
                return null;
            }

            SheepAnimal animal = SheepAnimal.toSheepAnimal(ds.Tables[0].Rows[0]);

            return animal;
        }

        /// <summary>
        /// Selects the same columns as getZvierataPodlaCislaSheep, for many codes on the active
        /// farm at once. The codes are joined into one comma text for FIND_IN_SET, so an empty list
        /// matches no stored code. There is no null check; the DataSet goes straight to
        /// SheepAnimal.toSheepAnimals.
        /// </summary>
        public static ObservableCollection<SheepAnimal> getZvierataPodlaCisiel(List<string> animalCodes) {
            List<MySqlParameter> parameters = new List<MySqlParameter>() {
                    new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                    new MySqlParameter("@animalCodes", String.Join(",", animalCodes))
                };

            DataSet ds = dbHelper.ExecuteQuery(@"select id as id,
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
                 from sheep_animals
                    WHERE farmCode = @farmCode
                        and FIND_IN_SET(REG_CISLO, (@animalCodes)) != 0
                    ORDER BY REG_CISLO",
                CommandType.Text, parameters.ToArray());

            ObservableCollection<SheepAnimal> animals = SheepAnimal.toSheepAnimals(ds);

            return animals;
        }

        /// <summary>
        /// Returns rows whose REG_CISLO_MATKA equals the given code, ordered by animal code. There
        /// is no farmCode filter, so rows from every farm are included.
        /// </summary>
        public static ObservableCollection<SheepAnimal> getZvierataPodlaMatky(string matka) {
            List<MySqlParameter> parameters = new List<MySqlParameter>() {
                    new MySqlParameter("@REG_CISLO_MATKA", matka)
                };

            DataSet ds = dbHelper.ExecuteQuery(@"select id as id,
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
                 from sheep_animals
                    WHERE REG_CISLO_MATKA = @REG_CISLO_MATKA
                    ORDER BY REG_CISLO",
                CommandType.Text, parameters.ToArray());

            ObservableCollection<SheepAnimal> animals = SheepAnimal.toSheepAnimals(ds);

            return animals;
        }

        /// <summary>
        /// Builds minimal records from sheep_reportdetail that hold only the animal code, report
        /// id, a fixed event "100" and the detail date. Rows are matched on farmToCode against the
        /// active farm, and report ids go in as comma text for FIND_IN_SET. Returns null rather
        /// than an empty collection when nothing matches, so callers must check for null.
        /// </summary>
        internal static ObservableCollection<SheepAnimal> getPodlaReportIds(List<string> reportIds) {
            List<MySqlParameter> parameters = new List<MySqlParameter>() {
                    new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                    new MySqlParameter("@reportIds", String.Join(",", reportIds))
                };

            DataSet ds = dbHelper.ExecuteQuery(@"select cislo as animalCode, reportid as crhzreportid, '100' as UDALOST, datum as datumUdalosti from sheep_reportdetail
                    WHERE farmToCode = @farmCode and FIND_IN_SET(reportId, (@reportIds)) != 0;",
                CommandType.Text, parameters.ToArray());

            if (ds == null || ds.Tables == null || ds.Tables.Count == 0 || ds.Tables[0].Rows == null || ds.Tables[0].Rows.Count == 0) {
                return null;
            }

            ObservableCollection<SheepAnimal> animals = SheepAnimal.toSheepAnimals(ds);

            return animals;
        }

        /// <summary>
        /// Builds records whose event code is the revertCode found in messagecodes for species '3'.
        /// A detail row with no event code is joined to operation '100' and takes that entry's
        /// revertCode. The header state arrives as CrhzReportStatus and reportCode as reportName.
        /// Rows are limited to the active farm's details, and null is returned when none match.
        /// </summary>
        internal static ObservableCollection<SheepAnimal> getSheepRegisterCancelById(List<string> reportIds) {

            List<MySqlParameter> parameters = new List<MySqlParameter>() {
                    new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                    new MySqlParameter("@reportIds", String.Join(",", reportIds))
                };

            DataSet ds = dbHelper.ExecuteQuery(@"select h.reportCode as reportName, d.farmCode, d.farmToCode as TransferFarm, d.cislo as animalCode, m.revertCode  as UDALOST, d.datum as datumUdalosti, statM as TransferState,
                                                    d.cisloM as REG_CISLO_MATKA, h.reportState as CrhzReportStatus, 1pl as PLEMENO_1, 2pl as PLEMENO_2, 3pl as PLEMENO_3, 4pl as PLEMENO_4 ,
                                                    d.krv as KRV, d.datumUhynu as deadDate, m.crhzreporttype, m.Typ
                                                from sheep_reportdetail d
                                                    join reportheader h on d.reportId = h.id
                                                join messagecodes m on (d.udalost = m.operationCode or (d.udalost is null and m.operationCode = '100')) and m.speciesCode = '3'
                                                WHERE d.farmCode = @farmCode and FIND_IN_SET(d.reportId, (@reportIds)) != 0;",
                CommandType.Text, parameters.ToArray());

            if (ds == null || ds.Tables == null || ds.Tables.Count == 0 || ds.Tables[0].Rows == null || ds.Tables[0].Rows.Count == 0) {
                return null;
            }

            ObservableCollection<SheepAnimal> animals = SheepAnimal.toSheepAnimals(ds);

            return animals;
        }
        /// <summary>
        /// Deletes this farm's species 3 rows that reference a report id missing from reportheader.
        /// The OR sits outside the parentheses, so every row with speciesCode 0 is deleted as well,
        /// whatever its farm. Errors are swallowed; true only means the statement ran without an
        /// exception.
        /// </summary>
        public static bool deleteOldSendMissingInReports(string farmCode)
        {
            try
            {
                List<MySqlParameter> parameters = new List<MySqlParameter>() {
                   new MySqlParameter("@farmCode",  farmCode),
                };

                dbHelper.ExecuteNonQuery(@"
                                            delete c
                                            from sheep_animals c
                                            left join reportheader h on c.crhzreportid = h.id
                                            where (c.farmCode = @farmCode and h.id is null and c.speciesCode = 3 and c.crhzreportid is not null) or c.speciesCode = 0 ;"
                    , CommandType.Text, parameters.ToArray());

                return true;
            }
            catch
            {

            }

            return false;
        }

        /// <summary>
        /// Deletes this farm's rows whose report header is in state 3 and dated before today. The
        /// left joins reach the detail line for the same report and code, then that line's error
        /// rows. A row survives only if every error text joined to it begins with '*': errText '*x'
        /// keeps it, while 'x', no error or no detail line lets it go. Exceptions give false.
        /// </summary>
        public static bool deleteOldReports(string farmCode) {
            try {
                List<MySqlParameter> parameters = new List<MySqlParameter>() {
                   new MySqlParameter("@farmCode",  farmCode),
                };

                dbHelper.ExecuteNonQuery(@"
                                            delete c
                                            from sheep_animals c
                                                join reportheader h on c.crhzreportid = h.id
                                                left join reportdetail d on c.crhzreportid = d.reportId and c.REG_CISLO = d.cislo
                                                left join reportdetailerror e on d.reportId = e.reportId and d.lineNr = e.lineNr and e.errText is not null 
                                            where c.farmCode=@farmCode and c.crhzreportid is not null and h.reportState = 3 and c.crhzreportid <> '' and DATE(h.reportDate) < DATE(DATE(now()))
                                            and (e.errText is null or (e.errText is not null and e.errText not like '*%'));"
                    , CommandType.Text, parameters.ToArray());

                return true;
            }
            catch {

            }

            return false;
        }

    }
}
