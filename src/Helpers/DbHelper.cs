/*
 * Builds MySQL connection strings from stored settings and provides helpers that run SQL against
 * three targets: the database named by AppDataDAO.Instance.loginDB, the fixed winregdb login
 * database, and the bare server with no database selected. Server, user, password and port are
 * read once when the type initializes, each taken from local app settings or, on first run, copied
 * there from the app config; the static constructor then composes the three strings. Most helpers
 * open a fresh connection per call and dispose it before returning, while GetMySqlConnection hands
 * out open connections that stay tracked in openedConnections until closeAllConnections disposes
 * them. connectionString is fixed once built, so setConnection has to run after loginDB changes.
 * SetItemFromRow maps DataRow columns onto same-named public properties by reflection.
 */
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Reflection;
using MySql.Data.MySqlClient;
using Windows.Storage;
using winreg.Helpers.DAO;
using winreg.Migration;
using winreg.Model;

namespace winreg.Helpers
{
    /// <summary>
    /// Used both through the lazily created Instance and through static members, which only need
    /// the static fields and constructor and can run before any instance exists.
    /// </summary>
    internal class DbHelper
    {
        /// <summary>
        /// Created on first access to Instance under padlock, and never replaced afterwards.
        /// </summary>
        private static DbHelper instance = null;
        private static readonly object padlock = new object();
        /// <summary>
        /// Static field initializers run in textual order, so this must stay above the four
        /// settings fields; their getters read localSettings, and it would still be null if it were
        /// declared after them.
        /// </summary>
        private static ApplicationDataContainer localSettings = ApplicationData.Current.LocalSettings;
        /// <summary>
        /// These four values are resolved once when the type initializes; nothing in this class
        /// reassigns them, so later changes to local settings take effect only in a new process.
        /// </summary>
        private static string dbServer = getDbServer();
        private static string dbUser = getDbUser();
        private static string dbPass = getdDPassword();
        private static string dbPort = getdDbPort();
        /// <summary>
        /// Targets loginDB as it was when this string was last built; setConnection rebuilds it.
        /// </summary>
        public static string connectionString;
        /// <summary>
        /// Always points at winregdb, whatever loginDB holds.
        /// </summary>
        public static string connectionStringLogin;
        /// <summary>
        /// Names no database, so it can connect before a target schema exists; it is used for
        /// CREATE DATABASE, connectivity checks, and backup or restore with ";database=" appended.
        /// </summary>
        public static string connectionStringServer;
        /// <summary>
        /// Shared across threads; every access locks on the list itself.
        /// </summary>
        public static List<MySqlConnection> openedConnections = new List<MySqlConnection>();

        /// <summary>
        /// Runs after the static field initializers, so the four settings values are already filled
        /// in. If the port setting is null or not numeric, uint.Parse throws here, and the first
        /// use of DbHelper fails with a TypeInitializationException.
        /// </summary>
        static DbHelper()
        {
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
            builder.Server = dbServer;
            builder.Port = uint.Parse(dbPort);
            builder.UserID = dbUser;
            builder.Password = dbPass;
            // Read at type initialization; if loginDB is still empty then, this string carries no
            // database until setConnection is called.
            builder.Database = AppDataDAO.Instance.loginDB;
            // Both timeouts are in seconds, so 28800 is eight hours.
            builder.DefaultCommandTimeout = 28800;
            builder.ConnectionTimeout = 28800;
            connectionString = builder.ConnectionString;

            MySqlConnectionStringBuilder builderLogin = new MySqlConnectionStringBuilder();
            builderLogin.Server = dbServer;
            builderLogin.Port = uint.Parse(dbPort);
            builderLogin.UserID = dbUser;
            builderLogin.Password = dbPass;
            builderLogin.Database = "winregdb";
            builderLogin.DefaultCommandTimeout = 28800;
            builderLogin.ConnectionTimeout = 28800;
            connectionStringLogin = builderLogin.ConnectionString;

            // Deliberately has no Database, so statements sent through it must create or qualify
            // their schema.
            MySqlConnectionStringBuilder builderServer = new MySqlConnectionStringBuilder();
            builderServer.Server = dbServer;
            builderServer.Port = uint.Parse(dbPort);
            builderServer.UserID = dbUser;
            builderServer.Password = dbPass;
            builderServer.DefaultCommandTimeout = 28800;
            builderServer.ConnectionTimeout = 28800;
            connectionStringServer = builderServer.ConnectionString;
        }

