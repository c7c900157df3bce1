/*
 * Reads the farmySR table and turns the rows into FarmaSR objects through FarmaSR's toFarmySR and
 * toFarmaSR helpers. It offers a whole-table read, total and filtered counts, unfiltered and
 * filtered pages ordered by farmCode, the distinct farmState values, a lookup by code, and
 * farm-code suggestions for IAutosuggestPopulate. getCountSearched and getStrankuFariemSearch
 * build the same WHERE text, so a filtered count always agrees with the filtered pages. A static
 * helper serves every instance as well as the static getFarmByCode.
 */
using Microsoft.Win32;
using MySql.Data.MySqlClient;
using MySqlX.XDevAPI.Relational;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using winreg.Helpers.ApiModel;
using winreg.Model;
using winreg.Model.Interface;

namespace winreg.Helpers.DAO
{
    /// <summary>
    /// Provides autosuggest data through AutosuggestData, which matches on farmCode.
    /// </summary>
    class FarmySRDAO: IAutosuggestPopulate
    {
        /// <summary>
        /// The helper is static so that the static getFarmByCode can use it without an instance.
        /// </summary>
        static DbHelper dbHelper = new DbHelper();

        public ObservableCollection<FarmaSR> getAllFarms()
        {
            FarmaSR farmaSR = new FarmaSR();
            // An empty parameter is passed because the query has no placeholders.
            MySqlParameter parameter = new MySqlParameter();

            // Loads the whole table with no paging or filter.
            DataSet ds1 = dbHelper.ExecuteQuery("SELECT  * FROM farmySR", System.Data.CommandType.Text, parameter);
            ObservableCollection<FarmaSR> data = farmaSR.toFarmySR(ds1);
            return data;
        }

        public long getCount()
        {
            MySqlParameter parameter = new MySqlParameter();
            object ds1 = dbHelper.ExecuteScalar("SELECT count(*) FROM farmySR", System.Data.CommandType.Text, parameter);

            // MySQL returns COUNT(*) as a 64-bit integer, which is why the result is unboxed
            // straight to long.
            return (long)ds1;
        }

