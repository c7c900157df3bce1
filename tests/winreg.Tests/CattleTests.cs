/*
 * Checks the cattle report upload without a window. Each test builds a Cehz report with NewReport
 * and Row, turns it into formatted XML through Xml, and asserts on the parsed document. It then
 * sends the XML with Upload and inspects what the fixture's server recorded in its registry. The
 * constructor points the settings at that server, clears the stored token and resets the shared
 * licence flag before every test. The last test checks the ear-tag completion rules of
 * FullFillAnimalId directly, with no upload.
 */
extern alias app;
using System.Globalization;
using System.Reflection;
using System.Xml.Linq;
using app::winreg.Helpers;
using app::winreg.Helpers.ApiModel;
using app::winreg.Helpers.DAO;
using app::winreg.Model;
using Xunit;

namespace winreg.Tests;

/// <summary>
/// The cattle report form's upload (J29) as far as it runs without a window: the Cehz report that
/// CreateCRHZReport.submitReport fills, serialised and formatted as it is uploaded, and the upload to the
/// CRHZ stand-in; and the ear-tag completion the form and OtherAnimalPage run on every code (J26, J51).
/// </summary>
public class CattleTests : IClassFixture<CrhzFixture>
{
    /// <summary>
    /// All tests in the class share one fixture through IClassFixture, so its registry keeps
    /// reports from earlier tests. That is why the tests read the last stored report or compare
    /// counts instead of totals.
    /// </summary>
    private readonly CrhzFixture crhz;

    public CattleTests(CrhzFixture crhz)
    {
        this.crhz = crhz;
        TestEnv.Init();
        // Login and upload both read this setting, so it must point at the fixture's server before
        // Upload signs in.
        TestEnv.Set("cehzApiPath", crhz.Server.BaseUrl);
        // An empty token keeps a sign-in stored by an earlier test from carrying over.
        TestEnv.Set("CehzAccessToken", "");
        // AppDataDAO.Instance is one shared object, so the flag is reset in case another test left
        // it set.
        AppDataDAO.Instance.licenceExpired = false;
    }

    /// <summary>The report data as submitReport (CreateCRHZReport.SubmitReports) sets it.</summary>
    private static Cehz NewReport(string reportType) => new Cehz
    {
        Druh = "HD", Typ = reportType, Datum = DateTime.Now.ToString("dd.MM.yyyy"),
        Kod = string.Format("{0} {1}{2}.{3}.{4}_{5}_{6}", reportType, "SK100001", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, "HD", 1),
        ReportId = "", Uzivatel = "", PocetRiadkov = "", PocetZnakov = "", DatumStart = "", DatumKoniec = "", DobaZadavania = "",
        Uzivatel2 = "", PocetRiadkov2 = "", PocetZnakov2 = "", DatumStart2 = "", DatumKoniec2 = "", DobaZadavania2 = "",
        Hlavicka = new Hlavicka(),
        Riadky = new Riadky { Riadok = new List<CRHZReport>() }
    };

    /// <summary>
    /// Builds line nr, written later as the attribute cislo with the value "r" plus nr. The
    /// day.month.four-digit-year input is parsed culture-independently and stored as two-digit day,
    /// month and year with no separators.
    /// </summary>
    private static CRHZReport Row(int nr, string datum) => new CRHZReport
    {
        CisloRiadku = nr, List = 1, Cislo = "r" + nr,
        DATUM = DateTime.ParseExact(datum, "dd.MM.yyyy", CultureInfo.InvariantCulture).ToString("ddMMyy")
    };

