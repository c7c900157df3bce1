/*
 * Wraps a REST API as blocking methods that each build a relative path, fetch JSON and deserialize
 * it into a model type from ApiModel. Every read goes through ApiGet, which runs ApiGetTask on the
 * thread pool and waits for it; ApiGetTask prepends the base address held in cehzUrl, adds a
 * bearer token from AuthenticationHelper.Instance, and sends nothing when the stored licence flag
 * is set. Paged endpoints are read by loops that request page 1, 2, 3 and so on, appending each
 * page until one comes back empty, a call fails, or an optional year or date cutoff is passed. The
 * report-header methods loop over fixed lists of species and state codes and merge the results for
 * each combination. ApiReportUpload is the only write, posting an XML document as a multipart
 * file.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Microsoft.UI.Input;
using winreg.Helpers.ApiModel;
using Windows.Storage;
using static winreg.Helpers.ApiModel.FarmMovement;
using static winreg.Helpers.ApiModel.FarmerAnimalMovement;
using static winreg.Helpers.ApiModel.OtherAnimal;
using XAct;
using System.Xml.Serialization;

namespace winreg.Helpers
{
    /// <summary>
    /// All fields are static, so every instance shares one base address and one authentication
    /// reference; creating more instances does not isolate them.
    /// </summary>
    internal class ApiHelper
    {
        static HttpClient client = new HttpClient();
        /// <summary>
        /// Static but assigned in the instance constructor, so each new ApiHelper overwrites it
        /// with the same singleton. ApiGetTask and ApiReportUploadTask read
        /// AuthenticationHelper.Instance themselves rather than this field.
        /// </summary>
        static private AuthenticationHelper authenticationHelper;
        /// <summary>
        /// LocalSettings persists across application runs, which is what lets getCehzUrl keep a
        /// base address once it has been stored.
        /// </summary>
        static Windows.Storage.ApplicationDataContainer localSettings = Windows.Storage.ApplicationData.Current.LocalSettings;
        /// <summary>
        /// Evaluated once, when the type is first used. A later change to the cehzApiPath setting
        /// is not seen here until the process restarts.
        /// </summary>
        static private string cehzUrl = getCehzUrl();

        /// <summary>
        /// Only refreshes the shared static authentication reference; the HTTP calls do not depend
        /// on an instance being created first.
        /// </summary>
        public ApiHelper()
        {
            authenticationHelper = AuthenticationHelper.Instance;
        }

        /// <summary>
        /// Returns the API base address. LocalSettings takes priority over app.config, so once a
        /// value is stored, editing the config file has no effect for that installation.
        /// </summary>
        public static string getCehzUrl()
        {
            if (localSettings.Values["cehzApiPath"] == null)
            {
                // Copies the config value into LocalSettings on first use, so later runs take the
                // stored value instead of re-reading app.config.
                localSettings.Values["cehzApiPath"] = ConfigurationManager.AppSettings["cehzApiPath"];
                return ConfigurationManager.AppSettings["cehzApiPath"];
            }
            else
            {
                return localSettings.Values["cehzApiPath"] as string;
            }
        }


        /// <summary>
        /// Requests only page 1; GetAllOtherFarmsByName reads every page of the same endpoint.
        /// </summary>
        public OtherFarms GetOtherFarmsByName(string farmName)
        {
            var data = ApiGet<OtherFarms>($"otherFarms/farmName/{farmName}/1");
            return data;
        }

        /// <summary>
        /// Single page only, like GetOtherFarmsByName; GetFarmInfoByFarmNumber reads the same
        /// endpoint but deserializes into FarmInfo.
        /// </summary>
        public OtherFarms GetOtherFarmsByCode(string farmCode)
        {
            var data = ApiGet<OtherFarms>($"otherFarms/farmCode/{farmCode}/1");
            return data;
        }

        /// <summary>
        /// No try/catch, so a failed request surfaces as the exception thrown by ApiGet.
        /// </summary>
        public FarmerInformations GetFarmerInformations()
        {
            var data = ApiGet<FarmerInformations>("farmerInfo/informations");
            return data;
        }

        public FarmerMessages GetFarmerMessages()
        {
            var data = ApiGet<FarmerMessages>("farmerMessages/list");
            return data;
        }

        /// <summary>
        /// Failures are logged and turned into a null return instead of propagating, so callers
        /// must check for null.
        /// </summary>
        public FarmList GetFarmList()
        {
            try
            {
                var data = ApiGet<FarmList>("farmerMyFarms/list");
                return data;
            } catch (Exception ex) {
                LogMessage.Instance.SaveLogMessage("Error", "GetFarmList", ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Fetches one page of a farm's animals for one species. Any exception from ApiGet is
        /// logged and null is returned.
        /// </summary>
        public FarmAnimals? GetFarmAnimals(string farmId, string speciesCode, string page)
        {
            try
            {
                var data = ApiGet<FarmAnimals>($"farmerAnimals/animals/{farmId}/{speciesCode}/{page}");
                return data;
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "Chyba pri volani API GetFarmAnimals", ex.Message);
            }
            return null;
        }
        /// <summary>
        /// Reads all pages of a farm's animals for one species into one FarmAnimals whose animals
        /// field holds the gathered records; no other field of the returned object is set.
        /// </summary>
        public FarmAnimals GetAllFarmAnimals(string farmId, string speciesCode)
        {
            // Page numbering starts at 1; the endpoint takes the page as its last path segment.
            var page = 1;
            long count = 0;
            FarmAnimals res = new FarmAnimals();
            FarmAnimals res2 = new FarmAnimals();
            List<FarmAnimalsAnimal> animals = new List<FarmAnimalsAnimal>();
            do
            {
                try
                {
                    res = ApiGet<FarmAnimals>($"farmerAnimals/animals/{farmId}/{speciesCode}/{page}");
                    // Only a non-null page with at least one animal advances the page number; an
                    // empty page leaves page unchanged, and the loop condition then ends the loop.
                    if (res != null && res.animals.Count > 0)
                    {
                        if (page == 1 && res.count != null)
                        {
                            // The server's total from page 1 seeds count, which each following
                            // page then reduces by its own size.
                            count = (long)res.count;
                        }
                        if (res != null && res.animals.Count != 0 && res.animals != null)
                        {
                            animals.Add(res.animals);
                            count -= res.animals.Count();
                        }
                        page++;
                    }
                }
                catch (Exception ex)
                {
                    LogMessage.Instance.SaveLogMessage("Error", "Chyba pri volani API GetAllFarmAnimals", ex.Message);
                    // Clearing res on failure makes the while condition false, so a failed call
                    // ends paging and the pages already gathered are still returned.
                    res = null;
                }
            } while (res != null && res.animals != null && res.animals.Count() != 0);
            res2.animals = animals;
            return res2;
        }

        /// <summary>
        /// Reads report headers for one species, report type, state and farm, page by page. With a
        /// yearTo filter it keeps only reports dated in yearTo or later and stops after the first
        /// page that holds an older report.
        /// </summary>
        public FarmerXmlReport GetFarmerXmlReport(string farmId, string speciesCode, string reportType, string reportState, int yearTo)
        {
            var page = 1;

            List<FarmerXmlReportDetail> allData = new List<FarmerXmlReportDetail>();
            FarmerXmlReport res = new FarmerXmlReport();

            // DateTime.MinValue.Year is 1, so a yearTo of 0 or 1 turns filtering off and every
            // page is read until an empty one.
            bool continueCondition = yearTo > DateTime.MinValue.Year;

            while (true)
            {
                try
                {
                    string apiUrl = string.Format("farmerReports/farmerXmlReport/{0}/{1}/{2}/{3}/{4}", speciesCode, reportType, reportState, farmId, page);
                    var report = ApiGet<FarmerXmlReport>(apiUrl);

                    // A null response or null data list becomes an empty list, so the count check
                    // below ends the loop instead of throwing.
                    List<FarmerXmlReportDetail> data = report?.data?.ToList() ?? new List<FarmerXmlReportDetail>();
                    int count = data.Count;

                    LogMessage.Instance.SaveLogMessage("Info", "Beriem header hlasenia strana: " + page.ToString() + " volanie: " + apiUrl + " pocet zaznamov: " + count.ToString());
                    // Incremented before any exit so the next iteration requests the following
                    // page.
                    page++;

                    if (count == 0)
                    {
                        break;
                    }

                    // Without a year filter the whole page is kept and paging goes on until an
                    // empty page.
                    if (!continueCondition)
                    {
                        allData.AddRange(data);
                        continue;
                    }

                    // A report whose reportDate is null throws here; the catch below logs it and
                    // ends paging, so only the pages gathered before it are returned.
                    allData.AddRange(data.Where(r => r.reportDate.Value.Year >= yearTo));
                    // Example: yearTo 2022 and a page dated 2024, 2023 and 2021 adds the two newer
                    // reports; the minimum 2021 is below 2022, so paging stops after this page.
                    int minYear = data.Min(r => r.reportDate.Value.Year);

                    bool continueBool = minYear >= yearTo;
                    LogMessage.Instance.SaveLogMessage("Info", "Count: " + count.ToString() + " MinYear: " + minYear.ToString() + " yearTo: " + yearTo.ToString() + " continue: " + continueBool.ToString());

                    // The cutoff is checked page by page, so reports on later pages are not
                    // requested even if some of them fall on or after yearTo.
                    if (minYear < yearTo)
                    {
                        break;
                    }
                } 
                catch (Exception ex)
                {
                    // Errors end paging without rethrowing; the caller still receives the data
                    // gathered before the failure.
                    LogMessage.Instance.SaveLogMessage("Info", "GetFarmerXmlReport ended with error: ", ex.Message);
                    break;
                }
            } 
            res.data = allData;

            return res;
        }

        /// <summary>
        /// Same paging as GetFarmerXmlReport, but the cutoff is a full date and a null dateTo means
        /// no filter.
        /// </summary>
        public FarmerXmlReport GetFarmerXmlReportToDate(string farmId, string speciesCode, string reportType, string reportState, DateTime? dateTo)
        {
            var page = 1;
            List<FarmerXmlReportDetail> allData = new List<FarmerXmlReportDetail>();
            FarmerXmlReport res = new FarmerXmlReport();

            while (true)
            {
                try
                {
                    string apiUrl = string.Format("farmerReports/farmerXmlReport/{0}/{1}/{2}/{3}/{4}", speciesCode, reportType, reportState, farmId, page);
                    var data = ApiGet<FarmerXmlReport>(apiUrl);
                    // Null-safe count: a null response or a null data list gives 0, which ends
                    // paging at the check below.
                    int count = data?.data?.Count() ?? 0;

                    LogMessage.Instance.SaveLogMessage("Info", "Beriem header hlasenia strana: " + page.ToString() + " volanie: " + apiUrl + " pocet zaznamov: " + count.ToString());
                    page++;

                    if (count == 0)
                    {
                        break;
                    }

                    // Safe to dereference here because a count of zero has already broken out of
                    // the loop.
                    var res2 = data.data;

                    if (!dateTo.HasValue)
                    {
                        allData.AddRange(res2);
                        continue;
                    }

                    // Comparisons on a nullable reportDate are false when it is null, so reports
                    // without a date are dropped while a cutoff is set.
                    allData.AddRange(res2.Where(r => r.reportDate >= dateTo.Value));
                    // Min over DateTime? skips nulls and returns null only when every report on
                    // the page has no date; then minData < dateTo is false and paging goes on.
                    DateTime? minData = res2.Min(r => r.reportDate);


                    bool continueVar = minData >= dateTo.Value;
                    LogMessage.Instance.SaveLogMessage("Info", "Count: " + count.ToString() + " MinDate: " + minData.ToString() + " dateTo: " + dateTo.Value.ToString() + " continue: " + continueVar.ToString());
                    // Example: dateTo 1 March and a page whose earliest reportDate is 15 February
                    // keeps only the reports from 1 March on and stops after this page.
                    if (minData < dateTo.Value)
                    {
                        break;
                    }
                }
                catch (Exception ex)
                {
                    LogMessage.Instance.SaveLogMessage("Info", "GetFarmerXmlReportToDate ended with error: ", ex.Message);
                    break;
                }
            }

            res.data = allData;

            return res;
        }

        /// <summary>
        /// Pages through every report header with no date filter. On page 1 it reads the server's
        /// total into count and counts it down by each page's size. The loop runs while the last
        /// page was not empty.
        /// </summary>
        public FarmerXmlReport GetAllFarmerXmlReport(string farmId, string speciesCode, string reportType, string reportState)
        {
            var page = 1;

            int count2 = 0;
            int count = 0;
            List<FarmerXmlReportDetail> allData = new List<FarmerXmlReportDetail>();
            FarmerXmlReport res = new FarmerXmlReport();
            FarmerXmlReport data = new FarmerXmlReport();
            try
            {
                do
                {
                    // The path has the same segment order as the other header readers: species,
                    // report type, state, farm, then page.
                    data = ApiGet<FarmerXmlReport>(string.Format("farmerReports/farmerXmlReport/{0}/{1}/{2}/{3}/{4}", speciesCode, reportType, reportState, farmId, page));
                    // The string comparison holds only for the first page, so the server total is
                    // read once.
                    if (page.ToString() == "1" && data.count != null)
                    {
                        // The total is parsed from its string form; if parsing fails, an error is
                        // logged and count stays 0.
                        bool isInt = Int32.TryParse(data.count.ToString(), out int count1);
                        if (isInt)
                        {
                            count = count1;
                            LogMessage.Instance.SaveLogMessage("Info", "Pocet hlaseni typu: " + reportType + " v databaze CEHZ je: " + count.ToString());
                        }
                        else
                        {
                            LogMessage.Instance.SaveLogMessage("Error", "Nepodarilo sa ziskat pocet zaznamov v hlaseniach");
                        }
                    }
                    // A response whose data is null throws here; the catch below then returns res
                    // without its data set, which is why callers test data for null.
                    count2 += data.data.Count();
                    LogMessage.Instance.SaveLogMessage("Info", "Beriem header hlasenia strana: " + page.ToString() + " volanie: " + string.Format("farmerReports/farmerXmlReport/{0}/{1}/{2}/{3}/{4}", speciesCode, reportType, reportState, farmId, page));
                    page++;

                    if (data.data.Count > 0)
                    {
                        allData.AddRange(data.data);
                        // Example: a total of 120 with pages of 50, 50 and 20 brings count to 0,
                        // and the next empty page ends the loop with the completion message
                        // logged.
                        count -= data.data.Count();
                        LogMessage.Instance.SaveLogMessage("Info", "Pocet zostavajucich hlaseni typi: " + reportType + " v databaze CEHZ je: " + count.ToString());
                    }
                } while (data.data.Count != 0);
                // Logs completion only when the page sizes add up exactly to the server total; any
                // other remainder is not logged.
                if (count == 0)
                {
                    LogMessage.Instance.SaveLogMessage("Info", "Vsetky hlasenia pre typ reportu: " + reportType + " boli stiahnute ");
                }
                res.data = allData;
            }
            catch (Exception ex)
            {
                // Exceptions go to the console rather than to LogMessage, and the result keeps the
                // data field it had when the error occurred.
                Console.WriteLine(ex.ToString());
            }

            return res;
        }

        /// <summary>
        /// Reads every page of the farm-name search. A null response counts as an empty page, and
        /// an exception stops paging while keeping the pages already gathered.
        /// </summary>
        public OtherFarms GetAllOtherFarmsByName(string farmName)
        {
            var page = 1;

            int count = 0;
            List<OtherFarmsDetail> allData = new List<OtherFarmsDetail>();
            OtherFarms res = new OtherFarms();
            try
            {
                do
                {
                    var data = ApiGet<OtherFarms>($"otherFarms/farmName/{farmName}/{page.ToString()}");
                    // A null response, as ApiGetTask produces when the licence has expired, stops
                    // the loop instead of throwing.
                    if (data == null)
                    {
                        count = 0;
                    }
                    else
                    {
                        count = data.data.Count();
                    }

                    page++;

                    if (count > 0)
                    {
                        allData.AddRange(data.data);
                    }
                } while (count != 0);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }

            // Assigned outside the try, so results gathered before an exception are still
            // returned.
            res.data = allData;

            return res;
        }

        /// <summary>
        /// Same paging and error handling as GetAllOtherFarmsByName, but the search is by farm
        /// code.
        /// </summary>
        public OtherFarms GetAllOtherFarmsByCode(string farmCode)
        {
            var page = 1;

            int count = 0;
            List<OtherFarmsDetail> allData = new List<OtherFarmsDetail>();
            OtherFarms res = new OtherFarms();
            try
            {
                do
                {
                    var data = ApiGet<OtherFarms>($"otherFarms/farmCode/{farmCode}/{page.ToString()}");
                    if (data == null)
                    {
                        count = 0;
                    }
                    else
                    {
                        count = data.data.Count();
                    }
                    page++;

                    if (count > 0)
                    {
                        allData.AddRange(data.data);
                    }
                } while (count != 0);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }

            res.data = allData;

            return res;
        }
        /// <summary>
        /// Maps species codes "1" to "7" to short labels for log messages; "5" and "6" give the
        /// same label, and any other code gives a fallback label.
        /// </summary>
        private string speciesToName(string speciesCode)
        {
            switch (speciesCode)
            {
                case "1":
                    return "HD";
                case "2":
                    return "OS";
                case "3":
                    return "ovce";
                case "4":
                    return "kozy";
                case "5":
                    return "hydina/bezce";
                case "6":
                    return "hydina/bezce";
                case "7":
                    return "kone";
                default:
                    return "neznamy";
            }
        }
        /// <summary>
        /// Maps report state codes "0" to "6" to labels for log messages, with a fallback for other
        /// values; the parameter name does not match its use.
        /// </summary>
        private string stateToName(string speciesCode)
        {
            switch (speciesCode)
            {
                case "0":
                    return "Prvé zadávanie";
                case "1":
                    return "Nové";
                case "2":
                    return "Pripravené na spracovanie";
                case "3":
                    return "Spracované";
                case "4":
                    return "Nepotvrdené";
                case "5":
                    return "Nevhodné na spracovanie";
                case "6":
                    return "Nespárované";
                default:
                    return "nezname";
            }
        }
        /// <summary>
        /// Maps the report type codes P, Z and L to labels for log messages; other codes give a
        /// fallback label.
        /// </summary>
        private string reportCodeToName(string reportCode)
        {
            switch (reportCode)
            {
                case "P":
                    return "Doklad o premiestnení";
                case "Z":
                    return "Hlásenie";
                case "L":
                    return "Hlásenie pre liaheň";
                default:
                    return "neznámy";
            }
        }

        /// <summary>
        /// Collects report headers of one type for a farm across species codes 1 to 6 and states 0
        /// to 6, that is 42 calls to GetFarmerXmlReport, each paging separately with the same
        /// yearTo cutoff.
        /// </summary>
        public FarmerXmlReport? GetAllFarmerXmlReports(string farmId, string reportType, int yearTo)
        {
            try
            {
                LogMessage.Instance.SaveLogMessage("Info", "Taham header pre typ reportu:" + this.reportCodeToName(reportType) + " a farmu: " + farmId + " rok do: " + yearTo.ToString());
                FarmerXmlReport allData = new FarmerXmlReport();
                List<FarmerXmlReportDetail> results = new List<FarmerXmlReportDetail>();
                // Species code 7 is not included, so reports for that code are never requested
                // here.
                List<string> speciesCodes = new List<string> { "1", "2", "3", "4", "5", "6" };
                List<string> states = new List<string> { "0", "1", "2", "3", "4", "5", "6" };

                foreach (string species in speciesCodes)
                {
                    LogMessage.Instance.SaveLogMessage("Info", "Taham header pre species:" + this.speciesToName(species));
                    foreach (string state in states)
                    {
                        LogMessage.Instance.SaveLogMessage("Info", "Taham header pre report State:" + this.stateToName(state));

                        // GetFarmerXmlReport catches its own errors and always sets data, so one
                        // failing combination contributes whatever it read and does not stop the
                        // others.
                        FarmerXmlReport dataOne = this.GetFarmerXmlReport(farmId, species, reportType, state, yearTo);

                        if (dataOne.data != null && dataOne.data.Count() > 0)
                        {
                            LogMessage.Instance.SaveLogMessage("Info", dataOne.data.Count().ToString() + " Pocet zaznamov pre species: " + this.speciesToName(species) + " a report State: " + this.stateToName(state));
                            LogMessage.Instance.SaveLogMessage("Info", "pridavam pocet zaznamov :" + dataOne.data.Count().ToString() + " do pola");
                            results.AddRange(dataOne.data);
                        }
                    }

                }
                allData.data = results;
                LogMessage.Instance.SaveLogMessage("Info", "vraciam pocet zaznamov: " + allData.data.Count().ToString());
                return allData;
            } catch (Exception ex) {
                LogMessage.Instance.SaveLogMessage("Error", "GetAllFarmerXmlReports: ", ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Same as the three-argument overload but for one caller-given species, so it makes 7
        /// calls, one per state code.
        /// </summary>
        public FarmerXmlReport? GetAllFarmerXmlReports(string farmId, string reportType, int yearTo, string species)
        {
            try
            {
                LogMessage.Instance.SaveLogMessage("Info", "Taham header pre typ reportu:" + this.reportCodeToName(reportType) + " a farmu: " + farmId + " rok do: " + yearTo.ToString() + " species: " + species);
                FarmerXmlReport allData = new FarmerXmlReport();
                List<FarmerXmlReportDetail> results = new List<FarmerXmlReportDetail>();
                
                List<string> states = new List<string> { "0", "1", "2", "3", "4", "5", "6" };

                LogMessage.Instance.SaveLogMessage("Info", "Taham header pre species:" + this.speciesToName(species));
                foreach (string state in states)
                {
                    LogMessage.Instance.SaveLogMessage("Info", "Taham header pre report State:" + this.stateToName(state));

                    FarmerXmlReport dataOne = this.GetFarmerXmlReport(farmId, species, reportType, state, yearTo);

                    if (dataOne.data != null && dataOne.data.Count() > 0)
                    {
                        LogMessage.Instance.SaveLogMessage("Info", dataOne.data.Count().ToString() + " Pocet zaznamov pre species: " + this.speciesToName(species) + " a report State: " + this.stateToName(state));
                        LogMessage.Instance.SaveLogMessage("Info", "pridavam pocet zaznamov :" + dataOne.data.Count().ToString() + " do pola");
                        results.AddRange(dataOne.data);
                    }
                }

                allData.data = results;
                LogMessage.Instance.SaveLogMessage("Info", "vraciam pocet zaznamov: " + allData.data.Count().ToString());
                return allData;
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "GetAllFarmerXmlReports: ", ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Date-based version of GetAllFarmerXmlReports: 42 species and state combinations through
        /// GetFarmerXmlReportToDate. There is no try/catch here, so an exception from a logging
        /// call or a helper reaches the caller.
        /// </summary>
        public FarmerXmlReport? GetAllFarmerXmlReportsToDate(string farmId, string reportType, DateTime? toDate)
        {
            LogMessage.Instance.SaveLogMessage("Info", "Taham header pre typ reportu:" + this.reportCodeToName(reportType) + " a farmu: " + farmId + " datum do: " + toDate.ToString());
            FarmerXmlReport allData = new FarmerXmlReport();
            List<FarmerXmlReportDetail> results = new List<FarmerXmlReportDetail>();
            List<string> speciesCodes = new List<string> { "1", "2", "3", "4", "5", "6" };
            List<string> states = new List<string> { "0", "1", "2", "3", "4", "5", "6" };

            foreach (string species in speciesCodes)
            {
                LogMessage.Instance.SaveLogMessage("Info", "Taham header pre species:" + this.speciesToName(species));
                foreach (string state in states)
                {
                    LogMessage.Instance.SaveLogMessage("Info", "Taham header pre report State:" + this.stateToName(state));

                    FarmerXmlReport dataOne = this.GetFarmerXmlReportToDate(farmId, species, reportType, state, toDate);

                    if (dataOne.data != null && dataOne.data.Count() > 0)
                    {
                        LogMessage.Instance.SaveLogMessage("Info", dataOne.data.Count().ToString() + " Pocet zaznamov pre species: " + this.speciesToName(species) + " a report State: " + this.stateToName(state));
                        LogMessage.Instance.SaveLogMessage("Info", "pridavam pocet zaznamov :" + dataOne.data.Count().ToString() + " do pola");
                        results.AddRange(dataOne.data);
                    }
                }

            }
            allData.data = results;
            LogMessage.Instance.SaveLogMessage("Info", "vraciam pocet zaznamov: " + allData.data.Count().ToString());
            return allData;
        }

        /// <summary>
        /// Single-species date version. The species comes before reportType here, while in the
        /// year-based single-species overload it is the last argument, so check the order when
        /// switching between them.
        /// </summary>
        public FarmerXmlReport? GetAllFarmerXmlReportsToDate(string farmId, string species, string reportType, DateTime? toDate)
        {
            LogMessage.Instance.SaveLogMessage("Info", "Taham header pre typ reportu:" + this.reportCodeToName(reportType) + " a farmu: " + farmId + " , druh " + species + " datum do: " + toDate.ToString());
            FarmerXmlReport allData = new FarmerXmlReport();
            List<FarmerXmlReportDetail> results = new List<FarmerXmlReportDetail>();

            List<string> states = new List<string> { "0", "1", "2", "3", "4", "5", "6" };

            foreach (string state in states)
            {
                LogMessage.Instance.SaveLogMessage("Info", "Taham header pre report State:" + this.stateToName(state));

                FarmerXmlReport dataOne = this.GetFarmerXmlReportToDate(farmId, species, reportType, state, toDate);

                if (dataOne.data != null && dataOne.data.Count() > 0)
                {
                    LogMessage.Instance.SaveLogMessage("Info", dataOne.data.Count().ToString() + " Pocet zaznamov pre species: " + this.speciesToName(species) + " a report State: " + this.stateToName(state));
                    LogMessage.Instance.SaveLogMessage("Info", "pridavam pocet zaznamov :" + dataOne.data.Count().ToString() + " do pola");
                    results.AddRange(dataOne.data);
                }
            }

            allData.data = results;
            LogMessage.Instance.SaveLogMessage("Info", "vraciam pocet zaznamov: " + allData.data.Count().ToString());
            return allData;
        }

        /// <summary>
        /// Reads every report header of one type for species code 1 in each of the 7 states, with
        /// no date filter, through GetAllFarmerXmlReport.
        /// </summary>
        public FarmerXmlReport? GetAllFarmerXmlReportsInit(string farmId, string reportType)
        {
            LogMessage.Instance.SaveLogMessage("Info", "Taham header pre typ reportu:" + this.reportCodeToName(reportType) + " a farmu: " + farmId);
            FarmerXmlReport allData = new FarmerXmlReport();
            List<FarmerXmlReportDetail> results = new List<FarmerXmlReportDetail>();

            List<string> states = new List<string> { "0", "1", "2", "3", "4", "5", "6" };

            foreach (string state in states)
            {
                LogMessage.Instance.SaveLogMessage("Info", "Taham header pre report State:" + this.stateToName(state));

                // The species code is fixed at "1"; other species are not requested by this
                // method.
                FarmerXmlReport dataOne = this.GetAllFarmerXmlReport(farmId, "1", reportType, state);

                // The null check matters here because GetAllFarmerXmlReport can return an object
                // with no data after an exception.
                if (dataOne.data != null && dataOne.data.Count() > 0)
                {
                    LogMessage.Instance.SaveLogMessage("Info", dataOne.data.Count().ToString() + " Pocet zaznamov pre species: " + this.speciesToName("1") + " a report State: " + this.stateToName(state));
                    LogMessage.Instance.SaveLogMessage("Info", "pridavam pocet zaznamov :" + dataOne.data.Count().ToString() + " do pola");
                    results.AddRange(dataOne.data);
                }
            }

            allData.data = results;
            LogMessage.Instance.SaveLogMessage("Info", "vraciam pocet zaznamov: " + allData.data.Count().ToString());
            return allData;
        }

        /// <summary>
        /// Static, unlike most readers; the path order is species, farm, page, which differs from
        /// the farmerXmlReport paths.
        /// </summary>
        public static UnconfirmedXmlReport GetUnconfirmedXmlReport(string farmId, string speciesCode, string page)
        {
            var data = ApiGet<UnconfirmedXmlReport>(string.Format("farmerReports/unconfirmedXmlReport/{0}/{1}/{2}", speciesCode, farmId, page));
            return data;
        }

        public static FarmerGrid GetFarmerGrid()
        {
            var data = ApiGet<FarmerGrid>(string.Format("farmerReports/grid"));
            return data;
        }

        /// <summary>
        /// Fetches one report's detail. On an exception it calls itself with retryCount + 1, so a
        /// first call with 0 makes up to five attempts (0 to 4) before returning null.
        /// </summary>
        public HDDetailReport? GetHDDetailReport(string xmlReportId, int retryCount)
        {
            LogMessage.Instance.SaveLogMessage("Info", "GetHDDetailReport");
            try
            {
                var data = ApiGet<HDDetailReport>($"farmerReports/farmerReportHDDetail/{xmlReportId}");
                return data;
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "GetHDDetailReport", "Report id: " + xmlReportId + " / " + ex.Message.ToString());
                // Example: starting at 0, the failures at 0, 1, 2 and 3 each retry; the failure at
                // 4 fails this test and ends with null. Each failure is logged.
                if (retryCount < 4)
                {
                    return GetHDDetailReport(xmlReportId, retryCount + 1);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Fetches one report's detail, reading the year and month from the labelled moreInfo
        /// slots, and returns null when both fall below fixed thresholds. It retries on exceptions
        /// the same way as GetHDDetailReport.
        /// </summary>
        public OsipDetailReport GetOsipDetailReport(string xmlReportId, int retryCount)
        {
            LogMessage.Instance.SaveLogMessage("Info", "GetOSDetailReport");
            try
            {
                var res = ApiGet<OsipDetailReport>($"farmerReports/farmerReportOsipDetail/{xmlReportId}");
                if (res != null && res.moreInfo != null)
                {
                    string year = "";
                    string month = "";
                    // Slots _0 to _8 are checked in order and a later slot with the same title
                    // overwrites an earlier match, so the last matching slot decides the year or
                    // month.
                    if (res.moreInfo._0 != null && res.moreInfo._0.title != null)
                    {
                        if (res.moreInfo._0.title == "Hlásenie za rok")
                        {
                            year = res.moreInfo._0.value;
                        }
                        if (res.moreInfo._0.title == "Hlásenie za mesiac")
                        {
                            month = res.moreInfo._0.value;
                        }
                    }
                    if (res.moreInfo._1 != null && res.moreInfo._1.title != null)
                    {
                        if (res.moreInfo._1.title == "Hlásenie za rok")
                        {
                            year = res.moreInfo._1.value;
                        }
                        if (res.moreInfo._1.title == "Hlásenie za mesiac")
                        {
                            month = res.moreInfo._1.value;
                        }
                    }
                    if (res.moreInfo._2 != null && res.moreInfo._2.title != null)
                    {
                        if (res.moreInfo._2.title == "Hlásenie za rok")
                        {
                            year = res.moreInfo._2.value;
                        }
                        if (res.moreInfo._2.title == "Hlásenie za mesiac")
                        {
                            month = res.moreInfo._2.value;
                        }
                    }
                    if (res.moreInfo._3 != null && res.moreInfo._3.title != null)
                    {
                        if (res.moreInfo._3.title == "Hlásenie za rok")
                        {
                            year = res.moreInfo._3.value;
                        }
                        if (res.moreInfo._3.title == "Hlásenie za mesiac")
                        {
                            month = res.moreInfo._3.value;
                        }
                    }
                    if (res.moreInfo._4 != null && res.moreInfo._4.title != null)
                    {
                        if (res.moreInfo._4.title == "Hlásenie za rok")
                        {
                            year = res.moreInfo._4.value;
                        }
                        if (res.moreInfo._4.title == "Hlásenie za mesiac")
                        {
                            month = res.moreInfo._4.value;
                        }
                    }
                    if (res.moreInfo._5 != null && res.moreInfo._5.title != null)
                    {
                        if (res.moreInfo._5.title == "Hlásenie za rok")
                        {
                            year = res.moreInfo._5.value;
                        }
                        if (res.moreInfo._5.title == "Hlásenie za mesiac")
                        {
                            month = res.moreInfo._5.value;
                        }
                    }
                    if (res.moreInfo._6 != null && res.moreInfo._6.title != null)
                    {
                        if (res.moreInfo._6.title == "Hlásenie za rok")
                        {
                            year = res.moreInfo._6.value;
                        }
                        if (res.moreInfo._6.title == "Hlásenie za mesiac")
                        {
                            month = res.moreInfo._6.value;
                        }
                    }
                    if (res.moreInfo._7 != null && res.moreInfo._7.title != null)
                    {
                        if (res.moreInfo._7.title == "Hlásenie za rok")
                        {
                            year = res.moreInfo._7.value;
                        }
                        if (res.moreInfo._7.title == "Hlásenie za mesiac")
                        {
                            month = res.moreInfo._7.value;
                        }
                    }
                    if (res.moreInfo._8 != null && res.moreInfo._8.title != null)
                    {
                        if (res.moreInfo._8.title == "Hlásenie za rok")
                        {
                            year = res.moreInfo._8.value;
                        }
                        if (res.moreInfo._8.title == "Hlásenie za mesiac")
                        {
                            month = res.moreInfo._8.value;
                        }
                    }
                    // A missing or empty year value skips the threshold check and returns the
                    // report.
                    if (!string.IsNullOrEmpty(year))
                    {
                        int yearNumber = 25;
                        bool isValidYear = Int32.TryParse(year, out yearNumber);
                        // TryParse replaces the initial 25 with its result (0 on failure), so
                        // isValidYear is what guards against unparsed text being treated as a
                        // small year.
                        if (isValidYear && yearNumber < 25)
                        {
                            if (!string.IsNullOrEmpty(month))
                            {
                                int monthNumber = 7;
                                bool isValidMonth = Int32.TryParse(month, out monthNumber);
                                // Example: year "24" with month "3" returns null; year "24" with
                                // month "8", year "25", or year "24" with no month returns the
                                // report.
                                if (isValidMonth && monthNumber < 7)
                                {
                                    return null;
                                }
                            }
                        }
                    }
                }
                // Also reached when res is null or moreInfo is null; in both cases that value is
                // returned as it is.
                return res;
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "GetOSDetailReport", "Report id: " + xmlReportId + " / " + ex.Message.ToString());
                if (retryCount < 4)
                {
                    return GetOsipDetailReport(xmlReportId, retryCount + 1);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// No retry and no catch, unlike the HD and Osip detail readers; a failure propagates from
        /// ApiGet.
        /// </summary>
        public OvkoDetailReport GetOvkoDetailReport(string xmlReportId)
        {
            var data = ApiGet<OvkoDetailReport>($"farmerReports/farmerReportOvkoDetail/{xmlReportId}");
            return data;
        }

        /// <summary>
        /// Local shape for the calc/osNumber response; only osNumber is read.
        /// </summary>
        private class CalcOsNumber
        {
            public string farmCode { get; set; }
            public string osNumber { get; set; }
        }

        /// <summary>
        /// Returns an empty string instead of null when the response is null, for example when the
        /// licence has expired. Request failures still throw from ApiGet.
        /// </summary>
        public static string GetOsNumberByFarmCode(string farmCode)
        {
            var data = ApiGet<CalcOsNumber>($"calc/osNumber/{farmCode}");
            if (data == null)
            {
                return "";
            }
            return data.osNumber;
        }
        public HydDetailReport GetHydDetailReport(string xmlReportId)
        {
            var data = ApiGet<HydDetailReport>($"farmerReports/farmerReportHydDetail/{xmlReportId}");
            return data;
        }

        /// <summary>
        /// Both arguments are inserted as raw path segments, so their text becomes part of the
        /// request URL as given.
        /// </summary>
        public static VerifyGridAndConfirmReport GetVerifyGridAndConfirmReport(string reportId, string gridData)
        {
            var data = ApiGet<VerifyGridAndConfirmReport>($"farmerReports/verifyGridAndConfirmReport/{reportId}/{gridData}");
            return data;
        }

        /// <summary>
        /// Same shape and response type as GetVerifyGridAndConfirmReport but calls the delete
        /// endpoint.
        /// </summary>
        public static VerifyGridAndConfirmReport GetverifyGridAndDeleteReport(string reportId, string gridData)
        {
            var data = ApiGet<VerifyGridAndConfirmReport>($"farmerReports/verifyGridAndDeleteReport/{reportId}/{gridData}");
            return data;
        }

        /// <summary>
        /// Single page of ear-mark records; the caller chooses the page.
        /// </summary>
        public EarMarkDetail GetEarMarkDetail(string farmId, string page)
        {
            var data = ApiGet<EarMarkDetail>($"farmerEarMarkOrd/list/{farmId}/{page}");
            return data;
        }

        /// <summary>
        /// Returns whatever ApiGet yields, including null when the licence has expired.
        /// </summary>
        public FarmRegControl? GetFarmRegControl(string farmId)
        {
            var data = ApiGet<FarmRegControl>($"farmRegControl/list/{farmId}");
            return data;
        }

        public FarmCheck GetFarmCheck(string farmId)
        {
            var data = ApiGet<FarmCheck>($"farmcheck/list/{farmId}");
            return data;
        }

        public FarmControl GetFarmControl(string farmId)
        {
            var data = ApiGet<FarmControl>($"farmControl/list/{farmId}");
            return data;
        }
        public OtherAnimal GetOtherAnimals(string animalId)
        {
            var data = ApiGet<OtherAnimal>($"otherAnimal/animal/{animalId}");
            return data;
        }

        /// <summary>
        /// Same endpoint as GetOtherFarmsByCode, but deserialized into FarmInfo and with a
        /// caller-chosen page.
        /// </summary>
        public FarmInfo GetFarmInfoByFarmNumber(string farmNumber, int pageNr)
        {
            var data = ApiGet<FarmInfo>($"otherFarms/farmCode/{farmNumber}/{pageNr}");
            return data;
        }

        /// <summary>
        /// This path starts with a slash and is appended directly to the base address, as are the
        /// district list, animal and notice paths below.
        /// </summary>
        public FarmInfo GetFarmInfoByFarmName(string farmName, int pageNr)
        {
            var data = ApiGet<FarmInfo>($"/otherFarms/{farmName}/Tan/{pageNr}");
            return data;
        }

        /// <summary>
        /// Coordinates and radius are sent as path segments in this order: latitude, longitude,
        /// radius.
        /// </summary>
        public FarmInfo GetFarmInfoBySorroundingFarms(string latitude, string lognitude, int radius)
        {
            var data = ApiGet<FarmInfo>($"farm/surroundingFarms/{latitude}/{lognitude}/{radius}");
            return data;
        }

        /// <summary>
        /// Not paged; a single call returns the district list.
        /// </summary>
        public DistrictList GetAllDistricts()
        {
            var data = ApiGet<DistrictList>($"/district/list");
            return data;
        }

        public FarmInfo GetFarmInfoByDistrict(int districtId, int pageNr)
        {
            var data = ApiGet<FarmInfo>($"district/farms/{districtId}/{pageNr}");
            return data;
        }

        /// <summary>
        /// Looks up a farm's details by numeric id.
        /// </summary>
        public FarmDetails GetFarmDetailsByFarmId(int farmId)
        {
            var data = ApiGet<FarmDetails>($"farm/{farmId}");
            return data;
        }

        /// <summary>
        /// One page of animals per call; the caller advances pageNr.
        /// </summary>
        public FarmAnimals GetAnimalsOnFarmByFarmId(int farmId, int pageNr)
        {
            var data = ApiGet<FarmAnimals>($"/animal/animals/{farmId}/{pageNr}");
            return data;
        }

        public FarmNotices GetFarmNoticesByFarmId(int farmId)
        {
            var data = ApiGet<FarmNotices>($"/farmNotices/list/{farmId}");
            return data;
        }

        /// <summary>
        /// Movements leaving the farm, one page per call; GetMovementToFarmByFarmId reads the
        /// incoming direction.
        /// </summary>
        public AnimalMove GetMovementFromFarmByFarmId(int farmId, int pageNr)
        {
            var data = ApiGet<AnimalMove>($"movement/from/{farmId}/{pageNr}");
            return data;
        }

        public AnimalMove GetMovementToFarmByFarmId(int farmId, int pageNr)
        {
            var data = ApiGet<AnimalMove>($"movement/to/{farmId}/{pageNr}");
            return data;
        }

        /// <summary>
        /// Animals belonging to one movement, paged by the caller.
        /// </summary>
        public MovedAnimals GetAnimalsByMovementId(int movementId, int pageNr)
        {
            var data = ApiGet<MovedAnimals>($"movement/animalMovements/{movementId}/{pageNr}");
            return data;
        }

        public BreedRegions GetAllRegions()
        {
            var data = ApiGet<BreedRegions>($"farmerCodeBooks/breedRegion");
            return data;
        }
        public CategoryPoultry GetAllPoultryCategories()
        {
            var data = ApiGet<CategoryPoultry>($"farmerCodeBooks/categoryPoultry");
            return data;
        }
        public PoultryFarmCharacters GetAllPoultryFarmCharacters()
        {
            var data = ApiGet<PoultryFarmCharacters>($"farmerCodeBooks/characterPoultryFarm");
            return data;
        }
        public HairColours GetAllHairColours()
        {
            var data = ApiGet<HairColours>($"farmerCodeBooks/color");
            return data;
        }

        public PoultryFarmCharacters GetAllValidPoultryFarmCharacters()
        {
            var data = ApiGet<PoultryFarmCharacters>($"farmerCodeBooks/combinationCharacterAndCategory");
            return data;
        }
        /// <summary>
        /// Reads every page of the country list until an empty one. There is no catch, so a failure
        /// on any page discards the earlier pages and propagates.
        /// </summary>
        public Countries GetAllCountries()
        {
            var page = 1;

            int count = 0;
            Countries res = new Countries();
            List<CountriesData> results = new List<CountriesData>();
            do
            {
                var data = ApiGet<Countries>($"farmerCodeBooks/countries/{page}");
                page++;
                // A null response or null data list throws here, since it is dereferenced without
                // a check.
                count = data.data.Count();
                if (count > 0)
                {
                    results.AddRange(data.data);
                }
            } while (count != 0);
            res.data = results;
            return res;
        }

        public HorseBreeds GetAllHorseBreeds()
        {
            var data = ApiGet<HorseBreeds>($"farmerCodeBooks/horseBreed");
            return data;
        }

        /// <summary>
        /// Copies a single response's records into a new list; a response with no records yields an
        /// empty list.
        /// </summary>
        public ApiModel.MessageCodes GetAllMessageCodes(int animalSpecies)
        {
            ApiModel.MessageCodes res = new ApiModel.MessageCodes();
            List<ApiModel.MessageCodesData> results = new List<ApiModel.MessageCodesData>();

            var data = ApiGet<ApiModel.MessageCodes>($"farmerCodeBooks/operationPriorities/{animalSpecies}");
            int count = data.data.Count();
            if (count > 0)
            {
                results.AddRange(data.data);
            }
            res.data = results;
            return res;
        }

        /// <summary>
        /// Reads all race pages for every value of AnimalSpeciesEnum and merges them into one list.
        /// Paging restarts at 1 for each species.
        /// </summary>
        public AnimalRaces GetAllAnimalRaces()
        {
            AnimalRaces res = new AnimalRaces();
            List<AnimalRacesData> results = new List<AnimalRacesData>();
            // The cast to int[] requires the enum's underlying type to be int.
            List<int> species = new List<int>((int[])Enum.GetValues(typeof(ApiModel.AnimalSpeciesEnum)));
            foreach (int item in species)
            {
                var page = 1;

                int count = 0;
                do
                {
                    var data = ApiGet<AnimalRaces>($"farmerCodeBooks/races/{item}/{page}");
                    page++;
                    count = data.data.Count();
                    // An empty final page adds nothing, so adding before the count check does not
                    // change the result.
                    results.AddRange(data.data);
                } while (count != 0);
            }
            res.data = results;
            return res;
        }

        public PoultrySpecies GetAllPoultrySpecies()
        {
            var data = ApiGet<PoultrySpecies>($"farmerCodeBooks/speciesPoultry");
            return data;
        }

        public ReportList GetAllReportTypes()
        {
            var data = ApiGet<ReportList>($"reportTypes/list");
            return data;
        }

        /// <summary>
        /// With a page number, returns that single page as the API sends it. With null, reads every
        /// page into a new FarmMovement and any exception just ends the loop, keeping earlier
        /// pages.
        /// </summary>
        public FarmMovement GetFarmerMovementFrom(string farmId, int? pageNr)
        {
            var data = new FarmMovement();
            List<FarmMovementData> results = new List<FarmMovementData>();
            if (pageNr != null)
            {
                data = ApiGet<FarmMovement>($"farmerMovement/farmerMovementFrom/{farmId}/{pageNr}");
            }
            else
            {
                // pageNr becomes the page counter only in the read-all case; the caller's argument
                // is not affected.
                pageNr = 1;
                int pocet = 0;
                do
                {
                    try
                    {
                        var data1 = ApiGet<FarmMovement>($"farmerMovement/farmerMovementFrom/{farmId}/{pageNr}");
                        pageNr++;
                        pocet = data1.data.Count();
                        if (pocet > 0)
                        {
                            results.AddRange(data1.data);
                        }
                    }
                    catch
                    {
                        // Swallowing the error ends the read-all loop quietly; nothing is logged
                        // here.
                        pocet = 0;
                    }
                } while (pocet != 0);
                data.data = results;
            }
            return data;
        }

        /// <summary>
        /// Reads outgoing movements page by page. With a date it keeps only movements on or after
        /// datumDo and stops after the first page that holds an earlier move; with null it reads
        /// until an empty page.
        /// </summary>
        public FarmMovement GetFarmerMovementFromToDate(int farmId, DateTime? datumDo)
        {
            var page = 1;

            FarmMovement res = new FarmMovement();
            List<FarmMovementData> results = new List<FarmMovementData>();

            while (true)
            {
                List<FarmMovementData> receivedData;
                try
                {
                    FarmMovement dataOne = ApiGet<FarmMovement>($"farmerMovement/farmerMovementFrom/{farmId}/{page}");
                    // Normalizes a null response or null data list to an empty list so the
                    // empty-page check ends the loop.
                    receivedData = dataOne?.data?.ToList() ?? new List<FarmMovementData>();
                }
                catch (Exception ex)
                {
                    LogMessage.Instance.SaveLogMessage("Info", "GetFarmerMovementFromToDate ended with error: ", ex.Message);
                    break;
                }
                page++;

                if (receivedData.Count == 0)
                {
                    break;
                }

                if (!datumDo.HasValue)
                {
                    results.AddRange(receivedData);
                    continue;
                }
                // dateMove is a non-nullable DateTime here, so every record takes part in the
                // filter and in the minimum.
                results.AddRange(receivedData.Where(d => d.dateMove >= datumDo.Value));

                DateTime min = receivedData.Min(d => d.dateMove);

                // Example: datumDo 1 June and a page with moves on 5 June and 20 May keeps only
                // the 5 June move and ends paging.
                if (min < datumDo.Value)
                {
                    break;
                }
            }
            res.data = results;

            return res;
        }

        /// <summary>
        /// Incoming counterpart of GetFarmerMovementFrom, with the same single-page and read-all
        /// behaviour.
        /// </summary>
        public FarmMovement GetFarmerMovementTo(string farmId, int? pageNr)
        {
            var data = new FarmMovement();
            List<FarmMovementData> results = new List<FarmMovementData>();
            if (pageNr != null)
            {
                data = ApiGet<FarmMovement>($"farmerMovement/farmerMovementTo/{farmId}/{pageNr}");
            }
            else
            {
                pageNr = 1;
                int pocet = 0;
                do
                {
                    try
                    {
                        var data1 = ApiGet<FarmMovement>($"farmerMovement/farmerMovementTo/{farmId}/{pageNr}");
                        pageNr++;
                        pocet = data1.data.Count();
                        if (pocet > 0)
                        {
                            results.AddRange(data1.data);
                        }
                    }
                    catch
                    {
                        pocet = 0;
                    }
                } while (pocet != 0);
                data.data = results;
            }
            return data;
        }

        /// <summary>
        /// Incoming counterpart of GetFarmerMovementFromToDate, with the same date filter and
        /// stopping rule.
        /// </summary>
        public FarmMovement GetFarmerMovementToToDate(int farmId, DateTime? datumDo)
        {
            var page = 1;

            FarmMovement res = new FarmMovement();
            List<FarmMovementData> results = new List<FarmMovementData>();

            while (true)
            {
                List<FarmMovementData> receivedData;
                try
                {
                    FarmMovement dataOne = ApiGet<FarmMovement>($"farmerMovement/farmerMovementTo/{farmId}/{page}");
                    receivedData = dataOne?.data?.ToList() ?? new List<FarmMovementData>();
                }
                catch (Exception ex)
                {
                    LogMessage.Instance.SaveLogMessage("Info", "GetFarmerMovementToToDate ended with error: ", ex.Message);
                    break;
                }

                page++;
                if (receivedData.Count == 0)
                {
                    break;
                }

                if (!datumDo.HasValue)
                {
                    results.AddRange(receivedData);
                    continue;
                }

                results.AddRange(receivedData.Where(d => d.dateMove >= datumDo.Value));

                DateTime min = receivedData.Min(d => d.dateMove);
                if (min < datumDo.Value)
                {
                    break;
                }
            }
            res.data = results;
            return res;
        }


        /// <summary>
        /// Reads every page of the animals in one movement. The movement id is copied onto the
        /// result, and errors inside the loop simply end paging.
        /// </summary>
        public FarmerAnimalMovement? GetFarmerMovementDetail(int movementId)
        {
            int pageNr = 1;
            try
            {
                FarmerAnimalMovement data = new FarmerAnimalMovement();
                List<FarmerAnimalMovementData> results = new List<FarmerAnimalMovementData>();
                int pocet = 0;
                do
                {
                    try
                    {
                        FarmerAnimalMovement data1 = ApiGet<FarmerAnimalMovement>($"farmerMovement/farmerAnimalMovements/{movementId}/{pageNr}");
                        pageNr++;
                        // Set on every successful page, so it stays unset only if the first
                        // request fails.
                        data.farmMovementId = movementId;
                        pocet = data1.data.Count();
                        if (pocet > 0)
                        {
                            results.AddRange(data1.data);
                        }
                    }
                    catch
                    {
                        // Any error, including a null response, is treated as the last page and is
                        // not logged.
                        pocet = 0;
                    }
                } while (pocet != 0);
                data.data = results;
                return data;
            }
            catch (Exception ex)
            {
                // Only errors outside the page loop reach here; they are logged with the movement
                // id and the page counter.
                LogMessage.Instance.SaveLogMessage("Error", "GetFarmerMovementDetail vraciam pocet zaznamov: " + movementId.ToString() + ex.Message + "/" + pageNr.ToString());
                return null;
            }
        }

        /// <summary>
        /// Synchronous entry point for every GET. It runs the async request on the thread pool and
        /// blocks the calling thread until it ends.
        /// </summary>
        private static T ApiGet<T>(string apiPath)
        {
            try
            {
                // Running on the thread pool means the awaits inside ApiGetTask do not resume on
                // the caller's context while this thread is blocked.
                var task = Task.Run(async () =>
                {
                    var result = await ApiGetTask<T>(apiPath);
                    return result;
                });

                if (task == null)
                {
                    return default(T);
                }

                // WaitAndGetResult is called with 2000 as its argument.
                var result1 = task.WaitAndGetResult(2000);
                return result1;
            }
            catch (Exception ex)
            {
                // Every failure is rethrown as a plain Exception whose message is "Api failed"
                // followed by the inner message; the original exception object is not attached.
                throw new Exception("Api failed" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Performs the HTTP GET and deserializes the body into T. It returns default(T), which is
        /// null for the model classes, when the licence flag is set, and throws when the status
        /// code is not a success.
        /// </summary>
        private static async Task<T> ApiGetTask<T>(string apiPath)
        {
            // Checked on every call, so an expired licence turns all readers into null results
            // without contacting the server.
            var licence = winreg.Helpers.DAO.AppDataDAO.Instance.licenceExpired;
            if (licence)
                return default(T);

            AuthenticationHelper authenticationHelper = AuthenticationHelper.Instance;
            // The path is appended to the base address with no separator added, so any slash
            // between them must come from the stored base or from the path itself.
            string url = string.Format("{0}{1}", cehzUrl, apiPath);
            // A new HttpClient is created and disposed for each request; the static client field
            // is not used here.
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Accept.Clear();
                client.DefaultRequestHeaders.Add("Accept", "*/*");
                // The token is read at request time, so a token refreshed in AuthenticationHelper
                // takes effect on the next call.
                client.DefaultRequestHeaders.Add("Authorization", string.Format("Bearer {0}", authenticationHelper.CehzToken));
                HttpResponseMessage dataResponse = await client.GetAsync(url);
                if (dataResponse.IsSuccessStatusCode)
                {
                    // ReadAsAsync picks a formatter from the response content type to deserialize
                    // the body into T.
                    var data = await dataResponse.Content.ReadAsAsync<T>();
                    return data;
                }
            }

            // Reached for any non-success status code; ApiGet wraps this in its own exception.
            throw new Exception("ApiGetTask failed");
        }

        /// <summary>
        /// Synchronous wrapper for the report upload, run on the thread pool like ApiGet. Any
        /// failure becomes an Exception with only the message "Api failed", without the inner
        /// details.
        /// </summary>
        public CRHZUploadResponse ApiReportUpload(string xmlData, string fileName, string gridCardCode)
        {
            try
            {
                var task = Task.Run(async () =>
                {
                    var result = await ApiReportUploadTask<CRHZUploadResponse>(xmlData, fileName, gridCardCode);
                    return result;
                });

                if (task == null)
                {
                    return new CRHZUploadResponse();
                }

                CRHZUploadResponse result1 = task.WaitAndGetResult(2000);
                return result1;
            }
            catch (Exception ex)
            {
                throw new Exception("Api failed");
            }
        }

        /// <summary>
        /// The type parameter is named CRHZUploadResponse, so inside the body that name means the
        /// type argument, which ApiReportUpload sets to the response class. Returns default when
        /// the licence flag is set.
        /// </summary>
        private static async Task<CRHZUploadResponse> ApiReportUploadTask<CRHZUploadResponse>(string xmlData, string fileName, string gridCardCode)
        {
            var licence = winreg.Helpers.DAO.AppDataDAO.Instance.licenceExpired;
            if (licence)
                return default(CRHZUploadResponse);

            AuthenticationHelper authenticationHelper = AuthenticationHelper.Instance;
            string apiPath = "farmerReports/verifyGridAndInsertReport";
            // The grid card code becomes the last path segment after the fixed
            // verifyGridAndInsertReport path.
            string url = $"{cehzUrl}{apiPath}/{gridCardCode}";
            // The XML is sent as UTF-8 bytes, whatever encoding its declaration names.
            var xmlDataBytes = Encoding.UTF8.GetBytes(xmlData);
            using (var client = new HttpClient())
            {

                client.DefaultRequestHeaders.Add("Authorization", string.Format("Bearer {0}", authenticationHelper.CehzToken));
                using (var content = new MultipartFormDataContent())
                {
                    var fileContent = new ByteArrayContent(xmlDataBytes);
                    // The multipart part is sent as a form field named "file" with the given file
                    // name, the form that a browser file upload uses.
                    fileContent.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data")
                    {
                        Name = "file",
                        FileName = fileName
                    };
                    content.Add(fileContent);

                    using (HttpResponseMessage response = await client.PostAsync(url, content))
                    {
                        // The body is read whatever the status code is, unlike ApiGetTask, so an
                        // error response is deserialized into the same type or fails while being
                        // read.
                        var data = await response.Content.ReadAsAsync<CRHZUploadResponse>();
                        return data;
                    }
                }
            }
        }
    }
}
