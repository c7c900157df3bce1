/*
 * Comparison kinds for filters, covering equality, text matching, ordering and ranges.
 */
namespace winreg.Model
{
    public enum FilterOperacia
    {
        Equals,
        Contains,
        StartsWith,
        EndsWith,
        GreaterThan,
        GreaterOrEqual,
        LessThan,
        LessOrEqual,
        Between
    }
}
