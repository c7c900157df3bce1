/*
 * Maps the rows of a DataSet into Abort or AbortZ objects, which hold the same three columns and
 * are filled the same way. The list methods are instance methods, so a caller needs an object of
 * the type to call them, and that object itself is not changed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using winreg.Helpers;

namespace winreg.Model
{
    /// <summary>
    /// One row of the aborts table: an abort of an animal on a date.
    /// </summary>
    public class Abort
    {
        public int id { get; set; }
        public string animalCode { get; set; }
        public DateTime? abortDate { get; set; }

        public List<Abort> toAbortsList(DataSet ds)
        {
            List<Abort> list = new List<Abort>();
            // A null DataSet or one without tables gives an empty list, never null; only the first
            // table is read, and any further tables are ignored.
            if (ds != null && ds.Tables.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Each column is read by name through Utils.GetValue; abortDate is nullable,
                    // so a row can carry no date.
                    list.Add(new Abort
                    {
                        id = Utils.GetValue<int>(dr, "id"),
                        animalCode = Utils.GetValue<string>(dr, "animalCode"),
                        abortDate = Utils.GetValue<DateTime?>(dr, "abortDate")
                    });
                }
            }
            return list;
        }
    }

    /// <summary>
    /// One row of the abortz table; same shape as Abort.
    /// </summary>
    public class AbortZ
    {
        public int id { get; set; }
        public string animalCode { get; set; }
        public DateTime? abortDate { get; set; }

        public List<AbortZ> toAbortZList(DataSet ds)
        {
            List<AbortZ> list = new List<AbortZ>();
            if (ds != null && ds.Tables.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    list.Add(new AbortZ
                    {
                        id = Utils.GetValue<int>(dr, "id"),
                        animalCode = Utils.GetValue<string>(dr, "animalCode"),
                        abortDate = Utils.GetValue<DateTime?>(dr, "abortDate")
                    });
                }
            }
            return list;
        }
    }
}
