extern alias app;
using System.Data;
using app::winreg.Helpers;
using app::winreg.Helpers.DAO;
using app::winreg.Model;
using MySql.Data.MySqlClient;
using Xunit;

namespace winreg.Tests;

/// <summary>
/// The report queries the cattle screens run against the schema, in the login database: the
/// form's saved rows (CreateCRHZReport.saveRequest's insert) read back for printing (J24, J30, J41) and for
/// the animal's report detail (J50), and the message codes that decide a selection's report types (J29).
/// </summary>
public class CattleDbTests : IClassFixture<SyncFixture>
{
    private readonly DbHelper db;

    public CattleDbTests()
    {
        SyncFixture.SignIn();
        db = new DbHelper();
        db.ExecuteNonQuery("DELETE FROM crhzreport", CommandType.Text);
    }

    /// <summary>A row as saveRequest (CreateCRHZReport.SaveRequestAndAnimalCode) inserts it.</summary>
    private void Save(string regCislo, string udalost, string transferFarm, params string[] breeds)
    {
        var p = new Dictionary<string, object>
        {
            ["@farmId"] = "101", ["@crhzreportid"] = DBNull.Value, ["@speciesCode"] = 1, ["@speciesShortName"] = "HD",
            ["@REG_CISLO"] = regCislo, ["@UDALOST"] = udalost, ["@DATUM"] = new DateTime(2024, 3, 1), ["@REG_CISLO_MATKA"] = "",
            ["@SRST"] = "1", ["@SUCKLER_COW"] = false, ["@DAIRY_COW"] = true, ["@DATUMUHYNU"] = "",
            ["@TransferFarm"] = transferFarm, ["@TransferState"] = "", ["@DatumOdsunu"] = DBNull.Value, ["@Typ"] = "P",
            ["@ExportFarm"] = DBNull.Value, ["@DATUMNAROD"] = "", ["@Donorka"] = "", ["@BrookerFarm"] = ""
        };
        for (int i = 0; i < 4; i++)
        {
            p["@PLEMENO_" + (i + 1)] = 2 * i < breeds.Length ? breeds[2 * i] : "";
            p["@KRV_" + (i + 1)] = 2 * i + 1 < breeds.Length ? breeds[2 * i + 1] : "";
        }
        string columns = string.Join(",", p.Keys.Select(k => k.Substring(1)));
        Assert.True(db.ExecuteNonQueryInsert($"insert into crhzreport ({columns}) values ({string.Join(",", p.Keys)})", CommandType.Text,
            p.Select(kv => new MySqlParameter(kv.Key, kv.Value)).ToArray()) > -1);
    }

    [Fact]
    public void Saved_rows_are_read_for_printing_with_their_breeds_in_one_column()
    {
        Save("SK123456789012", "80", "", "SM", "50", "HF", "50");
        Save("SK123456789013", "31", "SK200001", "SM", "100");
        Save("SK999999999999", "80", "");

        List<CRHZReport> rows = CRHZReportDAO.getCRHZReportByAnimalsForXtraReport(new List<string> { "SK123456789012", "SK123456789013" });
        Assert.Equal(2, rows.Count);
        CRHZReport birth = rows.Single(r => r.REGCISLO == "SK123456789012");
        Assert.Equal("SM - 50, HF - 50", birth.PLEMENO1);
        Assert.Equal("01.03.2024", birth.DATUM);
        Assert.Equal("Neodoslané", birth.Stav);

        // The movement document of one destination farm.
        List<CRHZReport> moved = CRHZReportDAO.getCRHZReportByAnimalsFarmForXtraReport(new List<string> { "SK123456789012", "SK123456789013" }, "SK200001");
        Assert.Equal("SK123456789013", Assert.Single(moved).REGCISLO);
    }

