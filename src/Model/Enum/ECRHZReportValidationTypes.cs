/*
 * Lists seventeen validation error kinds with explicit values 0 to 16; it is the element type of
 * the error list that ICRHZValidation.validate receives by reference.
 */
namespace winreg.Model.Enum
{
    internal enum ECRHZReportValidationTypes
    {
        MissingValue = 0,
        MissingRange = 1,
        IncorrectDate = 2,
        LargerDate = 3,
        IncorrectInteger = 4,
        IncorrectPigCategory = 5,
        NotPossibleValue = 6,
        SystemError = 7,
        CountryNotFound = 8,
        UnsupportedCountry = 9,
        FarmNotFound = 10,
        IncorrectFarmType = 11,
        IntegerLessThanOne = 12,
        IncorrectFormat = 13,
        InsufficientValue = 14,
        PigInitMissing = 15,
        AnimalExist = 16

    };
}
