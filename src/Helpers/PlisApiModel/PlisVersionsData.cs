/*
 * Maps version rows from a DataSet into PlisVersionsData values. The DataSet overload feeds each
 * row of the first table to the DataRow overload. Both overloads log an exception and return null
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Security.AccessControl;

namespace winreg.Helpers.PlisApiModel
{

    public class PlisVersionsData
    {
        public string TYPE;
        public int MAJOR;
        public int MINOR;
        public int RELEASE;
        public int BUILD;
        public string DESCRIPTION;

        /// <summary>
        /// Reads the lower-case columns major, minor, release, build and description. A missing
        /// column throws inside the try, so after the error is logged the caller gets null.
        /// </summary>
        static internal PlisVersionsData toAppVersionsData(DataRow dataRow)
        {
            try
            {
                PlisVersionsData appVersionsData = new PlisVersionsData();
                appVersionsData.MAJOR = Utils.setDbNullToInt(dataRow["major"]);
                appVersionsData.MINOR = Utils.setDbNullToInt(dataRow["minor"]);
                appVersionsData.RELEASE = Utils.setDbNullToInt(dataRow["release"]);
                appVersionsData.BUILD = Utils.setDbNullToInt(dataRow["build"]);
                appVersionsData.DESCRIPTION = Utils.setDbNullToEmpty(dataRow["description"]);
                return appVersionsData;
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "PlisVersionsData.toAppVersionsData: " + ex.ToString(), ex.Message);
            }
            return null;
        }

        static internal List<PlisVersionsData> toAppVersionsData(DataSet ds)
        {
            try
            {
                List<PlisVersionsData> versionsDatas = new List<PlisVersionsData>();
                // A null set, a set with no tables, or a first table with no rows yields an empty
                // list, not null.
                if ((ds != null) && (ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0))
                {
                    foreach (DataRow dData in ds.Tables[0].Rows)
                    {
                        // A row that fails conversion comes back as null and is still added, so
                        // the list can hold null entries.
                        PlisVersionsData version = toAppVersionsData(dData);
                        versionsDatas.Add(version);
                    }
                }
                return versionsDatas;
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "Utils.toAppVersionsData: " + ex.ToString(), ex.Message);
            }
            return null;
        }
    }
}
