/*
 * Reads the byci table through one static DbHelper. It counts and pages rows, optionally narrowed
 * by substrings of LIN and REG, and fetches a single row by exact LIN and REG. getCountSearched
 * and getStrankuBykovSearch build the same WHERE clause from the same inputs. Given equal filters,
 * the count therefore matches the rows reachable by paging, so a caller can size its pager from
 * one and fill pages from the other.
 */
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using winreg.Helpers.PlisApiModel;

namespace winreg.Helpers.DAO
{
    class ByciDAO
    {
        /// <summary>
        /// Static, so every instance and the static getByka share this one helper.
        /// </summary>
        static DbHelper dbHelper = new DbHelper();

        public long getCount() {
                      
            MySqlParameter parameters = new MySqlParameter();
            var count = dbHelper.ExecuteScalar("SELECT count(*) FROM byci", System.Data.CommandType.Text, parameters);
            // The cast assumes the scalar comes back as a boxed long. Any other type would throw
            // InvalidCastException here.
            return (long)count;
        }
        public long getCountSearched(string lin, string reg)
        {
            MySqlParameter parameters = new MySqlParameter();
            // The WHERE keyword is added only when at least one filter has text. Null and empty
            // are treated alike as "no filter", and with neither filter every row is counted.
            string where = (!string.IsNullOrEmpty(lin) || !string.IsNullOrEmpty(reg)) ? " where " : "";
            List<MySqlParameter> parameters2 = new List<MySqlParameter>();

            if (!string.IsNullOrEmpty(lin))
            {
                // A lin of "12" is sent as "%12%", matching any LIN that contains 12.
                parameters2.Add(new MySqlParameter("@LIN", "%" + lin + "%"));
                where += "(LIN like @LIN or @LIN is null) ";
            }

            if (!string.IsNullOrEmpty(reg))
            {
                parameters2.Add(new MySqlParameter("@REG", "%" + reg + "%"));
                // With both filters set, the REG condition is joined with "and", so a row must
                // match both. With only reg set, it becomes the first and only condition.
                if (string.IsNullOrEmpty(lin))
                {
                    where += "(REG like @REG or @REG is null) ";
                }
                else { 
                    where += " and (REG like @REG or @REG is null) ";    
                }
            }

            // Only fixed text is formatted into the SQL; the user's values travel as parameters.
            string query = string.Format("SELECT count(*) FROM byci {0}", where);
            var count = dbHelper.ExecuteScalar(query, System.Data.CommandType.Text, parameters2.ToArray());
            return (long)count;
        }

        /// <summary>
        /// Returns one page of filtered rows: offset is how many rows to skip, and pageSize is the
        /// most rows to return.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<Byk> getStrankuBykovSearch(int offset, int pageSize, string lin, string reg) {
            Byk byk = new Byk();
            string where = (!string.IsNullOrEmpty(lin) || !string.IsNullOrEmpty(reg)) ? " where " : "";
            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@offset", offset),
                new MySqlParameter("@limit", pageSize)
            };

            if (!string.IsNullOrEmpty(lin))
            {
                parameters.Add(new MySqlParameter("@LIN", "%" + lin + "%"));
                where += "(LIN like @LIN or @LIN is null) ";
            }

            if (!string.IsNullOrEmpty(reg))
            {
                parameters.Add(new MySqlParameter("@REG", "%" + reg + "%"));
                if (string.IsNullOrEmpty(lin))
                {
                    where += "(REG like @REG or @REG is null) ";
                }
                else
                {
                    where += " and (REG like @REG or @REG is null) ";
                }
            }

            // MySQL reads LIMIT as "offset, count". For example, offset 40 with pageSize 20
            // returns the 41st through 60th matching rows.
            System.Data.DataSet data = dbHelper.ExecuteQuery(string.Format(@"SELECT  * FROM byci {0} 
                                                LIMIT @offset, @limit", where)
                , System.Data.CommandType.Text, parameters.ToArray());

            var listData = byk.toByci(data);

            return listData;
        }

        public System.Collections.ObjectModel.ObservableCollection<Byk> getStrankuBykov(int offset, int pageSize)
        {
            Byk byk = new Byk();
            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@offset", offset),
                new MySqlParameter("@limit", pageSize)
            };

            // The same paging without filters, so it pairs with getCount.
            System.Data.DataSet data = dbHelper.ExecuteQuery(string.Format(@"SELECT * FROM byci LIMIT @offset, @limit")
                , System.Data.CommandType.Text, parameters.ToArray());

            var listData = byk.toByci(data);

            return listData;
        }

        /// <summary>
        /// Static lookup of one row by exact LIN and REG, with no wildcards.
        /// </summary>
        public static Byk? getByka(string BLIN, int BREG) {
            Byk byk = new Byk();
            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@PLIN", BLIN),
                new MySqlParameter("@PREG", BREG)
            };

            System.Data.DataSet data = dbHelper.ExecuteQuery(@"SELECT * FROM byci WHERE LIN = @PLIN and REG = @PREG"
                , System.Data.CommandType.Text, parameters.ToArray());

            // Returns null when no row matches. If several rows match, only the first is
            // converted.
            if (data == null || data.Tables.Count == 0 || data.Tables[0].Rows.Count == 0) {
                return null;
            }

            return byk.toByk(data.Tables[0].Rows[0]);
        }
    }
}
