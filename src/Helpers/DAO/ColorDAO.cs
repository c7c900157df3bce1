/*
 * Stores and reads colour records in the color table through one static DbHelper. A colour is
 * saved with a single insert-or-update statement. Colours are read either all at once or by a
 * substring of the name, and both reads convert the DataSet through a throwaway HairColourData and
 * return a List.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;
using winreg.Model.Interface;
using winreg.Model;

namespace winreg.Helpers.DAO
{

    class ColorDAO
    {
        private static DbHelper dbHelper = new DbHelper();

        /// <summary>
        /// A null colour is ignored without logging.
        /// </summary>
        public static void createColor(HairColourData color) 
        {
            if (color == null)
            { 
                return;
            }

            // A null name is stored as SQL NULL because a plain null parameter value would
            // not be sent as one (the code is an int).
            List<MySqlParameter> parameters = new List<MySqlParameter> {
                new MySqlParameter("@id", color.id),
                new MySqlParameter("@colorCode", color.colorCode),
                new MySqlParameter("@colorName", color.colorName ?? (object)DBNull.Value)
            };

            try
            {
                // If the insert collides with an existing key, MySQL updates that row's code and
                // name instead. Saving twice with the same id therefore leaves one row holding the
                // latest values.
                dbHelper.ExecuteNonQuery(@"
        INSERT INTO color
            (id, colorCode, colorName)
        VALUES
            (@id, @colorCode, @colorName)
        ON DUPLICATE KEY UPDATE
            colorCode = VALUES(colorCode),
            colorName = VALUES(colorName)",
                    CommandType.Text, parameters.ToArray());
                LogMessage.Instance.SaveLogMessage("Info", $"ColorDAO.createColor id {color.id} saved to db", null);
            }
            catch (Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", $"ColorDAO.createColor failed for id {color.id}", e.ToString());
                // The failure is logged with the full exception text and then rethrown, so the
                // caller still sees it.
                throw;
            }
        }

        public static List<HairColourData> getAllColors()
        {

            List<HairColourData> listHairColourData = new List<HairColourData>();

            DataSet data = dbHelper.ExecuteQuery(
            "select id, colorCode, colorName from color",
            CommandType.Text);

            // Rows are converted only when exactly one table comes back. Otherwise the empty list
            // created above is returned.
            if (data != null && data.Tables != null && data.Tables.Count == 1)
            {
                HairColourData model = new HairColourData();
                listHairColourData = model.toHairColourData(data).ToList();
            }

            return listHairColourData;
        }

        public static List<HairColourData> getColorByName(string colorName)
        {
            HairColourData model = new HairColourData();
            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@colorName", "%" + colorName + "%")
            };

            DataSet data = dbHelper.ExecuteQuery(@"
        SELECT id, colorCode, colorName
        FROM color
        WHERE colorName LIKE @colorName",
            CommandType.Text,
            parameters.ToArray());

            // No match gives an empty list, never null.
            if (data == null || data.Tables.Count == 0 || data.Tables[0].Rows.Count == 0)
            {
                return new List<HairColourData>();
            }

            return model.toHairColourData(data).ToList();
        }
    }
}
