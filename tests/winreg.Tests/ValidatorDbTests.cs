/*
 * Runs the form validators that look values up in the database against rows seeded into the
 * signed-in login database. Each test's constructor signs in, sets the current farm code and
 * inserts two countries and one farm with INSERT IGNORE, so later tests of the class keep the
 * fixed ids without failing. Validate, imported from ValidatorTests, returns the pass flag,
 * failure kinds and messages.
 */
using System.Data;
using MySql.Data.MySqlClient;
using winreg.Helpers;
using winreg.Helpers.DAO;
using winreg.Model.Enum;
using winreg.ViewModel;
using Xunit;
using static winreg.Tests.ValidatorTests;

namespace winreg.Tests;

/// <summary>
/// The report forms' rules that look the value up in the code lists the autosuggest boxes fill from (countries,
/// the farm register farmySR) and in the pig register.
/// </summary>
public class ValidatorDbTests : IClassFixture<SyncFixture>
{
    private const string Farm = "SK999002";

    public ValidatorDbTests()
    {
        SyncFixture.SignIn();
        // Sets the program's current farm to the same code that the pig register rows below are
        // saved under.
        AppDataDAO.Instance.farmCode = Farm;
        // As the code-book syncs store them (SyncCRHZCountries, SyncCRHZFarmy).
        Sql("INSERT IGNORE INTO countries (id, countryCode, countryName, eu) VALUES (99001, 'DE', 'Nemecko', 1), (99002, 'SK', 'Slovensko', 1)");
        Sql("INSERT IGNORE INTO farmySR (id, farmCode, farmName, farmState, farmStateShort, farmAddress, farmCode5, farmDistrict, farmRegion, lat, lng) " +
            "VALUES (99001, 'B999001', 'Bitúnok', 'Slovensko', 'SK', '', '', '', '', NULL, NULL)");
    }

    /// <summary>
    /// Runs a statement on a new DbHelper over the login database and returns ExecuteNonQuery's
    /// result.
    /// </summary>
    private static int Sql(string sql, params MySqlParameter[] p) => new DbHelper().ExecuteNonQuery(sql, CommandType.Text, p);

    [Fact]
    public void CountryIsACodeOfTheCountriesListOtherThanSlovakia()
    {
        // The country check accepts the "code - name" text form; DE is one of the seeded rows.
        Assert.True(Validate("CRHZValidationCountryValue", "DE - Nemecko").ok);

        var unknown = Validate("CRHZValidationCountryValue", "xx");
        Assert.Equal(new[] { ECRHZReportValidationTypes.CountryNotFound }, unknown.kinds);
        // The message shows the input upper-cased: "xx" is reported as XX.
        Assert.Equal("Kód krajiny XX sa nenašiel.", unknown.msgs.Single());
        // SK is seeded as well, so this failure comes from the country being Slovakia, not from a
        // missing row.
        Assert.Equal(new[] { ECRHZReportValidationTypes.UnsupportedCountry }, Validate("CRHZValidationCountryValue", "SK").kinds);
    }

    [Fact]
    public void FarmIsInTheFarmRegister()
    {
        // Lower-case input still matches register code B999001, and its B prefix fits the allowed
        // list "B|Z".
        Assert.True(Validate("CRHZValidationFarmValue", "b999001", new List<object> { "B|Z" }).ok);

        // No prefix rule here, so the failure comes from B999002 never being seeded.
        var unknown = Validate("CRHZValidationFarmValue", "B999002", new List<object> { "" });
        Assert.Equal(new[] { ECRHZReportValidationTypes.FarmNotFound }, unknown.kinds);
        Assert.Equal("Farma B999002 sa nenašla.", unknown.msgs.Single());
    }

    [Fact]
    public void PigInitDateIsNotAfterTheFirstReportedEvent()
    {
        // Clears this farm's pig rows first, so rows from earlier runs cannot move the first event
        // date.
        PigAnimalsDAO.deletePigAnimalAll(Farm);
        // A reported birth on 14.3.2025 and a reported initialization later; the initialization does not count.
        foreach (var (code, date) in new[] { ("01", new DateTime(2025, 3, 14)), ("17", new DateTime(2025, 4, 1)) })
        {
            var row = new PigRegisterDetail
            {
                animalCategory = "P", nrAnimals = 5, finalNrAnimals = 5, regNr = "SK1234567", krajina = "SK", eventDate = date,
                executionDate = DateTime.Now, moveCode = code, farmCode = Farm, reportState = "2", crhzreporttype = "Z"
            };
            Assert.True(PigAnimalsDAO.savePigAnimalRegister(ref row));
        }
        // Sets a report id on both saved rows, as reported rows carry.
        Sql("UPDATE pig_animals SET crhzreportid = 1 WHERE farmCode = @farm", new MySqlParameter("@farm", Farm));
        // The registration number and pig category passed to the validator with the date.
        var numberAndCategory = new List<object> { "SK1234567", "P" };

        Assert.True(Validate("CRHZValidationDatePigInit", new DateTime(2025, 3, 14), numberAndCategory).ok);
        // The day after the birth fails and names 14.03.2025 in its message.
        var late = Validate("CRHZValidationDatePigInit", new DateTime(2025, 3, 15), numberAndCategory);
        Assert.Equal(new[] { ECRHZReportValidationTypes.IncorrectDate }, late.kinds);
        Assert.Equal("Dátum inicializácie nemôže byť neskorší ako prvá nahlásená udalosť 14.03.2025.", late.msgs.Single());
    }
}
