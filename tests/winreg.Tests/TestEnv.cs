/*
 * Writes the database server, port, credentials, log directory and log level into the app's local
 * settings store, and lets tests overwrite single settings through Set.
 */
extern alias app;
using AppData = app::Windows.Storage.ApplicationData;

namespace winreg.Tests;

/// <summary>Points the program's settings (the app-data stand-in) at the MariaDB that .ci/run started.</summary>
internal static class TestEnv
{
    /// <summary>
    /// Read once when the class is first used; the WINREG_DB_PORT environment variable wins over
    /// the default port 3307.
    /// </summary>
    public static readonly string DbPort = Environment.GetEnvironmentVariable("WINREG_DB_PORT") ?? "3307";

    public static void Init()
    {
        var values = AppData.Current.LocalSettings.Values;
        values["dbServer"] = "127.0.0.1";
        values["dbPort"] = DbPort;
        values["dbUser"] = "winreg";
        values["dbPassword"] = "winreg";
        values["logDir"] = Path.GetTempPath();
        values["logLevel"] = "0";
    }

    public static void Set(string key, object value) => AppData.Current.LocalSettings.Values[key] = value;
}
