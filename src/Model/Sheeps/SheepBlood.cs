/*
 * Maps rows holding a CisKod and four PL values: the DataRow overload converts one row through
 * Utils, and the DataSet overload applies it to each row of the first table.
 */
using System.Data;

namespace winreg.Model.Sheeps;

public class SheepBlood
{
    public float PL1 { get; set; }
    public float PL2 { get; set; }
    public float PL3 { get; set; }
    public float PL4 { get; set; }
    public string CisKod { get; set; }

    /// <summary>
    /// All five columns must exist; a missing one makes the indexer throw.
    /// </summary>
    public static SheepBlood toSheepBlood(DataRow dr)
    {
        SheepBlood sb = new SheepBlood();
        sb.CisKod = winreg.Helpers.Utils.setDbNullToEmpty(dr["CisKod"]);
        sb.PL1 = winreg.Helpers.Utils.setDbNullToFloat(dr["PL1"]);
        sb.PL2 = winreg.Helpers.Utils.setDbNullToFloat(dr["PL2"]);
        sb.PL3 = winreg.Helpers.Utils.setDbNullToFloat(dr["PL3"]);
        sb.PL4 = winreg.Helpers.Utils.setDbNullToFloat(dr["PL4"]);
        return sb;
    }

    public static List<SheepBlood> toSheepBlood(DataSet ds)
    {
        List<SheepBlood> rowsOV = new List<SheepBlood>();

        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            rowsOV.Add(toSheepBlood(dr));
        }

        return rowsOV;
    }
}
