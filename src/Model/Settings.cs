/*
 * Holds plisMeno/plisHeslo, cehzMeno/cehzHeslo, apiCEHZ/apiPLIS, log and database settings as
 * plain string properties; nothing in this file reads or checks them.
 */
namespace winreg.Model
{
    internal class Settings
    {
        public string plisMeno { get; set; }
        public string plisHeslo { get; set; }
        public string cehzMeno { get; set; }
        public string cehzHeslo { get; set; }
        public string apiCEHZ { get; set; }
        public string apiPLIS { get; set; }
        

        public string logLevel { get; set; }
        public string logDir { get; set; }


        public string dbServer { get; set; }
        public string dbPort { get; set; }
        public string dbPassword { get; set; }
        public string dbUser { get; set; }
    }
}