    [Fact]
    public void An_animals_report_detail_names_its_event()
    {
        Save("SK123456789012", "01", "", "SM", "100");

        CRHZReport row = Assert.Single(CRHZReportDAO.getCRHZReportByAnimalsText(new List<string> { "SK123456789012" }));
        Assert.Equal("Narodenie býčka", row.UDALOST);

        // The report types a selection of a birth and a move out needs (CreateCRHZReport.submitAllReportTypes).
        var codes = MessageCodesDAO.getMessageCodeBySpecAndCodes(1, new[] { "01_P", "100_O", "99" });
        Assert.Equal(new[] { "Z", "PA" }, codes.Select(c => c.crhzreporttype));
    }

    [Fact]
    public void The_register_filtered_by_a_partner_farm_with_no_move_type_lists_its_moves_either_way()
    {
        AppDataDAO.Instance.speciesCode = "HD";
        string farm = AppDataDAO.Instance.farmCode = "SK100001";
        db.ExecuteNonQuery("DELETE FROM indregisterhd", CommandType.Text);
        var register = new IndregisterhdDAO();
        foreach (var (animal, type, from, to) in new[] { ("SK160000000001", "P", "SK200001", farm), ("SK160000000002", "O", farm, "SK200001"), ("SK160000000003", "O", farm, "SK200002") })
            register.createIndRegistersHD(new app::winreg.Helpers.ApiModel.ApiIndRegister { animalCode = animal, farmCode = farm, datumPohybu = DateTime.Today, moveType = type, moveCode = "30", farmFromCode = from, farmToCode = to });

        // The page the register shows and the list its print buttons take (CRHZPohyby), with the farm filter alone.
        var view = new IndregisterViewDAO();
        string[] expected = { "SK160000000001", "SK160000000002" };
        Assert.Equal(expected, view.getStrankuPohybovFiltered(0, 20, null, null, null, null, null, "SK200001", null).Select(r => r.animalCode).OrderBy(c => c));
        Assert.Equal(expected, view.getStrankuPohybovFiltered(null, null, null, null, null, "SK200001", null).Select(r => r.animalCode).OrderBy(c => c));
    }

    [Fact]
    public void The_type_of_an_animals_move_is_found_before_and_after_a_date()
    {
        string farm = AppDataDAO.Instance.farmCode = "SK100001";
        db.ExecuteNonQuery("DELETE FROM indregisterhd", CommandType.Text);
        var register = new IndregisterhdDAO();
        // Move code 100 comes in (P) when it goes to this farm and goes out (O) otherwise.
        register.createIndRegistersHD(new app::winreg.Helpers.ApiModel.ApiIndRegister { animalCode = "SK160000000004", farmCode = farm, datumPohybu = new DateTime(2024, 3, 1), moveType = "P", moveCode = "100", farmFromCode = "SK200001", farmToCode = farm });
        register.createIndRegistersHD(new app::winreg.Helpers.ApiModel.ApiIndRegister { animalCode = "SK160000000004", farmCode = farm, datumPohybu = new DateTime(2024, 5, 1), moveType = "O", moveCode = "100", farmFromCode = farm, farmToCode = "SK200001" });
        Assert.Equal("P", register.getTypeOfLastMoveBeforeDate("SK160000000004", new DateTime(2024, 4, 1), farm));
        Assert.Equal("O", register.getTypeOfLastMoveAfterDate("SK160000000004", new DateTime(2024, 4, 1), farm));
    }

    [Fact]
    public void The_movements_page_filters_by_the_partner_farms_state()
    {
        AppDataDAO.Instance.farmId = 101;
        AppDataDAO.Instance.animalType = 1;
        Save("SK123456789012", "100", "CZ1234");
        Save("SK123456789013", "100", "SK200001");
        db.ExecuteNonQuery("UPDATE crhzreport SET TransferState = 'CZ' WHERE REG_CISLO = 'SK123456789012'", CommandType.Text);

        // Pohyby.FilterPohyby with only the state box set.
        var moves = new PohybyViewDAO().GetAllPohybyByFilter(null, null, null, "CZ", null, null);
        Assert.Equal("123456789012", Assert.Single(moves).AnimalNr);
    }
}
