/*
 * Reads and writes rows of the winregdb.logins table through DbHelper's login-database calls. Each
 * query path logs an Info entry and calls DbHelper.checkLoginDBexist before it touches the table.
 * create inserts a new login or, when the user name already exists, falls through to a password
 * update. updatePassword, updateFullName, updateToken and updateLastSync all go through update,
 * which builds its SET clause from whichever arguments are non-empty by using setCommandValues.
 * Lookups return null rather than empty results when nothing matches or a query fails. update and
 * delete throw when the user name has no row, but only log database errors raised during the write
 * itself.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;


namespace winreg.Helpers.DAO
{
   
    /// <summary>
    /// All members are static and the class keeps no fields, so calls share no state and can come
    /// in any order.
    /// </summary>
    public class LoginsDAO
    {
        /// <summary>
        /// Does nothing when userName or password is null or empty; fullName is not checked.
        /// </summary>
        public static void create(String userName, String password, String fullName)
        {
            LogMessage.Instance.SaveLogMessage("Info", "LoginsDAO.create", null);
            DbHelper.checkLoginDBexist();

            if (!String.IsNullOrEmpty(userName) && !String.IsNullOrEmpty(password))
            {
                List<MySqlParameter> pList = new List<MySqlParameter>
                {
                    new MySqlParameter("@username", userName),
                    new MySqlParameter("@password", password),
                    new MySqlParameter("@fullname", fullName)
                };

                // The count query is given the whole parameter list but references only @username.
                // The scalar's string form is compared with "0" to choose between insert and
                // update.
                var result = DbHelper.ExecuteScalarLogin("SELECT count(username) from winregdb.logins where username = @username", CommandType.Text, pList.ToArray());
                if (result.ToString() == "0")
                {
                    String insertString = "INSERT INTO winregdb.logins (username,password,fullname,created_at) VALUES (@username,@password,@fullname,now())";
                    try
                    {
                        // A failed insert is logged and not rethrown, so the caller gets no sign
                        // that the row was not written.
                        long response = DbHelper.ExecuteNonQueryInsertLogin(insertString, CommandType.Text, pList.ToArray());
                        LogMessage.Instance.SaveLogMessage("Info", "LoginsDAO.create user name " + userName + " inserted to db", null);
                    }
                    catch (Exception e)
                    {
                        LogMessage.Instance.SaveLogMessage("Error", "LoginsDAO.create Unable to insert  user name " + userName, e.Message);
                    }

                }
                else
                {
                    // uživatel existuje - aktualizace hesla
                    try
                    {
                        // Only the password changes here, so a fullName passed to create is
                        // ignored for an existing user. Any exception from update is caught below.
                        updatePassword(userName, password);
                    }
                    catch (Exception e)
                    {
                        LogMessage.Instance.SaveLogMessage("Error", "LoginsDAO.create " + userName, e.Message);
                    }

                }
            }

        }

        /// <summary>
        /// Each of these four wrappers passes one value and nulls for the rest, so update sets just
        /// that column. An empty password, name or token makes update do nothing at all.
        /// </summary>
        public static void updatePassword(String userName, String password)
        {
            update(userName, password, null, null, null);
        }
        public static void updateFullName(String userName, String fullName)
        {
            update(userName, null, fullName, null, null);
        }

        public static void updateToken(String userName, String token)
        {
            update(userName, null, null, token, null);
        }

        public static void updateLastSync(String userName, DateTime lastSync)
        {
            update(userName, null, null, null, lastSync);
        }

        public static void update(String userName, String password, String fullName, String token, DateTime? lastSyncDate)
        {
            LogMessage.Instance.SaveLogMessage("Info", "LoginsDAO.update", null);
            DbHelper.checkLoginDBexist();



            if (!String.IsNullOrEmpty(userName))
            {

                // With nothing to set, the method returns silently, because no SET clause could be
                // built.
                if (!String.IsNullOrEmpty(password) || !String.IsNullOrEmpty(fullName) || !String.IsNullOrEmpty(token) || lastSyncDate != null)
                {
                    List<MySqlParameter> pList = new List<MySqlParameter>
                    {
                        new MySqlParameter("@username", userName)
                    };
                    String values = "";

                    if (!String.IsNullOrEmpty(fullName))
                    {
                        pList.Add(new MySqlParameter("@fullname", fullName));
                        values = setCommandValues(values, "fullname = @fullname" );
                    }

                    if (!String.IsNullOrEmpty(password))
                    {
                        pList.Add(new MySqlParameter("@password", password));
                        values = setCommandValues(values, "password = @password" );
                    }

                    if (!String.IsNullOrEmpty(token))
                    {
                        pList.Add(new MySqlParameter("@token", token));
                        values = setCommandValues(values, "token = @token" );
                    }

                    if (lastSyncDate != null)
                    {
                        pList.Add(new MySqlParameter("@lastsync_at", lastSyncDate));
                        values = setCommandValues(values, "lastsync_at = @lastsync_at" );
                    }
                        

                    // This existence check sits outside the try block, so the exception for an
                    // unknown user reaches the caller. A failure of the UPDATE itself is only
                    // logged.
                    var result = DbHelper.ExecuteScalarLogin("SELECT count(username) from winregdb.logins where username = @username", CommandType.Text, pList.ToArray());
                    if (result.ToString() == "0")
                    {
                        LogMessage.Instance.SaveLogMessage("Error", "LoginsDAO.update login not found " + userName, null);
                        throw new Exception("LoginsDAO.update Login not found" + userName);
                    }

                    String updateString = string.Format("UPDATE winregdb.logins {0} where username = @username", values); 
                    try
                    {
                        long response = DbHelper.ExecuteNonQueryInsertLogin(updateString, CommandType.Text, pList.ToArray());
                        LogMessage.Instance.SaveLogMessage("Info", "LoginsDAO.update user name " + userName + " updated to db", null);
                    }
                    catch (Exception e)
                    {
                        LogMessage.Instance.SaveLogMessage("Error", "LoginsDAO.update Unable to update  user name " + userName, e.Message);
                    }

                }
            }

        }

        /// <summary>
        /// A null or empty likeLogin lists every user name; otherwise any name containing the text
        /// matches, so "an" becomes the pattern "%an%". Returns null, not an empty list, when no
        /// rows come back or a query throws.
        /// </summary>
        public static List<string> getLoginNames(string likeLogin)
        {
            LogMessage.Instance.SaveLogMessage("Info", "LoginsDAO.getLoginNames", null);
            try
            {
                DbHelper.checkLoginDBexist();

                List<MySqlParameter> pList = new List<MySqlParameter>();
                String whereText = "";
                if (!String.IsNullOrEmpty(likeLogin))
                {
                    pList.Add(new MySqlParameter("@username", "%" + likeLogin + "%"));
                    whereText = " where username like @username";
                }
                    
                List<string> retList = new List<string>();                

                String select = string.Format("SELECT username FROM winregdb.logins {0}", whereText);

                DataSet dataSet = DbHelper.ExecuteQueryLogin(select, CommandType.Text, pList.ToArray());
                // Exactly one result table with at least one row is required; any other shape
                // falls through to the null return.
                if (dataSet != null && dataSet.Tables.Count == 1 && dataSet.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow row in dataSet.Tables[0].Rows)
                    {
                        retList.Add(row[0].ToString());
                    }
                    return retList;
                }
            }
            catch (Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", "LoginsDAO.getLoginNames", e.Message);
            }

            return null;
        }

        /// <summary>
        /// Returns a LoginModel only when exactly one row has this user name. Zero rows, duplicate
        /// rows or a query error all yield null.
        /// </summary>
        public static LoginModel? getLoginByName(String userName)
        {
            LogMessage.Instance.SaveLogMessage("Info", "LoginsDAO.getLoginByName", null);
            try
            {
                DbHelper.checkLoginDBexist();

                List<MySqlParameter> pList = new List<MySqlParameter>
                {
                    new MySqlParameter("@username", userName)
                };

                DataSet dataSet = DbHelper.ExecuteQueryLogin("SELECT username, password, lastsync_at FROM winregdb.logins where username = @username", CommandType.Text, pList.ToArray());
                if (dataSet != null && dataSet.Tables.Count == 1 && dataSet.Tables[0].Rows.Count == 1)
                {
                    LoginModel login = new LoginModel();
                    login.username = dataSet.Tables[0].Rows[0][0].ToString();
                    login.password = dataSet.Tables[0].Rows[0][1].ToString();
                    // A NULL lastsync_at arrives as DBNull, whose string form is empty, so it maps
                    // to a null lastSyncDate. Any other value is parsed back from its text into a
                    // DateTime.
                    login.lastSyncDate = (string.IsNullOrEmpty(dataSet.Tables[0].Rows[0][2].ToString()))
                        ? null
                        : DateTime.Parse(dataSet.Tables[0].Rows[0][2].ToString());


                    return login;
                }
            }
            catch (Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", "LoginsDAO.getLoginByName", e.Message);
            }


            return null;
        }

        /// <summary>
        /// An empty userName does nothing. An unknown one is logged and thrown to the caller, while
        /// a failed DELETE is only logged.
        /// </summary>
        public static void delete(String userName)
        {
            LogMessage.Instance.SaveLogMessage("Info", "LoginsDAO.delete: " + userName, null);
            DbHelper.checkLoginDBexist();


            if (!String.IsNullOrEmpty(userName))
            {

                List<MySqlParameter> pList = new List<MySqlParameter>
                {
                    new MySqlParameter("@username", userName)
                };
                var result = DbHelper.ExecuteScalarLogin("SELECT count(username) from winregdb.logins where username = @username", CommandType.Text, pList.ToArray());
                if (result.ToString() == "0")
                {
                    LogMessage.Instance.SaveLogMessage("Error", "LoginsDAO.delete login not found " + userName, null);
                    throw new Exception("LoginsDAO.delete Login not found" + userName);
                }


                String deleteString = "DELETE FROM winregdb.logins where username = @username";
                try
                {
                    long response = DbHelper.ExecuteNonQueryInsertLogin(deleteString, CommandType.Text, pList.ToArray());
                    LogMessage.Instance.SaveLogMessage("Info", "LoginsDAO.delete user name " + userName + " updated to db", null);
                }
                catch (Exception e)
                {
                    LogMessage.Instance.SaveLogMessage("Error", "LoginsDAO.delete Unable to delete user name " + userName, e.Message);
                }

            }



        }



        /**************   PRIVATE***********************/


        private static String setCommandValues(String setValues, string sValue)
        {
            // The first fragment opens the clause with " set " and later ones are joined with ",
            // ". For example, "fullname = @fullname" then "token = @token" give " set fullname =
            // @fullname, token = @token".
            if (string.IsNullOrEmpty(setValues))
            {
                setValues = " set " + sValue;
            }
            else
            {
                setValues = setValues + ", " + sValue;
            }
            return setValues;

        }


    }
}
