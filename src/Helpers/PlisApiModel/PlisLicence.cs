/*
 * Converts a DataRow into a Licence record holding a login, expiry, last check and creation data.
 * PlisLicence only wraps a data list of these records.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace winreg.Helpers.PlisApiModel
{
    public class PlisLicence
    {
        public List<Licence> data { get; set; }
    }

    public class Licence
    {
        public string     LOGIN           { get; set; }
        public DateTime   EXPIRATION_DATE { get; set; }
        public DateTime   LAST_CHECK_DATE { get; set; }
        public string     CREATED_BY      { get; set; }
        public DateTime   CREATED_AT      { get; set; }


        /// <summary>
        /// Returns a new instance and leaves the one it is called on untouched.
        /// </summary>
        public Licence toLicence(DataRow dr)
        {
            Licence licence = new Licence();

            // The login comes from the LINLOGIN column, not LOGIN. If the row lacks that column,
            // the DataRow indexer throws ArgumentException.
            licence.LOGIN = Utils.setDbNullToEmpty(dr["LINLOGIN"]);
            licence.EXPIRATION_DATE = Utils.setDbNullToDateTime(dr["EXPIRATION_DATE"], "yyyy-MM-dd HH:mm:ss");
            licence.LAST_CHECK_DATE = Utils.setDbNullToDateTime(dr["LAST_CHECK_DATE"], "yyyy-MM-dd HH:mm:ss");
            licence.CREATED_BY = Utils.setDbNullToEmpty(dr["CREATED_BY"]);
            licence.CREATED_AT= Utils.setDbNullToDateTime(dr["CREATED_AT"], "yyyy-MM-dd HH:mm:ss");
            
            return licence;
        }

    }
}
