/*
 * Runs pig report validators by class name through ValidatorTests.Validate, which returns whether
 * the value passed, the failure kinds and the messages. The second argument is the checked value
 * and the third the other inputs the form passes. For counts these are register number, category
 * and event date; for the init check, register number and category. The cases show which check
 * reports first when several inputs are missing or wrong.
 */
using winreg.Model.Enum;
using Xunit;
using static winreg.Tests.ValidatorTests;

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

    [Fact]
    public void CountOfAMoveNeedsAValueAndTheChosenNumberAndDate()
    {
        const string v = "CRHZValidationPigCount";
        // The full context is register number, category and event date as text. The date must
        // parse, as the case with "no date" shows.
        var full = new List<object> { "SK1234567", "1", DateTime.Today.ToString() };

        // An empty count fails as missing even with a full context.
        var r = Validate(v, "", full);
        Assert.False(r.ok);
        Assert.Equal(new[] { ECRHZReportValidationTypes.MissingValue }, r.kinds);
        Assert.Equal("Vyplňte všetky povinné údaje, zvýraznené červeno.", r.msgs.Single());

        // The message names the first selection the form has not made.
        Assert.Equal("Nebolo zvolené registračné číslo ošípaných", Validate(v, "5", new List<object>()).msgs.Single());
        // With only two elements the date is missing. A third element that does not parse as a
        // date gives the same message.
        Assert.Equal("Nebol zvolený dátum udalosti", Validate(v, "5", full.Take(2).ToList()).msgs.Single());
        Assert.Equal("Nebol zvolený dátum udalosti", Validate(v, "5", new List<object> { "SK1234567", "1", "no date" }).msgs.Single());

        // Bad counts fail before the register lookup.
        Assert.Equal(new[] { ECRHZReportValidationTypes.IncorrectInteger }, Validate(v, "x", null).kinds);
        // Zero fails with its own kind, so a count must be at least one.
        Assert.Equal(new[] { ECRHZReportValidationTypes.IntegerLessThanOne }, Validate(v, "0", null).kinds);
        // A context holding only a register number passes the count checks but fails on the
        // missing category, reported as a system error.
        var noCategory = Validate(v, "3", new List<object> { "SK123" });
        Assert.Equal(new[] { ECRHZReportValidationTypes.SystemError }, noCategory.kinds);
        Assert.Equal("Nebola zvolená kategória ošípaných", noCategory.msgs.Single());
    }

    [Fact]
    public void RegisterNumberStartsWithACountryAndASlovakOneHasSevenCharacters()
    {
        const string v = "CRHZValidationRegOsNumberValue";

        Assert.Equal(new[] { ECRHZReportValidationTypes.MissingValue }, Validate(v, null, null).kinds);
        // A Slovak number with fewer than seven characters after SK, or a number with no country
        // prefix, has the wrong format.
        Assert.Equal(new[] { ECRHZReportValidationTypes.IncorrectFormat }, Validate(v, "SK1234", null).kinds);
        Assert.Equal(new[] { ECRHZReportValidationTypes.IncorrectFormat }, Validate(v, "1234567", null).kinds);
        // This validator's default value is the empty string.
        Assert.Equal("", ByName(v).getDefaultValue());
    }

    [Fact]
    public void InitCheckNeedsNumberAndCategory()
    {
        const string v = "CRHZValidationPigInitExists";

        // Even with no value, a missing category in the context fails the check as a system error.
        var r = Validate(v, null, new List<object> { "SK1234567" });
        Assert.False(r.ok);
        Assert.Equal(new[] { ECRHZReportValidationTypes.SystemError }, r.kinds);
        Assert.Equal("Nebola zvolená kategória ošípaných", r.msgs.Single());
    }
}
