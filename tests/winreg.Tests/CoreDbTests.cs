/*
 * Runs DbHelper's backup and restore against the MySQL server on TestEnv.DbPort. One test copies a
 * small database to a new name through a backup file and reads a row back. The other expects
 * backing up a missing database to throw.
 */
extern alias app;
using app::winreg.Helpers;
using MySql.Data.MySqlClient;
using Xunit;

namespace winreg.Tests;

/// <summary>Core jobs that need the MariaDB that .ci/run starts.</summary>
public class CoreDbTests
{
    /// <summary>
    /// No database is chosen in the connection, so every statement names its database explicitly.
    /// </summary>
    private static string Server => $"server=127.0.0.1;port={TestEnv.DbPort};user id=winreg;password=winreg";

    private static void Sql(string sql)
    {
        using var connection = new MySqlConnection(Server);
        connection.Open();
        // One command runs several semicolon-separated statements.
        new MySqlCommand(sql, connection).ExecuteNonQuery();
    }

    [Fact]
    public void Backup_and_restore_copy_a_database()
    {
        TestEnv.Init();
        TestEnv.Set("cehzApiPath", "http://127.0.0.1:9/");
        Sql("drop database if exists core_bk_src; drop database if exists core_bk_dst; create database core_bk_src;" +
            "create table core_bk_src.t(id int primary key, name varchar(20)); insert into core_bk_src.t values (1,'ovca'),(2,'koza');");
        // A unique temporary directory per run keeps a backup.sql left from another run from being
        // restored.
        string dir = Path.Combine(Path.GetTempPath(), "core_bk_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);

        var db = new DbHelper();
        db.backupDBm("core_bk_src", dir);
        // restoreDB reads the backup.sql that backupDBm wrote into the directory, joined with a
        // backslash.
        db.restoreDB(dir + "\\backup.sql", "core_bk_dst");

        using var connection = new MySqlConnection(Server);
        connection.Open();
        Assert.Equal("koza", new MySqlCommand("select name from core_bk_dst.t where id = 2", connection).ExecuteScalar());
    }

    [Fact]
    public void Backup_of_a_missing_database_reports_the_failure()
    {
        TestEnv.Init();
        TestEnv.Set("cehzApiPath", "http://127.0.0.1:9/");
        Sql("drop database if exists core_bk_missing;");
        // ThrowsAny accepts an exception of any type.
        Assert.ThrowsAny<Exception>(() => new DbHelper().backupDBm("core_bk_missing", Path.GetTempPath()));
    }
}
