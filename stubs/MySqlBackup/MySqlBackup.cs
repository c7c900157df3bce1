// Stand-in for MySqlBackup.NET's MySql.Data flavour (not served here): the class DbHelper uses, taking a
// MySql.Data command, hands the export/import on to the served MySqlBackup.NET.MySqlConnector with the same
// connection string.
using System;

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
            // Clone keeps the password, which an opened MySql.Data connection leaves out of ConnectionString.
            using (var source = (MySqlConnection)command.Connection.Clone())
            using (var connection = new MySqlConnector.MySqlConnection(source.ConnectionString))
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
