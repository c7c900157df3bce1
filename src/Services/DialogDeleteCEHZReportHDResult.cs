/*
 * Three dialog outcomes: Leave, Delete or Cancel; default(DialogDeleteCEHZReportHDResult) is
 * Leave.
 */
namespace winreg.Services
{
    public enum DialogDeleteCEHZReportHDResult
    {
        Leave,
        Delete,
        Cancel
    }
}
