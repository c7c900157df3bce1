/*
 * Saves attribute records for cows, each keyed by an attribute id together with the animal's code.
 * createCowAtributes first asks existsCowAtributes whether that pair is already stored, then
 * either calls updateCowAtributes or inserts a new row. Because of this check-then-write order,
 * saving the same attributes again updates the row instead of adding another. All three steps log
 * their failures and swallow them, so the caller gets no signal that a save failed.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using static winreg.Helpers.ApiModel.FarmerAnimalMovement;

namespace winreg.Helpers.DAO
{
    class CowAttributesDAO
    {
        /// <summary>
        /// Each instance holds its own helper.
        /// </summary>
        DbHelper dbHelper = new DbHelper();

        /// <summary>
        /// Nothing happens when the attribute or its id is null.
        /// </summary>
        public void createCowAtributes(CowAttribute cowAttribute, string animalCode) {
            if(cowAttribute != null)
            { 
                if(cowAttribute.id != null) {

                    // Existence depends on the id and animalCode pair. The same id stored under a
                    // different animal counts as absent and leads to an insert.
                    if (existsCowAtributes(cowAttribute.id, animalCode) == true)
                    {
                        updateCowAtributes(cowAttribute, animalCode);
                        // Returning here keeps the insert below from running after an update.
                        return;
                    }

                    try
                    {
                        List<MySqlParameter> parameters = new List<MySqlParameter>
                        {
                            new MySqlParameter("@id",cowAttribute.id),
                            new MySqlParameter("@animalCode", animalCode),
                            new MySqlParameter("@sucklerCow", cowAttribute.sucklerCow),
                            new MySqlParameter("@dairyCow", cowAttribute.dairyCow),
                            new MySqlParameter("@changeDate", cowAttribute.changeDate)
                        };

                        string query = @"INSERT INTO cowattributes
                                        (id,
                                        animalCode,
                                        sucklerCow,
                                        dairyCow,
                                        changeDate)
                                    VALUES  (@id,
                                        @animalCode,
                                        @sucklerCow,
                                        @dairyCow,
                                        @changeDate);";

                        // Only id and animalCode identify the row; the other three columns carry
                        // the attribute values.
                        long resultLastId = dbHelper.ExecuteNonQueryInsert(query,
                            System.Data.CommandType.Text, parameters.ToArray());
                        LogMessage.Instance.SaveLogMessage("Info", "createBloodRace id " + cowAttribute.id.ToString() + " inserted to db", null);
                    }
                    catch (Exception e)
                    {
                        LogMessage.Instance.SaveLogMessage("Error", "createBloodRace Unable to insert cowattributes: " + cowAttribute.id.ToString(), e.Message);
                    }

                }
            }
        }

        private void updateCowAtributes(CowAttribute cowAttribute, string animalCode)
        {
            try
            {
                List<MySqlParameter> parameters = new List<MySqlParameter>
                        {
                            new MySqlParameter("@id",cowAttribute.id),
                            new MySqlParameter("@animalCode", animalCode),
                            new MySqlParameter("@sucklerCow", cowAttribute.sucklerCow),
                            new MySqlParameter("@dairyCow", cowAttribute.dairyCow),
                            new MySqlParameter("@changeDate", cowAttribute.changeDate)
                        };

                // Only sucklerCow, dairyCow and changeDate change; id and animalCode just pick the
                // row.
                string query = @"update cowattributes set
                                            sucklerCow = @sucklerCow,
                                            dairyCow = @dairyCow,
                                            changeDate = @changeDate
                                WHERE id=@id and animalCode = @animalCode;";

                // The update also runs through ExecuteNonQueryInsert.
                long resultLastId = dbHelper.ExecuteNonQueryInsert(query,
                    System.Data.CommandType.Text, parameters.ToArray());
                LogMessage.Instance.SaveLogMessage("Info", "updateCowAtributes cowAttribute id " + cowAttribute.id.ToString() + " updated in db", null);
            }
            catch (Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", "updateCowAtributes Unable to update cowAttribute: " + cowAttribute.id.ToString(), e.Message);
            }
        }

        private bool existsCowAtributes(int? cowAttributeId, string animalCode)
        {
            try
            {
                List<MySqlParameter> parameters = new List<MySqlParameter>
                {
                    new MySqlParameter("@id",cowAttributeId),
                    new MySqlParameter("@animalCode", animalCode)
                };

                // The count is turned into text and then parsed back. For example, "0" gives
                // false, while "1" or any higher count gives true.
                string resultCheckPassportExists = (dbHelper.ExecuteScalar(@"SELECT count(id) 
                                                        from cowattributes 
                                                        where id = @id and animalCode = @animalCode",
                                                        System.Data.CommandType.Text, parameters.ToArray())).ToString();

                if (int.Parse(resultCheckPassportExists) == 0)
                {
                    return false;
                }

                return true;

            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "existsCowAtributes  animalCode: " + animalCode + "cowAttributeId" + cowAttributeId.ToString(), ex.Message);
                return false;
            }
        }

    }
    
}
