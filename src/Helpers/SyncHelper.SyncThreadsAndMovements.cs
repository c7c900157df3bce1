/*
 * Pulls report lists and report details from the API into the local database, and rebuilds the
 * local individual register from stored movements. The report-list entry points start one thread
 * per move type P, Z and L (and per farm when several are given), then block, checking every
 * second until all threads have ended. The date-bounded variants then start GetRidOfDeleted
 * without waiting for it. RunSyncHlaseniToDate runs the header stage and then the detail stage on
 * the thread pool, in that order. The movement path fetches two movement lists, deletes the farm's
 * stored movements and details, saves the new lists and then fetches the details of each movement,
 * running each pair of steps in parallel. CreateIndRegisterKy turns movements and filtered report
 * details into register entries, sorts them by date and inserts them one by one.
 */
using Microsoft.Windows.System;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;
using winreg.Model;
using winreg.ViewModel;

namespace winreg.Helpers
{
    internal partial class SyncHelper
    {
        /// <summary>
        /// Runs the header sync and then the detail sync on the thread pool, so the caller's thread
        /// is not blocked by their thread-based waits. Each stage is checked once a second with a
        /// log line instead of being awaited. A faulted task also counts as completed, so the
        /// detail stage still starts after a header failure, and neither exception is rethrown
        /// here.
        /// </summary>
        public async Task RunSyncHlaseniaToDate(DbHelper dbHelper, ApiHelper apiHelper, string farmCode, DateTime toDate) {
            // Species "1" goes to the five-argument overload below. toDate arrives there as a
            // non-null DateTime?, so the date-bounded branch runs, not the full sync.
            Task headers = Task.Run(() => SyncCRHZZoznamHlaseniThreadToDate(dbHelper, apiHelper, farmCode, "1", toDate));

            while (!headers.IsCompleted) {
                LogMessage.Instance.SaveLogMessage("Info", "Some SyncCRHZZoznamHlaseniThread still running...");
                await Task.Delay(1000);
            }

            // Starts only after the header task has ended, which keeps headers ahead of details.
            // The arguments come in a different order from the header call, with toDate before the
            // species code and the farm code last.
            Task details = Task.Run(() => SyncCRHZZoznamHlaseniDetailToDate(dbHelper, apiHelper, toDate, "1", farmCode));
            while (!details.IsCompleted) {
                LogMessage.Instance.SaveLogMessage("Info", "Some SyncCRHZZoznamHlaseniDetail still running...");
                await Task.Delay(1000);
            }
            LogMessage.Instance.SaveLogMessage("Info", "All SyncCRHZZoznamHlaseni are finished...");
        }

        /// <summary>
        /// Blocks the calling thread until three parallel SyncCRHZZoznamHlaseni runs end, one per
        /// move type P, Z and L, all with the same farm, year and species. There is no timeout and
        /// no exception handling here, so the method returns only once every thread has stopped.
        /// </summary>
        public void SyncCRHZZoznamHlaseniThread(DbHelper dbHelper, ApiHelper apiHelper, string farmCode, int yearTo, string species)
        {
            LogMessage.Instance.SaveLogMessage("Warning", "Sync Zoznam Hlaseni Started");

            // Define action lists for different thread types
            var TaskList = new List<Thread>
            {
                new Thread(() => SyncCRHZZoznamHlaseni(dbHelper, apiHelper, farmCode, "P", yearTo, species)),
                new Thread(() => SyncCRHZZoznamHlaseni(dbHelper, apiHelper, farmCode, "Z", yearTo, species)),
                new Thread(() => SyncCRHZZoznamHlaseni(dbHelper, apiHelper, farmCode, "L", yearTo, species))
            };


            // Start all threads in the list
            foreach (var thread in TaskList)
            {
                // Every thread is started before any is waited on, so the three move types run at
                // the same time against the same dbHelper and apiHelper instances.
                thread.Start();
            }


            // Wait for all threads to complete before proceeding   
            while (TaskList.Any(t => t.IsAlive))
            {
                Thread.Sleep(1000); // Add a small sleep to prevent busy-waiting    
            }

            LogMessage.Instance.SaveLogMessage("Warning", "Sync Zoznam Hlaseni Ended");
        }