    /// <summary>Serialised and formatted as submitReport uploads it.</summary>
    private static string Xml(Cehz hd, string reportType)
    {
        // Type Z is serialised under the root name hd-z and every other type under hd-p. The
        // DOCTYPE assertions expect the DTD named the same way.
        string xml = Utils.Serialize<Cehz>(hd, reportType == "Z" ? "hd-z" : "hd-p");
        // Strips the standard xsi and xsd namespace declarations from the text, which is why the
        // root can be asserted to carry no attributes.
        xml = xml.Replace("xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"", "");
        // The formatted text is what the tests parse, and it must begin with the DOCTYPE they
        // check.
        return Utils.FormatXml(xml);
    }

    /// <summary>
    /// Signs in, redirects ApiHelper, then uploads. When rightGrid is true it passes the grid code
    /// the server issued; otherwise it passes "0000", which the tests use to get a refused grid.
    /// </summary>
    private CRHZUploadResponse Upload(string xml, string fileName, bool rightGrid)
    {
        // Asserting the login makes a failed sign-in fail the test here rather than inside the
        // upload.
        Assert.True(AuthenticationHelper.Instance.doLogin("farmar1", "heslo1", false));
        // ApiHelper keeps the API path it found first; it is pointed at this stand-in.
        typeof(ApiHelper).GetField("cehzUrl", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, crhz.Server.BaseUrl);
        // The grid position is asked for in either case, as the form does before the farmer types the code.
        string code = StandIns.GridCode();
        // The file name is the report code plus ".xml". The response's correctGrid tells whether
        // the grid code was accepted.
        return new ApiHelper().ApiReportUpload(xml, fileName + ".xml", rightGrid ? code : "0000");
    }

    [Fact]
    public void A_herd_change_report_is_written_as_hd_z_with_the_farm_header_and_uploaded()
    {
        // With type Z, Kod starts with "Z " followed by the farm code, the current date as
        // year.month.day, and "_HD_1". Xml then picks the hd-z root.
        Cehz hd = NewReport("Z");
        // A herd-change header fills only the farm's own fields. The ZDROJ fields stay unset, so
        // no ZDROJ_REG_CISLO element is written.
        hd.Hlavicka.RegCislo = "SK100001";
        hd.Hlavicka.Nazov = "";
        hd.Hlavicka.Ico = "";
        // A birth (event 80) of SK123456789012 with its dam and breeds, then its birth-date row.
        CRHZReport rd = Row(1, "01.03.2024");
        rd.Stat = "SK";
        rd.REGCISLO = "123456789012";
        rd.UDALOST = "80";
        rd.STATMATKA = "SK";
        rd.REGCISLOMATKA = "";
        rd.PLEMENO1 = "SM";
        rd.KRV1 = "100";
        rd.SRST = "1";
        rd.SUCKLERCOW = "0";
        rd.DAIRYCOW = "0";
        hd.Riadky.Riadok.Add(rd);
        // The second row has empty identity and event fields, yet the registry still counts it as
        // one of two lines.
        CRHZReport rdDate = Row(2, "01.03.2024");
        rdDate.Stat = "";
        rdDate.REGCISLO = "";
        rdDate.UDALOST = "";
        hd.Riadky.Riadok.Add(rdDate);

        string xml = Xml(hd, "Z");

        // StartsWith requires the DOCTYPE to be the very first text, naming the hd-z DTD that
        // matches the chosen root.
        Assert.StartsWith("<!DOCTYPE CEHZ PUBLIC \"-//CEHZ Mapping DTD 1.0//EN\" \"http://www.cehz.sk/dtd/hd-z.dtd\"", xml);
        XElement root = XDocument.Parse(xml).Root;
        Assert.Equal("CEHZ", root.Name.LocalName);
        Assert.Empty(root.Attributes());
        // The first five children are compared as a sequence, so their order is part of the
        // format.
        Assert.Equal(new[] { "DRUH", "TYP", "DATUM", "KOD", "REPORT_ID" }, root.Elements().Take(5).Select(e => e.Name.LocalName));
        Assert.Equal("SK100001", (string)root.Element("HLAVICKA").Element("REG_CISLO"));
        Assert.Null(root.Element("HLAVICKA").Element("ZDROJ_REG_CISLO"));
        var rows = root.Element("RIADKY").Elements("RIADOK").ToList();
        // Each row's number appears as the cislo attribute, not as a child element.
        Assert.Equal(new[] { "r1", "r2" }, rows.Select(r => (string)r.Attribute("cislo")));
        Assert.Equal("010324", (string)rows[0].Element("DATUM"));
        Assert.Equal("123456789012", (string)rows[0].Element("REG_CISLO"));
        Assert.Equal("SM", (string)rows[0].Element("PLEMENO_1"));
        // The form's own fields stay out of the upload.
        Assert.Null(rows[0].Element("FarmId"));
        Assert.Null(rows[0].Element("Rusenie"));

        // The report code also serves as the file name, and the issued grid code is passed.
        CRHZUploadResponse resp = Upload(xml, hd.Kod, true);
        Assert.True(resp.correctGrid);
        Assert.NotNull(resp.data);
        // What the registry took from the upload.
        var stored = crhz.Server.Registry["reports"]!.AsArray().Last()!;
        Assert.Equal(hd.Kod, (string)stored["reportCode"]!);
        Assert.Equal("Z", (string)stored["type"]!);
        Assert.Equal(2, stored["lines"]!.AsArray().Count);
    }

    [Fact]
    public void A_movement_document_is_written_as_hd_p_with_source_target_and_trader_and_a_wrong_grid_is_refused()
    {
        // PA is not Z, so Xml writes an hd-p document.
        Cehz hd = NewReport("PA");
        // A movement header uses the source, target and trader groups plus RUSENIE. The assertion
        // below expects exactly these eleven elements in this order, so the farm-only fields stay
        // unset.
        hd.Hlavicka.ZDROJREGCISLO = "SK100001";
        hd.Hlavicka.ZDROJNAZOV = "";
        hd.Hlavicka.ZDROJDATUM = "";
        hd.Hlavicka.CIELREGCISLO = "SK200001";
        hd.Hlavicka.CIELNAZOV = "";
        hd.Hlavicka.CIELDATUM = "";
        hd.Hlavicka.CIELICO = "";
        hd.Hlavicka.OBCHREGCISLO = "";
        hd.Hlavicka.OBCHNAZOV = "";
        hd.Hlavicka.OBCHDATUM = "";
        hd.Hlavicka.RUSENIE = "0";
        CRHZReport rd = Row(1, "02.03.2024");
        rd.Stat = "SK";
        rd.REGCISLO = "123456789012";
        // An empty string is written as an empty DATUM_UHYNU element, while UDALOST, never set
        // here, is left out of the row.
        rd.DATUMUHYNU = "";
        hd.Riadky.Riadok.Add(rd);

        string xml = Xml(hd, "PA");

        Assert.Contains("\"http://www.cehz.sk/dtd/hd-p.dtd\"", xml);
        XElement head = XDocument.Parse(xml).Root.Element("HLAVICKA");
        Assert.Equal(new[] { "ZDROJ_REG_CISLO", "ZDROJ_NAZOV", "ZDROJ_DATUM", "CIEL_REG_CISLO", "CIEL_NAZOV", "CIEL_DATUM", "CIEL_ICO",
            "OBCH_REG_CISLO", "OBCH_NAZOV", "OBCH_DATUM", "RUSENIE" }, head.Elements().Select(e => e.Name.LocalName));
        XElement row = XDocument.Parse(xml).Root.Element("RIADKY").Element("RIADOK");
        Assert.Null(row.Element("UDALOST"));
        Assert.Equal("", (string)row.Element("DATUM_UHYNU"));

        // The count is taken before the refused upload to show that a wrong grid stores nothing.
        int before = crhz.Server.Registry["reports"]!.AsArray().Count;
        Assert.False(Upload(xml, hd.Kod, false).correctGrid);
        Assert.Equal(before, crhz.Server.Registry["reports"]!.AsArray().Count);

        CRHZUploadResponse resp = Upload(xml, hd.Kod, true);
        Assert.True(resp.correctGrid);
        var stored = crhz.Server.Registry["reports"]!.AsArray().Last()!;
        // The registry records a PA upload as type P and takes the target farm from the CIEL
        // registration number.
        Assert.Equal("P", (string)stored["type"]!);
        Assert.Equal("SK200001", (string)stored["farmToCode"]!);
    }

    [Fact]
    public void Ear_tags_are_completed_to_fourteen_characters_with_the_country()
    {
        // The tests reset warning to empty before each case whose message they check.
        string warning = "";
        // A bare number gets the default country SK, and zeros fill the gap to fourteen
        // characters: 2 letters plus 7 zeros plus 5 digits.
        Assert.Equal("SK000000012345", Utils.FullFillAnimalId("12345", ref warning));
        Assert.Equal("", warning);
        // A lower-case country prefix is upper-cased and kept, then padded: 2 letters plus 3 zeros
        // plus 9 digits makes 14.
        Assert.Equal("CZ000123456789", Utils.FullFillAnimalId("cz123456789", ref warning));
        // Longer codes are cut to fourteen characters.
        Assert.Equal("SK123456789012", Utils.FullFillAnimalId("SK1234567890123", ref warning));
        // Empty input gives an empty result.
        Assert.Equal("", Utils.FullFillAnimalId("", ref warning));

        // Letters inside the number are kept and padded like digits (2 plus 6 zeros plus 6
        // characters), but they set a warning.
        Assert.Equal("SK00000012A345", Utils.FullFillAnimalId("12A345", ref warning));
        Assert.Equal("Kód obsahuje písmená.", warning);

        warning = "";
        // A hyphen rejects the whole code: the result is empty and a warning is set.
        Assert.Equal("", Utils.FullFillAnimalId("12-345", ref warning));
        Assert.Equal("Nepovolené špeciálne znaky", warning);

        warning = "";
        // An unrecognised letter prefix is still upper-cased and padded (2 plus 7 zeros plus 5
        // digits), with a warning about the country.
        Assert.Equal("ČS000000012345", Utils.FullFillAnimalId("čs12345", ref warning));
        Assert.Equal("Npodporovaný kód štátu.", warning);
    }
}
