/*
 * Fills race pickers and checks the state and farm fields of the report form, colouring each
 * field's label red on failure or black on success. addFirstRace copies matching rows from a race
 * table into four combo boxes in the same order. validateState looks up the two-letter prefix of
 * the state text in the countries table and rewrites the box to the stored display form.
 * validateFarmId asks ApiHelper for a farm by code and writes the found name and code back into
 * the given controls. Both validators return an empty string when the field passes and a message
 * otherwise.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using winreg.Helpers;
using winreg.Helpers.DAO;
using Windows.UI;
using XAct;

namespace winreg.Pages
{
    public sealed partial class CreateCRHZReport : Page
    {
        /// <summary>
        /// Each search term is matched in turn, so items appear grouped by term in the order of
        /// racesToFirst, and a row matching two terms is added twice.
        /// </summary>
        private void addFirstRace(string[] racesToFirst, DataTable dtRaces)
        {
            try
            {
                racesToFirst.ForEach((races) =>
                {
                    // A null fullName is treated as empty, so such rows never match a non-empty
                    // term; the match is a case-insensitive substring test, e.g. term "ab" matches
                    // "xAB".
                    DataRow[] rowsFirstElementsArray = dtRaces
                    .AsEnumerable()
                    .Where(row => (row.Field<string>("fullName") ?? "")
                    .Contains(races, StringComparison.OrdinalIgnoreCase))
                    .ToArray();

                    rowsFirstElementsArray.ForEach((dr) =>
                    {
                        // The same item is built four times because a ComboBoxItem can belong to
                        // only one list; Content shows fullName and Tag carries raceCode.
                        lstRace1.Items.Add(new ComboBoxItem
                        {
                            Content = dr["fullName"].ToString(),
                            Tag = dr["raceCode"].ToString()
                        });
                        lstRace2.Items.Add(new ComboBoxItem
                        {
                            Content = dr["fullName"].ToString(),
                            Tag = dr["raceCode"].ToString()
                        });
                        lstRace3.Items.Add(new ComboBoxItem
                        {
                            Content = dr["fullName"].ToString(),
                            Tag = dr["raceCode"].ToString()
                        });
                        lstRace4.Items.Add(new ComboBoxItem
                        {
                            Content = dr["fullName"].ToString(),
                            Tag = dr["raceCode"].ToString()
                        });
                    });
                });
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so boxes already filled keep their items.
                LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.addFirstRace: " + ex.ToString(), (ex.Message));
            }
        }

        /// <summary>
        /// validate state
        /// </summary>
        /// <returns></returns>
        private string validateState()
        {
            try
            {
                string text = "Štát musí byť vyplnený";
                // Text shorter than two characters fails here, before any query, because the code
                // lookup needs two letters.
                if (lstStateId == null || string.IsNullOrEmpty(lstStateId.Text) || lstStateId.Text.Length < 2)
                {
                    lblStateId.Foreground = new SolidColorBrush() { Color = Color.FromArgb(255, 204, 0, 0) };
                    return text;
                }

                // Only the first two letters, uppercased, are used as the code, e.g. "de - ..."
                // queries "DE".
                List<MySqlParameter> parameters = new List<MySqlParameter>
                {
                    new MySqlParameter("@countryName", lstStateId.Text.Substring(0, 2).ToUpper()),
                };

                DbHelper dbHelper = new DbHelper();
                DataSet dt = dbHelper.ExecuteQuery(@"select concat(countryCode, ' - ', countryName) as countryName, countryCode 
                                                            from countries where countryCode = @countryName", System.Data.CommandType.Text, parameters.ToArray());

                if (dt != null && dt.Tables.Count > 0 && dt.Tables[0].Rows.Count > 0)
                {
                    // Column 1 is countryCode; a match on SK is refused like an empty field, and
                    // the box is cleared.
                    if (dt.Tables[0].Rows[0][1].ToString().ToUpper() == "SK")
                    {
                        lstStateId.Text = string.Empty;
                        return text;
                    }
                    // Column 0 is the "code - name" text built by the query, so a valid entry is
                    // normalised to the stored form.
                    lstStateId.Text = dt.Tables[0].Rows[0][0].ToString();
                    lblStateId.Foreground = new SolidColorBrush(Microsoft.UI.Colors.Black);
                    return string.Empty;
                }
                else
                {
                    lblStateId.Foreground = new SolidColorBrush() { Color = Color.FromArgb(255, 204, 0, 0) };
                    return "Štát sa nezhoduje";
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.validateState: " + ex.ToString(), (ex.Message));
            }
            // Reached only after an exception, so a failed lookup returns an empty string just as
            // a passing field does.
            return string.Empty;
        }

        /// <summary>
        /// validate source farm
        /// </summary>
        /// <param name="autosugestComponent"></param>
        /// <param name="textComponent"></param>
        /// <param name="labelComponent"></param>
        /// <param name="labelName"></param>
        /// <param name="farmId"></param>
        /// <param name="bMandatory"></param>
        /// <param name="bIseExportFarm"></param>
        /// <returns></returns>
        private string validateFarmId(AutoSuggestBox autosugestComponent, TextBox textComponent, TextBlock labelComponent, TextBlock labelName, string farmId, bool bMandatory, bool bIseExportFarm)
        {
            // Both messages are fixed texts, whatever field labelComponent belongs to.
            string missingRecordMessage = "Cieľová farma musí byť vyplnená";
            string failMessage = "Cieľová farma sa nenašla";
            try
            {
                // An empty code is only an error when bMandatory is set; otherwise the label is
                // reset and the field passes.
                if (string.IsNullOrEmpty(farmId))
                {
                    if (bMandatory)
                    {
                        labelComponent.Foreground = new SolidColorBrush() { Color = Color.FromArgb(255, 204, 0, 0) };
                        return missingRecordMessage;
                    }
                    labelComponent.Foreground = new SolidColorBrush(Microsoft.UI.Colors.Black);
                    return "";
                }

                FarmySRDAO farmySRDAO = new FarmySRDAO();
                ApiHelper apiHelper = new ApiHelper();
                // The lookup goes to the API, not the database, and only the first returned farm
                // is used.
                var otherFarms = apiHelper.GetOtherFarmsByCode(farmId);

                if (otherFarms != null && otherFarms.data != null && otherFarms.data.Count > 0)
                {
                    labelComponent.Foreground = new SolidColorBrush(Microsoft.UI.Colors.Black);
                    labelName.Text = otherFarms.data[0].farmName;

                    // The text controls are optional; the code returned by the API replaces what
                    // the user typed in whichever one is given.
                    if (textComponent != null)
                    {
                        textComponent.Text = otherFarms.data[0].farmCode;
                    }

                    if (autosugestComponent != null)
                    {
                        autosugestComponent.Text = otherFarms.data[0].farmCode;
                    }
                    return string.Empty;
                }
                else
                {
                    labelComponent.Foreground = new SolidColorBrush() { Color = Color.FromArgb(255, 204, 0, 0) };
                    return failMessage;
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.validateFarmId: " + ex.ToString(), (ex.Message));
            }
            // Reached only after an exception, which is logged, so the field then passes with an
            // empty string.
            return string.Empty;
        }
    }
}