        /// <summary>
        /// Same fan-out and once-a-second wait as SyncCRHZZoznamHlaseniThread, but the species is
        /// fixed to "2" instead of coming from a parameter.
        /// </summary>
        public void SyncCRHZZoznamHlaseniThreadOS(DbHelper dbHelper, ApiHelper apiHelper, string FarmCode, int yearTo)
        {
            LogMessage.Instance.SaveLogMessage("Warning", "Sync Zoznam Hlaseni Started");


            // Define action lists for different thread types
            // species -- OS
            var TaskList = new List<Thread>
            {
                new Thread(() => SyncCRHZZoznamHlaseni(dbHelper, apiHelper, FarmCode, "P", yearTo,  "2")),
                new Thread(() => SyncCRHZZoznamHlaseni(dbHelper, apiHelper, FarmCode, "Z", yearTo, "2")),
                new Thread(() => SyncCRHZZoznamHlaseni(dbHelper, apiHelper, FarmCode, "L", yearTo, "2"))
            };


            // Start all threads in the list
            foreach (var thread in TaskList)
            {
                thread.Start();
            }


            // Wait for all threads to complete before proceeding   
            while (TaskList.Any(t => t.IsAlive))
            {
                Thread.Sleep(1000); // Add a small sleep to prevent busy-waiting    
            }

            LogMessage.Instance.SaveLogMessage("Warning", "Sync Zoznam Hlaseni Ended");

        }
        /// <summary>
        /// Adds three threads for each farm code in the list, one per move type, and starts them
        /// all together, so four farm codes give twelve threads at once. Each lambda captures the
        /// foreach variable, and C# gives it a fresh copy on each pass, so every thread keeps its
        /// own farm code. An empty list starts no threads and goes straight to GetRidOfDeleted.
        /// </summary>
        public void SyncCRHZZoznamHlaseniThreadToDate(DbHelper dbHelper, ApiHelper apiHelper, List<string> listOfFarmCodess, DateTime toDate)
        {
            LogMessage.Instance.SaveLogMessage("Warning", "Sync Zoznam Hlaseni Started");
            // first sync zoznam hlaseni

            // Define action lists for different thread types
            var TaskList = new List<Thread>();
            foreach (string FarmCode in listOfFarmCodess)
            {
                TaskList.Add(new Thread(() => SyncCRHZZoznamHlaseniToDate(dbHelper, apiHelper, FarmCode, "P", toDate)));
                TaskList.Add(new Thread(() => SyncCRHZZoznamHlaseniToDate(dbHelper, apiHelper, FarmCode, "Z", toDate)));
                TaskList.Add(new Thread(() => SyncCRHZZoznamHlaseniToDate(dbHelper, apiHelper, FarmCode, "L", toDate)));

            }

            // Start all threads in the list
            foreach (var thread in TaskList)
            {
                thread.Start();
            }


            // Wait for all threads to complete before proceeding   
            while (TaskList.Any(t => t.IsAlive))
            {
                Thread.Sleep(1000); // Add a small sleep to prevent busy-waiting    
            }
            // GetRidOfDeleted starts on the thread pool only after every sync thread has ended,
            // but it is not awaited. The method logs its end and returns while that cleanup may
            // still be running, and any exception it throws is not observed here.
            var getRid = Task.Run(() => GetRidOfDeleted(dbHelper, apiHelper));


            LogMessage.Instance.SaveLogMessage("Warning", "Sync Zoznam Hlaseni Ended");
        }

