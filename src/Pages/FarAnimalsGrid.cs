/*
 * Maps data rows into grid objects that each describe one animal and its report state, or builds
 * one directly from values through the constructor. toFarAnimalsGrid walks the first table of a
 * DataSet and hands each row to toFarAnimalsGridRow. That method reads every column by name
 * through Helpers.Utils.GetValue and uses GetNullableDate for the three date columns. The
 * constructor instead converts its loosely typed date arguments itself, leaving a date property
 * null when its input text is empty.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace winreg.Pages;

/// <summary>
/// Each instance holds one grid row. The string properties keep column text as given, while datum,
/// datumUdalosti and deliveryDate hold parsed nullable DateTime values.
/// </summary>
public class FarAnimalsGrid
{
    /// <summary>
    /// Leaves every property at its default so that toFarAnimalsGridRow can fill them one by one.
    /// </summary>
    public FarAnimalsGrid() { }
    public FarAnimalsGrid(
        string speciesShortName,
        string animalCode,
        string bornDate,
        string color,
        string bornFarmName,
        string sex,
        string bloodRace,
        string sucklerCow,
        string dairyCow,
        string ColumnForColorInDataTable,
        bool isSelected,
        int rowIndex,
        int crhzReportStatus,
        string crhzReportStatusText,
        string crhzActionType,
        string crhzReportId,
        string animalCodeWithRId,
        object datum,
        string udalost,
        string TransferFarm,
        string MotherCode,
        string fatherCode,
        string deliveryDate,
        string DATUMUHYNU,
        object datumOdoslania)
    {
        this.ColumnForColorInDataTable = ColumnForColorInDataTable;
        this.speciesShortName = speciesShortName;
        this.animalCode = animalCode;
        this.bornDate = bornDate;
        this.color = color;
        this.bornFarmName = bornFarmName;
        this.sex = sex;
        this.bloodRace = bloodRace;
        this.sucklerCow = sucklerCow;
        this.dairyCow = dairyCow;
        this.IsSelected = isSelected;
        this.rowIndex = rowIndex;
        this.CrhzReportStatus = crhzReportStatus;
        this.CrhzReportStatusText = crhzReportStatusText;
        this.CrhzActionType = crhzActionType;
        this.CrhzReportId = crhzReportId;
        this.animalCodeWithRId = animalCodeWithRId;
        this.udalost = udalost;
        this.TransferFarm = TransferFarm;
        this.MotherCode = MotherCode;
        // datum arrives as an object, and its text form decides the result: empty text leaves the
        // property null, and any other text goes through DateTime.Parse.
        if (!string.IsNullOrEmpty(datum.ToString()))
        {
            this.datum = DateTime.Parse(datum.ToString());
        }

        // The datumOdoslania argument is what fills datumUdalosti, using the same empty check and
        // parse as datum.
        if (!string.IsNullOrEmpty(datumOdoslania.ToString()))
        {
            this.datumUdalosti = DateTime.Parse(datumOdoslania.ToString());
        }

        this.FatherCode = fatherCode;
        // Unlike the two dates above, deliveryDate goes through TryParse, so text that is not a
        // date leaves the property null instead of throwing.
        if (!string.IsNullOrEmpty(deliveryDate.ToString()))
        {
            DateTime deliveryDateTime;
            if (DateTime.TryParse(deliveryDate, out deliveryDateTime))
            {
                this.deliveryDate = deliveryDateTime;
            }
        }
        // An empty DATUMUHYNU string leaves the property null rather than storing an empty string.
        // The value stays text and is not parsed.
        if(!string.IsNullOrEmpty(DATUMUHYNU.ToString()))
        {
            this.DATUMUHYNU = DATUMUHYNU;
        }

        
    }
    public string ColumnForColorInDataTable { get; set; }
    public string? speciesShortName { get; set; }
    public string? animalCode { get; set; }
    public string? bornDate { get; set; }
    public string? color { get; set; }
    public string? bornFarmName { get; set; }
    public string? sex { get; set; }
    public string? bloodRace { get; set; }
    public string? sucklerCow { get; set; }
    public string? dairyCow { get; set; }
    public bool IsSelected { get; set; }
    public int rowIndex { get; set; }
    public int CrhzReportStatus { get; set; }
    public string CrhzReportStatusText { get; set; }
    public string? CrhzActionType { get; set; }
    public string CrhzReportId { get; set; }
    public string? animalCodeWithRId { get; set; }

    public DateTime? datum { get; set; }
    public DateTime? datumUdalosti { get; set; }
    public string? udalost { get; set; }
    public string TransferFarm { get; set; }
    public string MotherCode { get; set; }
    public string FatherCode { get; set; }
    public DateTime? deliveryDate { get; set; }

    public string? DATUMUHYNU { get; set; }
    public string? reportCode { get; set; }
    /// <summary>
    /// Reads only ds.Tables[0]. The result has one item per row, in the table's row order, and an
    /// empty table gives an empty list.
    /// </summary>
    public static List<FarAnimalsGrid> toFarAnimalsGrid(DataSet ds)
    {
        List<FarAnimalsGrid> res = new List<FarAnimalsGrid>();
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            res.Add(toFarAnimalsGridRow(dr));
        }

        return res;
    }
    /// <summary>
    /// Every property is read by column name. reportCode is set here even though the constructor
    /// has no parameter for it.
    /// </summary>
    public static FarAnimalsGrid toFarAnimalsGridRow(DataRow dr)
    {
        FarAnimalsGrid g = new FarAnimalsGrid();

        g.speciesShortName = Helpers.Utils.GetValue<string?>(dr, "speciesShortName");
        g.animalCode = Helpers.Utils.GetValue<string?>(dr, "animalCode");
        g.bornDate = Helpers.Utils.GetValue<string?>(dr, "bornDate");
        g.color = Helpers.Utils.GetValue<string?>(dr, "color");
        g.bornFarmName = Helpers.Utils.GetValue<string?>(dr, "bornFarmName");
        g.sex = Helpers.Utils.GetValue<string?>(dr, "sex");
        g.bloodRace = Helpers.Utils.GetValue<string?>(dr, "bloodRace");
        g.sucklerCow = Helpers.Utils.GetValue<string?>(dr, "sucklerCow");
        g.dairyCow = Helpers.Utils.GetValue<string?>(dr, "dairyCow");
        g.IsSelected = Helpers.Utils.GetValue<bool>(dr, "IsSelected");
        g.rowIndex = Helpers.Utils.GetValue<int>(dr, "rowIndex");
        g.CrhzReportStatus = Helpers.Utils.GetValue<int>(dr, "CrhzReportStatus");
        g.CrhzReportStatusText = Helpers.Utils.GetValue<string?>(dr, "CrhzReportStatusText");
        g.CrhzActionType = Helpers.Utils.GetValue<string?>(dr, "CrhzActionType");
        g.CrhzReportId = Helpers.Utils.GetValue<string?>(dr, "CrhzReportId");
        g.animalCodeWithRId = Helpers.Utils.GetValue<string?>(dr, "animalCodeWithRId");
        // A database null in datum, datumUdalosti or deliveryDate leaves the property null here.
        g.datum = GetNullableDate(dr, "datum");
        g.datumUdalosti = GetNullableDate(dr, "datumUdalosti");
        g.udalost = Helpers.Utils.GetValue<string?>(dr, "udalost");
        g.TransferFarm = Helpers.Utils.GetValue<string?>(dr, "TransferFarm");
        g.MotherCode = Helpers.Utils.GetValue<string?>(dr, "MotherCode");
        g.FatherCode = Helpers.Utils.GetValue<string?>(dr, "FatherCode");
        g.deliveryDate = GetNullableDate(dr, "deliveryDate");
        g.DATUMUHYNU = Helpers.Utils.GetValue<string?>(dr, "DATUMUHYNU");
        g.reportCode = Helpers.Utils.GetValue<string?>(dr, "reportCode");
        return g;


    }

    /// <summary>
    /// Returns null only when the column exists and holds a database null. In every other case,
    /// including a column the table lacks, the lookup is left to
    /// Helpers.Utils.GetValue&lt;DateTime&gt;, and its DateTime result is widened to DateTime?.
    /// </summary>
    private static DateTime? GetNullableDate(DataRow dr, string column)
    {
        return dr.Table.Columns.Contains(column) && dr.IsNull(column)
            ? (DateTime?)null
            : Helpers.Utils.GetValue<DateTime>(dr, column);
    }
}
