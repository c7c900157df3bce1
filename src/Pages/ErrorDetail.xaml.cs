/*
 * Shows the detail of one reported animal and its error, plus a grid of its breed shares.
 * Navigation hands in a report id and an animal code, which fillDetail uses to run two
 * parameterised MySQL queries through DbHelper. The first row of the detail query fills the
 * labels. The race query's rows become AnimalBloodRaces items for raceGrid. Copying from raceGrid
 * is narrowed to the current column's cell.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CommunityToolkit.WinUI.UI.Controls;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using MySql.Data.MySqlClient;
using winreg.Helpers;

namespace winreg.Pages
{
    public sealed partial class ErrorDetail : Page
    {
        public ErrorDetail()
        {
            this.InitializeComponent();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            // Any other parameter type, including null, leaves the page unfilled because
            // fillDetail is never called.
            if (e.Parameter is CRHZAnimals.ErrorData errorData)
            {
                string reportId = errorData.ReportId;
                string animalCode = errorData.AnimalCode;
                fillDetail(reportId, animalCode);
            }
        }

        private void ButtonSpat_Click(object sender, RoutedEventArgs e)
        {
            // With an empty back stack the button does nothing.
            if (Frame.CanGoBack)
            {
                Frame.GoBack();
            }
        }

        private void fillDetail(string reportId, string animalCode)
        {
            DbHelper db = new DbHelper();
            // The same two parameter objects are passed to both queries through separate ToArray
            // copies of this list.
            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@reportId", reportId),
                new MySqlParameter("@animalCode", animalCode)
            };

            // The left joins can yield repeated rows for one animal, and the group by collapses
            // identical ones. Rows that still differ, such as several errText values for one line,
            // stay separate, and only the first of them is shown below.
            string detailQuery = @"select
                    d.cislo, d.udalost, m.operationName, e.errText,
                    d.datum as detailDatum, h.reportDate,
                    concat(d.statM, d.cisloM) as matka,
                    f.colorName,
                    d.dojciacaKrava,
                    d.dojnica,
                    h.speciesShortName,
                    h.farmCode,
                    h.farmName
                from reportheader h
                join reportdetail d on h.id = d.reportId
                left join reportdetailerror e on d.reportId = e.reportId and d.lineNr = e.lineNr
                left join messagecodes m on d.udalost = m.operationCode and h.speciesCode = m.speciesCode
                left join color f on d.farbaSrstiKod = f.colorCode
                where h.id = @reportId and d.cislo = @animalCode
                group by d.cislo, d.udalost, m.operationName, e.errText, d.datum, h.reportDate, d.statM,
                    d.cisloM, f.colorName, d.dojciacaKrava, d.dojnica, h.speciesShortName, h.farmCode, h.farmName;";
            DataSet detailData = db.ExecuteQuery(detailQuery, CommandType.Text, parameters.ToArray());

            // Each union branch reads one of the four race slots, so a matching detail row always
            // produces four result rows. A slot whose rate is null or 0 yields null in all three
            // columns. For example, race1Rate 50 and race2Rate 0 give a first row of 50, 1 and a
            // race name, and a second row of nulls.
            string raceQuery = @"select
                    case when (d.race1Rate is null or d.race1Rate = 0) then null else cast(d.race1Rate as signed) end as blood,
                    case when (d.race1Rate is null or d.race1Rate = 0) then null else 1 end as raceOrder,
                    case when (d.race1Rate is null or d.race1Rate = 0) then null else r.fullName end as race
                from reportheader h
                join reportdetail d on h.id = d.reportId
                left join animalraces r on d.race1Code = r.raceCode
                where h.id = @reportId and d.cislo = @animalCode
                union all
                select
                    case when (d.race2Rate is null or d.race2Rate = 0) then null else cast(d.race2Rate as signed) end as blood,
                    case when (d.race2Rate is null or d.race2Rate = 0) then null else 2 end as raceOrder,
                    case when (d.race2Rate is null or d.race2Rate = 0) then null else r.fullName end as race
                from reportheader h
                join reportdetail d on h.id = d.reportId
                left join animalraces r on d.race2Code = r.raceCode
                where h.id = @reportId and d.cislo = @animalCode
                union all
                select
                    case when (d.race3Rate is null or d.race3Rate = 0) then null else cast(d.race3Rate as signed) end as blood,
                    case when (d.race3Rate is null or d.race3Rate = 0) then null else 3 end as raceOrder,
                    case when (d.race3Rate is null or d.race3Rate = 0) then null else r.fullName end as race
                from reportheader h
                join reportdetail d on h.id = d.reportId
                left join animalraces r on d.race3Code = r.raceCode
                where h.id = @reportId and d.cislo = @animalCode
                union all
                select
                    case when (d.race4Rate is null or d.race4Rate = 0) then null else cast(d.race4Rate as signed) end as blood,
                    case when (d.race4Rate is null or d.race4Rate = 0) then null else 4 end as raceOrder,
                    case when (d.race4Rate is null or d.race4Rate = 0) then null else r.fullName end as race
                from reportheader h
                join reportdetail d on h.id = d.reportId
                left join animalraces r on d.race4Code = r.raceCode
                where h.id = @reportId and d.cislo = @animalCode
                ;";
            DataSet raceData = db.ExecuteQuery(raceQuery, CommandType.Text, parameters.ToArray());

            // The panel is made visible only when the detail query returned at least one row;
            // otherwise the labels keep their previous content.
            if (detailData != null && detailData.Tables != null && detailData.Tables.Count > 0 && detailData.Tables[0].Rows.Count > 0)
            {
                DataRow row = detailData.Tables[0].Rows[0];
                lblKodZvieraVal.Text = row["cislo"].ToString();
                lblDruhZvieraVal.Text = row["speciesShortName"].ToString();
                lblFarbaVal.Text = row["colorName"].ToString();
                lblDojciacaVal.Text = row["dojciacaKrava"].ToString();
                lblDojincaVal.Text = row["dojnica"].ToString();
                lblKodFarmaVal.Text = row["farmCode"].ToString();
                lblNázovVal.Text = row["farmName"].ToString();
                lblReportDatumVal.Text = row["reportDate"].ToString();
                lblReportTypeVal.Text = row["udalost"].ToString();
                lblDatumUdalostVal.Text = row["detailDatum"].ToString();
                lblErrorVal.Text = row["errText"].ToString();
                lblKodmatkyVal.Text = row["matka"].ToString();
                detailPanel.Visibility = Visibility.Visible;
            }

            if (raceData != null && raceData.Tables != null && raceData.Tables.Count > 0)
            {
                List<AnimalBloodRaces> races = new List<AnimalBloodRaces>();
                foreach (DataRow raceRow in raceData.Tables[0].Rows)
                {
                    // DBNull renders as an empty string, so unused slots are skipped here. A slot
                    // whose race code has no match in animalraces also has a null race and is
                    // skipped.
                    if (!string.IsNullOrEmpty(raceRow["race"].ToString()))
                    {
                        races.Add(new AnimalBloodRaces(raceRow["blood"].ToString(), raceRow["raceOrder"].ToString(), raceRow["race"].ToString()));
                    }
                }
                // The grid is reassigned even when no slot qualified, so it then shows an empty
                // list.
                raceGrid.ItemsSource = races;
            }
        }

        /// <summary>
        /// Replaces the row's full clipboard content with just the cell of the column the user is
        /// on, so copying yields a single value.
        /// </summary>
        private void raceGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
        {
            DataGridColumn column = raceGrid.CurrentColumn;
            if (column == null)
            {
                return;
            }
            // DataGridClipboardCellContent is a struct, so when no cell matches, FirstOrDefault
            // returns a default value whose Column is null rather than a null reference.
            DataGridClipboardCellContent cellContent = e.ClipboardRowContent.FirstOrDefault(item => item.Column == column);
            if (cellContent.Column == null)
            {
                return;
            }
            // Clearing before adding leaves exactly one cell in the copied content.
            e.ClipboardRowContent.Clear();
            e.ClipboardRowContent.Add(cellContent);
        }
    }
}
