using winreg.Helpers.Validators;
using winreg.Model.Enum;
using winreg.Model.Interface;
using Xunit;

namespace winreg.Tests;

/// <summary>
/// The pig report form's rules that live outside the window: the validators that
/// CreatePigCRHZViewModel.validateInputs creates by name and runs on the visible inputs.
/// </summary>
public class PigTests
{
    public PigTests()
    {
        TestEnv.Init();
    }

    private static (bool ok, List<ECRHZReportValidationTypes> kinds, List<string> msgs) Validate(ICRHZValidation v, object value, List<object> possibleValues)
    {
        List<ECRHZReportValidationTypes> kinds = null;
        List<string> msgs = new List<string>();
        bool ok = v.validate(value, ref kinds, possibleValues, ref msgs);
        return (ok, kinds ?? new List<ECRHZReportValidationTypes>(), msgs);
    }

    [Fact]
    public void CountOfAMoveNeedsAValueAndTheChosenNumberAndDate()
    {
        ICRHZValidation v = new CRHZValidationPigCount();
        var full = new List<object> { "SK1234567", "1", DateTime.Today.ToString() };

        var r = Validate(v, "", full);
        Assert.False(r.ok);
        Assert.Equal(new[] { ECRHZReportValidationTypes.MissingValue }, r.kinds);
        Assert.Equal("Vyplňte všetky povinné údaje, zvýraznené červeno.", r.msgs.Single());

        // The message names the first selection the form has not made.
        Assert.Equal("Nebolo zvolené registračné číslo ošípaných", Validate(v, "5", new List<object>()).msgs.Single());
        Assert.Equal("Nebol zvolený dátum udalosti", Validate(v, "5", full.Take(2).ToList()).msgs.Single());
        Assert.Equal("Nebol zvolený dátum udalosti", Validate(v, "5", new List<object> { "SK1234567", "1", "no date" }).msgs.Single());
    }

    [Fact]
    public void RegisterNumberStartsWithACountryAndASlovakOneHasSevenCharacters()
    {
        ICRHZValidation v = new CRHZValidationRegOsNumberValue();

        Assert.Equal(new[] { ECRHZReportValidationTypes.MissingValue }, Validate(v, null, null).kinds);
        Assert.Equal(new[] { ECRHZReportValidationTypes.IncorrectFormat }, Validate(v, "SK1234", null).kinds);
        Assert.Equal(new[] { ECRHZReportValidationTypes.IncorrectFormat }, Validate(v, "1234567", null).kinds);
        Assert.Equal("", v.getDefaultValue());
    }

    [Fact]
    public void InitCheckNeedsNumberAndCategory()
    {
        ICRHZValidation v = new CRHZValidationPigInitExists();

        var r = Validate(v, null, new List<object> { "SK1234567" });
        Assert.False(r.ok);
        Assert.Equal(new[] { ECRHZReportValidationTypes.SystemError }, r.kinds);
        Assert.Equal("Nebola zvolená kategória ošípaných", r.msgs.Single());
    }
}
