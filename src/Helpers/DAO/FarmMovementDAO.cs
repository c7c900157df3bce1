/*
 * Stores livestock movement records from the API model in the MySQL farmmovement table, keyed by
 * movement id plus a farm code that is looked up from the caller's farm id. saveFarmMovement walks
 * the records one by one. It asks existsMovement whether each one is already stored, then either
 * hands it to updateMovementData or inserts it itself. deleteMovementForFarm clears a farm's rows
 * for one species, optionally only from a given day onward. Each database statement runs inside a
 * try block that logs the failure through LogMessage instead of rethrowing, so a caller only
 * learns of errors from the log.
 */
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.Win32;
using MySql.Data.MySqlClient;
using MySqlX.XDevAPI.Relational;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using winreg.Model;
using winreg.Model.Interface;
using static winreg.Helpers.ApiModel.FarmMovement;


namespace winreg.Helpers.DAO
{
    class FarmMovementDAO
    {
        /// <summary>
        /// One helper per DAO instance; every statement in the class goes through it.
        /// </summary>
        DbHelper dbHelper = new DbHelper();

        public FarmMovementDAO() 
        {

        }

        /// <summary>
        /// Inserts or updates each record of farmMovement under the farm's code. The call does
        /// nothing when farmMovement is null, when it holds no records, or when no farm code is
        /// found for farmId.
        /// </summary>
        public void saveFarmMovement(int farmId, winreg.Helpers.ApiModel.FarmMovement farmMovement)
        {

            // The code is resolved once here for the insert and update paths, but existsMovement
            // resolves it again for every record.
            string farmCode = FarmDAO.getFarmCodeById(farmId);

            // The order matters: the null test must come first so that .data is never read on a
            // null farmMovement.
            if (farmMovement != null 
                && farmMovement.data.Count > 0 
                && farmCode != null)
            {
                foreach (winreg.Helpers.ApiModel.FarmMovement.FarmMovementData data in farmMovement.data)
                {
                    // Existence is checked by id and farm code together. A movement id already
                    // stored under a different farm code therefore counts as new and takes the
                    // insert path.
                    if (existsMovement(farmId, data.id))
                    {
                        // The update path has its own try/catch inside updateMovementData, so a
                        // failed update is logged there and the loop goes on.
                        updateMovementData(farmCode, data);
                    }
                    else
                    {
                        // Only the insert sits in this try. If one record fails to insert, that
                        // failure is logged and the loop continues with the next record.
                        try
                        {
                            // moveOp is the only nested object checked for null; when it is
                            // missing, its six columns are stored as NULL. farmAgent, farmFrom,
                            // farmTo and species are read directly, so a record lacking one of
                            // them throws here and ends up in the catch below.
                            List<MySqlParameter> parameters = new List<MySqlParameter>()
                            {
                                new MySqlParameter("@id", data.id),
                                new MySqlParameter("@address", data.address),
                                new MySqlParameter("@carrierCode", data.carrierCode),
                                new MySqlParameter("@companyName", data.companyName),
                                new MySqlParameter("@countryCode", data.countryCode),
                                new MySqlParameter("@dateMove", data.dateMove),
                                new MySqlParameter("@farmAgent_Id", data.farmAgent.id),
                                new MySqlParameter("@farmAgent_farmCode", data.farmAgent.farmCode),
                                new MySqlParameter("@farmAgent_farmName", data.farmAgent.farmName),
                                new MySqlParameter("@farmFromId", data.farmFrom.id),
                                new MySqlParameter("@farmFromCode", data.farmFrom.farmCode),
                                new MySqlParameter("@farmFromName", data.farmFrom.farmName),
                                new MySqlParameter("@farmToId", data.farmTo.id),
                                new MySqlParameter("@farmToCode", data.farmTo.farmCode),
                                new MySqlParameter("@farmToName",data.farmTo.farmName),
                                new MySqlParameter("@moveCode",data.moveCode),
                                new MySqlParameter("@moveOpId",data.moveOp == null ? DBNull.Value : data.moveOp.id),
                                new MySqlParameter("@moveOpCodeL", data.moveOp == null ? DBNull.Value : data.moveOp.codeLong),
                                new MySqlParameter("@moveOpCodeInt", data.moveOp == null ? DBNull.Value : data.moveOp.codeInt),
                                new MySqlParameter("@moveOpCodeStr", data.moveOp == null ? DBNull.Value : data.moveOp.codeStr),
                                new MySqlParameter("@moveOpShortName", data.moveOp == null ? DBNull.Value : data.moveOp.shortName),
                                new MySqlParameter("@moveOpFullName", data.moveOp == null ? DBNull.Value : data.moveOp.fullName),
                                new MySqlParameter("@speciesId",data.species.id),
                                new MySqlParameter("@speciesCodeLong", data.species.codeLong),
                                new MySqlParameter("@speciesCodeInt", data.species.codeInt),
                                new MySqlParameter("@speciesCodeStr", data.species.codeStr),
                                new MySqlParameter("@speciesShortName", data.species.shortName),
                                new MySqlParameter("@speciesFullName", data.species.fullName),
                                new MySqlParameter("@subjectName", data.subjectName),
                                new MySqlParameter("@animalMovementsCount", data.animalMovementsCount),
                                new MySqlParameter("@farmCode", farmCode)

                            };

                            // The column list and the VALUES list must keep the same order and
                            // count. The farmCode column gets the code resolved from farmId, not
                            // any code carried inside the record.
                            string stmt = @"INSERT INTO farmmovement
                                            (id,
                                            address,
                                            carrierCode,
                                            companyName,
                                            countryCode,
                                            dateMove,
                                            farmAgent_Id,
                                            farmAgent_farmCode,
                                            farmAgent_farmName,
                                            farmFromId,
                                            farmFromCode,
                                            farmFromName,
                                            farmToId,
                                            farmToCode,
                                            farmToName,
                                            moveCode,
                                            moveOpId,
                                            moveOpCodeL,
                                            moveOpCodeInt,
                                            moveOpCodeStr,
                                            moveOpShortName,
                                            moveOpFullName,
                                            speciesId,
                                            speciesCodeLong,
                                            speciesCodeInt,
                                            speciesCodeStr,
                                            speciesShortName, 
                                            speciesFullName, 
                                            subjectName,
                                            animalMovementsCount,
                                            farmCode)
                                        VALUES(@id,
                                            @address,
                                            @carrierCode,
                                            @companyName,
                                            @countryCode,
                                            @dateMove,
                                            @farmAgent_Id,
                                            @farmAgent_farmCode,
                                            @farmAgent_farmName,
                                            @farmFromId,
                                            @farmFromCode,
                                            @farmFromName,
                                            @farmToId,
                                            @farmToCode,
                                            @farmToName,
                                            @moveCode,
                                            @moveOpId,
                                            @moveOpCodeL,
                                            @moveOpCodeInt,
                                            @moveOpCodeStr,
                                            @moveOpShortName,
                                            @moveOpFullName,
                                            @speciesId,
                                            @speciesCodeLong,
                                            @speciesCodeInt,
                                            @speciesCodeStr,
                                            @speciesShortName, 
                                            @speciesFullName, 
                                            @subjectName,
                                            @animalMovementsCount,
                                            @farmCode);";

                            //insert farmMovement to db
                            long rows = dbHelper.ExecuteNonQueryInsert(stmt, System.Data.CommandType.Text, parameters.ToArray());

                            // This is logged once the insert call returns without throwing. The
                            // row count is not checked.
                            LogMessage.Instance.SaveLogMessage("Info", "saveFarmMovement id " + data.id.ToString() + " inserted to db", null);
                        }
                        catch (Exception e)
                        {
                            // store and log the error:
                            LogMessage.Instance.SaveLogMessage("Error", "saveFarmMovement Unable to insert farmmovement: " + data.id.ToString(), e.Message);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Deletes stored movements for one farm and one species. Passing DateTime.MinValue as
        /// dateFrom removes them for all dates; any other value keeps only the rows dated before
        /// that day.
        /// </summary>
        public void deleteMovementForFarm(int farmId, DateTime dateFrom, string speciesCode)
        {
            // If no code is found, farmCode is null. "farmCode = NULL" then matches nothing, but
            // the "farmCode is null" branch below still deletes rows that have no farm code.
            string farmCode = FarmDAO.getFarmCodeById(farmId);

            LogMessage.Instance.SaveLogMessage("Info", "deleteMovementForFarm farmCode: " + farmCode + " datum od " + dateFrom.ToString(), null);
            try
            {
                List<MySqlParameter> parameters = new List<MySqlParameter>()
                            {
                               new MySqlParameter("@farmCode", farmCode),
                               new MySqlParameter("@speciesCode", speciesCode),

                            };

                string condition = "";
                // DateTime.MinValue serves as the "no lower bound" marker, so the date condition
                // is added only for real dates.
                if (dateFrom!= DateTime.MinValue)
                {
                    condition = " and dateMove >= @toDate";
                    // Despite its name, @toDate holds the lower bound. Taking .Date drops the time
                    // of day, so a dateFrom of 14:30 still deletes movements from midnight of that
                    // same day.
                    parameters.Add(new MySqlParameter("@toDate", dateFrom.Date));
                }

                // Only the fixed condition text is joined into the SQL; all values stay
                // parameters. speciesCode is compared with the speciesCodeInt column, so callers
                // must pass the integer-style code.
                string stmt = @"
                                delete from farmmovement 
                                where (farmCode = @farmCode or farmCode is null)
                                    " + condition + @"
                                    and speciesCodeInt = @speciesCode;";


                // The delete goes through the same helper method as the inserts, and its result is
                // logged as the deleted row count.
                long rows = dbHelper.ExecuteNonQueryInsert(stmt, System.Data.CommandType.Text, parameters.ToArray());

                LogMessage.Instance.SaveLogMessage("Info", "deleteMovementForFarm deleted rows: " + rows.ToString(), null);
            }
            catch (Exception e)
            {
                // store and log the error:
                LogMessage.Instance.SaveLogMessage("Error", "deleteMovementForFarm Unable to delete farmmovement - farmCode: " + farmCode, e.Message);
            }
        }

        /// <summary>
        /// Returns true when a row with this movement id and the farm's code exists. On any error
        /// it logs and returns false, which sends saveFarmMovement down the insert path.
        /// </summary>
        public bool existsMovement(int farmId, int movementId)
        {
            string farmCode = FarmDAO.getFarmCodeById(farmId);

            try
            {
                List<MySqlParameter> parameters = new List<MySqlParameter>()
                            {
                               new MySqlParameter("@id", movementId),
                               new MySqlParameter("@farmCode", farmCode)
                            };

                // The scalar COUNT result is turned into text and parsed back to an int. A result
                // of 0 means absent, and any higher count means present.
                string id = dbHelper.ExecuteScalar("SELECT count(id) from farmmovement where id = @id and farmCode = @farmCode", System.Data.CommandType.Text, parameters.ToArray()).ToString();

                if (int.Parse(id) == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }

            }
            catch (Exception e)
            {
                // store and log the error:
                LogMessage.Instance.SaveLogMessage("Error", "existsMovement Unable to check existence: " + movementId.ToString(), e.Message);
                // A failed check is reported as "not present" rather than thrown to the caller.
                return false;
            }

        }

        /// <summary>
        /// Overwrites every stored column of the row matching the record's id and the given
        /// farmCode. Unlike saveFarmMovement, this method takes the code directly rather than a
        /// farm id.
        /// </summary>
        public void updateMovementData(string farmCode, winreg.Helpers.ApiModel.FarmMovement.FarmMovementData farmMovementData)
        {
            try
            {
                // This uses the same parameter set as the insert in saveFarmMovement, including
                // the DBNull mapping for a missing moveOp, so both paths store a record in the
                // same shape.
                List<MySqlParameter> parameters = new List<MySqlParameter>()
                            {
                                new MySqlParameter("@id", farmMovementData.id),
                                new MySqlParameter("@address", farmMovementData.address),
                                new MySqlParameter("@carrierCode", farmMovementData.carrierCode),
                                new MySqlParameter("@companyName", farmMovementData.companyName),
                                new MySqlParameter("@countryCode", farmMovementData.countryCode),
                                new MySqlParameter("@dateMove", farmMovementData.dateMove),
                                new MySqlParameter("@farmAgent_Id", farmMovementData.farmAgent.id),
                                new MySqlParameter("@farmAgent_farmCode", farmMovementData.farmAgent.farmCode),
                                new MySqlParameter("@farmAgent_farmName", farmMovementData.farmAgent.farmName),
                                new MySqlParameter("@farmFromId", farmMovementData.farmFrom.id),
                                new MySqlParameter("@farmFromCode", farmMovementData.farmFrom.farmCode),
                                new MySqlParameter("@farmFromName", farmMovementData.farmFrom.farmName),
                                new MySqlParameter("@farmToId", farmMovementData.farmTo.id),
                                new MySqlParameter("@farmToCode", farmMovementData.farmTo.farmCode),
                                new MySqlParameter("@farmToName",farmMovementData.farmTo.farmName),
                                new MySqlParameter("@moveCode",farmMovementData.moveCode),
                                new MySqlParameter("@moveOpId", farmMovementData.moveOp == null ? DBNull.Value : farmMovementData.moveOp.id),
                                new MySqlParameter("@moveOpCodeL", farmMovementData.moveOp == null ? DBNull.Value : farmMovementData.moveOp.codeLong),
                                new MySqlParameter("@moveOpCodeInt", farmMovementData.moveOp == null ? DBNull.Value : farmMovementData.moveOp.codeInt),
                                new MySqlParameter("@moveOpCodeStr", farmMovementData.moveOp == null ? DBNull.Value : farmMovementData.moveOp.codeStr),
                                new MySqlParameter("@moveOpShortName", farmMovementData.moveOp == null ? DBNull.Value : farmMovementData.moveOp.shortName),
                                new MySqlParameter("@moveOpFullName", farmMovementData.moveOp == null ? DBNull.Value : farmMovementData.moveOp.fullName),
                                new MySqlParameter("@speciesId",farmMovementData.species.id),
                                new MySqlParameter("@speciesCodeLong", farmMovementData.species.codeLong),
                                new MySqlParameter("@speciesCodeInt", farmMovementData.species.codeInt),
                                new MySqlParameter("@speciesCodeStr", farmMovementData.species.codeStr),
                                new MySqlParameter("@speciesShortName", farmMovementData.species.shortName),
                                new MySqlParameter("@speciesFullName", farmMovementData.species.fullName),
                                new MySqlParameter("@subjectName", farmMovementData.subjectName),
                                new MySqlParameter("@animalMovementsCount", farmMovementData.animalMovementsCount),
                                new MySqlParameter("@farmCode", farmCode)

                            };

                // The WHERE clause reuses @farmCode, so setting farmCode leaves it unchanged and
                // id is never rewritten. If no row matches, nothing changes and no error is
                // raised.
                string stmt = @"update farmmovement set
                                            address = @address,
                                            carrierCode = @carrierCode,
                                            companyName = @companyName,
                                            countryCode = @countryCode,
                                            dateMove = @dateMove,
                                            farmAgent_Id = @farmAgent_Id,
                                            farmAgent_farmCode = @farmAgent_farmCode,
                                            farmAgent_farmName = @farmAgent_farmName,
                                            farmFromId = @farmFromId,
                                            farmFromCode = @farmFromCode,
                                            farmFromName = @farmFromName,
                                            farmToId = @farmToId,
                                            farmToCode = @farmToCode,
                                            farmToName = @farmToName,
                                            moveCode = @moveCode,
                                            moveOpId = @moveOpId,
                                            moveOpCodeL = @moveOpCodeL,
                                            moveOpCodeInt = @moveOpCodeInt,
                                            moveOpCodeStr = @moveOpCodeStr,
                                            moveOpShortName = @moveOpShortName,
                                            moveOpFullName = @moveOpFullName,
                                            speciesId = @speciesId,
                                            speciesCodeLong = @speciesCodeLong,
                                            speciesCodeInt = @speciesCodeInt,
                                            speciesCodeStr = @speciesCodeStr,
                                            speciesShortName = @speciesShortName, 
                                            speciesFullName = @speciesFullName, 
                                            subjectName = @subjectName,
                                            animalMovementsCount = @animalMovementsCount,
                                            farmCode = @farmCode
                                WHERE id=@id and farmCode=@farmCode;";


                // The success message below is logged whether or not a row actually matched.
                long rows = dbHelper.ExecuteNonQueryInsert(stmt, System.Data.CommandType.Text, parameters.ToArray());

                LogMessage.Instance.SaveLogMessage("Info", "updateFarmMovement id " + farmMovementData.id.ToString() + " updated in db", null);
            }
            catch (Exception e)
            {
                // store and log the error:
                LogMessage.Instance.SaveLogMessage("Error", "updateFarmMovement Unable to update farmmovement: " + farmMovementData.id.ToString(), e.Message);
            }
        }



    }



}
