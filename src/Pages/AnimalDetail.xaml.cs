/*
 * Loads and shows one animal's detail page. On navigation with a string animal code, it cancels
 * any earlier load. It then collects offspring and insemination records from the PLIS API for
 * every breeder code linked to the current farm, and reads the animal's own row and blood-race
 * shares from MySQL on a background thread. Results go into labels and grids, and a panel is made
 * visible only when its data came back non-empty. A single token source, replaced on each visit,
 * ties every await to the current visit so that stale results are dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace winreg.Pages;

public sealed partial class AnimalDetail : Microsoft.UI.Xaml.Controls.Page
{
    /// <summary>
    /// Token source for the load in progress, or null after leaving the page. Both loading methods
    /// check its token after each await, so a result from an earlier visit never overwrites the
    /// labels.
    /// </summary>
    private System.Threading.CancellationTokenSource? _loadCts;

    public AnimalDetail()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// The method is async void, so nothing awaits it and any exception must be caught here.
    /// Cancellation is ignored silently; other errors are logged, which can leave the page partly
    /// filled.
    /// </summary>
    protected override async void OnNavigatedTo(Microsoft.UI.Xaml.Navigation.NavigationEventArgs e)
    {
        base.OnNavigatedTo(e);

        // Cancel the old source before disposing it so a still-running load sees the cancellation,
        // then create a fresh source for this visit.
        _loadCts?.Cancel();
        _loadCts?.Dispose();
        _loadCts = new System.Threading.CancellationTokenSource();
        var cancellationToken = _loadCts.Token;

        // Only a string parameter starts loading; any other parameter leaves every panel as the
        // XAML defines it.
        if (e.Parameter is string animalCode)
        {
            try
            {
                await this.fillDetail(animalCode, cancellationToken);
            }
            catch (OperationCanceledException) { }
            catch (System.Exception ex)
            {
                Helpers.LogMessage.Instance.SaveLogMessage("Error", "AnimalDetail.OnNavigatedTo() failed", ex.ToString());
            }
        }
    }

    protected override void OnNavigatedFrom(Microsoft.UI.Xaml.Navigation.NavigationEventArgs e)
    {
        // Cancelling here makes a pending load throw OperationCanceledException at its next check,
        // so no UI is touched after the page is left.
        _loadCts?.Cancel();
        _loadCts?.Dispose();
        _loadCts = null;
        base.OnNavigatedFrom(e);
    }

    /// <summary>
    /// Holds the lists merged across all breeder codes. A list stays null when no code returned any
    /// rows for it.
    /// </summary>
    private struct PlisData
    {
        public List<winreg.Helpers.PlisApiModel.PlistAnimalOffspring> plistAnimalOffspring;
        public List<winreg.Helpers.PlisApiModel.Insem> plistInsem;
    }

    /// <summary>
    /// Loads the PLIS data first, then the database rows, checking for cancellation between the
    /// stages.
    /// </summary>
    private async System.Threading.Tasks.Task fillDetail(string animalCode, System.Threading.CancellationToken cancellationToken)
    {
        PlisData plisData = await this.getPlisDataAsync(animalCode, cancellationToken);
        cancellationToken.ThrowIfCancellationRequested();

        if (plisData.plistAnimalOffspring != null && plisData.plistAnimalOffspring.Count > 0)
        {
            this.gvTelata.Visibility = this.telataPanel.Visibility = this.gvInsem.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
            this.DataGridTelata.ItemsSource = plisData.plistAnimalOffspring;
        }

        if (plisData.plistInsem != null && plisData.plistInsem.Count > 0)
        {
            // The last calving date starts from IDAOT of the first insemination record. When
            // offspring exist, it is replaced by their latest DATNAR; for example, births on
            // 03.05.2021 and 11.04.2023 give 11.04.2023.
            DateTime? lastOtel = plisData.plistInsem[0].IDAOT;
            if (plisData.plistAnimalOffspring != null && plisData.plistAnimalOffspring.Count > 0)
            {
                lastOtel = plisData.plistAnimalOffspring.Max(m => m.DATNAR);
            }
            this.gvTelata.Visibility = this.telataPanel.Visibility = this.gvInsem.Visibility = this.lnInsem.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
            // The insemination date and the sire text both come from index 0, in the order the API
            // returned the records.
            this.lblLastInsemVal.Text = plisData.plistInsem[0].IDAIN.ToString("dd.MM.yyyy");
            // Max over nullable dates can be null, for example when every DATNAR is null; the
            // label is then left empty.
            this.lblLastOtelVal.Text = lastOtel.HasValue ? lastOtel.Value.ToString("dd.MM.yyyy") : "";
            this.lblLastOtecVal.Text = $"{plisData.plistInsem[0].IBLIN}-{plisData.plistInsem[0].IBREG}";
        }

        var dbHelper = new Helpers.DbHelper();
        var animalParams = new List<MySql.Data.MySqlClient.MySqlParameter> { new MySql.Data.MySqlClient.MySqlParameter("@animalCode", animalCode) };
        // Both queries run on a pool thread so the UI thread is not blocked. The token is checked
        // before each query, so a cancelled visit skips the second query.
        var (offspringDs, bloodDs) = await System.Threading.Tasks.Task.Run(() =>
        {
            cancellationToken.ThrowIfCancellationRequested();
            var offspring = dbHelper.ExecuteQuery("select * from farmanimals where animalCode = @animalCode", System.Data.CommandType.Text, animalParams.ToArray());
            cancellationToken.ThrowIfCancellationRequested();
            var blood = dbHelper.ExecuteQuery("select blood, raceOrder, race from bloodraces where animalCode = @animalCode", System.Data.CommandType.Text, animalParams.ToArray());
            return (offspring, blood);
        }, cancellationToken);

        // Checked again after resuming on the UI thread, because cancellation may have arrived
        // while the queries ran.
        cancellationToken.ThrowIfCancellationRequested();
        System.Data.DataSet? offspringQuery = offspringDs;
        System.Data.DataSet? bloodQuery = bloodDs;

        // Only the first matching row is shown; the detail panel stays hidden when there is no
        // row.
        if (offspringQuery != null && offspringQuery.Tables.Count > 0 && offspringQuery.Tables[0].Rows.Count > 0)
        {
            var row = offspringQuery.Tables[0].Rows[0];
            this.lblKodZvieraVal.Text = row["animalCode"].ToString();
            this.lblDruhZvieraVal.Text = row["speciesShortName"].ToString();
            this.lblPohlavieVal.Text = row["sex"].ToString();
            this.lblFarbaVal.Text = row["color"].ToString();
            this.lblKódVal.Text = row["farmCode"].ToString();
            this.lblNázovVal.Text = row["farmName"].ToString();
            this.lblObecVal.Text = row["villageName"].ToString();
            this.lblIČOVal.Text = row["ownerFiscalNumber"].ToString();
            this.lblNázovDrzitelVal.Text = row["ownerName"].ToString();
            this.lblTelefónVal.Text = row["ownerPhone"].ToString();
            // The birth date is turned into text, parsed back with the current culture, and then
            // reformatted as dd.MM.yyyy.
            this.lblDátumnarodeniaVal.Text = DateTime.Parse(row["bornDate"].ToString()).ToString("dd.MM.yyyy");
            this.lblFarmanarodeniaVal.Text = row["bornFarmCode"].ToString();
            this.lblNázovfarmyVal.Text = row["bornFarmName"].ToString();
            this.lblObecValNarod.Text = row["bornVillageName"].ToString();
            this.lblETVal.Text = row["et"].ToString();
            this.lblImportVal.Text = row["imported"].ToString();
            this.lblKodmatkyVal.Text = row["motherCode"].ToString();
            this.detailPanel.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
        }

        // Adds one AnimalBloodRaces per row, in query order; an empty table binds an empty list.
        if (bloodQuery != null && bloodQuery.Tables != null && bloodQuery.Tables.Count > 0)
        {
            var races = new List<AnimalBloodRaces>();
            foreach (System.Data.DataRow row in bloodQuery.Tables[0].Rows)
            {
                races.Add(new AnimalBloodRaces(row["raceOrder"].ToString(), row["race"].ToString(), row["blood"].ToString()));
            }
            this.raceGrid.ItemsSource = races;
        }
    }

    /// <summary>
    /// Looks up the breeder codes (chov) for the current farm code, then queries the API once per
    /// code for offspring and for inseminations, appending the results of each code.
    /// </summary>
    private async System.Threading.Tasks.Task<PlisData> getPlisDataAsync(string animalCode, System.Threading.CancellationToken cancellationToken)
    {
        PlisData plisData = new PlisData();
        var dbHelper = new Helpers.DbHelper();
        var chovParams = new List<MySql.Data.MySqlClient.MySqlParameter> { new MySql.Data.MySqlClient.MySqlParameter("@farmCode", Helpers.DAO.AppDataDAO.Instance.farmCode) };
        var chovQuery = await System.Threading.Tasks.Task.Run(() =>
        {
            cancellationToken.ThrowIfCancellationRequested();
            return dbHelper.ExecuteQuery("SELECT chov FROM plischovy WHERE cisfarmy = @farmCode", System.Data.CommandType.Text, chovParams.ToArray());
        }, cancellationToken);

        cancellationToken.ThrowIfCancellationRequested();
        // Returns the empty struct, with both lists null, when the query gave no result or no
        // rows, or when it returned anything other than exactly one table.
        if (chovQuery == null || chovQuery.Tables == null || chovQuery.Tables.Count != 1 || chovQuery.Tables[0].Rows.Count == 0)
        {
            return plisData;
        }

        var plisApiHelper = new Helpers.PlisApiHelper();

        foreach (System.Data.DataRow row in chovQuery.Tables[0].Rows)
        {
            cancellationToken.ThrowIfCancellationRequested();
            string chov = row["chov"].ToString();

            // The API calls take no token, so cancellation is noticed only after each call
            // returns.
            var animalOffsprings = await plisApiHelper.getAnimalOffspringsAsync(chov, animalCode);
            cancellationToken.ThrowIfCancellationRequested();
            if (animalOffsprings?.data != null && animalOffsprings.data.Count > 0)
            {
                // The first non-empty list is adopted as is, and lists from later breeder codes
                // are appended to it.
                if (plisData.plistAnimalOffspring == null)
                {
                    plisData.plistAnimalOffspring = animalOffsprings.data;
                }
                else
                {
                    plisData.plistAnimalOffspring.AddRange(animalOffsprings.data);
                }
            }

            var insems = await plisApiHelper.getAnimalInsemAsync(chov, animalCode);
            cancellationToken.ThrowIfCancellationRequested();
            if (insems?.data != null && insems.data.Count > 0)
            {
                if (plisData.plistInsem == null)
                {
                    plisData.plistInsem = insems.data;
                }
                else
                {
                    plisData.plistInsem.AddRange(insems.data);
                }
            }
        }

        return plisData;
    }

    /// <summary>
    /// Expects the details element to be a Panel whose first child is a Grid. Children 1, 3, 5, 7
    /// and 9 of that Grid receive the values. The sex code "02" shows "samica"; any other value
    /// shows "samec".
    /// </summary>
    private void DataGrid_LoadingRowDetails(object sender, CommunityToolkit.WinUI.UI.Controls.DataGridRowDetailsEventArgs e)
    {
        var row = e.Row;
        var data = (winreg.Helpers.PlisApiModel.PlistAnimalOffspring)row.DataContext;
        var grid = (Microsoft.UI.Xaml.Controls.Grid)((Microsoft.UI.Xaml.Controls.Panel)e.DetailsElement).Children[0];

        ((Microsoft.UI.Xaml.Controls.TextBlock)grid.Children[1]).Text = data.Farba;
        ((Microsoft.UI.Xaml.Controls.TextBlock)grid.Children[3]).Text = data.HMOTNAR.ToString();
        ((Microsoft.UI.Xaml.Controls.TextBlock)grid.Children[5]).Text = data.POHLAVIE == "02" ? "samica" : "samec";
        ((Microsoft.UI.Xaml.Controls.TextBlock)grid.Children[7]).Text = data.Oteclin;
        ((Microsoft.UI.Xaml.Controls.TextBlock)grid.Children[9]).Text = data.plemena;
    }

    private void DataGrid_LoadingRow(object sender, CommunityToolkit.WinUI.UI.Controls.DataGridRowEventArgs e)
    {
    }

    /// <summary>
    /// Goes back only if the frame has history; otherwise the click does nothing.
    /// </summary>
    private void ButtonSpat_Click(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
    {
        if (this.Frame.CanGoBack)
        {
            this.Frame.GoBack();
        }
    }

    /// <summary>
    /// Escape acts like the back button, with the same history check.
    /// </summary>
    private void OnKeyUp(object sender, Microsoft.UI.Xaml.Input.KeyRoutedEventArgs e)
    {
        if (e.Key == Windows.System.VirtualKey.Escape)
        {
            if (this.Frame.CanGoBack)
            {
                this.Frame.GoBack();
            }
        }
    }

    /// <summary>
    /// Narrows a copied row to the single cell in the currently focused column, replacing the
    /// default row content.
    /// </summary>
    private void raceGrid_CopyingRowClipboardContent(object sender, CommunityToolkit.WinUI.UI.Controls.DataGridRowClipboardEventArgs e)
    {
        var currentColumn = raceGrid.CurrentColumn;
        var selectedCell = e.ClipboardRowContent.Where(item => item.Column == currentColumn).First();
        e.ClipboardRowContent.Clear();
        e.ClipboardRowContent.Add(selectedCell);
    }

    /// <summary>
    /// Same single-cell copy behaviour for the offspring grid.
    /// </summary>
    private void DataGridTelata_CopyingRowClipboardContent(object sender, CommunityToolkit.WinUI.UI.Controls.DataGridRowClipboardEventArgs e)
    {
        var currentColumn = DataGridTelata.CurrentColumn;
        var selectedCell = e.ClipboardRowContent.Where(item => item.Column == currentColumn).First();
        e.ClipboardRowContent.Clear();
        e.ClipboardRowContent.Add(selectedCell);
    }
}