        /// <summary>
        /// Picks the work from the date. With a date it starts three SyncCRHZZoznamHlaseniToDate
        /// threads bounded by that date; without one it starts three SyncAllCRHZZoznamHlaseni
        /// threads. Either way there is one thread per move type P, Z and L for the single farm and
        /// species, followed by the same wait-then-cleanup sequence as the list overload.
        /// </summary>
        public void SyncCRHZZoznamHlaseniThreadToDate(DbHelper dbHelper, ApiHelper apiHelper, string farmCode, string speciesCode, DateTime? toDate) {
            LogMessage.Instance.SaveLogMessage("Warning", "Sync Zoznam Hlaseni Started");
            // first sync zoznam hlaseni

            // Define action lists for different thread types
            var TaskList = new List<Thread>();

            // toDate.Value is read inside the lambdas. This branch is guarded by HasValue and the
            // parameter is never reassigned, so each thread reads a value.
            if (toDate.HasValue) {
                TaskList.Add(new Thread(() => SyncCRHZZoznamHlaseniToDate(dbHelper, apiHelper, farmCode, speciesCode, "P", toDate.Value)));
                TaskList.Add(new Thread(() => SyncCRHZZoznamHlaseniToDate(dbHelper, apiHelper, farmCode, speciesCode, "Z", toDate.Value)));
                TaskList.Add(new Thread(() => SyncCRHZZoznamHlaseniToDate(dbHelper, apiHelper, farmCode, speciesCode, "L", toDate.Value)));
            } else {
                TaskList.Add(new Thread(() => SyncAllCRHZZoznamHlaseni(dbHelper, apiHelper, farmCode, speciesCode, "P")));

                TaskList.Add(new Thread(() => SyncAllCRHZZoznamHlaseni(dbHelper, apiHelper, farmCode, speciesCode, "Z")));

                TaskList.Add(new Thread(() => SyncAllCRHZZoznamHlaseni(dbHelper, apiHelper, farmCode, speciesCode, "L")));
            }

            // Start all threads in the list
            foreach (var thread in TaskList) {
                thread.Start();
            }

            // Wait for all threads to complete before proceeding   
            while (TaskList.Any(t => t.IsAlive)) {
                Thread.Sleep(1000); // Add a small sleep to prevent busy-waiting    
            }
            var getRid = Task.Run(() => GetRidOfDeleted(dbHelper, apiHelper));


            LogMessage.Instance.SaveLogMessage("Warning", "Sync Zoznam Hlaseni Ended");
        }

        /// <summary>
        /// Runs one step at a time on the calling thread, unlike the threaded variants. It syncs P,
        /// Z and L headers for every farm in that order, and reads the header id list only after
        /// all of those calls have returned. It then calls SyncCRHZDetailHlasenia once per id, so a
        /// long list means one detail sync after another.
        /// </summary>
        public void SynchCRHZZoznamHlaseniInit(DbHelper dbHelper, ApiHelper apiHelper, List<string> listOfFarmCodess) {

            // first sync zoznam hlaseni
            foreach (string FarmCode in listOfFarmCodess) {
                SyncCRHZZoznamHlaseniInit(dbHelper, apiHelper, FarmCode, "P");
                SyncCRHZZoznamHlaseniInit(dbHelper, apiHelper, FarmCode, "Z");
                SyncCRHZZoznamHlaseniInit(dbHelper, apiHelper, FarmCode, "L");
            }

            var reportHeaderDAO = new ReportHeaderDAO();
            List<int> idList = reportHeaderDAO.getAllReportHeaderIds(1, "reportdetail");
            // then sync report details
            foreach (var id in idList) {
                SyncCRHZDetailHlasenia(dbHelper, apiHelper, id);
            }
        }

        /// <summary>
        /// Replaces one farm's stored movements for a species up to DatumDo with fresh API data, in
        /// three stages that each finish before the next starts: fetch both movement lists, delete
        /// and save the lists, then fetch and save the detail of every movement. Nothing happens
        /// when the licence has expired. A null DatumDo becomes DateTime.MinValue for both API
        /// calls and both deletes.
        /// </summary>
        public void SyncPohybyCEHZ(int farmId, DateTime? DatumDo, string speciesCode) {
            if (!AppDataDAO.Instance.licenceExpired) {
                ApiHelper apiHelper = new ApiHelper();

                // The two API calls run in parallel. WaitAll below blocks until both end and
                // rethrows any failure as an AggregateException, before anything has been deleted.
                var TaskFM_FromHD = Task.Run(() => apiHelper.GetFarmerMovementFromToDate(farmId, DatumDo ?? DateTime.MinValue));
                var TaskFM_ToHD = Task.Run(() => apiHelper.GetFarmerMovementToToDate(farmId, DatumDo ?? DateTime.MinValue));

                Task.WaitAll(TaskFM_FromHD, TaskFM_ToHD);

                FarmMovement FmFromHD = TaskFM_FromHD.Result;
                FarmMovement FmToHD = TaskFM_ToHD.Result;

                // Keeps only entries whose species id equals speciesCode parsed as an integer.
                // With speciesCode "4", an entry with species.id 4 stays and one with 2 is
                // dropped. int.Parse runs once per entry, so a non-numeric code throws here when
                // the list is not empty, which is still before any delete.
                FarmMovement fmFromHD = new FarmMovement { data = FmFromHD.data.Where(e => e.species.id == int.Parse(speciesCode)).ToList() };
                FarmMovement fmToHD = new FarmMovement { data = FmToHD.data.Where(e => e.species.id == int.Parse(speciesCode)).ToList() };

                FarmAnimalMovementDAO FAMDAO = new FarmAnimalMovementDAO();
                // Details are deleted before their movements, and both deletes finish before the
                // saves below start.
                FAMDAO.deleteMovementDetailForFarm(farmId, DatumDo ?? DateTime.MinValue, speciesCode);

                FarmMovementDAO FMDAO = new FarmMovementDAO();
                // Delete old data sync new
                FMDAO.deleteMovementForFarm(farmId, DatumDo ?? DateTime.MinValue, speciesCode);
                // Both lists are saved in parallel through one shared FarmMovementDAO. Details are
                // fetched only after both saves end.
                var T1 = Task.Run(() => FMDAO.saveFarmMovement(farmId, fmFromHD));
                var T2 = Task.Run(() => FMDAO.saveFarmMovement(farmId, fmToHD));

                Task.WaitAll(T1, T2);
                DbHelper dbHelper = new DbHelper();
                // Save data + individual movements

                var T3 = Task.Run(() => { getAndSaveFarmMovementDetails(fmFromHD, apiHelper, dbHelper); } );
                // Each list's details are fetched and saved on its own task, and both tasks share
                // apiHelper and dbHelper. WaitAll keeps the method from returning before every
                // detail has been tried.
                var T4 = Task.Run(() => { getAndSaveFarmMovementDetails(fmToHD, apiHelper, dbHelper); });

                Task.WaitAll(T3, T4);
            }
        }
      

