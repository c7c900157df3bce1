/*
 * Builds the items of the CRHZ animal list from query rows. The full mapper calls the plain one to
 * get the animal code. It then fills the remaining columns through Utils.GetValue and stamps the
 * selection flag and the row's position. Its list overload sets that flag by matching each row's
 * animal code against the lines passed in, so a newly read list can carry over an earlier
 * selection. The plain list overload fills only animalCode.
 */
using System.Collections.ObjectModel;
using System.Data;
using winreg.Helpers;
using winreg.Helpers.DAO;

namespace winreg.Model
{
    /// <summary>
    /// A row of the animal list of the CRHZ animals page (CRHZAnimalsDAO), also the one animal the report form looks up:
    /// the animal, the state of its report and whether it is selected. The plain mapper below fills only the animal code.
    /// </summary>
    public class CRHZAnimalsDataSource
    {
        /// <summary>
        /// This is read through the row indexer rather than GetValue, so every mapped row needs an
        /// animalCode column; a DBNull value becomes an empty string.
        /// </summary>
        public string animalCode { get; set; }
        public string speciesShortName { get; set; }
        public string bornDate { get; set; }
        public string color { get; set; }
        public string bornFarmName { get; set; }
        public string sex { get; set; }
        public string bloodRace { get; set; }
        public string sucklerCow { get; set; }
        public string dairyCow { get; set; }
        public string ColumnForColorInDataTable { get; set; }
        /// <summary>
        /// Plain int: a missing status reads as 0, which is not a CRHZStatus value.
        /// </summary>
        public int CrhzReportStatus { get; set; }
        public string CrhzActionType { get; set; }
        public string reportId { get; set; }
        public string animalCodeWithRId { get; set; }
        public bool IsSelected { get; set; }
        /// <summary>
        /// Zero-based position in the first table; only the full mapper sets it.
        /// </summary>
        public int rowIndex { get; set; }

        /// <summary>
        /// Maps the rows of the animal list; a row whose animal code is among the selected lines
        /// comes back selected (the view model keeps one selected line per animal code).
        /// </summary>
        public static ObservableCollection<CRHZAnimalsDataSource> toCRHZAnimalsDataSourceList(DataSet ds, ObservableCollection<CRHZAnimalsDataSource> selectedGridLines)
        {
            ObservableCollection<CRHZAnimalsDataSource> collection = new ObservableCollection<CRHZAnimalsDataSource>();

            if (ds != null && ds.Tables.Count > 0)
            {
                int rowIndex = 0;
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    string code = row["animalCode"].ToString();
                    // Each row scans the whole selection and matches by code only. With selected
                    // codes A and C and rows A, B, C, the flags come out true, false, true. A null
                    // selection leaves every row unselected.
                    bool selected = selectedGridLines != null && selectedGridLines.Any(s => s.animalCode == code);
                    collection.Add(toCRHZAnimalsDataSource(row, selected, rowIndex++));
                }
            }

            return collection;
        }

        public static CRHZAnimalsDataSource toCRHZAnimalsDataSource(DataRow dr, bool isSelected, int rowIndex)
        {
            // Starting from the plain mapper keeps the animal code read in one place for both
            // overloads.
            CRHZAnimalsDataSource item = toCRHZAnimalsDataSource(dr);

            item.speciesShortName = Utils.GetValue<string>(dr, "speciesShortName");
            item.bornDate = Utils.GetValue<string>(dr, "bornDate");
            item.color = Utils.GetValue<string>(dr, "color");
            item.bornFarmName = Utils.GetValue<string>(dr, "bornFarmName");
            item.sex = Utils.GetValue<string>(dr, "sex");
            item.bloodRace = Utils.GetValue<string>(dr, "bloodRace");
            item.sucklerCow = Utils.GetValue<string>(dr, "sucklerCow");
            item.dairyCow = Utils.GetValue<string>(dr, "dairyCow");
            item.ColumnForColorInDataTable = Utils.GetValue<string>(dr, "ColumnForColorInDataTable");
            item.CrhzReportStatus = Utils.GetValue<int>(dr, "CrhzReportStatus");
            item.CrhzActionType = Utils.GetValue<string>(dr, "CrhzActionType");
            item.reportId = Utils.GetValue<string>(dr, "reportId");
            item.animalCodeWithRId = Utils.GetValue<string>(dr, "animalCodeWithRId");
            item.IsSelected = isSelected;
            item.rowIndex = rowIndex;

            return item;
        }

        /// <summary>
        /// Items from this overload have only animalCode set; rowIndex stays 0 and IsSelected stays
        /// false.
        /// </summary>
        public static ObservableCollection<CRHZAnimalsDataSource> toCRHZAnimalsDataSourceList(DataSet ds)
        {
            ObservableCollection<CRHZAnimalsDataSource> collection = new ObservableCollection<CRHZAnimalsDataSource>();
            
            if(ds != null && ds.Tables.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    collection.Add(toCRHZAnimalsDataSource(row));
                }  
            }

            return collection;
        }

        public static CRHZAnimalsDataSource toCRHZAnimalsDataSource(DataRow dr)
        {
            CRHZAnimalsDataSource item = new CRHZAnimalsDataSource();

            item.animalCode = dr["animalCode"].ToString();

            return item;
        }
    }
}
