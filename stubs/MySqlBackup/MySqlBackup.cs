// Stand-in for MySqlBackup.NET's MySql.Data flavour (not served here): the class DbHelper uses, taking a
// MySql.Data command, hands the export/import on to the served MySqlBackup.NET.MySqlConnector with the same
// connection string.
using System;
using System.Reflection;

namespace MySql.Data.MySqlClient
{
    public class MySqlBackup : IDisposable
    {
        private readonly MySqlCommand command;

        public MySqlBackup(MySqlCommand command)
        {
            this.command = command;
        }

        private void run(Action<MySqlConnector.MySqlBackup> action)
        {
            // An opened MySql.Data connection leaves the password out of ConnectionString; its settings keep it.
            var settings = (MySqlConnectionStringBuilder)typeof(MySqlConnection)
                .GetProperty("Settings", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(command.Connection);
            using (var connection = new MySqlConnector.MySqlConnection(settings.GetConnectionString(true)))
            using (var cmd = new MySqlConnector.MySqlCommand())
            using (var backup = new MySqlConnector.MySqlBackup(cmd))
            {
                cmd.Connection = connection;
                connection.Open();
                action(backup);
            }
        }

        public void ExportToFile(string file) => run(b => b.ExportToFile(file));

        public void ImportFromFile(string file) => run(b => b.ImportFromFile(file));

        public void Dispose() { }
    }
}
