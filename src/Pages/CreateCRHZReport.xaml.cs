/*
 * Sets up a WinUI page whose fields hold report lists, view models, flags and previous codes for
 * creating reports. The constructor builds the controls, turns on page caching, and asks for focus
 * on the page and then on lstReportType. A Loaded handler asks for focus on lstReportType again.
 */
using System.Data;
using Windows.Storage.Pickers;
using ExcelDataReader;
using ExcelDataReader.Log;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation.Peers;
using Microsoft.UI.Xaml.Automation.Provider;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using MySqlX.XDevAPI.Relational;
using winreg.Helpers;
using winreg.Model;
using winreg.ViewModel;
using WinRT;
using IOPath = System.IO.Path;
using Thickness = Microsoft.UI.Xaml.Thickness;

namespace winreg.Pages;

public sealed partial class CreateCRHZReport : Page
{
    /// <summary>
    /// Static, so one window reference is shared by every instance of this page.
    /// </summary>
    public static WinRegWindow instanceWinRegWindow;

    private CRHZCreateReportData animalIdlist;


    private readonly List<CRHZReport> createdList = new();
    private DataTable dtActions;
    private readonly ReportViewModel _ReportSource = new();
    private readonly ReportDetailViewModel _ReportDetailSource = new();

    public TextBox transferFarmIdTextBox;

    public static CreateCRHZReport instanceCreateCRHZReport;


    private string raceUserInput = "";

    /// <summary>
    /// Groups report lists under integer keys.
    /// </summary>
    private Dictionary<int, List<CRHZReport>> printReports = new();
    private bool bKeepRaceOnSave;
    private bool bKeepFatherOnSave;
    private bool bIsDoubleTapped;
    private string fromDecimalSeparator = ".";
    private string toDecimalSeparator = ",";
    private string prevAnimalCode = "";
    private string prevMotherCode = "";
    private string oldFarmId = "";
    private string _confirmedUnknownFather;

    private bool lstRace1_Back_Press;
    private bool lstRace2_Back_Press;
    private bool lstRace3_Back_Press;
    private bool lstRace4_Back_Press;

    private bool bSerachMotherStart;

    /// <summary>
    /// Holds every PickerLocationId value, as returned by Enum.GetValues.
    /// </summary>
    private IReadOnlyList<PickerLocationId> pickerLocationIds { get; set; } =
        new List<PickerLocationId>(Enum.GetValues<PickerLocationId>());

    private IReadOnlyList<PickerViewMode> pickerViewModes { get; set; } =
        new List<PickerViewMode>(Enum.GetValues<PickerViewMode>());

    private CRHZReport recordForUpdate;


    public CreateCRHZReport()
    {
        InitializeComponent();
        // The frame keeps and reuses this instance on return navigation, so field values persist
        // between visits.
        NavigationCacheMode = NavigationCacheMode.Enabled;
        // Focus requests made here, before the page is loaded, may not take effect, so the Loaded
        // handler repeats the request.
        Focus(FocusState.Programmatic);
        lstReportType.Focus(FocusState.Programmatic);
        // Loaded fires each time the page enters the visual tree, including when a cached instance
        // is shown again.
        Loaded += UserControl_Loaded;
    }

    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
        lstReportType.Focus(FocusState.Programmatic);
    }
}
