/*
 * Stores insemination records in the plisinsem table, one row per CISKRAVY value, and answers
 * lookups on them. savePlisInsem is the write entry point: it counts rows with the record's
 * CISKRAVY and then either updates that row or inserts a new one, so the existence check and the
 * write run as two separate statements. Reads return one Insem built from the first matching row,
 * the total row count, or whether any record points at a bull (IBLIN/IBREG pair) missing from
 * byci. Write errors are logged and reported as false rather than thrown.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using winreg.Helpers.PlisApiModel;
using winreg.Model;

namespace winreg.Helpers.DAO
{
    internal class PlisInsemDAO
    {
        /// <summary>
        /// Single helper shared by every static method here; the class keeps no other state, so
        /// each call is an independent round trip.
        /// </summary>
        private static DbHelper dbHelper = new DbHelper();

        /// <summary>
        /// Counts all rows in plisinsem, for every animal. The scalar is unboxed straight to long,
        /// so any other boxed type from ExecuteScalar makes the cast throw InvalidCastException.
        /// </summary>
        public static long getCount()
        {
            // The query has no placeholders, so this parameter carries no name or value.
            MySqlParameter vRelation = new MySqlParameter();
            object result = dbHelper.ExecuteScalar($"SELECT count(*) FROM plisinsem", System.Data.CommandType.Text, vRelation);

            long cnt = (long)result;

            return cnt;
        }

        /// <summary>
        /// Upsert keyed on CISKRAVY, returning true only when the chosen INSERT or UPDATE reports
        /// at least one affected row. The write helpers catch and log their own exceptions, but the
        /// existence check runs outside any try, so an error there reaches the caller.
        /// </summary>
        public static bool savePlisInsem(winreg.Helpers.PlisApiModel.Insem plisInsem)
        {
            if (plisInsemExist(plisInsem.CISKRAVY))
            {
                return updatePlisInsem(plisInsem);
            }
            else
            {
                return insertPlisInsem(plisInsem);
            }   
            
        }

        /// <summary>
        /// Returns null when the query yields no DataSet, no table or no row; if several rows share
        /// the key, only the first in result order is converted.
        /// </summary>
        public static Insem getInsemByAnimal(string animalCode)
        {
            List<MySqlParameter> pars = new List<MySqlParameter>()
            {
                new MySqlParameter("@CISKRAVY", animalCode)
            };

            DataSet ds = dbHelper.ExecuteQuery("SELECT * from plisinsem where CISKRAVY = @CISKRAVY", CommandType.Text, pars.ToArray());

            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }

            Insem plisInsem = Insem.toInsem(ds.Tables[0].Rows[0]);

            return plisInsem;
        }

        /// <summary>
        /// The count goes through its string form and int.Parse, so it works whatever numeric type
        /// the scalar is boxed as; a count of 2 becomes "2" and gives true.
        /// </summary>
        private static bool plisInsemExist(string cISKRAVY)
        {
            List<MySqlParameter> pars = new List<MySqlParameter>()
            {
                new MySqlParameter("@CISKRAVY", cISKRAVY)
            };

            string exists = dbHelper.ExecuteScalar(@"SELECT count(CISKRAVY) 
                                                        from plisinsem
                                                        where CISKRAVY = @CISKRAVY", System.Data.CommandType.Text, pars.ToArray()).ToString();

            if (int.Parse(exists) == 0)
            {
                return false;
            }


            return true;
        }

        private static bool insertPlisInsem(winreg.Helpers.PlisApiModel.Insem plisInsem)
        {
            try
            {
                List<MySqlParameter> pars = new List<MySqlParameter>()
            {
                new MySqlParameter("@pCISKRAVY", plisInsem.CISKRAVY),
                new MySqlParameter("@pIDAIN", plisInsem.IDAIN),
                new MySqlParameter("@pIPOIN", plisInsem.IPOIN),
                new MySqlParameter("@pIPOREIN", plisInsem.IPOREIN),
                new MySqlParameter("@pIKRJA", plisInsem.IKRJA),
                new MySqlParameter("@pIVYSE", plisInsem.IVYSE),
                new MySqlParameter("@pIBLIN", plisInsem.IBLIN),
                new MySqlParameter("@pIBREG", plisInsem.IBREG),
                new MySqlParameter("@pITECH", plisInsem.ITECH),
                new MySqlParameter("@pICEUK", plisInsem.ICEUK),
                new MySqlParameter("@pICEDA", plisInsem.ICEDA),
                new MySqlParameter("@pICVYS", plisInsem.ICVYS),
                new MySqlParameter("@pIDAOT", plisInsem.IDAOT),
                new MySqlParameter("@pPORLAK", plisInsem.PORLAK)
            };

                // Column list and value list must stay in the same order, and each placeholder
                // needs a matching entry in pars above.
                string query = $@"INSERT INTO plisinsem (
                                                            CISKRAVY,
                                                            IDAIN,
                                                            IPOIN,
                                                            IPOREIN,
                                                            IKRJA,
                                                            IVYSE,
                                                            IBLIN,
                                                            IBREG,
                                                            ITECH,
                                                            ICEUK,
                                                            ICEDA,
                                                            ICVYS,
                                                            IDAOT,
                                                            PORLAK
                                                ) values (
                                                            @pCISKRAVY,
                                                            @pIDAIN,
                                                            @pIPOIN,
                                                            @pIPOREIN,
                                                            @pIKRJA,
                                                            @pIVYSE,
                                                            @pIBLIN,
                                                            @pIBREG,
                                                            @pITECH,
                                                            @pICEUK,
                                                            @pICEDA,
                                                            @pICVYS,
                                                            @pIDAOT,
                                                            @pPORLAK
                                                            );";

                int rowsAffected = dbHelper.ExecuteNonQuery(query, CommandType.Text, pars.ToArray());

                if (rowsAffected > 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "PlisInsemDAO.insertPlisInsem", ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Overwrites the thirteen non-key columns of the row whose CISKRAVY matches; the key is
        /// not in the SET list and only selects the row. Returns false when no row is reported
        /// affected or when an exception is caught and logged.
        /// </summary>
        private static bool updatePlisInsem(winreg.Helpers.PlisApiModel.Insem plisInsem)
        {
            try
            {
                // Same fourteen parameters as the insert; @pCISKRAVY is used only in the WHERE
                // clause.
                List<MySqlParameter> pars = new List<MySqlParameter>()
            {
                new MySqlParameter("@pCISKRAVY", plisInsem.CISKRAVY),
                new MySqlParameter("@pIDAIN", plisInsem.IDAIN),
                new MySqlParameter("@pIPOIN", plisInsem.IPOIN),
                new MySqlParameter("@pIPOREIN", plisInsem.IPOREIN),
                new MySqlParameter("@pIKRJA", plisInsem.IKRJA),
                new MySqlParameter("@pIVYSE", plisInsem.IVYSE),
                new MySqlParameter("@pIBLIN", plisInsem.IBLIN),
                new MySqlParameter("@pIBREG", plisInsem.IBREG),
                new MySqlParameter("@pITECH", plisInsem.ITECH),
                new MySqlParameter("@pICEUK", plisInsem.ICEUK),
                new MySqlParameter("@pICEDA", plisInsem.ICEDA),
                new MySqlParameter("@pICVYS", plisInsem.ICVYS),
                new MySqlParameter("@pIDAOT", plisInsem.IDAOT),
                new MySqlParameter("@pPORLAK", plisInsem.PORLAK)
            };

                string query = $@"UPDATE plisinsem set
                                                IDAIN = @pIDAIN,
                                                IPOIN = @pIPOIN,
                                                IPOREIN = @pIPOREIN,
                                                IKRJA = @pIKRJA,
                                                IVYSE = @pIVYSE,
                                                IBLIN = @pIBLIN,
                                                IBREG = @pIBREG,
                                                ITECH = @pITECH,
                                                ICEUK = @pICEUK,
                                                ICEDA = @pICEDA,
                                                ICVYS = @pICVYS,
                                                IDAOT = @pIDAOT,
                                                PORLAK = @pPORLAK
                                            where CISKRAVY = @pCISKRAVY";

                int rowsAffected = dbHelper.ExecuteNonQuery(query, CommandType.Text, pars.ToArray());

                if (rowsAffected > 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "PlisInsemDAO.updatePlisInsem", ex.Message);
            }

            return false;
        }

        

        /// <summary>
        /// True when any insemination record lacks a bull: the left join keeps every plisinsem row,
        /// and USCISLO is null when the IBLIN/IBREG pair matches no byci LIN/REG (or matches only
        /// byci rows with a null USCISLO). One such record gives a count of 1 and true; a count of
        /// 0 gives false.
        /// </summary>
        internal static bool missingBull()
        {
            string exists = dbHelper.ExecuteScalar(@"SELECT count(CISKRAVY) 
                                                            from plisinsem i
                                                            left join byci b on i.IBLIN = b.LIN and i.IBREG = b.REG 
                                                            where b.USCISLO is null", System.Data.CommandType.Text, new MySqlParameter()).ToString();

            if (int.Parse(exists) == 0)
            {
                return false;
            }


            return true;
        }
    }
}
