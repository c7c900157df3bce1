/*
 * Holds one MySQL command's text, its CommandType and its parameter array. The class is internal
 * to its assembly.
 */
using System.Data;

namespace winreg.Model
{
    class DbInsert
    {
        public string commandText { get; set; }
        public CommandType commandType { get; set; }
        public MySql.Data.MySqlClient.MySqlParameter[] parameters { get; set; }
    }
}
