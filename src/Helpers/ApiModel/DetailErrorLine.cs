/*
 * Contract for one report error entry: its id, page and line numbers, error code and text.
 */
namespace winreg.Helpers.ApiModel
{
    public interface DetailErrorLine
    {
        int id { get; set; }
        int pageNr { get; set; }
        int lineNr { get; set; }
        string errCode { get; set; }
        string errText { get; set; }
    }
}