        /// <summary>
        /// Fetches one detail record from the API for each movement and saves it. If one movement
        /// fails, its id is logged and the loop goes on to the next, so the rest are still saved. A
        /// null detail is skipped without any log entry.
        /// </summary>
        private void getAndSaveFarmMovementDetails(FarmMovement farmMovement, ApiHelper apiHelper, DbHelper dbHelper)
        {
            FarmAnimalMovementDAO FAMDAO = new FarmAnimalMovementDAO();
            foreach (var movement in farmMovement.data)
            {
                try
                {
                    FarmerAnimalMovement farmerAnimalMovement = apiHelper.GetFarmerMovementDetail(movement.id);
                    if (farmerAnimalMovement != null)
                    {
                        FAMDAO.saveFarmAnimalMovement(farmerAnimalMovement);
                    }
                }
                catch (Exception e)
                {
                    LogMessage.Instance.SaveLogMessage("Error", "getAndSaveFarmMovementDetails  unable to get and save: "+ movement.id, e.Message);
                }
                  
            }
        }

        /// <summary>
        /// Builds entries dated by the animal's birth date for movements that have no birth-farm
        /// code, collects them, and only then writes them.
        /// </summary>
        private void CreatePohyby2122(string farmCode, int speciesCode) {
            try {
                List<ApiIndRegister> indRegisterList = new List<ApiIndRegister>();

                IndregisterhdDAO indregisterhdDAO = new IndregisterhdDAO();

                List<ApiIndRegister> indRegisterPohyby = new List<ApiIndRegister>();
                CRHZPohybyViewDAO cRHZPohybyViewDAO = new CRHZPohybyViewDAO();

                var cRHZPohybies = cRHZPohybyViewDAO.getAllCRHZPohyby(speciesCode);


                foreach (CRHZPohyb pohyb in cRHZPohybies) {

                    // Picks the earliest movement of the same animal by dateMove. The current
                    // movement has that animal code too, so it can pick itself: an animal with a
                    // single movement gets that same movement back.
                    CRHZPohyb prevPohyb = cRHZPohybies.Where(x => x.animalCode == pohyb.animalCode).OrderBy(o => o.dateMove).FirstOrDefault();

                    if (string.IsNullOrEmpty(pohyb.farmaNarodeniaCode)) {
                        // An entry is made only when the earliest movement left from farmCode. A
                        // missing bornDate becomes DateTime.MinValue. Females ("samica") get "22";
                        // any other sex value, including null, gets "21".
                        if (prevPohyb == null || prevPohyb.farmFromCode == farmCode) {
                            ApiIndRegister indRegister = new ApiIndRegister();
                            indRegister.animalCode = pohyb.animalCode;
                            indRegister.datumPohybu = pohyb.bornDate ?? DateTime.MinValue;
                            indRegister.farmToCode = pohyb.farmToCode.ToString();
                            indRegister.farmFromCode = pohyb.farmFromCode.ToString();
                            indRegister.moveCode = pohyb.sex == "samica" ? "22" : "21";
                            indRegister.moveType = "P";
                            indRegister.farmCode = farmCode;

                            indRegisterPohyby.Add(indRegister);
                        }
                    }


                }


                // Entries are written only after the scan has finished. Any exception during the
                // scan or the writes is caught below and logged, so entries written before a
                // failure stay and the rest are skipped.
                foreach (var indRegister in indRegisterPohyby) {
                    indregisterhdDAO.createIndRegistersHD(indRegister);
                }

            } catch (Exception e) {
                LogMessage.Instance.SaveLogMessage("Error", "CreatePohyby2122", e.Message);
            }


        }

