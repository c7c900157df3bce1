/*
 * Turns a list of CRHZReport records, passed in as the navigation parameter, into a
 * ReportCrhzReport that shows only five chosen columns, and offers a back button that returns to
 * the previous page.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraReports.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using winreg.Model;

namespace winreg.Reports.CrhzReport;

public sealed partial class ContainerCrhzReport : Page
{
    public ContainerCrhzReport()
    {
        this.InitializeComponent();
    }
    /// <summary>
    /// Stays null until a navigation supplies a List&lt;CRHZReport&gt;.
    /// </summary>
    private XtraReport Report { get; set; }
    protected override void OnNavigatedTo(NavigationEventArgs e)
    {
        base.OnNavigatedTo(e);
         // The as-cast yields null for any other parameter type, so Report is then left unset.
         var data = e.Parameter as List<CRHZReport>;
        if (data != null)
        {
             // Every column starts hidden, so only the flags switched on below appear.
             CRHZReportVisibleFields OtherColumns = new CRHZReportVisibleFields(
                crhzReportId: false, dAIRYCOW: false, dATUM: false, dATUMNAROD: false, datumOdsunu: false,
                dATUMUHYNU: false, exportFarm: false, farmId: false, id: false, otec: false, pLEMENO: false, pohlavie: false,
                rEGCISLO: false, rEGCISLOMATKA: false, speciesCode: false, speciesShortName: false, sRST: false, stat: false,
                sTATMATKA: false, sUCKLERCOW: false, transferFarm: false, transferState: false, typ: false, uDALOST: false, stav: false
            );
            var PLEMENO = data.Select(a=>a.UDALOST).Distinct().ToList();
             // Only REGCISLO, DATUM, UDALOST, Stav and PLEMENO become visible.
             OtherColumns.REGCISLO = true;     OtherColumns.DATUM = true;     OtherColumns.UDALOST = true;     OtherColumns.Stav = true;     OtherColumns.PLEMENO = true;
            var countPleno = PLEMENO.Count();
            
            // The column flags and the rows are bundled together before the report is built from
            // them.
            var PrintData = new DataForCrhzReport(OtherColumns, data);
            
            Report = new ReportCrhzReport(PrintData);
        }
    }

    private void btnBack_Click(object sender, RoutedEventArgs e)
    {
        // Guards against calling GoBack when the frame has no history.
        if (Frame.CanGoBack)
        {
            Frame.GoBack();
        }
    }
}
