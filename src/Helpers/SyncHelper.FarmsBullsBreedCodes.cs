/*
 * Copies data from the remote services into local MySQL tables: farm records into farmySR, bull
 * records into byci, breed regions into breedregion, and hair colours through ColorDAO. It also
 * drives the per-species report-detail refresh. Each record is checked and written one at a time,
 * and a failure on one row is usually logged and skipped. The two Async wrappers run their work on
 * the thread pool. They guard against overlapping runs with flags on the shared
 * AppDataDAO.Instance. The report path loads header ids from ReportHeaderDAO, splits them with
 * splitIdsToParts and hands the batches to SyncCRHZDetailHlaseniThread, which runs one worker
 * thread per batch. For species "1" it then does a follow-up pass over reports that are still
 * unsynced.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;
using winreg.Helpers.PlisApiModel;
using System.Data;
using System.Threading;
using winreg.Helpers;
using Newtonsoft.Json;
using Microsoft.Win32;

namespace winreg.Helpers
{
    partial class SyncHelper
    {
        /// <summary>
        /// Writes each farm in the list to farmySR by removing any existing row with the same id
        /// and then inserting the new values. Grouping by id only sets the order of processing,
        /// because every item in every group is still written, so a duplicated id is deleted and
        /// inserted once per occurrence. An empty list writes nothing.
        /// </summary>
        public void saveFarmToDb(List<OtherFarmsDetail> allOtherFarms)
        {
            var groups = allOtherFarms.GroupBy(item => item.id).ToList();
            // Declared outside the loops, so it keeps the result of the latest delete across
            // items. It stays null until some item triggers a delete.
            int? id = null;
            DbHelper dbHelper = new DbHelper();
            if (groups.Count > 0)
            {
                foreach (var group in groups)
                {
                    foreach (var item in group)
                    {
                        // One parameter set serves all three statements: the count and the delete
                        // use only @id, and the insert uses every field.
                        List<MySqlParameter> param = new List<MySqlParameter>
                        {
                            new MySqlParameter("@id", item.id),
                            new MySqlParameter("@farmCode", item.farmCode),
                            new MySqlParameter("@farmName", item.farmName),
                            new MySqlParameter("@farmState",item.farmState),
                            new MySqlParameter("@farmStateShort",item.farmStateShort),
                            new MySqlParameter("@farmAddress",item.farmAddress),
                            new MySqlParameter("@farmCode5",item.farmCode5),
                            new MySqlParameter("@farmDistrict",item.farmDistrict),
                            new MySqlParameter("@farmRegion",item.farmRegion),
                            new MySqlParameter("@lat",item.lat),
                            new MySqlParameter("@lng",item.lng),

                        };

                        // The count comes back as an object and is compared as text. A result of
                        // "0" means no row with this id exists yet.
                        string checkExistound = dbHelper
                                              .ExecuteScalar("SELECT count(id) from farmySR where id = @id"
                                                , CommandType.Text
                                                , param.ToArray()).ToString();
                        if (checkExistound != "0")
                        {
                            // The row is deleted before the insert rather than updated in place,
                            // so each stored farm holds only the latest values received.
                            id = dbHelper
                                   .ExecuteNonQuery("delete from farmySR where id = @id"
                                                    , CommandType.Text, param.ToArray());
                        }

                        // Skips the insert when the remembered delete result is zero or negative.
                        // Because id carries over, this result may come from an earlier item's
                        // delete.
                        if (id != null && id <= 0)
                        {
                            continue;
                        }

                        string query = @"INSERT INTO farmySR (
                                                                    id,
															    	farmCode,
															    	farmName,
															    	farmState,
															    	farmStateShort,
															    	farmAddress,
															    	farmCode5,
															    	farmDistrict,
															    	farmRegion,
															    	lat,
															    	lng
                                                                ) VALUES (
                                                                    @id,
																	@farmCode,
																	@farmName,
																	@farmState,
																	@farmStateShort,
																	@farmAddress,
																	@farmCode5,
																	@farmDistrict,
																	@farmRegion,
																	@lat,
																	@lng
                                                                            )";
                        // An insert failure is logged with the farm id and the exception message,
                        // and the loop goes on to the next item. Exceptions from the count or the
                        // delete are not caught here and end the whole method.
                        try
                        {
                            long returnId = dbHelper
                                                .ExecuteNonQueryInsert(query, CommandType.Text
                                                                        , param.ToArray());
                            LogMessage.Instance.SaveLogMessage("Info", "SyncCRHZFarmy id " + item.id + " inserted to db", null);
                        }
                        catch (Exception ex)
                        {
                            LogMessage.Instance.SaveLogMessage("Error", "SyncCRHZFarmy Unable to insert farmySR: " + item.id, ex.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does the same delete-then-insert write into farmySR as saveFarmToDb, but first loads the
        /// farms for one farm code from apiHelper and uses the caller's dbHelper. The same
        /// carried-over id check decides whether an insert is skipped.
        /// </summary>
        public void SyncCRHZFarmy(DbHelper dbHelper, ApiHelper apiHelper, string farmCode)
        {
            int? id = null;
            List<OtherFarmsDetail> otherFarms = new List<OtherFarmsDetail>();
            OtherFarms allFarms = apiHelper.GetAllOtherFarmsByCode(farmCode);
            // AddRange throws when allFarms.data is null, and a null allFarms fails one line
            // earlier. With an empty data list, no rows are touched.
            otherFarms.AddRange(allFarms.data);
            var groups = otherFarms.GroupBy(item => item.id).ToList();
            if (groups.Count > 0)
            {
                foreach (var group in groups)
                {
                    foreach (var item in group)
                    {
                        List<MySqlParameter> param = new List<MySqlParameter>
                        {
                            new MySqlParameter("@id", item.id),
                            new MySqlParameter("@farmCode", item.farmCode),
                            new MySqlParameter("@farmName", item.farmName),
                            new MySqlParameter("@farmState",item.farmState),
                            new MySqlParameter("@farmStateShort",item.farmStateShort),
                            new MySqlParameter("@farmAddress",item.farmAddress),
                            new MySqlParameter("@farmCode5",item.farmCode5),
                            new MySqlParameter("@farmDistrict",item.farmDistrict),
                            new MySqlParameter("@farmRegion",item.farmRegion),
                            new MySqlParameter("@lat",item.lat),
                            new MySqlParameter("@lng",item.lng),
                        };

                        string checkExistound = dbHelper
                                        .ExecuteScalar("SELECT count(id) from farmySR where id = @id"
                                                        , CommandType.Text
                                                        , param.ToArray()).ToString();
                        // A non-zero count means the farm is already stored, so its row is deleted
                        // before the fresh insert below.
                        if (checkExistound != "0")
                        {
                            id = dbHelper
                                   .ExecuteNonQuery("delete from farmySR where id = @id"
                                                    , CommandType.Text, param.ToArray());
                        }

                        // id is shared by every item of this call, so after one delete returns
                        // zero or less, each later item is skipped too, until another delete
                        // returns a positive value.
                        if (id != null && id <= 0)
                        {
                            continue;
                        }

                        string query = @"INSERT INTO farmySR (
                                                                    id,
															    	farmCode,
															    	farmName,
															    	farmState,
															    	farmStateShort,
															    	farmAddress,
															    	farmCode5,
															    	farmDistrict,
															    	farmRegion,
															    	lat,
															    	lng
                                                                ) VALUES (
                                                                    @id,
																	@farmCode,
																	@farmName,
																	@farmState,
																	@farmStateShort,
																	@farmAddress,
																	@farmCode5,
																	@farmDistrict,
																	@farmRegion,
																	@lat,
																	@lng
                                                                            )";
                        // Failures are logged per farm, and the loop keeps going with the
                        // remaining records.
                        try
                        {
                            long returnId = dbHelper
                                                .ExecuteNonQueryInsert(query, CommandType.Text
                                                                        , param.ToArray());
                            LogMessage.Instance.SaveLogMessage("Info", "SyncCRHZFarmy id " + item.id + " inserted to db", null);
                        }
                        catch (Exception ex)
                        {
                            LogMessage.Instance.SaveLogMessage("Error", "SyncCRHZFarmy Unable to insert farmySR: " + item.id, ex.Message);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Fetches the bull list from the PLIS service and inserts each record into byci whose
        /// USCISLO is not yet stored. Records already present are left unchanged rather than
        /// updated. A null response, a null data list or an empty one writes nothing.
        /// </summary>
        public static async Task SyncPlisByci(DbHelper dbHelper, PlisApiHelper apiHelper)
        {
            PlisByci? plisByci = await apiHelper.getByciAsync();
                if (plisByci != null && plisByci.data != null && plisByci.data.Count > 0)
                {
                    foreach (var byk in plisByci.data)
                    {
                        List<MySqlParameter> param = new List<MySqlParameter>
                        {
                            new MySqlParameter("@LIN", byk.LIN),
                            new MySqlParameter("@REG", byk.REG),
                            new MySqlParameter("@USCISLO",byk.USCISLO),
                            new MySqlParameter("@MENO",byk.MENO),
                            new MySqlParameter("@DATNAR",byk.DATNAR),
                            new MySqlParameter("@PL1",byk.PL1),
                            new MySqlParameter("@KR1",byk.KR1),
                            new MySqlParameter("@PL2",byk.PL2),
                            new MySqlParameter("@KR2",byk.KR2),
                            new MySqlParameter("@PL3",byk.PL3),
                            new MySqlParameter("@KR3",byk.KR3),
                            new MySqlParameter("@PL4",byk.PL4),
                            new MySqlParameter("@KR4",byk.KR4),
                            new MySqlParameter("@DATREG",byk.DATREG),
                            new MySqlParameter("@GENOM_BYK",byk.GENOM_BYK),
                        };

                        // Existence is decided by USCISLO alone. For example, if a record arrives
                        // with a USCISLO already in byci, the count is "1" and the record is
                        // skipped even when its other fields differ.
                        string rowCountQuery = dbHelper
                                              .ExecuteScalar("SELECT count(USCISLO) from byci where USCISLO = @USCISLO"
                                                , CommandType.Text
                                                , param.ToArray()).ToString();
                        if (rowCountQuery == "0")
                        {
                            string query = @"INSERT INTO byci (
                                                                LIN,
                                                                REG,
                                                                USCISLO,
                                                                MENO,
                                                                DATNAR,
                                                                PL1,
                                                                KR1,
                                                                PL2,
                                                                KR2,
                                                                PL3,
                                                                KR3,
                                                                PL4,
                                                                KR4,
                                                                DATREG,
                                                                GENOM_BYK
                                                                ) VALUES (
                                                                    @LIN,
                                                                    @REG,
                                                                    @USCISLO,
                                                                    @MENO,
                                                                    @DATNAR,
                                                                    @PL1,
                                                                    @KR1,
                                                                    @PL2,
                                                                    @KR2,
                                                                    @PL3,
                                                                    @KR3,
                                                                    @PL4,
                                                                    @KR4,
                                                                    @DATREG,
                                                                    @GENOM_BYK
                                                                            )";
                            // An insert error is logged with the record's USCISLO and does not
                            // stop the loop. An error from the count query leaves the method
                            // through the returned task.
                            try
                            {
                                long returnId = dbHelper
                                                    .ExecuteNonQueryInsert(query, CommandType.Text
                                                                            , param.ToArray());
                                LogMessage.Instance.SaveLogMessage("Info", "SyncPlisByci id " + byk.USCISLO + " inserted to db", null);
                            }
                            catch (Exception ex)
                            {
                                LogMessage.Instance.SaveLogMessage("Error", "SyncPlisByci Unable to insert farmySR: " + byk.USCISLO, ex.Message);
                            }
                        }
                    }
                }
        }

        /// <summary>
        /// Hair colors list
        /// </summary>
        public async Task SyncCRHZHairColoursAsync()
        {
            // Nothing is synced once the licence is flagged as expired, and this early return does
            // not log anything.
            if (AppDataDAO.Instance.licenceExpired)
            {
                return;
            }

            // coloursSyncRunning on the shared AppDataDAO instance makes a second call return
            // while a run is still in progress.
            if (AppDataDAO.Instance.coloursSyncRunning)
            {
                LogMessage.Instance.SaveLogMessage("Info", "SyncCRHZHairColoursAsync: Synchronizácia už prebieha.", null);
                return;
            }

            // The flag is set before the try block, so the finally block below always clears it,
            // whether the run succeeds or throws.
            AppDataDAO.Instance.coloursSyncRunning = true;

            try
            {
                var dbHelper = new DbHelper();
                var apiHelper = new ApiHelper();

                LogMessage.Instance.SaveLogMessage("Info", "SyncCRHZHairColoursAsync: Synchronizácia začala.", null);

                // The blocking API and database work runs on a thread-pool thread, so the caller
                // awaits the task instead of being blocked.
                await Task.Run(() =>
                {
                    SyncCRHZHairColours(dbHelper, apiHelper);
                });

                LogMessage.Instance.SaveLogMessage("Info", "SyncCRHZHairColoursAsync: Synchronizácia úspešne dokončená.", null);
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "SyncCRHZHairColoursAsync: Synchronizácia zlyhala.", ex.ToString());
                // The failure is logged with the full exception text and then rethrown, so the
                // awaiting caller still sees it.
                throw;
            }
            finally
            {
                AppDataDAO.Instance.coloursSyncRunning = false;
            }
        }

        /// <summary>
        /// Loads every hair colour from the API and passes each one to ColorDAO.createColor. The
        /// dbHelper argument is not used here. An empty or null data list only writes the start and
        /// end log lines.
        /// </summary>
        private void SyncCRHZHairColours(DbHelper dbHelper, ApiHelper apiHelper)
        {

            LogMessage.Instance.SaveLogMessage("Warning", "Sync Hair Started", null);
            
            
            HairColours allHairs = apiHelper.GetAllHairColours();
            if (allHairs.data != null && allHairs.data.Count > 0)
            {
                foreach (var hairs in allHairs.data)
                {
                    ColorDAO.createColor(hairs);
                }
            }
            
            
            LogMessage.Instance.SaveLogMessage("Warning", "Sync Hair Ended", null);
        }

        /// <summary>
        /// Follows the same licence check, running flag, thread-pool run and rethrow as
        /// SyncCRHZHairColoursAsync. It uses regionsSyncRunning so that a region sync and a colour
        /// sync can still run at the same time.
        /// </summary>
        public async Task SyncCRHZBreedRegionsAsync()
        {
            if (AppDataDAO.Instance.licenceExpired)
            {
                return;
            }

            if (AppDataDAO.Instance.regionsSyncRunning)
            {
                LogMessage.Instance.SaveLogMessage("Info", "SyncCRHZBreedRegionsAsync: Synchronizácia už prebieha.", null);
                return;
            }

            // Set before the try block, so the finally block clears it even when
            // SyncCRHZBreedRegions throws.
            AppDataDAO.Instance.regionsSyncRunning = true;

            try
            {
                var dbHelper = new DbHelper();
                var apiHelper = new ApiHelper();

                LogMessage.Instance.SaveLogMessage("Info", "SyncCRHZBreedRegionsAsync: Synchronizácia začala.", null);

                await Task.Run(() =>
                {
                    SyncCRHZBreedRegions(dbHelper, apiHelper);
                });

                LogMessage.Instance.SaveLogMessage("Info", "SyncCRHZBreedRegionsAsync: Synchronizácia úspešne dokončená.", null);
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "SyncCRHZBreedRegionsAsync: Synchronizácia zlyhala.", ex.ToString());
                throw;
            }
            finally
            {
                AppDataDAO.Instance.regionsSyncRunning = false;
            }
        }

        /// <summary>
        /// Upserts every breed region from the API into breedregion. Unlike the farm and bull
        /// loops, the first failing row stops the run, and the exception reaches the caller.
        /// </summary>
        private void SyncCRHZBreedRegions(DbHelper dbHelper, ApiHelper apiHelper)
        {
            LogMessage.Instance.SaveLogMessage("Info", "Sync Breed region Started");

            try
            {
                BreedRegions? allBreedRegions = apiHelper.GetAllRegions();

                // A null response and an empty list are handled the same way: a warning is logged,
                // the method returns normally, and the table is left as it was.
                if (allBreedRegions?.data == null || allBreedRegions.data.Count == 0)
                {
                    LogMessage.Instance.SaveLogMessage(
                        "Warning",
                        "Sync Breed region: API returned no data");
                    return;
                }

                foreach (var breedregion in allBreedRegions.data)
                {
                    // A null code or name is sent as DBNull, so the column is stored as NULL
                    // instead of the parameter being left without a value.
                    List<MySqlParameter> param = new List<MySqlParameter>
                    {
                        new MySqlParameter("@id", breedregion.id),
                        new MySqlParameter("@code", breedregion.code ?? (object)DBNull.Value),
                        new MySqlParameter("@name", breedregion.name ?? (object)DBNull.Value)
                    };

                    try
                    {
                        // ON DUPLICATE KEY UPDATE inserts new ids and overwrites code and name for
                        // ids that already exist, so running this repeatedly does not create
                        // duplicate rows.
                        dbHelper.ExecuteNonQuery(@"
            INSERT INTO breedregion
                (id, code, name)
            VALUES
                (@id, @code, @name)
            ON DUPLICATE KEY UPDATE
                code = @code,
                name = @name",
                            CommandType.Text,
                            param.ToArray());

                        LogMessage.Instance.SaveLogMessage(
                            "Info",
                            $"SyncCRHZBreedRegions id {breedregion.id} saved to db");
                    }
                    catch (Exception ex)
                    {
                        // The failing id is logged here and the exception is rethrown. The outer
                        // catch then logs it again before passing it up, so rows later in the list
                        // are not written.
                        LogMessage.Instance.SaveLogMessage(
                            "Error",
                            $"SyncCRHZBreedRegions unable to save id {breedregion.id}",
                            ex.ToString());
                        throw;
                    }
                }

                LogMessage.Instance.SaveLogMessage(
                    "Info",
                    $"Sync Breed region completed: {allBreedRegions.data.Count} records");
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage(
                    "Error",
                    "SyncCRHZBreedRegions failed",
                    ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Refreshes report details for one species. It picks the detail table and numeric species
        /// id from the species code, loads the matching header ids, splits them into batches and
        /// hands the batches to the thread runner.
        /// </summary>
        public void SyncCRHZZoznamHlaseniDetail(DbHelper dbHelper, ApiHelper apiHelper, string speciesCode, string farmCode)
        {
            LogMessage.Instance.SaveLogMessage("Warning", "Sync Zoznam Hlaseni Detail Started", null);
            List<HDDetailReport> zoznamHlaseniDetail = new List<HDDetailReport>();
            List<int> HlaseniaHDids = new List<int>();
            ReportHeaderDAO reportHeaderDAO = new ReportHeaderDAO();
            string species = "reportdetail";
            int speciesId = 1;
            // "1" uses reportdetail with id 1, "2" uses pig_reportdetail with id 2, and both "3"
            // and "4" use sheep_reportdetail with id 3. Any other code keeps the defaults of
            // reportdetail and 1, but the thread runner later creates no workers for it.
            switch (speciesCode)
            {
                case "1":
                    species = "reportdetail";
                    break;
                case "2":
                    speciesId = 2;
                    species = "pig_reportdetail";
                    break;
                case "3":
                    speciesId = 3;
                    species = "sheep_reportdetail";
                    break;
                case "4":
                    speciesId = 3;
                    species = "sheep_reportdetail";
                    break;
            }

            HlaseniaHDids = reportHeaderDAO.getAllReportHeaderIds(speciesId, species);

            LogMessage.Instance.SaveLogMessage("Info", "SyncCRHZZoznamHlaseniDetail hlaseniaHDIds: " + HlaseniaHDids.Count().ToString() + " , species code - " + speciesCode, null);

            // For example, 25 header ids give batches of 2 and 13 batches in all, while 7 ids stay
            // as a single batch.
            List<List<int>> HlaseniaHDidsGrouped = splitIdsToParts(10, HlaseniaHDids);

            LogMessage.Instance.SaveLogMessage("Info", "SyncCRHZZoznamHlaseniDetail hlaseniaHDidsGrouped: " + HlaseniaHDidsGrouped.Count().ToString(), null);

            SyncCRHZDetailHlaseniThread(dbHelper, apiHelper, HlaseniaHDidsGrouped, speciesCode, farmCode);

            LogMessage.Instance.SaveLogMessage("Warning", "Sync Zoznam Hlaseni Detail Ended", null);
        }

        /// <summary>
        /// Works like SyncCRHZZoznamHlaseniDetail, but selects header ids up to toDate for one
        /// farm. The species code itself is passed as the numeric species id.
        /// </summary>
        public void SyncCRHZZoznamHlaseniDetailToDate(DbHelper dbHelper, ApiHelper apiHelper, DateTime toDate, string speciesCode, string farmCode)
        {

            string[] speciesCodes = { "1", "2", "3" };

            // Only codes "1" to "3" are accepted. Code "4", which the other entry point treats
            // like "3", returns here without syncing or logging.
            if (!speciesCodes.Contains(speciesCode))
            {
                return;
            }

            LogMessage.Instance.SaveLogMessage("Warning", $"SyncCRHZZoznamHlaseniDetailToDate Sync Zoznam Hlaseni Detail Started", null);
            List<HDDetailReport> zoznamHlaseniDetail = new List<HDDetailReport>();
            List<int> HlaseniaHDids = new List<int>();

            // For species "2", a toDate earlier than the fixed cutoff in the code is moved forward
            // to that cutoff, so headers before it are never requested.
            if (speciesCode == "2" && toDate < new DateTime(2024, 07, 01))
            {
                toDate = new DateTime(2024, 07, 01);
            }

            ReportHeaderDAO reportHeaderDAO = new ReportHeaderDAO();

            // int.Parse cannot fail here, because the code was already checked against the three
            // numeric strings.
            HlaseniaHDids = reportHeaderDAO.getAllReportHeaderIdsToDate(int.Parse(speciesCode), toDate, farmCode);

            LogMessage.Instance.SaveLogMessage("Info", "SyncCRHZZoznamHlaseniDetailToDate hlaseniaHDIds: " 
                + HlaseniaHDids.Count().ToString() 
                + ", species code - " + speciesCode, null);

            List<List<int>> HlaseniaHDidsGrouped = splitIdsToParts(10, HlaseniaHDids);

            LogMessage.Instance.SaveLogMessage("Info", "SyncCRHZZoznamHlaseniDetailToDate hlaseniaHDidsGrouped: " 
                + HlaseniaHDidsGrouped.Count().ToString(), null);

            SyncCRHZDetailHlaseniThread(dbHelper, apiHelper, HlaseniaHDidsGrouped, speciesCode, farmCode);

            LogMessage.Instance.SaveLogMessage("Warning", "Sync Zoznam Hlaseni Detail Ended", null);
        }

        /// <summary>
        /// Splits ids into consecutive runs of totalCount / nrOfParts ids, with a shorter final run
        /// when the division leaves a remainder. This means the result can hold more than nrOfParts
        /// lists: for 25 ids and 10 parts the run size is 2, which gives twelve runs of 2 and one
        /// of 1. The input order is kept.
        /// </summary>
        private List<List<int>> splitIdsToParts(int nrOfParts, List<int> ids)
        {
            var list = new List<List<int>>();
            var totalCount = ids.Count;

            // Fewer ids than parts, including an empty list, return one group that is the same
            // list object, not a copy. The size check matters because integer division would
            // otherwise give a run size of 0 and the loop below would never advance.
            if (totalCount < nrOfParts)
            {
                list.Add(ids);
                return list;
            }

            var count = totalCount / nrOfParts;

            for (var i = 0; i < ids.Count; i += count)
            {
                list.Add(ids.GetRange(i, Math.Min(count, ids.Count - i)));
            }

            return list;
        }

        /// <summary>
        /// Builds one worker thread per batch of header ids, using the HD, OS or OV detail sync
        /// depending on the species code. A species code other than "1" to "4" creates no threads.
        /// After the batches, code "1" gets a follow-up pass for reports that are still unsynced.
        /// </summary>
        private void SyncCRHZDetailHlaseniThread(DbHelper dbHelper, ApiHelper apiHelper, List<List<int>> GroupsHeaderIds, string species, string farmCode)
        {
            LogMessage.Instance.SaveLogMessage("Info", "SyncCRHZDetailHlaseniThread for species: " + species.ToString(), null);

            List<Thread> threads = new List<Thread>();

            // Since C# 5, the foreach variable is new on each iteration, so each delegate captures
            // its own batch and not the last one.
            foreach (List<int> HeaderIds in GroupsHeaderIds)
            {

                if(species == "1")
                {
                    threads.Add(new Thread(delegate ()
                    {
                        SyncCRHZ_HD_DetailHlaseni(dbHelper, apiHelper, HeaderIds);
                    }));
                }

                if (species == "2")
                {
                    threads.Add(new Thread(delegate ()
                    {
                        SyncCRHZ_OS_DetailHlaseni(dbHelper, apiHelper, HeaderIds, false);
                    }));
                }

                // Codes "3" and "4" share the OV sync, which matches how the caller maps both to
                // the sheep table.
                if (species == "3" || species == "4")
                {
                    threads.Add(new Thread(delegate ()
                    {
                        SyncCRHZ_OV_DetailHlaseni(dbHelper, apiHelper, HeaderIds, false);
                    }));
                }
            }

            // Each thread is joined right after it starts, so the batches run one after another
            // and not at the same time. This method returns only after all of them have finished.
            foreach (Thread thread in threads)
            {
                thread.Start();
                thread.Join();
            }

            // The follow-up pass starts only after every batch thread has been joined, so it sees
            // the results of the main run.
            if (species == "1")
            {
                rerunForNotUpdatedHD(dbHelper, apiHelper, farmCode);
            }
        }


        /// <summary>
        /// Re-syncs the farm's reports that are still marked unsynced, running them as one batch on
        /// the calling thread. It then calls deleteOldHDReports for the farm.
        /// </summary>
        private void rerunForNotUpdatedHD(DbHelper dbHelper, ApiHelper apiHelper, string farmCode)
        {
            List<int> reportHeaderIds = CRHZReportDAO.getUnsyncedCRHZReportIds(farmCode);
            if (reportHeaderIds != null && reportHeaderIds.Count > 0)
            {
                SyncCRHZ_HD_DetailHlaseni(dbHelper, apiHelper, reportHeaderIds);
            }
            // Runs whether or not any unsynced reports were found, including when the DAO returns
            // null.
            deleteOldHDReports(farmCode);
        }

    }
}
