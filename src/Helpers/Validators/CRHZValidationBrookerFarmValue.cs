namespace winreg.Helpers.Validators
{
    /// <summary>
    /// The broker's farm: optional, as in the cattle form (validateFarmId, not mandatory); when
    /// filled in, it is checked like any farm against the prefixes ("E|O") and the farm register.
    /// </summary>
    public class CRHZValidationBrookerFarmValue : CRHZValidationFarmValue
    {
        protected override bool bMandatory => false;
    }
}
