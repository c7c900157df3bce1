/*
 * Describes message and operation codes received as JSON and builds them from DataSet rows. Both
 * collection builders walk the first table of the set and hand each row to the single-row mapper,
 * so the column-to-property mapping lives in one place. The row mapper reads each named column and
 * passes every value except id through a Utils helper chosen by the property type.
 */
using winreg.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;

namespace winreg.Helpers.ApiModel
{
    class MessageCodes
    {
        public Object info { get; set; }
        public Object count { get; set; }
        public bool hasNext { get; set; }
        public Object filterValues { get; set; }
        public List<MessageCodesData> data { get; set; }
    }

    /// <summary>
    /// Property names match the DataRow columns read by toMessageCodesData(DataRow), except
    /// showState, which is read from a column spelled showstate.
    /// </summary>
    public class MessageCodesData
    {
        
        public int id { get; set; }
        public string operationCode { get; set; }
        public string operationName { get; set; }
        public int speciesCode { get; set; }
        public string speciesShortName { get; set; }
        public string Typ { get; set; }
        public int Pohlavie { get; set; }
        public int showState { get; set; }
        public string crhzreporttype { get; set; }
        public string infoMsg { get; set; }
        public int hideSucklerDairy { get; set; }
        public int hideInput { get; set; }
        public int animalMandatory { get; set; }
        public int showExportFarm { get; set; }
        public int showBornDate { get; set; }
        public int showDonor { get; set; }
        public string localoperationCode { get; set; }
        public string revertCode { get; set; }
        public int piginitcode { get; set; }
        public string farmPrefix { get; set; }


        /// <summary>
        /// Only ds.Tables[0] is read, an empty table yields an empty collection, and a set with no
        /// tables throws. The ObservableCollection raises change notifications for bound controls,
        /// while toMessageCodesDataToList returns the same items in the same order as a List.
        /// </summary>
        public ObservableCollection<MessageCodesData> toMessageCodesData(DataSet ds)
        {
            ObservableCollection<MessageCodesData> result = new ObservableCollection<MessageCodesData>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                result.Add(toMessageCodesData(dr));
            }
            return result;
        }

        public List<MessageCodesData> toMessageCodesDataToList(DataSet ds)
        {
            List<MessageCodesData> result = new List<MessageCodesData>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                result.Add(toMessageCodesData(dr));
            }
            return result;
        }
        /// <summary>
        /// id is unboxed with (Int32), so it throws on DBNull or on a column that is not Int32; all
        /// other columns go through Utils.setDbNullToEmpty or Utils.setDbNullToInt. Every listed
        /// column must exist in the table, or the DataRow indexer throws ArgumentException.
        /// </summary>
        public MessageCodesData toMessageCodesData(DataRow dr)
        {
            MessageCodesData n = new MessageCodesData();
            n.id = (Int32)dr["id"];
            n.operationCode = Utils.setDbNullToEmpty(dr["operationCode"]);
            n.operationName = Utils.setDbNullToEmpty(dr["operationName"]);
            n.speciesCode = Utils.setDbNullToInt(dr["speciesCode"]);
            n.speciesShortName = Utils.setDbNullToEmpty(dr["speciesShortName"]);
            n.Typ = Utils.setDbNullToEmpty(dr["Typ"]);
            n.Pohlavie = Utils.setDbNullToInt(dr["Pohlavie"]);
            // The column key is written in lower case. DataRow lookup by name falls back to a
            // case-insensitive match, so a column named showState is also found.
            n.showState = Utils.setDbNullToInt(dr["showstate"]);
            n.crhzreporttype = Utils.setDbNullToEmpty(dr["crhzreporttype"]);
            n.infoMsg = Utils.setDbNullToEmpty(dr["infoMsg"]);
            n.hideSucklerDairy = Utils.setDbNullToInt(dr["hideSucklerDairy"]);
            n.hideInput = Utils.setDbNullToInt(dr["hideInput"]);
            n.animalMandatory = Utils.setDbNullToInt(dr["animalMandatory"]);
            n.showExportFarm = Utils.setDbNullToInt(dr["showExportFarm"]);
            n.showBornDate = Utils.setDbNullToInt(dr["showBornDate"]);
            n.showDonor = Utils.setDbNullToInt(dr["showDonor"]);
            n.localoperationCode = Utils.setDbNullToEmpty(dr["localoperationCode"]);
            n.revertCode = Utils.setDbNullToEmpty(dr["revertCode"]);
            n.piginitcode = Utils.setDbNullToInt(dr["piginitcode"]);
            n.farmPrefix = Utils.setDbNullToEmpty(dr["farmPrefix"]);
            return n;
        }

    }
}
