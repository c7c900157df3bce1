using System.Reflection;
using Microsoft.UI.Xaml;
using winreg.Model;
using winreg.Model.Enum;
using winreg.Model.Interface;
using winreg.ViewModel;
using Xunit;

namespace winreg.Tests;

/// <summary>
/// The report forms' input rules: validator classes that the view models name in their validation tables and
/// create with Type.GetType + Activator.CreateInstance. A class that does not exist is skipped silently, so every
/// validator here is created by the name the forms use.
/// </summary>
public class ValidatorTests
{
    private const string Missing = "Vyplňte všetky povinné údaje, zvýraznené červeno.";

    public ValidatorTests()
    {
        TestEnv.Init();
    }

    /// <summary>As the forms create a validator from validationClassName (resolved in the app's assembly).</summary>
    internal static ICRHZValidation ByName(string name) =>
        (ICRHZValidation)Activator.CreateInstance(typeof(ICRHZValidation).Assembly.GetType("winreg.Helpers.Validators." + name, true));

    internal static (bool ok, List<ECRHZReportValidationTypes> kinds, List<string> msgs) Validate(string name, object value, List<object> possibleValues = null)
    {
        List<ECRHZReportValidationTypes> kinds = null;
        List<string> msgs = new List<string>();
        bool ok = ByName(name).validate(value, ref kinds, possibleValues, ref msgs);
        return (ok, kinds ?? new List<ECRHZReportValidationTypes>(), msgs);
    }

    private static object Call(object o, string method, params object[] args) =>
        o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);

    private static void SetField(object o, string field, object value) =>
        o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(o, value);

    [Fact]
    public void PigFormRunsTheVisibleRulesMarksFailuresAndResetsThem()
    {
        var vm = new CreatePigCRHZViewModel();
        SetField(vm, "_inputData", new CRHZCreateReportData("1", 3, "OS", new List<string>()));
        // A move code whose other farm must be a "B" farm, with a broker farm (as typeChanged builds it).
        Call(vm, "fillValidationFields", false, "B", true, false);
        foreach (var visibility in new[] { "InputsTypeVisibility", "InputsCategoryVisibility",
                     "InputsCountVisibility", "InputsStateVisibility", "InputsFarmVisibility", "InputsBrookerFarmVisibility" })
        {
            typeof(CreatePigCRHZViewModel).GetProperty(visibility).SetValue(vm, Visibility.Visible);
        }
        SetField(vm, "_inputCount", "12");
        SetField(vm, "_inputFarm", "SK123456");
        SetField(vm, "_inputBrookerFarm", "");
        // Hidden and failing: not checked.
        SetField(vm, "_inputOsNumber", "SK1");

        Assert.False((bool)Call(vm, "validateInputs", false));

        // Failed: no type, no category, no country, a farm that is not a B farm.
        Assert.Equal("#CC0000", vm.InputTypeForeground);
        Assert.Equal("#CC0000", vm.InputCategoryForeground);
        Assert.Equal("#CC0000", vm.InputStateForeground);
        Assert.Equal("#CC0000", vm.InputFarmForeground);
        Assert.Equal("", vm.InputFarm);
        // Passed: a whole count, an empty (optional) broker farm; the hidden registration number and date are not checked.
        Assert.Equal("#000000", vm.InputCountForeground);
        Assert.Equal("#000000", vm.InputBrookerFarmForeground);
        Assert.Equal("#000000", vm.InputOsNumberForeground);
        Assert.Equal("SK1", vm.InputOsNumber);
    }

    [Fact]
    public void ReportDateIsAtMostSevenDaysOldExceptDeathDate()
    {
        var tooOld = DateTime.Today.AddDays(-8);
        var r = Validate("CRHZValidationMissingDateValue", tooOld);
        Assert.False(r.ok);
        Assert.Equal(new[] { ECRHZReportValidationTypes.IncorrectDate }, r.kinds);
        Assert.Equal("Hlásenie nemôže byť staršie ako 7 dní.", r.msgs.Single());
        Assert.True(Validate("CRHZValidationMissingDateValue", DateTime.Today.AddDays(-7)).ok);

        Assert.True(Validate("CRHZValidationMissingDateValueNo7Day", tooOld).ok);
        Assert.Equal(new[] { ECRHZReportValidationTypes.LargerDate }, Validate("CRHZValidationMissingDateValueNo7Day", DateTime.Today.AddDays(1)).kinds);
        // The date of death is a DateTime? that may be empty.
        Assert.Equal(new[] { ECRHZReportValidationTypes.MissingValue }, Validate("CRHZValidationMissingDateValueNo7Day", null).kinds);
        Assert.Equal(new[] { ECRHZReportValidationTypes.IncorrectDate }, Validate("CRHZValidationMissingDateValueNo7Day", "1.1.2025").kinds);
        // The pig initialization date is dated back, and checks its inputs before the register.
        var init = Validate("CRHZValidationDatePigInit", new DateTime(2024, 7, 1), new List<object> { "SK1234567" });
        Assert.False(init.ok);
        Assert.Equal("Nebola zvolená kategória ošípaných", init.msgs.Single());
    }

    [Fact]
    public void RequiredInputsMustHoldAValueOfTheirKind()
    {
        var count = Validate("CRHZValidationMissingIntegerValue", "1x");
        Assert.Equal(new[] { ECRHZReportValidationTypes.IncorrectInteger }, count.kinds);
        Assert.Equal("Hodnota nieje číslo.", count.msgs.Single());
        Assert.Equal(new[] { ECRHZReportValidationTypes.MissingValue }, Validate("CRHZValidationMissingIntegerValue", "").kinds);

        Assert.Equal(Missing, Validate("CRHZValidationMissingTextValue", " ").msgs.Single());
        Assert.True(Validate("CRHZValidationMissingTextValue", "BL").ok);

        // Nothing selected (and no ComboBoxItem at all) counts as missing.
        Assert.Equal(new[] { ECRHZReportValidationTypes.MissingValue }, Validate("CRHZValidationComboBoxItem", null).kinds);
        Assert.Equal(new[] { ECRHZReportValidationTypes.MissingValue }, Validate("CRHZValidationComboBoxItem", "P").kinds);

        Assert.True(Validate("CRHZValidationAnimalCodeOV", "SK123456789012").ok);
        Assert.Equal(new[] { ECRHZReportValidationTypes.MissingValue }, Validate("CRHZValidationAnimalCodeOV", null).kinds);
    }

    [Fact]
    public void FarmMustStartWithAnAllowedPrefixAndBrokerFarmIsOptional()
    {
        var r = Validate("CRHZValidationFarmValue", "sk123456", new List<object> { "B|Z|VZP" });
        Assert.Equal(new[] { ECRHZReportValidationTypes.IncorrectFarmType }, r.kinds);
        Assert.Equal("Farma SK123456 musí začínať na B, Z, VZP.", r.msgs.Single());
        Assert.Equal(new[] { ECRHZReportValidationTypes.MissingValue }, Validate("CRHZValidationFarmValue", "", new List<object> { "" }).kinds);

        Assert.True(Validate("CRHZValidationBrookerFarmValue", null, new List<object> { "E|O" }).ok);
        Assert.Equal(new[] { ECRHZReportValidationTypes.IncorrectFarmType }, Validate("CRHZValidationBrookerFarmValue", "B123", new List<object> { "E|O" }).kinds);
    }
}
