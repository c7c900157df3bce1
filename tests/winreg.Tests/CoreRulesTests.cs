extern alias app;
using app::winreg.Helpers;
using app::winreg.Helpers.Converters;
using app::winreg.Helpers.Validators;
using app::winreg.Model;
using app::winreg.Model.Enum;
using app::winreg.Model.Interface;
using Xunit;

namespace winreg.Tests;

/// <summary>Rules of the core layer that run without a database or a server.</summary>
public class CoreRulesTests
{
    public CoreRulesTests()
    {
        TestEnv.Init();
        TestEnv.Set("cehzApiPath", "http://127.0.0.1:9/");
    }

    private static (bool ok, List<ECRHZReportValidationTypes> errors, List<string> messages) Validate(ICRHZValidation validation, object value, List<object> possibleValues)
    {
        var errors = new List<ECRHZReportValidationTypes>();
        var messages = new List<string>();
        bool ok = validation.validate(value, ref errors, possibleValues, ref messages);
        return (ok, errors, messages);
    }

    [Fact]
    public void Birth_date_validation_rejects_missing_future_and_late_dates()
    {
        var v = new CRHZValidationNarodDatValueOV();
        DateTime reportDate = DateTime.Today;

        Assert.True(Validate(v, reportDate.AddDays(-10), new List<object> { reportDate }).ok);
        Assert.Equal(ECRHZReportValidationTypes.MissingValue, Validate(v, null, null).errors.Single());
        Assert.Equal(ECRHZReportValidationTypes.IncorrectDate, Validate(v, "1.1.2024", null).errors.Single());
        Assert.Equal(ECRHZReportValidationTypes.LargerDate, Validate(v, DateTime.Today.AddDays(1), null).errors.Single());
        var late = Validate(v, reportDate, new List<object> { reportDate });
        Assert.False(late.ok);
        Assert.Equal("Narodenie je staršie alebo rovné dátumu hlásenia.", late.messages.Single());
    }

    [Fact]
    public void Pig_count_validation_rejects_bad_counts_before_the_register_lookup()
    {
        var v = new CRHZValidationPigCount();

        Assert.Equal(ECRHZReportValidationTypes.IncorrectInteger, Validate(v, "x", null).errors.Single());
        Assert.Equal(ECRHZReportValidationTypes.IntegerLessThanOne, Validate(v, "0", null).errors.Single());
        var noCategory = Validate(v, "3", new List<object> { "SK123" });
        Assert.Equal(ECRHZReportValidationTypes.SystemError, noCategory.errors.Single());
        Assert.Equal("Nebola zvolená kategória ošípaných", noCategory.messages.Single());
    }

    [Fact]
    public void Pig_category_converter_shows_labels_and_stores_codes()
    {
        var c = new PigsCategoriesConverter();
        Assert.Equal("Prasnice", c.Convert("p", typeof(string), null, ""));
        Assert.Equal("Ostatné Ošípané", c.Convert("O", typeof(string), null, ""));
        Assert.Equal("", c.Convert("X", typeof(string), null, ""));
        Assert.Equal("Prasnice", c.Convert("Prasnice", typeof(string), null, ""));
        Assert.Equal("P", c.ConvertBack("Prasnice", typeof(string), null, ""));
    }
}
