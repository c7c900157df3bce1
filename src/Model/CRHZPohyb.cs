/*
 * Maps rows of a movement query result into CRHZPohyb objects, each holding one movement's date,
 * farms and move code together with the animal's code, dates, colour, mother, breed and cow-type
 * columns. toCRHZPohyby walks the first table of a DataSet and calls toCRHZPohyb for each row,
 * keeping row order. Database nulls become empty strings or null values through Helpers.Utils. Any
 * exception while reading a row is swallowed, so each row still yields an object.
 */
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;
using System;
using System.Data;
using System.Collections.ObjectModel;

namespace winreg.Model
{
    class CRHZPohyb
    {
        /// <summary>
        /// Not nullable, so it stays DateTime.MinValue for rows without a move date.
        /// </summary>
        public DateTime dateMove { get; set; }
        public string? farmFromCode { get; set; }
        public string? farmFromName { get; set; }
        public string? farmToCode { get; set; }
        public string? farmToName { get; set; }
        public string moveCode { get; set; }
        public string moveOpFullName { get; set; }
        public string moveOpShortName { get; set; }
        public string animalMovementsCount { get; set; }
        public int? ageInMonths { get; set; }
        public string animalCode { get; set; }
        public DateTime? bornDate { get; set; }
        public string color { get; set; }
        public string farmaNarodeniaCode { get; set; }
        public string farmaNarodeniaName { get; set; }
        public string motherCode { get; set; }
        public string motherColor { get; set; }
        public DateTime? deadDate { get; set; }
        public string sex { get; set; }
        public string krv_1 { get; set; }
        public string plemeno_1 { get; set; }
        public string krv_2 { get; set; }
        public string plemeno_2 { get; set; }
        public string krv_3 { get; set; }
        public string plemeno_3 { get; set; }
        public string krv_4 { get; set; }
        public string plemeno_4 { get; set; }
        public bool? sucklerCow { get; set; }
        public bool? dairyCow { get; set; }
        public DateTime? attributesChangeDate { get; set; }
        public string? et { get; set; }
        public int? movementId { get; set; }
        public int? movementDetailId { get; set; }

        /// <summary>
        /// Builds a new object from the row and never reads or changes this instance. A row whose
        /// dateMove is DBNull yields an object with every property at its default. If reading a
        /// column throws, properties set before it keep their values, later ones stay default, and
        /// the exception is not reported.
        /// </summary>
        public CRHZPohyb toCRHZPohyb(DataRow dr)
        {
            var h = new CRHZPohyb();
            try
            {
                if (dr["dateMove"] != DBNull.Value)
                {
                    h.dateMove = (DateTime)dr["dateMove"];
                    h.farmFromCode = Helpers.Utils.setDbNullToEmpty(dr["farmFromCode"]);
                    h.farmFromName = Helpers.Utils.setDbNullToEmpty(dr["farmFromName"]);
                    h.farmToCode = Helpers.Utils.setDbNullToEmpty(dr["farmToCode"]);
                    h.farmToName = Helpers.Utils.setDbNullToEmpty(dr["farmToName"]);
                    h.moveCode = Helpers.Utils.setDbNullToEmpty(dr["moveCode"]);
                    h.moveOpFullName = Helpers.Utils.setDbNullToEmpty(dr["moveOpFullName"]);
                    h.moveOpShortName = Helpers.Utils.setDbNullToEmpty(dr["moveOpShortName"]);
                    h.animalMovementsCount = Helpers.Utils.setDbNullToEmpty(dr["animalMovementsCount"]);
                    h.ageInMonths = (int?)Helpers.Utils.setdbNullToNull(dr["ageInMonths"]);
                    h.animalCode = Helpers.Utils.setDbNullToEmpty(dr["animalCode"]);
                    // Dates are converted only when the value is not DBNull; otherwise the
                    // property stays null.
                    h.bornDate = dr["bornDate"] != DBNull.Value ? Convert.ToDateTime(dr["bornDate"]) : (DateTime?)null;
                    h.color = Helpers.Utils.setDbNullToEmpty(dr["color"]);
                    h.farmaNarodeniaCode = Helpers.Utils.setDbNullToEmpty(dr["farmaNarodeniaCode"]);
                    h.farmaNarodeniaName = Helpers.Utils.setDbNullToEmpty(dr["farmaNarodeniaName"]);
                    h.motherCode = Helpers.Utils.setDbNullToEmpty(dr["motherCode"]);
                    h.motherColor = Helpers.Utils.setDbNullToEmpty(dr["motherColor"]);
                    h.deadDate = dr["deadDate"] != DBNull.Value ? Convert.ToDateTime(dr["deadDate"]) : (DateTime?)null;
                    h.sex = Helpers.Utils.setDbNullToEmpty(dr["sex"]);
                    h.krv_1 = Helpers.Utils.setDbNullToEmpty(dr["krv_1"]);
                    h.plemeno_1 = Helpers.Utils.setDbNullToEmpty(dr["plemeno_1"]);
                    h.krv_2 = Helpers.Utils.setDbNullToEmpty(dr["krv_2"]);
                    h.plemeno_2 = Helpers.Utils.setDbNullToEmpty(dr["plemeno_2"]);
                    h.krv_3 = Helpers.Utils.setDbNullToEmpty(dr["krv_3"]);
                    h.plemeno_3 = Helpers.Utils.setDbNullToEmpty(dr["plemeno_3"]);
                    h.krv_4 = Helpers.Utils.setDbNullToEmpty(dr["krv_4"]);
                    h.plemeno_4 = Helpers.Utils.setDbNullToEmpty(dr["plemeno_4"]);
                    // Only the string "1" gives true; "0", any other value and DBNull give false,
                    // so these two flags are never null after mapping.
                    h.sucklerCow = dr["sucklerCow"].ToString() == "1" ? true : false;
                    h.dairyCow = dr["dairyCow"].ToString() == "1" ? true : false;
                    // Read from the changeDate column, not from a column named after the property.
                    h.attributesChangeDate = dr["changeDate"] != DBNull.Value ? Convert.ToDateTime(dr["changeDate"]) : (DateTime?)null;
                    h.et = Helpers.Utils.setDbNullToEmpty(dr["et"]);
                    h.movementId = (int?)Helpers.Utils.setdbNullToNull(dr["movementId"]);
                    h.movementDetailId = (int?)Helpers.Utils.setdbNullToNull(dr["movementDetailId"]);
                }
            }
            catch (Exception)
            {
            }
            return h;
        }

        /// <summary>
        /// Only the first table is read, and it must exist. One object is added per row, even when
        /// the row has no dateMove, and an empty table gives an empty collection.
        /// </summary>
        public ObservableCollection<CRHZPohyb> toCRHZPohyby(DataSet ds)
        {
            ObservableCollection<CRHZPohyb> rList = new ObservableCollection<CRHZPohyb>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                rList.Add(toCRHZPohyb(dr));
            }
            return rList;
        }



    }
}
