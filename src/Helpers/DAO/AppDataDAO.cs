/*
 * Holds application-wide session state in one shared object: login and licence data, the selected
 * farm and species, flags for running synchronisations and calculations, and progress values for
 * long pages and reports. Code reads and writes it through AppDataDAO.Instance. The DAO queries
 * read farmCode and animalType from it at each call.
 */
using System;
using System.Collections.Generic;

namespace winreg.Helpers.DAO
{
    public sealed class AppDataDAO
    {
        /// <summary>
        /// The static readonly initializer creates the single instance once, when the type is first
        /// used, so Instance never returns null.
        /// </summary>
        static readonly AppDataDAO instance = new AppDataDAO();
        public bool licenceExpired { get; set; }
        public int licenceValidDays { get; set; }
        public string loginName { get; set; }
        public int farmId { get; set; }
        public string farmCode { get; set; }
        public int animalType { get; set; }
        public string loginDB { get; set; }
        public bool farmySRSyncRunning { get; set; }
        public bool countriesSyncRunning { get; set; }
        public bool pohybyZvieratSyncRunning { get; set; }
        public bool breedsSyncRunning { get; set; }
        public bool coloursSyncRunning { get; set; }
        public bool regionsSyncRunning { get; set; }
        public bool byciSyncRunning { get; set; }
        public bool winregChangesSyncRunning { get; set; }
        public bool animalStateCalculationRunning { get; set; }
        public bool offlineMode { get; set; }
        public string transferFarmId { get; set; }
        public string transferFarmName { get; set; }
        public string speciesCode { get; set; }
        public string speciesName { get; set; }
        public string vytvorZvieraOtec { get; set; }
        public string vytvorZvieraOtecMeno { get; set; }
        public string dbServer { get; set; }
        public progressBarObject farmsHDPageProgressBar { get; set; }
        public progressBarObject crhzReportHDProgressBar { get; set; }
        public progressBarObject crhzReportOSProgressBar { get; set; }
        public progressBarObject crhzRestoreOSProgressBar { get; set; }
        public progressBarObject farmSheepsPageProgressBar { get; set; }
        public progressBarObject crhzReportOVProgressBar { get; set; }
        public progressBarObject farmKYPageProgressBar { get; set; }
        public progressBarObject crhzReportKYProgressBar { get; set; }
        public Dictionary<string,string> pigRegisterStatusList { get; set; }
        public AuthenticationHelper.LoginResponse loginResponse { get; set; }
        public Dictionary<string, string[]> printAnimals { get; set; }


        /// <summary>
        /// A progress snapshot: a text, the total and current item (either may be null), and a
        /// running flag. It is a plain class with no change notification of its own.
        /// </summary>
        public class progressBarObject
        {
            public string progressBarText { get; set; }
            public Nullable<int> totalItems { get; set; }
            public Nullable<int> currentItem { get; set; }
            public bool running { get; set; }
        }
        /// <summary>
        /// Because the constructor is private, no other instance can exist. It pre-creates all
        /// eight progress bar objects so callers can set their fields without null checks.
        /// </summary>
        AppDataDAO()
        {
            farmsHDPageProgressBar = new progressBarObject();
            crhzReportHDProgressBar = new progressBarObject();
            crhzReportOSProgressBar = new progressBarObject();
            crhzReportOVProgressBar = new progressBarObject();
            farmSheepsPageProgressBar = new progressBarObject();
            crhzRestoreOSProgressBar = new progressBarObject();
            farmKYPageProgressBar = new progressBarObject();
            crhzReportKYProgressBar = new progressBarObject();
        }

        public static AppDataDAO Instance
        {
            get
            {
                return instance;
            }
        }
    }
}
