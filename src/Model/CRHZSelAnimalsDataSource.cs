using System.Collections.ObjectModel;
using System.Data;
using winreg.Helpers;
using winreg.Helpers.DAO;

namespace winreg.Model
{
    /// <summary>
    /// One selectable animal code for each row of the first table.
    /// </summary>
    class CRHZSelAnimalsDataSource
    {
        public string animalCode { get; set; }

        /// <summary>
        /// Returns an empty collection when the set is null or has no tables; an empty first table
        /// also gives an empty collection.
        /// </summary>
        public static ObservableCollection<CRHZSelAnimalsDataSource> toCRHZAnimalsDataSourceList(DataSet ds)
        {
            ObservableCollection<CRHZSelAnimalsDataSource> collection = new ObservableCollection<CRHZSelAnimalsDataSource>();
            
            if(ds != null && ds.Tables.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    collection.Add(toCRHZAnimalsDataSource(row));
                }  
            }

            return collection;
        }

        public static CRHZSelAnimalsDataSource toCRHZAnimalsDataSource(DataRow dr)
        {
            CRHZSelAnimalsDataSource item = new CRHZSelAnimalsDataSource();

            item.animalCode = dr["animalCode"].ToString();

            return item;
        }
    }
}
