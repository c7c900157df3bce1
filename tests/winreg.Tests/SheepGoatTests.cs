extern alias app;
using System.Data;
using System.Reflection;
using System.Runtime.CompilerServices;
using ExcelDataReader;
using app::winreg.ViewModel;
using Xunit;

namespace winreg.Tests;

/// <summary>The import templates the sheep and goat forms hand out (J83, J89) are what their import reads.</summary>
public class SheepGoatTemplateTests
{
    /// <summary>The first sheet with its first row as column names, as Utils.ExcelToDataTable reads the chosen file.</summary>
    internal static DataTable ReadTemplate(string name)
    {
        // As App's constructor does before any Excel file is read.
        System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
        using var stream = File.OpenRead(Path.Combine(AppContext.BaseDirectory, "Assets", "Templates", name));
        using var reader = ExcelReaderFactory.CreateReader(stream);
        return reader.AsDataSet(new ExcelDataSetConfiguration
        {
            ConfigureDataTable = _ => new ExcelDataTableConfiguration { UseHeaderRow = true }
        }).Tables[0];
    }

    /// <summary>The form's own schema check, on a form the window has not built.</summary>
    private static bool Check<T>(string method, DataTable dt)
    {
        object form = RuntimeHelpers.GetUninitializedObject(typeof(T));
        return (bool)typeof(T).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { dt });
    }

    [Fact]
    public void The_shipped_templates_pass_the_forms_schema_checks()
    {
        DataTable importSheeps = ReadTemplate("ImportSheeps.xlsx");
        Assert.Equal(0, importSheeps.Rows.Count);
        Assert.True(Check<CreateOvCRHZViewModel>("ValidateImportSchema", importSheeps));
        // The sheep import reads the breeds 2 to 4 beside the columns its schema check names.
        Assert.Contains("Plemeno 4", importSheeps.Columns.Cast<DataColumn>().Select(c => c.ColumnName));

        // The export template (any report type but 0) lists ear tags only.
        DataTable exportSheeps = ReadTemplate("ExportSheeps.xlsx");
        Assert.True(Check<CreateOvCRHZViewModel>("ValidateExportSchema", exportSheeps));
        Assert.False(Check<CreateOvCRHZViewModel>("ValidateImportSchema", exportSheeps));

        Assert.True(Check<CreateKyCRHZViewModel>("ValidateImportSchema", ReadTemplate("ImportGoats.xlsx")));
    }
}
