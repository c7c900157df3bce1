/*
 * Exercises two core rules without a database or server. One is the birth-date validator, looked
 * up by class name through ValidatorTests.Validate. The other is the pig category converter's
 * mapping between stored codes and shown labels.
 */
extern alias app;
using app::winreg.Helpers.Converters;
using app::winreg.Model.Enum;
using Xunit;
using static winreg.Tests.ValidatorTests;

namespace winreg.Tests;

/// <summary>Rules of the core layer that run without a database or a server.</summary>
public class CoreRulesTests
{
    public CoreRulesTests()
    {
        TestEnv.Init();
        TestEnv.Set("cehzApiPath", "http://127.0.0.1:9/");
    }

    [Fact]
    public void Birth_date_validation_rejects_missing_future_and_late_dates()
    {
        const string v = "CRHZValidationNarodDatValueOV";
        DateTime reportDate = DateTime.Today;

        // The context list carries the report date; a birth ten days earlier passes.
        Assert.True(Validate(v, reportDate.AddDays(-10), new List<object> { reportDate }).ok);
        Assert.Equal(ECRHZReportValidationTypes.MissingValue, Validate(v, null, null).kinds.Single());
        Assert.Equal(ECRHZReportValidationTypes.IncorrectDate, Validate(v, "1.1.2024", null).kinds.Single());
        Assert.Equal(ECRHZReportValidationTypes.LargerDate, Validate(v, DateTime.Today.AddDays(1), null).kinds.Single());
        // A birth on the report date itself fails, with a single message.
        var late = Validate(v, reportDate, new List<object> { reportDate });
        Assert.False(late.ok);
        Assert.Equal("Narodenie je staršie alebo rovné dátumu hlásenia.", late.msgs.Single());
    }

    [Fact]
    public void Pig_category_converter_shows_labels_and_stores_codes()
    {
        var c = new PigsCategoriesConverter();
        // Codes match case-insensitively, so p gives the same label as P. An unknown code gives an
        // empty string, and a label passes through unchanged.
        Assert.Equal("Prasnice", c.Convert("p", typeof(string), null, ""));
        Assert.Equal("Ostatné Ošípané", c.Convert("O", typeof(string), null, ""));
        Assert.Equal("", c.Convert("X", typeof(string), null, ""));
        Assert.Equal("Prasnice", c.Convert("Prasnice", typeof(string), null, ""));
        // ConvertBack turns the label into the upper-case code.
        Assert.Equal("P", c.ConvertBack("Prasnice", typeof(string), null, ""));
    }
}
