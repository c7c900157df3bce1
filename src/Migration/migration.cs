/*
 * Creates a MySQL database and a migrations log table, then runs SQL script files from a folder
 * under the app's base directory that the log does not yet name. The constructor prepares the
 * schema, and RunMigrations walks the files in name order. For each file it checks
 * migrationExists, runs the script, and records the outcome through updateMigrationTable, with the
 * exception message stored when the script fails.
 */
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.IO;
using System.Linq;
using winreg.Helpers;

namespace winreg.Migration
{
    internal class Migration
    {
        /// <summary>
        /// The one helper used for every statement; it must be usable at construction, because the
        /// constructor runs queries right away.
        /// </summary>
        DbHelper db;

        public Migration(DbHelper db)
        {
            this.db = db;

            // create database
            string createDBQuery = "CREATE DATABASE IF NOT EXISTS winregdb";
            // Both creates run in the constructor, so RunMigrations can assume the migrations
            // table exists.
            db.ExecuteNonQuery(createDBQuery, CommandType.Text);

            // create migrations table
            string createMigrationTableQuery = @"create table if not exists `migrations` (
              `id` int(10) unsigned NOT NULL AUTO_INCREMENT,
              `migration` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL,
              `error` varchar(255),
              PRIMARY KEY (`id`)
            ) ENGINE=InnoDB AUTO_INCREMENT=1 DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_unicode_ci;";
            db.ExecuteNonQuery(createMigrationTableQuery, CommandType.Text);
        }

        /**
         * Check each file in the MigrationScripts folder
         * if the file has not been executed, execute it
         */
        public void RunMigrations()
        {
            string curDir = AppContext.BaseDirectory;

            string[] paths = { curDir, "Migration", "MigrationScripts" };
            string folder = Path.Combine(paths);

            // Sorting by full path runs scripts in name order, for example 001_init.sql before
            // 002_users.sql. Every file in the folder is treated as a script, whatever its
            // extension.
            var files = Directory.EnumerateFiles(folder).OrderBy(filename => filename);
            foreach (var file in files)
            {
                string fileName = Path.GetFileName(file);

                // Any row for the name counts, a failed one included, so a script that threw is
                // not retried on later runs.
                if (!migrationExists(fileName))
                {
                    string fileContents = File.ReadAllText(file);
                    try
                    {
                        // The whole file goes to one ExecuteNonQuery call; if it throws, the
                        // success insert below is skipped and the catch logs the message instead.
                        execMigrationScript(fileContents);

                        // update migrations table
                        updateMigrationTable(fileName);
                    }
                    catch (Exception ex)
                    {
                        // add to migration table as failed
                        updateMigrationTable(fileName, ex.Message);
                    }
                }
            }
        }

        private void updateMigrationTable(string fileName, string message)
        {
            string updateMigrationTable = "INSERT INTO migrations (migration, error) VALUES (@migration, @error)";
            MySqlParameter param = new MySqlParameter("@migration", fileName);
            MySqlParameter paramMsg = new MySqlParameter("@error", message);
            string result = db.ExecuteNonQuery(updateMigrationTable, CommandType.Text, [param, paramMsg]).ToString();
        }

        private void updateMigrationTable(string fileName)
        {
            // Success is recorded as an empty error string rather than NULL.
            updateMigrationTable(fileName, "");
        }

        private void execMigrationScript(string contents)
        {
            db.ExecuteNonQuery(contents, CommandType.Text);
        }

        private bool migrationExists(string fileName)
        {
            string selectMigrationCount = "SELECT count(*) FROM migrations WHERE migration = @migration";
            MySqlParameter param = new MySqlParameter("@migration", fileName);
            string result = db.ExecuteScalar(selectMigrationCount, CommandType.Text, [param]).ToString();

            // The count is compared as text, so any nonzero count, duplicates included, means the
            // file was already handled.
            if(result == "0")
            {
                return false;
            }
            return true;
        }
    }
}