        public long getCountSearched(string farmState, string searchString)
        {
            MySqlParameter parameter = new MySqlParameter();

            string search = "";
            
            List<MySqlParameter> parameters = new List<MySqlParameter>()
            {
               new MySqlParameter("@farmState", farmState)
            };
            if (!string.IsNullOrEmpty(searchString))
            {
                parameters.Add(new MySqlParameter("@searchString", "%" + searchString + "%"));
                search = "and (farmName like @searchString or @searchString is null) ";
            }            

            // This WHERE text must stay identical to the one in getStrankuFariemSearch, or the
            // counts used for paging will not match the rows returned.
            string stmt = string.Format(@"SELECT count(*) FROM farmySR WHERE 
                                                (farmState = @farmState or @farmState is null) {0}", search);

            object ds1 = dbHelper.ExecuteScalar(stmt, System.Data.CommandType.Text, parameters.ToArray());

            return (long)ds1;
        }

        /// <summary>
        /// Returns one page of farms. offset is the number of rows to skip, not a page number: page
        /// 3 with a pageSize of 20 needs an offset of 40. Rows are ordered by farmCode so that pages
        /// stay consistent between calls.
        /// </summary>
        public ObservableCollection<FarmaSR> getStrankuFariemSearch(int offset, int pageSize, string farmState, string searchString)
        {
            FarmaSR farmaSR = new FarmaSR();
            
            string search = "";
            List<MySqlParameter> parameters = new List<MySqlParameter>()
            {
                new MySqlParameter("@offset", offset),
                new MySqlParameter("@limit", pageSize),
                new MySqlParameter("@farmState", farmState)
            };
            if (!string.IsNullOrEmpty(searchString))
            {
                parameters.Add(new MySqlParameter("@searchString", "%" + searchString + "%"));
                search = "and (farmName like @searchString or @searchString is null) ";
            }

            // In MySQL, LIMIT a, b means skip a rows and return b. With offset 40 and pageSize 20,
            // this returns rows 41 to 60 in farmCode order.
            DataSet ds1 = dbHelper.ExecuteQuery(string.Format(@"SELECT  * FROM farmySR WHERE 
                                                (farmState = @farmState or @farmState is null) {0} 
                                                ORDER BY farmCode 
                                                LIMIT @offset, @limit", search), System.Data.CommandType.Text, parameters.ToArray());
            ObservableCollection<FarmaSR> data = farmaSR.toFarmySR(ds1);
            return data;
        }

        /// <summary>
        /// Returns each distinct farmState once, in whatever order the database yields them.
        /// </summary>
        public List<string> getFarmSates()
        {
            List<string> data = new List<string>();
            

            MySqlParameter parameter = new MySqlParameter();
            DataSet ds1 = dbHelper.ExecuteQuery("SELECT distinct(farmState) FROM farmySR", System.Data.CommandType.Text, parameter);
            // Reads the first column of each row as a string; a NULL state comes back as a null
            // entry.
            data = ds1.Tables[0].AsEnumerable().Select(r => r.Field<string>(0)).ToList();
            return data;
        }

        /// <summary>
        /// Same paging as getStrankuFariemSearch but without filters, so its pages line up with
        /// getCount.
        /// </summary>
        public ObservableCollection<FarmaSR> getStrankuFariem(int offset, int pageSize)
        {
            FarmaSR farmaSR = new FarmaSR();

            List<MySqlParameter> parameters = new List<MySqlParameter>()
            {
               new MySqlParameter("@offset", offset),
               new MySqlParameter("@limit", pageSize)
            };

            DataSet ds1 = dbHelper.ExecuteQuery("SELECT  * FROM farmySR ORDER BY farmCode LIMIT @offset, @limit", System.Data.CommandType.Text, parameters.ToArray());
            ObservableCollection<FarmaSR> data = farmaSR.toFarmySR(ds1);
            return data;
        }

        /// <summary>
        /// Returns the first row whose farmCode matches, or null when nothing matches or no table
        /// comes back.
        /// </summary>
        public static FarmaSR getFarmByCode(string farmCode)
        {
            FarmaSR farmaSR = new FarmaSR();

          

            List<MySqlParameter> parameters = new List<MySqlParameter>()
            {
               new MySqlParameter("@farmCode", farmCode)
            };

            DataSet ds1 = dbHelper.ExecuteQuery("SELECT  * FROM farmySR WHERE farmCode = @farmCode", System.Data.CommandType.Text, parameters.ToArray());

            if (ds1 == null
               || ds1.Tables == null
               || ds1.Tables.Count == 0
               || ds1.Tables[0].Rows == null
               || ds1.Tables[0].Rows.Count == 0)
            {
                return null;
            }

            FarmaSR data = farmaSR.toFarmaSR(ds1.Tables[0].Rows[0]);

            return data;
        }

        /// <summary>
        /// Returns the farm codes that contain value anywhere; for example, "12" matches any code
        /// with "12" in it. The result is an empty list when nothing matches or the query yields no
        /// data set.
        /// </summary>
        public List<string> AutosuggestData(string value, string condition)
        {
            
            List<MySqlParameter> parameters = new List<MySqlParameter>()
            {
               new MySqlParameter("@farmCode", "%" + value + "%")
            };

            List<string> farms = new List<string>();
            // A local helper is created here, and it shadows the static one for the rest of this
            // method.
            DbHelper dbHelper = new DbHelper();

            DataSet ds = dbHelper.ExecuteQuery("select farmCode from farmySR where farmCode like @farmCode", System.Data.CommandType.Text, parameters.ToArray());

            if (ds != null
                && ds.Tables.Count > 0
                && ds.Tables[0].Rows.Count > 0
                )
            {

                return
                (from DataRow dr
                    in ds.Tables[0].Rows
                 select dr.Field<string>("farmCode")).ToList();
            }


            return new List<string>();


        }
    }
}