        /// <summary>
        /// Looks up the farm id for myFarmCode and hands over to SyncPohybyCEHZ. int.Parse throws
        /// if the lookup does not return a numeric string, and nothing here catches that.
        /// </summary>
        public void CreatePohybyZvierat(DbHelper dbHelper, string speciesCode, string myFarmCode, DateTime? DatumDo) {
            if (!AppDataDAO.Instance.licenceExpired) {
                FarmDAO farmDAO = new FarmDAO();

                int farmId = int.Parse(farmDAO.getFarmIdByCode(myFarmCode));

                SyncPohybyCEHZ(farmId, DatumDo, speciesCode);

            }
        }
        /// <summary>
        /// Rebuilds the individual register for one farm and species 4 up to DatumDo. It first
        /// deletes the farm's existing register rows, then derives entries from stored movements
        /// and from report details, sorts them by date and inserts them one by one. Each movement
        /// passes through every branch below on its own, so one movement can produce more than one
        /// entry.
        /// </summary>
        public void CreateIndRegisterKy(int farmId, string myFarmCode, DateTime? DatumDo) {
            int speciesCode = 4;
            ApiHelper apiHelper = new ApiHelper();

            CRHZPohybyViewDAO cRHZPohybyViewDAO = new CRHZPohybyViewDAO();

            List<CRHZPohyb> indRegisterZvierat = new List<CRHZPohyb>();

            List<CRHZPohyb> cRHZPohybies = cRHZPohybyViewDAO.getAllCRHZPohybyToDate(DatumDo, myFarmCode, speciesCode);
            IndregisterOvDAO.deletendRegistersKYByFarmCode(myFarmCode, DatumDo);

            // doplnit ind register z pohybov
            // create indregister objects
            List<ApiIndRegister> indRegisterList = new List<ApiIndRegister>();

            foreach (var cRHZPohyb in cRHZPohybies) {
                // for birth not counted
                if (cRHZPohyb.farmaNarodeniaCode == myFarmCode) {
                    ApiIndRegister indRegister = new ApiIndRegister();
                    indRegister.animalCode = cRHZPohyb.animalCode;
                    indRegister.datumPohybu = cRHZPohyb.bornDate ?? DateTime.MinValue;
                    indRegister.farmToCode = cRHZPohyb.farmaNarodeniaCode.ToString();
                    indRegister.moveType = "P";

                    // Individual has been sold within sending institution - 84 čl. 20 EU
                    if (cRHZPohyb.et is not null && cRHZPohyb.et.ToString() == "áno")
                        indRegister.moveCode = cRHZPohyb.sex == "samica" ? "84" : "83";
                    else
                        indRegister.moveCode = cRHZPohyb.sex == "samica" ? "04" : "03";

                    indRegister.farmCode = myFarmCode;
                    indRegister.farmFromCode = myFarmCode;

                    indRegister.movementId = cRHZPohyb.movementId;
                    indRegister.movementDetailId = cRHZPohyb.movementDetailId;

                    indRegisterList.Add(indRegister);
                }

                // Fixed-code exits: _ZAKAL gives "61", _ODCUD "40", _PREDA "41" and E11111 "80".
                // Each is type O and dated by dateMove. The null checks on farmToCode guard these
                // ToString calls.
                if (cRHZPohyb.farmToCode != null && cRHZPohyb.farmToCode.ToString() == "_ZAKAL") {
                    ApiIndRegister indRegister = new ApiIndRegister();
                    indRegister.animalCode = cRHZPohyb.animalCode;
                    indRegister.datumPohybu = cRHZPohyb.dateMove;
                    indRegister.farmToCode = cRHZPohyb.farmToCode.ToString();
                    indRegister.farmFromCode = cRHZPohyb.farmFromCode.ToString();
                    indRegister.moveCode = "61";
                    indRegister.moveType = "O";
                    indRegister.farmCode = myFarmCode;

                    indRegister.movementId = cRHZPohyb.movementId;
                    indRegister.movementDetailId = cRHZPohyb.movementDetailId;

                    indRegisterList.Add(indRegister);
                }

                if (cRHZPohyb.farmToCode != null && cRHZPohyb.farmToCode.ToString() == "_ODCUD") {
                    ApiIndRegister indRegister = new ApiIndRegister();
                    indRegister.animalCode = cRHZPohyb.animalCode;
                    indRegister.datumPohybu = cRHZPohyb.dateMove;
                    indRegister.farmToCode = cRHZPohyb.farmToCode.ToString();
                    indRegister.farmFromCode = cRHZPohyb.farmFromCode.ToString();
                    indRegister.moveCode = "40";
                    indRegister.moveType = "O";
                    indRegister.farmCode = myFarmCode;

                    indRegister.movementId = cRHZPohyb.movementId;
                    indRegister.movementDetailId = cRHZPohyb.movementDetailId;

                    indRegisterList.Add(indRegister);
                }

                if (cRHZPohyb.farmToCode != null && cRHZPohyb.farmToCode.ToString() == "_PREDA") {
                    ApiIndRegister indRegister = new ApiIndRegister();
                    indRegister.animalCode = cRHZPohyb.animalCode;
                    indRegister.datumPohybu = cRHZPohyb.dateMove;
                    indRegister.farmToCode = cRHZPohyb.farmToCode.ToString();
                    indRegister.farmFromCode = cRHZPohyb.farmFromCode.ToString();
                    indRegister.moveCode = "41";
                    indRegister.moveType = "O";
                    indRegister.farmCode = myFarmCode;

                    indRegister.movementId = cRHZPohyb.movementId;
                    indRegister.movementDetailId = cRHZPohyb.movementDetailId;

                    indRegisterList.Add(indRegister);
                }

                // For _DOCAS, and for _UHYN below, the entry carries the movement's own moveCode,
                // with type O.
                if (cRHZPohyb.farmToCode != null && cRHZPohyb.farmToCode.ToString() == "_DOCAS") {
                    ApiIndRegister indRegister = new ApiIndRegister();
                    indRegister.animalCode = cRHZPohyb.animalCode;
                    indRegister.datumPohybu = cRHZPohyb.dateMove;
                    indRegister.farmToCode = cRHZPohyb.farmToCode.ToString();
                    indRegister.farmFromCode = cRHZPohyb.farmFromCode.ToString();
                    indRegister.moveCode = cRHZPohyb.sex == "samica" ? "02" : "01";
                    indRegister.moveCode = cRHZPohyb.moveCode;
                    indRegister.moveType = "O";
                    indRegister.farmCode = myFarmCode;

                    indRegister.movementId = cRHZPohyb.movementId;
                    indRegister.movementDetailId = cRHZPohyb.movementDetailId;

                    indRegisterList.Add(indRegister);
                }

                if (cRHZPohyb.farmToCode != null && cRHZPohyb.farmToCode.ToString() == "_UHYN") {
                    ApiIndRegister indRegister = new ApiIndRegister();
                    indRegister.animalCode = cRHZPohyb.animalCode;
                    indRegister.datumPohybu = cRHZPohyb.dateMove;
                    indRegister.farmToCode = cRHZPohyb.farmToCode.ToString();
                    indRegister.farmFromCode = cRHZPohyb.farmFromCode.ToString();
                    indRegister.moveCode = cRHZPohyb.sex == "samica" ? "02" : "01";
                    indRegister.moveCode = cRHZPohyb.moveCode;
                    indRegister.moveType = "O";
                    indRegister.farmCode = myFarmCode;

                    indRegister.movementId = cRHZPohyb.movementId;
                    indRegister.movementDetailId = cRHZPohyb.movementDetailId;

                    indRegisterList.Add(indRegister);
                }

                if (cRHZPohyb.farmToCode != null && cRHZPohyb.farmToCode.ToString() == "E11111") {
                    ApiIndRegister indRegister = new ApiIndRegister();
                    indRegister.animalCode = cRHZPohyb.animalCode;
                    indRegister.datumPohybu = cRHZPohyb.dateMove;
                    indRegister.farmToCode = cRHZPohyb.farmToCode.ToString();
                    indRegister.farmFromCode = cRHZPohyb.farmFromCode.ToString();
                    indRegister.moveCode = "80";
                    indRegister.moveType = "O";
                    indRegister.farmCode = myFarmCode;

                    indRegister.movementId = cRHZPohyb.movementId;
                    indRegister.movementDetailId = cRHZPohyb.movementDetailId;

                    indRegisterList.Add(indRegister);
                }

                // Destinations in this list are left out of the general branch below. B11111 has
                // no branch of its own above, so a movement to it adds no entry from these
                // destination checks.
                var MoveCodes = new string[] { "E11111", "B11111", "_DOCAS", "_PREDA", "_ODCUD", "_ZAKAL", "_UHYN" };

                // Any other destination gives a "100" entry, except for moves already coded 11, 12
                // or 100. The type is P when the target is this farm and O otherwise. For example,
                // a movement coded "05" from this farm to another farm gives O/100, and the same
                // movement into this farm gives P/100.
                if (cRHZPohyb.farmToCode != null && !MoveCodes.Contains(cRHZPohyb.farmToCode.ToString()) && cRHZPohyb.moveCode != "11" && cRHZPohyb.moveCode != "12" && cRHZPohyb.moveCode != "100") {
                    ApiIndRegister indRegister = new ApiIndRegister();
                    indRegister.animalCode = cRHZPohyb.animalCode;
                    indRegister.datumPohybu = cRHZPohyb.dateMove;
                    indRegister.farmToCode = cRHZPohyb.farmToCode.ToString();
                    indRegister.farmFromCode = cRHZPohyb.farmFromCode.ToString();
                    indRegister.moveType = cRHZPohyb.farmToCode.ToString() == myFarmCode ? "P" : "O";
                    indRegister.moveCode = "100";
                    indRegister.farmCode = myFarmCode;

                    indRegister.movementId = cRHZPohyb.movementId;
                    indRegister.movementDetailId = cRHZPohyb.movementDetailId;

                    indRegisterList.Add(indRegister);
                }

                // Codes 13 and 14 add a P entry with their own code and no source farm. If the
                // destination is an ordinary farm, the branch above has already added a "100"
                // entry for the same movement, so such a movement yields two entries.
                if (cRHZPohyb.moveCode == "13" || cRHZPohyb.moveCode == "14") {
                    ApiIndRegister indRegister = new ApiIndRegister();
                    indRegister.animalCode = cRHZPohyb.animalCode;
                    indRegister.datumPohybu = cRHZPohyb.dateMove;
                    indRegister.farmToCode = cRHZPohyb.farmToCode.ToString();
                    indRegister.moveType = "P";
                    indRegister.moveCode = cRHZPohyb.moveCode;
                    indRegister.farmCode = myFarmCode;

                    indRegister.movementId = cRHZPohyb.movementId;
                    indRegister.movementDetailId = cRHZPohyb.movementDetailId;

                    indRegisterList.Add(indRegister);
                }

                // Movements already coded "100" are copied here as "100". The general branch above
                // excludes them, so they give one entry, not two.
                if (cRHZPohyb.moveCode == "100") {
                    ApiIndRegister indRegister = new ApiIndRegister();
                    indRegister.animalCode = cRHZPohyb.animalCode;
                    indRegister.datumPohybu = cRHZPohyb.dateMove;
                    indRegister.farmToCode = cRHZPohyb.farmToCode.ToString();
                    indRegister.farmFromCode = cRHZPohyb.farmFromCode.ToString();
                    indRegister.moveType = cRHZPohyb.farmToCode.ToString() == myFarmCode ? "P" : "O";
                    indRegister.moveCode = "100";
                    indRegister.farmCode = myFarmCode;

                    indRegister.movementId = cRHZPohyb.movementId;
                    indRegister.movementDetailId = cRHZPohyb.movementDetailId;

                    indRegisterList.Add(indRegister);
                }
            }
            // Only 03, 04, 23, 24 and 51 have branches below. Details of the other listed types
            // pass the filter but add no entry.
            var eventTypes = new List<string> { "03", "04", "23", "24", "51", "65", "67", "68", "83", "84" };
            ReportDetailsKyDAO reportDetailsKyDAO = new ReportDetailsKyDAO();

            // Report details whose error text starts with "*" are dropped; details with no error
            // text are kept. Details with no event date are dropped as well. Only reports that pass
            // this filter add events to the register.
            var reportDetails = reportDetailsKyDAO.getKyDetailReportByEventTypes(eventTypes, myFarmCode).Where(x => (x.errText == null || !x.errText.StartsWith("*")) && x.datumUdalosti != null);

            foreach (ReportOvDetailViewModel reportDetail in reportDetails) {
                // 03, 04, 23 and 24 give P entries with the report's own code, and 51 gives an O
                // entry. The source farm is the report detail's farm code, and the entry links to
                // the report and detail ids instead of movement ids.
                if (reportDetail.udalost == "03") {
                    ApiIndRegister indRegister = new ApiIndRegister();
                    indRegister.animalCode = reportDetail.cisloZviera;
                    // datumUdalosti is never null here, because details with no event date were
                    // dropped by the filter above.
                    indRegister.datumPohybu = (DateTime)reportDetail.datumUdalosti;
                    indRegister.farmToCode = reportDetail.farmToCode.ToString();
                    indRegister.farmFromCode = reportDetail.farmCode.ToString();
                    indRegister.moveCode = reportDetail.udalost;
                    indRegister.moveType = "P";
                    indRegister.farmCode = myFarmCode;
                    indRegister.reportId = reportDetail.reportId;
                    indRegister.reportDetailId = reportDetail.id;
                    indRegisterList.Add(indRegister);
                }

                if (reportDetail.udalost == "04") {
                    ApiIndRegister indRegister = new ApiIndRegister();
                    indRegister.animalCode = reportDetail.cisloZviera;
                    indRegister.datumPohybu = (DateTime)reportDetail.datumUdalosti;
                    indRegister.farmToCode = reportDetail.farmToCode.ToString();
                    indRegister.farmFromCode = reportDetail.farmCode.ToString();
                    indRegister.moveCode = reportDetail.udalost;
                    indRegister.moveType = "P";
                    indRegister.farmCode = myFarmCode;
                    indRegister.reportId = reportDetail.reportId;
                    indRegister.reportDetailId = reportDetail.id;
                    indRegisterList.Add(indRegister);
                }

                if (reportDetail.udalost == "23" || reportDetail.udalost == "24") {
                    ApiIndRegister indRegister = new ApiIndRegister();
                    indRegister.animalCode = reportDetail.cisloZviera;
                    indRegister.datumPohybu = (DateTime)reportDetail.datumUdalosti;
                    indRegister.farmToCode = reportDetail.farmToCode.ToString();
                    indRegister.farmFromCode = reportDetail.farmCode.ToString();
                    indRegister.moveCode = reportDetail.udalost;
                    indRegister.moveType = "P";
                    indRegister.farmCode = myFarmCode;
                    indRegister.reportId = reportDetail.reportId;
                    indRegister.reportDetailId = reportDetail.id;
                    indRegisterList.Add(indRegister);
                }

                if (reportDetail.udalost == "51") {
                    ApiIndRegister indRegister = new ApiIndRegister();
                    indRegister.animalCode = reportDetail.cisloZviera;
                    indRegister.datumPohybu = (DateTime)reportDetail.datumUdalosti;
                    indRegister.farmToCode = reportDetail.farmToCode.ToString();
                    indRegister.farmFromCode = reportDetail.farmCode.ToString();
                    indRegister.moveCode = reportDetail.udalost;
                    indRegister.moveType = "O";
                    indRegister.farmCode = myFarmCode;
                    indRegister.reportId = reportDetail.reportId;
                    indRegister.reportDetailId = reportDetail.id;
                    indRegisterList.Add(indRegister);
                }
            }


            IndregisterKyDAO indregisterKyDAO = new IndregisterKyDAO();
            // Sorting by datumPohybu makes the inserts run in date order, and entries whose
            // missing birth date became DateTime.MinValue go first. OrderBy is stable, so entries
            // with equal dates keep their list order, with movement entries ahead of report
            // entries.
            indRegisterList = indRegisterList.OrderBy(x => x.datumPohybu).ToList();
            foreach (var indRegister in indRegisterList) {
                LogMessage.Instance.SaveLogMessage("Info", "foreach   indRegisterPohyby: " + indRegister.animalCode + "datumPohybu" + indRegister.datumPohybu);
                indregisterKyDAO.createIndRegistersKy(indRegister);
            }

            // Runs once, after every entry for the farm has been inserted.
            indregisterKyDAO.createMissingBornsKy(myFarmCode);
        }
    }
}
