/*
 * Reads animal movement rows from the crhzpohybyview view through a per-instance DbHelper. Each
 * query filters by the integer species code and sorts newest first by dateMove. Each query method
 * passes its raw result to a throwaway CRHZPohyb instance, whose toCRHZPohyby turns it into model
 * objects. The paged method returns that ObservableCollection directly, while the other two copy
 * it into a List. GetCount counts every row in the view, regardless of species.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Linq;
using winreg.Model;

namespace winreg.Helpers.DAO
{
    internal class CRHZPohybyViewDAO
    {

        private DbHelper dbHelper = new DbHelper();

        /// <summary>
        /// Convert.ToInt64 turns whatever numeric object the driver returns for COUNT(*) into a
        /// long.
        /// </summary>
        public long GetCount()
        {
            object result = dbHelper.ExecuteScalar("SELECT COUNT(*) FROM crhzpohybyview", CommandType.Text);
            return Convert.ToInt64(result);
        }

        public ObservableCollection<CRHZPohyb> getStrankuPohybov(int offset, int pageSize, int speciesCode)
        {
            CRHZPohyb pohyb = new CRHZPohyb();
            List<MySql.Data.MySqlClient.MySqlParameter> mySqlParameters = new List<MySql.Data.MySqlClient.MySqlParameter>()
            {
                new MySql.Data.MySqlClient.MySqlParameter("@offset", offset),
                new MySql.Data.MySqlClient.MySqlParameter("@limit", pageSize),
                new MySql.Data.MySqlClient.MySqlParameter("@speciesCode", speciesCode)
            };
            var result = dbHelper.ExecuteQuery(@"SELECT  * FROM crhzpohybyview where speciesCodeInt = @speciesCode ORDER BY dateMove DESC LIMIT @offset, @limit", CommandType.Text, mySqlParameters.ToArray());
            ObservableCollection<CRHZPohyb> crhzPohyby = pohyb.toCRHZPohyby(result);
            return crhzPohyby;
        }


        /// <summary>
        /// Uses the same filter and order as the paged query but has no LIMIT, so it loads every
        /// movement of the species at once.
        /// </summary>
        public List<CRHZPohyb> getAllCRHZPohyby(int speciesCode)
        {
            CRHZPohyb pohyb = new CRHZPohyb();
            List<MySql.Data.MySqlClient.MySqlParameter> mySqlParameters = new List<MySql.Data.MySqlClient.MySqlParameter>()
            {
                new MySql.Data.MySqlClient.MySqlParameter("@speciesCode", speciesCode)
            };
            var result = dbHelper.ExecuteQuery(@"SELECT  * FROM crhzpohybyview where speciesCodeInt = @speciesCode ORDER BY dateMove DESC", CommandType.Text, mySqlParameters.ToArray());
            List<CRHZPohyb> crhzPohyby = new List<CRHZPohyb>(pohyb.toCRHZPohyby(result));

            return crhzPohyby;
        }


        /// <summary>
        /// Returns movements where myFarmCode is either the destination or the source farm, for the
        /// given species, dated on or after toDate. A null toDate becomes DateTime.MinValue, sent
        /// as 0001-01-01, so no row is excluded by date.
        /// </summary>
        public List<CRHZPohyb> getAllCRHZPohybyToDate(DateTime? toDate, string myFarmCode, int speciesCode)
        {
            DateTime myDate = DateTime.MinValue;
            if (toDate != null)
            {
                myDate = (DateTime)toDate;
            }

            CRHZPohyb pohyb = new CRHZPohyb();
            // The date is sent as an invariant yyyy-MM-dd string, so the text compared with
            // dateMove does not depend on the machine's culture settings.
            List<MySql.Data.MySqlClient.MySqlParameter> mySqlParameters = new List<MySql.Data.MySqlClient.MySqlParameter>()
            {
                new MySql.Data.MySqlClient.MySqlParameter("@toDate", myDate.ToString("yyyy-MM-dd",CultureInfo.InvariantCulture)),
                new MySql.Data.MySqlClient.MySqlParameter("@myFarmCode", myFarmCode),
                new MySql.Data.MySqlClient.MySqlParameter("@speciesCode", speciesCode),
            };
            var result = dbHelper.ExecuteQuery(@"SELECT  * FROM crhzpohybyview 
                                                 WHERE (farmToCode = @myFarmCode or farmFromCode = @myFarmCode)
                                                        and speciesCodeInt = @speciesCode
                                                        and dateMove >= @toDate
                                                 ORDER BY dateMove DESC", CommandType.Text, mySqlParameters.ToArray());
            List<CRHZPohyb> crhzPohyby = new List<CRHZPohyb>(pohyb.toCRHZPohyby(result));

            return crhzPohyby;
        }

    }
}