        /// <summary>
        /// The whole check and create runs inside one lock, so concurrent first callers share a
        /// single instance.
        /// </summary>
        public static DbHelper Instance
        {
            get
            {
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new DbHelper();
                        // On first creation, fills in AppDataDAO's server from the resolved
                        // setting if it is blank, so other code reading AppDataDAO sees a server
                        // name.
                        if (String.IsNullOrEmpty(AppDataDAO.Instance.dbServer))
                        {
                            AppDataDAO.Instance.dbServer = dbServer;

                        }
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// Rebuilds connectionString from the current loginDB, so it must be called after loginDB
        /// changes. It differs from the static constructor only in a 15 second connection timeout
        /// instead of 28800, and it logs the chosen database.
        /// </summary>
        public static void setConnection()
        {
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
            builder.Server = dbServer;
            builder.Port = uint.Parse(dbPort);
            builder.UserID = dbUser;
            builder.Password = dbPass;
            builder.Database = AppDataDAO.Instance.loginDB;
            builder.DefaultCommandTimeout = 28800;
            builder.ConnectionTimeout = 15;
            connectionString = builder.ConnectionString;

            LogMessage.Instance.SaveLogMessage(
                "Info",
                "DBHelper.setConnection() - connection string set successfully for database: " + AppDataDAO.Instance.loginDB,
                null
            );
        }
        /// <summary>
        /// Checks the current loginDB value, not the database inside connectionString, so the two
        /// agree only once setConnection has run. ExecuteQuery is the only caller here.
        /// </summary>
        private void EnsureDatabaseSelected()
        {
            if (string.IsNullOrWhiteSpace(AppDataDAO.Instance.loginDB))
            {
                throw new InvalidOperationException(
                    "No database selected. AppDataDAO.Instance.loginDB is empty."
                );
            }
        }
        /// <summary>
        /// Seeds AppDataDAO's server when it is blank, then tests the bare server connection and
        /// turns a false result into an exception that carries server and port.
        /// </summary>
        public void checkDBConnection()
        {
            if(String.IsNullOrEmpty(AppDataDAO.Instance.dbServer))
            {
                AppDataDAO.Instance.dbServer = dbServer;
            }
            if (!testConnectivity())
            {
                throw new Exception("Nepodarilo sa pripojiť na MySqlServer" + dbServer + ":" + dbPort);
            }

        }

        /// <summary>
        /// Each of the four getters follows the same rule: if the key is missing from local
        /// settings, the app config value is copied there and returned; otherwise the stored value
        /// wins, even if the config has changed since.
        /// </summary>
        private static string getDbServer()
        {
            if (localSettings.Values["dbServer"] == null)
            {
                localSettings.Values["dbServer"] = ConfigurationManager.AppSettings["dbServer"];
                return ConfigurationManager.AppSettings["dbServer"];
            }
            else
            {
                // The as cast yields null when the stored value is not a string.
                return localSettings.Values["dbServer"] as string;
            }
        }
        /// <summary>
        /// Same pattern as getDbServer, keyed on dbUser.
        /// </summary>
        private static string getDbUser()
        {
            if (localSettings.Values["dbUser"] == null)
            {
                localSettings.Values["dbUser"] = ConfigurationManager.AppSettings["dbUser"];
                return ConfigurationManager.AppSettings["dbUser"];
            }
            else
            {
                return localSettings.Values["dbUser"] as string;
            }
        }
        /// <summary>
        /// Same pattern as getDbServer, keyed on dbPassword.
        /// </summary>
        private static string getdDPassword()
        {
            if (localSettings.Values["dbPassword"] == null)
            {
                localSettings.Values["dbPassword"] = ConfigurationManager.AppSettings["dbPassword"];
                return ConfigurationManager.AppSettings["dbPassword"];
            }
            else
            {
                return localSettings.Values["dbPassword"] as string;
            }
        }
        /// <summary>
        /// Same pattern as getDbServer, keyed on dbPort; the result is later parsed with
        /// uint.Parse.
        /// </summary>
        private static string getdDbPort()
        {
            if (localSettings.Values["dbPort"] == null)
            {
                localSettings.Values["dbPort"] = ConfigurationManager.AppSettings["dbPort"];
                return ConfigurationManager.AppSettings["dbPort"];
            }
            else
            {
                return localSettings.Values["dbPort"] as string;
            }
        }

        /// <summary>
        /// Opens the bare server connection with the stored credentials; any exception is logged
        /// and reported as false, and the using block disposes the connection on both paths.
        /// </summary>
        private bool testConnectivity()
        {
            using (MySqlConnection connection = new MySqlConnection(connectionStringServer))
            {
                try
                {
                    connection.Open();
                    LogMessage.Instance.SaveLogMessage("Info", "Test pripojenia na Mysql bol úspešný", null);
                    return true;
                }
                catch(Exception ex)
                {
                    LogMessage.Instance.SaveLogMessage("Info", "Test pripojenia na Mysql bol neúspešný",ex.Message);
                    return false;
                }
                
            }
        }
        /// <summary>
        /// Tests credentials supplied by the caller instead of the stored ones, with 60 second
        /// timeouts, and saves nothing. Only MySqlException is turned into false; a null or
        /// non-numeric dbport makes uint.Parse throw before any connection is tried, and that
        /// exception reaches the caller.
        /// </summary>
        public bool testConnectivity(string username, string password, string server,string dbport)
        {
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
            builder.Server = server;
            builder.Port = uint.Parse(dbport);
            builder.UserID = username;
            builder.Password = password;
            builder.DefaultCommandTimeout = 60;
            builder.ConnectionTimeout = 60;
            string conn = builder.ConnectionString;

            using (MySqlConnection connection = new MySqlConnection(conn))
            {
                try
                {
                    connection.Open();
                    LogMessage.Instance.SaveLogMessage("Info", "Test pripojenia na Mysql bol úspešný", null);
                    return true;
                }
                catch (MySqlException ex)
                {
                    LogMessage.Instance.SaveLogMessage("Info", "Test pripojenia na Mysql bol neúspešný",ex.Message);
                    return false;
                }

            }
        }
        /// <summary>
        /// Creates the loginDB schema if it is missing, then hands this helper to Migration, so the
        /// schema exists before RunMigrations starts.
        /// </summary>
        public void runMigrations()
        {
            checkDBexist();
            Migration.Migration migration = new Migration.Migration(this);
            migration.RunMigrations();
        }
        private void checkDBexist()
        {
            // Backticks in the name are doubled so that it stays one quoted identifier; for
            // example a`b becomes `a``b`.
            string sql = String.Format("CREATE DATABASE IF NOT EXISTS `{0}`", AppDataDAO.Instance.loginDB?.Replace("`", "``"));
            // Uses the bare server string because the database being created may not exist yet.
            using (MySqlConnection connection = new MySqlConnection(connectionStringServer))
            {
                connection.Open();

                using (MySqlCommand command = new MySqlCommand(sql, connection))
                {
                    command.CommandType = CommandType.Text;
                    command.ExecuteNonQuery();
                }
                connection.Close();
            }
        }
        /// <summary>
        /// Static, so it can run before Instance is created. It creates winregdb and then its
        /// logins table. Every exception is logged and swallowed, so callers get no signal that
        /// either step failed.
        /// </summary>
        public static void checkLoginDBexist()
        {
            try
            {
                // 1) Create the login database
                using (var connection = new MySqlConnection(connectionStringServer))
                {
                    connection.Open();

                    using (var createDb = new MySqlCommand("CREATE DATABASE IF NOT EXISTS winregdb;", connection))
                    {
                        createDb.CommandType = CommandType.Text;
                        // Five seconds for this statement, instead of the server string's
                        // eight-hour default.
                        createDb.CommandTimeout = 5;
                        createDb.ExecuteNonQuery();
                    }
                }

                // 2) Ensure the logins table exists
                checkLoginTableExist();
            }
            catch (MySqlException mex)
            {
                // DB‑specific errors
                LogMessage.Instance.SaveLogMessage("Error",
                    "checkLoginDBexist (MySQL): ",
                    $"Code={mex.Number}, Msg={mex.Message}");
            }
            catch (InvalidOperationException ioe)
            {
                // Most often “connection not open” or bad state
                LogMessage.Instance.SaveLogMessage("Error",
                    "checkLoginDBexist (InvalidOperation): ",
                    ioe.Message);
            }
            catch (Exception ex)
            {
                // Any other unexpected exception
                LogMessage.Instance.SaveLogMessage("Error",
                    "checkLoginDBexist: ",
                    ex.Message);
            }
        }

        /// <summary>
        /// Opens through connectionStringLogin, which names winregdb, so it must run after that
        /// database has been created in checkLoginDBexist; MySQL refuses a connection to a database
        /// that does not exist. username is the primary key, so a second row with the same username
        /// is rejected.
        /// </summary>
        private static void checkLoginTableExist()
        {
            string sql = @"create table if not exists `winregdb`.`logins` (
                                      `username` varchar(255) NOT NULL,
                                      `password` varchar(255) NOT NULL,
                                      `fullname` varchar(255),
                                      `token` varchar(255),
                                      `lastsync_at` DATE DEFAULT NULL,
                                      `created_at` DATE DEFAULT NULL,
                                      PRIMARY KEY (`username`)
                                    );";
            using (MySqlConnection connection = new MySqlConnection(connectionStringLogin))
            {
                connection.Open();

                using (MySqlCommand command = new MySqlCommand(sql, connection))
                {
                    command.CommandType = CommandType.Text;
                    command.ExecuteNonQuery();
                }
                connection.Close();
            }
        }


        /// <summary>
        /// Same as checkDBexist, but for a caller-given name; restoreDB uses it before opening a
        /// connection that names that database.
        /// </summary>
        private void checkDBexist(string dbName)
        {
            string sql = String.Format("CREATE DATABASE IF NOT EXISTS `{0}`", dbName?.Replace("`", "``"));
            using (MySqlConnection connection = new MySqlConnection(connectionStringServer))
            {
                connection.Open();

                using (MySqlCommand command = new MySqlCommand(sql, connection))
                {
                    command.CommandType = CommandType.Text;
                    command.ExecuteNonQuery();
                }
                connection.Close();
            }
        }

        /// <summary>
        /// Writes the dump to path plus "\backup.sql", so each backup into the same folder replaces
        /// the previous one. Any exception is logged and then rethrown, so the caller sees that the
        /// backup did not happen.
        /// </summary>
        public void backupDBm(string dbName, string path)
        {
            try
            {
                string backupfile = "\\backup.sql";
                // Appending ";database=" to the bare server string selects the schema that
                // MySqlBackup exports.
                using (MySqlConnection connection = new MySqlConnection(connectionStringServer + ";database=" + String.Format("{0}", dbName)))
                {
                    using (MySqlCommand command = new MySqlCommand())
                    {
                        // MySqlBackup works through the command, so the command needs its
                        // connection assigned and opened before ExportToFile.
                        using (MySqlBackup backup = new MySqlBackup(command))
                        {
                            command.Connection = connection;
                            connection.Open();
                            backup.ExportToFile(path + backupfile);
                            connection.Close();
                        }
                    }
                    connection.Close();
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "DbHelper.backupDBm() failed", ex.ToString());
                throw;
            }


        }

        /// <summary>
        /// Creates the target database first, because the connection below names it and could not
        /// open otherwise, then imports the SQL file into it. Nothing is caught, so import errors
        /// reach the caller.
        /// </summary>
        public void restoreDB(string file, string dbName)
        {
            checkDBexist(dbName);
            using (MySqlConnection connection = new MySqlConnection(connectionStringServer + ";database=" + String.Format("{0}", dbName)))
            {
                using (MySqlCommand command = new MySqlCommand())
                {
                    using (MySqlBackup backup = new MySqlBackup(command))
                    {
                        command.Connection = connection;
                        connection.Open();
                        backup.ImportFromFile(file);
                        connection.Close();

                    }
                }
                connection.Close();
            }
        }

        /// <summary>
        /// Reads every WinregHDPohyb row, converts each one with CRHZReport.oldPohybToCRHZReport
        /// and inserts the result. A failing record is logged and skipped, so a run can end with
        /// only some rows inserted, and running it again inserts the ones that succeeded a second
        /// time.
        /// </summary>
        public void restorePohybyHD()
        {
            WinRegHDPohybyDAO winRegHDPohybyDAO = new WinRegHDPohybyDAO();
            List<WinregHDPohyb> pohyby = winRegHDPohybyDAO.getAllWinregHDPohyb();
            // Used only for its conversion method; one instance serves every record.
            CRHZReport crhzReportdef = new CRHZReport();
            CRHZReportDAO cRHZReportDAO = new CRHZReportDAO();
            foreach (var pohyb in pohyby)
            {
                try
                {
                    var crhz1pohyb = crhzReportdef.oldPohybToCRHZReport(pohyb);
                    cRHZReportDAO.createCRHZReportRecord(crhz1pohyb);
                }
                catch (Exception ex)
                {
                    LogMessage.Instance.SaveLogMessage("Error","Nepodarilo sa vlozit CRHZReport",ex.Message);
                }
            }
        }
        /// <summary>
        /// Returns an open connection on connectionString that the caller owns. It is recorded in
        /// openedConnections so that closeAllConnections can dispose it, and disposing it elsewhere
        /// does not remove it from the list. If Open fails, the connection is disposed and the
        /// error rethrown, so nothing unopened is tracked.
        /// </summary>
        public MySqlConnection GetMySqlConnection()
        {
            var conn = new MySqlConnection(connectionString);
            try
            {
                conn.Open();

                lock (openedConnections)
                {
                    openedConnections.Add(conn);
                }

                return conn;
            }
            catch
            {
                conn.Dispose();
                throw;
            }
        }
        /// <summary>
        /// Returns the affected row count from a short-lived connection on loginDB, with a 120
        /// second command timeout.
        /// </summary>
        public int ExecuteNonQuery(string commandText, CommandType commandType, params MySqlParameter[] commandParameters)
        {
            using (MySqlConnection connection = new MySqlConnection(connectionString))
            {
                connection.Open();

                using (MySqlCommand command = new MySqlCommand(commandText, connection))
                {
                    command.CommandType = commandType;
                    command.CommandTimeout = 120;
                    command.Parameters.AddRange(commandParameters);
                    return command.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// Returns LastInsertedId, the auto-increment value produced on this connection; since each
        /// call opens its own connection, the id comes from this command alone. Behaves the same as
        /// ExecuteNonQueryInsertReturnId.
        /// </summary>
        public long ExecuteNonQueryInsert(string commandText, CommandType commandType, params MySqlParameter[] commandParameters)
        {
            using (MySqlConnection connection = new MySqlConnection(connectionString))
            {
                connection.Open();

                using (MySqlCommand command = new MySqlCommand(commandText, connection))
                {
                    command.CommandType = commandType;
                    command.CommandTimeout = 120;
                    command.Parameters.AddRange(commandParameters);
                    command.ExecuteNonQuery();
                    return command.LastInsertedId;
                }
            }
        }
        /// <summary>
        /// Static counterpart of ExecuteNonQueryInsert for winregdb, with a 30 second timeout.
        /// </summary>
        public static long ExecuteNonQueryInsertLogin(string commandText, CommandType commandType, params MySqlParameter[] commandParameters)
        {
            using (MySqlConnection connection = new MySqlConnection(connectionStringLogin))
            {
                connection.Open();

                using (MySqlCommand command = new MySqlCommand(commandText, connection))
                {
                    command.CommandType = commandType;
                    command.CommandTimeout = 30;
                    command.Parameters.AddRange(commandParameters);
                    command.ExecuteNonQuery();
                    return command.LastInsertedId;
                }
            }
        }
        /// <summary>
        /// Returns the affected row count and behaves the same as ExecuteNonQuery.
        /// </summary>
        public int ExecuteNonQueryInsertAffectedRows(string commandText, CommandType commandType, params MySqlParameter[] commandParameters)
        {
            using (MySqlConnection connection = new MySqlConnection(connectionString))
            {
                connection.Open();

                using (MySqlCommand command = new MySqlCommand(commandText, connection))
                {
                    command.CommandType = commandType;
                    command.CommandTimeout = 120;
                    command.Parameters.AddRange(commandParameters);
                    return command.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// Same steps as ExecuteNonQueryInsert: runs the statement and returns its auto-increment
        /// id.
        /// </summary>
        public long ExecuteNonQueryInsertReturnId(string commandText, CommandType commandType, params MySqlParameter[] commandParameters)
        {
            using (MySqlConnection connection = new MySqlConnection(connectionString))
            {
                connection.Open();

                using (MySqlCommand command = new MySqlCommand(commandText, connection))
                {
                    command.CommandType = commandType;
                    command.CommandTimeout = 120;
                    command.Parameters.AddRange(commandParameters);
                    command.ExecuteNonQuery();
                    return command.LastInsertedId;
                }
            }
        }
        /// <summary>
        /// Throws before any database work when loginDB is blank. Each result set of the command
        /// becomes one table in the returned DataSet, and a statement that returns no rows yields
        /// empty tables.
        /// </summary>
        public DataSet ExecuteQuery(string commandText, CommandType commandType, params MySqlParameter[] parameters)
        {
            EnsureDatabaseSelected();
            DataSet ds = new DataSet();

            // There is no explicit Open: MySqlDataAdapter.Fill opens a closed connection itself
            // and closes it again afterwards.
            using (MySqlConnection connection = new MySqlConnection(connectionString))
            {
                using (MySqlCommand command = new MySqlCommand(commandText, connection))
                {

                    command.CommandType = commandType;
                    command.CommandTimeout = 28800;
                    command.Parameters.AddRange(parameters);
                    using (MySqlDataAdapter adap = new MySqlDataAdapter(command))
                    {
                        adap.Fill(ds);
                    }
                }
            }

            return ds;
        }
        /// <summary>
        /// Static query against winregdb with a 30 second timeout. Only MySqlException is logged
        /// before it is rethrown; other exceptions pass through unlogged.
        /// </summary>
        public static DataSet ExecuteQueryLogin(string commandText, CommandType commandType, params MySqlParameter[] parameters)
        {
            DataSet dataSet = new DataSet();

            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionStringLogin))
                {
                    using (MySqlCommand command = new MySqlCommand(commandText, connection))
                    {
                        command.CommandType = commandType;
                        command.CommandTimeout = 30;
                        command.Parameters.AddRange(parameters);
                        using (MySqlDataAdapter adap = new MySqlDataAdapter(command))
                        {
                            adap.Fill(dataSet);
                            // Returning inside the using blocks still disposes the adapter,
                            // command and connection before the DataSet reaches the caller.
                            return dataSet;
                        }
                    }
                }
            }
            catch (MySqlException ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "DbHelper.ExecuteQueryLogin() failed", ex.ToString());
                throw;
            }
        }
        /// <summary>
        /// Returns the first column of the first row, null when there are no rows, and DBNull.Value
        /// when that cell is SQL NULL.
        /// </summary>
        public object ExecuteScalar(string commandText, CommandType commandType, params MySqlParameter[] parameters)
        {
            using (MySqlConnection connection = new MySqlConnection(connectionString))
            {
                connection.Open();

                using (MySqlCommand command = new MySqlCommand(commandText, connection))
                {
                    command.CommandType = commandType;
                    command.CommandTimeout = 120;
                    command.Parameters.AddRange(parameters);
                    return command.ExecuteScalar();
                }
            }
        }
        /// <summary>
        /// Static ExecuteScalar against winregdb with a 30 second timeout.
        /// </summary>
        public static object ExecuteScalarLogin(string commandText, CommandType commandType, params MySqlParameter[] parameters)
        {
            using (MySqlConnection connection = new MySqlConnection(connectionStringLogin))
            {
                connection.Open();

                using (MySqlCommand command = new MySqlCommand(commandText, connection))
                {
                    command.CommandType = commandType;
                    command.CommandTimeout = 30;
                    command.Parameters.AddRange(parameters);
                    return command.ExecuteScalar();
                }
            }
        }
        /// <summary>
        /// Flattens every row into one list, column by column and then row by row; for example, 2
        /// rows of 3 columns give 6 strings, with row 1's values first, so callers need the column
        /// count to regroup them. No timeout is set here, so the eight-hour DefaultCommandTimeout
        /// from connectionString applies.
        /// </summary>
        public List<string> ExecuteReader(string commandText, CommandType commandType, params MySqlParameter[] parameters)
        {
            List<string> dataReturn = new List<string>();

            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                {
                    connection.Open();

                    using (MySqlCommand command = new MySqlCommand(commandText, connection))
                    {
                        command.CommandType = commandType;
                        command.Parameters.AddRange(parameters);

                        using (MySqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                for (int i = 0; i < reader.FieldCount; i++)
                                {
                                    // SQL NULL and a null ToString result both become an empty
                                    // string, so an empty value cannot be told apart from NULL.
                                    dataReturn.Add(!reader.IsDBNull(i) ? reader.GetValue(i).ToString() ?? string.Empty : string.Empty);
                                }
                            }

                        }
                    }
                }

                return dataReturn;
            }
            catch (Exception ex)
            {
                // Logs the full exception text and rethrows it unchanged.
                LogMessage.Instance.SaveLogMessage("Error", "DbHelper.ExecuteReader() failed", ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Vytvorí novú inštanciu typu T a naplní jej verejné property zo zodpovedajúcich stĺpcov DataRow.
        /// Pre enum nech je typ stĺpca string. Pre Bind:OneWay v WinUI a WPF.
        /// </summary>
        public T CreateItemFromRow<T>(DataRow row) where T : new()
        {
            // 1) Vytvoríme novú entitu
            T item = new T();

            // 2) Použije existujúcu metódu na kopírovanie hodnôt
            SetItemFromRow(item, row);

            // Every column without a usable matching property leaves that property at its default
            // from new T().
            return item;
        }

        /// <summary>
        /// Priradí hodnoty z DataRow do existujúcej inštancie typu T.
        /// Pre enum nech je typ stĺpca string. Pre Bind:OneWay v WinUI a WPF.
        /// </summary>
        public void SetItemFromRow<T>(T item, DataRow row) where T : new()
        {
            // Both checks run before any property is touched, so a null argument leaves item
            // unchanged.
            ArgumentNullException.ThrowIfNull(item, nameof(item));
            ArgumentNullException.ThrowIfNull(row, nameof(row));

            // Uses the runtime type, so when T is a base type, properties declared only on the
            // derived object are still filled.
            var type = item.GetType();

            // Columns are matched by exact, case-sensitive name. If a type exposes two properties
            // with one name, GetProperty throws AmbiguousMatchException here, outside the try
            // block, so it is not wrapped.
            foreach (DataColumn column in row.Table.Columns)
            {
                // 3) Hľadáme property s rovnakým názvom ako stĺpec
                PropertyInfo? prop = type.GetProperty(column.ColumnName);
                if (prop == null)
                    continue;
                // Skips read-only properties, non-public setters and indexers.
                if (prop.SetMethod?.IsPublic != true || prop.GetIndexParameters().Length != 0)
                    continue;

                // 4) Vezmeme surovú hodnotu; ak je DBNull, necháme default
                object raw = row[column];
                // A NULL cell leaves the property untouched: on a fresh item that is the default,
                // but on an existing item the old value stays.
                if (raw == DBNull.Value)
                    continue;

                // 5) Aktuálny typ – unwrap Nullable<T>
                Type target = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;

                try
                {
                    object converted;

                    // A value already of the target type is used as is, for example Int64 into
                    // long. Enum strings are parsed ignoring case, and numbers go through
                    // Enum.ToObject, which accepts values the enum does not define. Everything
                    // else goes through Convert.ChangeType with invariant culture, so the string
                    // "1.5" becomes 1.5 whatever the UI culture.
                    if (target.IsInstanceOfType(raw))
                    {
                        // už je správneho typu
                        converted = raw;
                    }
                    else if (target.IsEnum)
                    {
                        // enum: z reťazca alebo z čísla
                        if (raw is string s)
                            converted = Enum.Parse(target, s, ignoreCase: true);
                        else
                            converted = Enum.ToObject(target, raw);
                    }
                    else if (target == typeof(Guid))
                    {
                        // Guid zo stringu
                        converted = Guid.Parse(raw.ToString()!);
                    }
                    else
                    {
                        // ostatné primitívy a stringy
                        converted = Convert.ChangeType(raw, target, CultureInfo.InvariantCulture);
                    }

                    // 6) Nastavíme priamo cez property
                    prop.SetValue(item, converted);
                }
                catch (Exception ex)
                {
                    // Any conversion or setter failure stops the whole mapping and names the
                    // column, property, source type and target type; the original exception stays
                    // as InnerException, and properties set before the failure keep their new
                    // values.
                    throw new InvalidOperationException(
                        $"DbHelper.SetItemFromRow: " +
                        $"Nepodarilo sa namapovať stĺpec '{column.ColumnName}' " +
                        $"na vlastnosť '{type.Name}.{prop.Name}'. " +
                        $"Zdrojový typ: {raw.GetType().Name}, " +
                        $"cieľový typ: {prop.PropertyType.Name}.",
                        ex);
                }
            }
        }


        /// <summary>
        /// Copies and clears the list under the lock, then disposes outside it, so a slow dispose
        /// does not block GetMySqlConnection. Each failure is logged and the loop moves on.
        /// Connections that callers are still using get disposed too.
        /// </summary>
        public static void closeAllConnections()
        {
            List<MySqlConnection> localList;
            lock (openedConnections)
            {
                localList = openedConnections.ToList();
                openedConnections.Clear();
            }
            foreach (var connection in localList)
            {
                try
                {
                    connection.Dispose();
                }
                catch (Exception ex)
                {
                    LogMessage.Instance.SaveLogMessage("Error", "DbHelper.closeAllConnections failed", ex.ToString());
                }
            }
        }
    }
}
