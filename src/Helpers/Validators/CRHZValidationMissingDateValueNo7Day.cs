namespace winreg.Helpers.Validators
{
    /// <summary>
    /// The report-date check without the 7-day rule (a date of death may be older): a DateTime,
    /// not later than today.
    /// </summary>
    public class CRHZValidationMissingDateValueNo7Day : CRHZValidationMissingDateValue
    {
        protected override bool bCheck7Days => false;
    }
}
