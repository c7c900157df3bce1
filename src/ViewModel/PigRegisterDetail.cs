/*
 * Holds one row of the pig register as a flat set of properties and builds collections of such
 * rows. The two instance methods ask PigAnimalsDAO for rows by registration number and category.
 * The static methods turn a DataSet or a single DataRow into PigRegisterDetail objects, so
 * toPigRegister decides which columns a query must supply and which are optional. No instance
 * state is used by any method; each call creates its own DAO or result.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using winreg.Helpers;
using winreg.Helpers.DAO;

namespace winreg.ViewModel
{
    public class PigRegisterDetail
    {
        public int registerPage { get; set; }
        public int registerRow { get; set; }
        public DateTime eventDate { get; set; }
        public DateTime executionDate { get; set; }
        public string regNr { get; set; }
        public int nrAnimals { get; set; }
        public int finalNrAnimals { get; set; }
        public string regNrMoveFarm { get; set; }
        public string krajina { get; set; }
        public string regNrBrooker { get; set; }
        public string moveCode { get; set; }
        public string farmCode { get; set; }
        public string animalCategory { get; set; }
        public string reportState { get; set; }
        public int crhzreportid { get; set; }
        public string crhzreporttype { get; set; }
        public string operationName { get; set; }
        public bool isChecked { get; set; }
        public string StatusName { get; set; }
        public string errText { get; set; }
        public string IsDetailSelected { get; set; }

        public string localoperationCode { get; set; }
        public string odsunPrisun { get; set; }
        public string fromAnimalCategory { get; set; }
        public string reportPageRow { get; set; }
        public string errorText { get; set; }
        /// <summary>
        /// Starts true for every new instance, including each one built by toPigRegister, which
        /// never sets it.
        /// </summary>
        public bool IsCheckedBoxEnabled { get; set; } = true;
        public string typPohybu { get; set; }
        public string computerName { get; set; }

        public string reportCode { get; set; }
        public string statusCode { get; set; }

        /// <summary>
        /// Returns the DAO rows for the given filters, with stavHlasenia passed through unchanged.
        /// When neither date bound is set and more than 50 rows come back, only the first 50 in the
        /// DAO's order are kept; for example, 120 rows become rows 0 to 49. With either date bound
        /// set, every row is returned.
        /// </summary>
        public ObservableCollection<PigRegisterDetail> PigRegisterDetailByregNrCategory(string regNr, string animalCategory, DateTime? dateStart, DateTime? dateEnd,string stavHlasenia)
        {

            var pada = new PigAnimalsDAO();

            ObservableCollection<PigRegisterDetail> pigRegistersDb = new ObservableCollection<PigRegisterDetail>();
            pigRegistersDb = pada.getPigAnimalRegisterByRegNrCategory(regNr, animalCategory, dateStart, dateEnd, stavHlasenia);

            if (pigRegistersDb.Count > 50 && dateStart == null && dateEnd == null)
            {
                // GetRange copies the slice into a new collection, so in this case the caller gets
                // a different instance than the one the DAO returned.
                pigRegistersDb = new ObservableCollection<PigRegisterDetail>(pigRegistersDb.ToList().GetRange(0, 50));
            }


            return pigRegistersDb;
        }

        /// <summary>
        /// Passes regNr and animalCategory straight to getPigAnimalRegisterNotSpracovane and
        /// returns its collection as is, with no row limit.
        /// </summary>
        public ObservableCollection<PigRegisterDetail> PigRegisterNotSpracovane(string regNr, string animalCategory)
        {

            var pada = new PigAnimalsDAO();

            ObservableCollection<PigRegisterDetail> pigRegistersDb = new ObservableCollection<PigRegisterDetail>();
            pigRegistersDb = pada.getPigAnimalRegisterNotSpracovane(regNr, animalCategory);

            return pigRegistersDb;
        }

        /// <summary>
        /// Maps only the first table of the DataSet, one object per row in row order; any other
        /// tables are ignored, and an empty table gives an empty collection.
        /// </summary>
        public static ObservableCollection<PigRegisterDetail> toPigRegisters(DataSet ds)
        {
            var pigRegisters = new ObservableCollection<PigRegisterDetail>();

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                pigRegisters.Add(toPigRegister(dr));
            }

            return pigRegisters;
        }

        /// <summary>
        /// Same mapping as toPigRegisters, but into a List instead of an ObservableCollection.
        /// </summary>
        public static List<PigRegisterDetail> toPigRegistersList(DataSet ds)
        {
            var pigRegisters = new List<PigRegisterDetail>();

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                pigRegisters.Add(toPigRegister(dr));
            }

            return pigRegisters;
        }

        /// <summary>
        /// Columns read here without a Contains check must exist in the row's table, because the
        /// DataRow indexer throws for an unknown column name; the later columns guarded by Contains
        /// fall back to a default instead.
        /// </summary>
        public static PigRegisterDetail toPigRegister(DataRow dr)
        {
            PigRegisterDetail pigRegister = new PigRegisterDetail();

            pigRegister.registerPage = Utils.setNullToInt(dr["registerPage"].ToString());
            pigRegister.registerRow = Utils.setNullToInt(dr["registerRow"].ToString());
            pigRegister.nrAnimals = Utils.setNullToInt(dr["nrAnimals"].ToString());
            pigRegister.finalNrAnimals = Utils.setNullToInt(dr["finalNrAnimals"].ToString());
            pigRegister.regNr = Utils.setDbNullToEmpty(dr["regNr"]);
            pigRegister.regNrMoveFarm = Utils.setDbNullToEmpty(dr["regNrMoveFarm"]);
            pigRegister.krajina = Utils.setDbNullToEmpty(dr["krajina"]);
            // Convert.ToDateTime throws on DBNull, so eventDate and executionDate must hold a
            // value in every row.
            pigRegister.eventDate = Convert.ToDateTime(dr["eventDate"]);
            pigRegister.regNrBrooker = Utils.setDbNullToEmpty(dr["regNrBrooker"]);
            pigRegister.executionDate = Convert.ToDateTime(dr["executionDate"]);
            pigRegister.moveCode = Utils.setDbNullToEmpty(dr["moveCode"]);
            pigRegister.farmCode = Utils.setDbNullToEmpty(dr["farmCode"]);
            pigRegister.animalCategory = Utils.setDbNullToEmpty(dr["animalCategory"]);
            pigRegister.reportState = Utils.setDbNullToEmpty(dr["reportState"]);
            pigRegister.crhzreportid = Utils.setNullToInt(dr["crhzreportid"].ToString());
            pigRegister.operationName = Utils.setDbNullToEmpty(dr["operationName"]);
            pigRegister.StatusName = Utils.setDbNullToEmpty(dr["StatusName"]);
            pigRegister.crhzreporttype = Utils.setDbNullToEmpty(dr["crhzreporttype"]);
            pigRegister.typPohybu = dr.Table.Columns.Contains("typPohybu") ? Utils.setDbNullToEmpty(dr["typPohybu"]) : "";
            // Without a localoperationCode column the value falls back to moveCode, which is why
            // moveCode has to be read before this line.
            pigRegister.localoperationCode = dr.Table.Columns.Contains("localoperationCode") ? Utils.setDbNullToEmpty(dr["localoperationCode"]) : pigRegister.moveCode;
            // These optional columns use ToString rather than setDbNullToEmpty, so a DBNull value
            // becomes the empty string that DBNull.ToString returns.
            pigRegister.odsunPrisun = dr.Table.Columns.Contains("odsunPrisun") ? dr["odsunPrisun"].ToString() : "";
            pigRegister.fromAnimalCategory = dr.Table.Columns.Contains("fromAnimalCategory") ? dr["fromAnimalCategory"].ToString() : "";
            pigRegister.reportPageRow = dr.Table.Columns.Contains("reportPageRow") ? dr["reportPageRow"].ToString() : "";
            pigRegister.errorText = dr.Table.Columns.Contains("errorText") ? dr["errorText"].ToString() : "";
            pigRegister.krajina = Utils.setDbNullToEmpty(dr["krajina"]);
            // computername is copied only when the column exists and AppDataDAO.Instance.dbServer
            // is not "localhost"; in every other case computerName is the empty string.
            pigRegister.computerName = dr.Table.Columns.Contains("computername") && AppDataDAO.Instance.dbServer != "localhost" ? dr["computername"].ToString() : "";

            pigRegister.reportCode = dr.Table.Columns.Contains("reportCode") ? dr["reportCode"].ToString() : "";
            pigRegister.statusCode = dr.Table.Columns.Contains("statusCode") ? dr["statusCode"].ToString() : "";
            
            return pigRegister;
        }


    }
}
