/*
 * Writes farm animal movement detail records into the farmmovementdetail table and deletes them
 * again per farm. saveFarmAnimalMovement walks each detail in a movement batch. It asks
 * existsAnimalMovement whether the detail's id is already stored, then either calls
 * updateMovementData or inserts a new row tagged with the batch's farmMovementId. On both paths
 * the animal's cow attribute with the highest id, its blood races and its abort and abortZ dates
 * then go to their own DAO classes, keyed by animal code. deleteMovementDetailForFarm removes
 * detail rows by farm, species and optional start date through a subquery on farmmovement. All SQL
 * goes through the one DbHelper instance the class holds, and most failures are written to
 * LogMessage instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using winreg.Helpers.ApiModel;
using winreg.Model;

using MySql.Data.MySqlClient;

namespace winreg.Helpers.DAO
{
    /// <summary>
    /// Keeps no state besides its DbHelper; the other DAOs it relies on are either created at the
    /// point of use or called statically.
    /// </summary>
    class FarmAnimalMovementDAO
    {
        /// <summary>
        /// Shared by every query in this class; each call passes its own SQL text and parameter
        /// array, so nothing is carried between calls here.
        /// </summary>
        DbHelper dbHelper = new DbHelper();

        /// <summary>
        /// Upserts each detail of one movement batch in turn. An id already in the table goes to
        /// updateMovementData, which also writes the child records; otherwise the row is inserted
        /// here and the child records are written after it.
        /// </summary>
        public void saveFarmAnimalMovement(FarmerAnimalMovement farmAnimalMovement)
        {
            // A null batch is ignored without any log entry.
            if (farmAnimalMovement != null)
            {
                // The count is read straight from data, so data itself must be non-null whenever
                // the batch is.
                if (farmAnimalMovement.data.Count > 0)
                {
                    foreach (FarmerAnimalMovement.FarmerAnimalMovementData fam in farmAnimalMovement.data)
                    {

                        // One SELECT per record decides insert versus update, so a batch of 50
                        // details adds 50 existence queries, interleaved with the writes.
                        if (existsAnimalMovement(fam.id))
                        {
                            // updateMovementData catches its own exceptions, so a failed update
                            // does not stop this loop.
                            updateMovementData(fam);
                        }
                        else
                        {
                            try
                            {
                                // Parameters are bound by name, so their order here need not match
                                // the column order in the INSERT below, but every name used in the
                                // SQL must be added.
                                var param = new List<MySqlParameter>();
                                param.Add(new MySqlParameter("@id", fam.id));
                                // The parent key comes from the batch, not the detail, and ties
                                // each inserted row to its farmmovement; the update path leaves
                                // this column as stored.
                                param.Add(new MySqlParameter("@farmMovementId", farmAnimalMovement.farmMovementId));
                                param.Add(new MySqlParameter("@ageInMonths", fam.ageInMonths));
                                // fam.animal is read without a check, so each detail needs an
                                // animal object for the insert to succeed.
                                param.Add(new MySqlParameter("@animalId", fam.animal.id));
                                param.Add(new MySqlParameter("@animalCode", fam.animal.animalCode));
                                param.Add(new MySqlParameter("@bornDate", fam.animal.bornDate));
                                param.Add(new MySqlParameter("@species", fam.animal.species));
                                param.Add(new MySqlParameter("@color", fam.animal.color));
                                param.Add(new MySqlParameter("@villageName", fam.animal.villageName));
                                param.Add(new MySqlParameter("@bornFarmCode", fam.animal.bornFarmCode));
                                param.Add(new MySqlParameter("@bornFarmName", fam.animal.bornFarmName));
                                param.Add(new MySqlParameter("@ownerFiscalNumber", fam.animal.ownerFiscalNumber));
                                param.Add(new MySqlParameter("@ownerName", fam.animal.ownerName));
                                param.Add(new MySqlParameter("@ownerPhone", fam.animal.ownerPhone));
                                param.Add(new MySqlParameter("@bornVillageName", fam.animal.bornVillageName));

                                param.Add(new MySqlParameter("@motherCode", fam.animal.motherCode));
                                param.Add(new MySqlParameter("@motherSpecies", fam.animal.motherSpecies));
                                param.Add(new MySqlParameter("@motherColor", fam.animal.motherColor));
                                param.Add(new MySqlParameter("@fatherCode", fam.animal.fatherCode));
                                param.Add(new MySqlParameter("@fatherSpecies", fam.animal.fatherSpecies));
                                param.Add(new MySqlParameter("@fatherColor", fam.animal.fatherColor));


                                param.Add(new MySqlParameter("@deadDate", fam.animal.deadDate));
                                param.Add(new MySqlParameter("@passDeadDate", fam.animal.passDeadDate));
                                param.Add(new MySqlParameter("@passDate", fam.animal.passDate));
                                param.Add(new MySqlParameter("@earDate", fam.animal.earDate));
                                param.Add(new MySqlParameter("@et", fam.animal.et));
                                param.Add(new MySqlParameter("@sex", fam.animal.sex));

                                param.Add(new MySqlParameter("@abortCount", fam.animal.abortCount));
                                param.Add(new MySqlParameter("@abortZCount", fam.animal.abortZCount));
                                
                                param.Add(new MySqlParameter("@speciesShortName", fam.animal.speciesShortName));
                                param.Add(new MySqlParameter("@speciesFullName", fam.animal.speciesFullName));
                                param.Add(new MySqlParameter("@productionKindCode", fam.animal.productionKindCode));

                                // The id column is supplied explicitly, so the row keeps the id
                                // from the incoming record, which is what existsAnimalMovement
                                // looks up on a later save.
                                string sqlInsert = @"INSERT INTO farmmovementdetail
                                            (id,
                                            ageInMonths,
                                            animalId,
                                            animalCode,
                                            bornDate,
                                            species,
                                            color,
                                            villageName,
                                            bornFarmCode,
                                            bornFarmName,
                                            ownerFiscalNumber,
                                            ownerName,
                                            ownerPhone,
                                            bornVillageName,
                                            motherCode,
                                            motherSpecies,
                                            motherColor,
                                            fatherCode,
                                            fatherSpecies,
                                            fatherColor,
                                            deadDate,
                                            passDeadDate,
                                            passDate,
                                            earDate,
                                            et,
                                            sex,
                                            abortCount,
                                            abortZCount,
                                            speciesShortName,
                                            speciesFullName,
                                            productionKindCode,
                                            farmMovementId)
                                        VALUES(@id,
                                            @ageInMonths,
                                            @animalId,
                                            @animalCode,
                                            @bornDate,
                                            @species,
                                            @color,
                                            @villageName,
                                            @bornFarmCode,
                                            @bornFarmName,
                                            @ownerFiscalNumber,
                                            @ownerName,
                                            @ownerPhone,
                                            @bornVillageName,
                                            @motherCode,
                                            @motherSpecies,
                                            @motherColor,
                                            @fatherCode,
                                            @fatherSpecies,
                                            @fatherColor,
                                            @deadDate,
                                            @passDeadDate,
                                            @passDate,
                                            @earDate,
                                            @et,
                                            @sex,
                                            @abortCount,
                                            @abortZCount,
                                            @speciesShortName,
                                            @speciesFullName,
                                            @productionKindCode,
                                            @farmMovementId);";
                                // The returned value is not used; success is assumed when no
                                // exception is thrown, and only then is the info log below
                                // reached.
                                long result = dbHelper.ExecuteNonQueryInsert(sqlInsert, CommandType.Text, param.ToArray());

                                LogMessage.Instance.SaveLogMessage("Info", "saveFarmMovement id " + fam.id + " inserted to db", null);

                            }
                            catch (Exception e)
                            {
                                // Only the exception message is logged, not the stack trace;
                                // execution then continues to the child writes below for this same
                                // record.
                                LogMessage.Instance.SaveLogMessage("Error", "saveFarmMovement Unable to insert farmmovement: " + fam.id, e.Message);
                            }



                        // This block and the ones after it sit outside the try/catch, so they run
                        // even when the insert above failed, and an exception they throw is not
                        // caught in this method.
                        if (fam.animal.cowAttributes != null)
                        {
                            // Only one attribute set is passed on per save: with attributes whose
                            // ids are 3, 7 and 5, the one with id 7 goes to createCowAtributes and
                            // the others are not stored.
                            FarmerAnimalMovement.CowAttribute cowAttribute = fam.animal.cowAttributes.MaxBy(m => m.id);
                            CowAttributesDAO cowAttributesDAO = new CowAttributesDAO();
                            cowAttributesDAO.createCowAtributes(cowAttribute, fam.animal.animalCode);

                        }


                        // Unlike cowAttributes and the abort lists, bloodRaces is iterated without
                        // a null check, so the model must supply at least an empty list.
                        foreach (FarmerAnimalMovement.BloodRace bloodRace in fam.animal.bloodRaces)
                        {
                            // The species code is held on the animal, so it is copied onto each
                            // blood race object before the save; this changes the caller's object
                            // in place.
                            bloodRace.speciesCode = fam.animal.speciesCode;

                            // Called statically, while the other child DAOs here are instantiated.
                            BloodRacesDAO.createBloodRace(bloodRace, fam.animal.animalCode);
                        }

                        // The null and empty checks mean an animal with no abort dates writes
                        // nothing here.
                        if (fam.animal.abortDates != null && fam.animal.abortDates.Count > 0)
                        {
                            foreach (DateTime abortDate in fam.animal.abortDates)
                            {
                                // A new AbortDAO is created for every date; with three dates,
                                // three instances are made and createAborts is called three times.
                                AbortDAO abortDAO = new AbortDAO();
                                abortDAO.createAborts(fam.animal.animalCode, abortDate);
                            }
                        }

                        if (fam.animal.abortZDates != null && fam.animal.abortZDates.Count > 0)
                        {
                            foreach (DateTime abortZDate in fam.animal.abortZDates)
                            {
                                // Same per-date pattern as the abort dates, through
                                // AbortzDAO.createAbortz.
                                AbortzDAO abortZDAO = new AbortzDAO();
                                abortZDAO.createAbortz(fam.animal.animalCode, abortZDate);
                            }
                        }
                        }

                    }

                }
            }
        }



  

        



        /// <summary>
        /// Returns true for any count other than zero, so if two rows share the id (count 2) the
        /// record still counts as existing and the update touches both rows.
        /// </summary>
        public bool existsAnimalMovement(int animalMovementId)
        {
            var param = new List<MySqlParameter>();
            param.Add(new MySqlParameter("@id", animalMovementId));

            string sqlSelect = "SELECT count(id) from farmmovementdetail where id = @id";
            // The scalar result is turned into a string and parsed back to an int; a count of zero
            // comes back as "0" and the method returns false.
            string count = dbHelper.ExecuteScalar(sqlSelect, CommandType.Text, param.ToArray()).ToString();

            if (Int32.Parse(count) == 0)
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Overwrites every descriptive column of an existing detail row by id, leaving id and
        /// farmMovementId as stored, then repeats the child writes of the insert path. Unlike that
        /// path, the whole sequence, child writes included, sits inside one try, so a child failure
        /// is logged as an update failure and the success log is skipped.
        /// </summary>
        private void updateMovementData(FarmerAnimalMovement.FarmerAnimalMovementData farmAnimalMovementData)
        {
            try
            {


                var param = new List<MySqlParameter>();
                // @id appears only in the WHERE clause; it selects the row and is never written.
                param.Add(new MySqlParameter("@id", farmAnimalMovementData.id));
                param.Add(new MySqlParameter("@ageInMonths", farmAnimalMovementData.ageInMonths));
                param.Add(new MySqlParameter("@animalId", farmAnimalMovementData.animal.id));
                param.Add(new MySqlParameter("@animalCode", farmAnimalMovementData.animal.animalCode));
                param.Add(new MySqlParameter("@bornDate", farmAnimalMovementData.animal.bornDate));
                param.Add(new MySqlParameter("@species", farmAnimalMovementData.animal.species));
                param.Add(new MySqlParameter("@color", farmAnimalMovementData.animal.color));
                param.Add(new MySqlParameter("@villageName", farmAnimalMovementData.animal.villageName));
                param.Add(new MySqlParameter("@bornFarmCode", farmAnimalMovementData.animal.bornFarmCode));
                param.Add(new MySqlParameter("@bornFarmName", farmAnimalMovementData.animal.bornFarmName));
                param.Add(new MySqlParameter("@ownerFiscalNumber", farmAnimalMovementData.animal.ownerFiscalNumber));
                param.Add(new MySqlParameter("@ownerName", farmAnimalMovementData.animal.ownerName));
                param.Add(new MySqlParameter("@ownerPhone", farmAnimalMovementData.animal.ownerPhone));
                param.Add(new MySqlParameter("@bornVillageName", farmAnimalMovementData.animal.bornVillageName));
                param.Add(new MySqlParameter("@motherCode", farmAnimalMovementData.animal.motherCode));
                param.Add(new MySqlParameter("@motherSpecies", farmAnimalMovementData.animal.motherSpecies));
                param.Add(new MySqlParameter("@motherColor", farmAnimalMovementData.animal.motherColor));
                param.Add(new MySqlParameter("@fatherCode", farmAnimalMovementData.animal.fatherCode));
                param.Add(new MySqlParameter("@fatherSpecies", farmAnimalMovementData.animal.fatherSpecies));
                param.Add(new MySqlParameter("@fatherColor", farmAnimalMovementData.animal.fatherColor));
                param.Add(new MySqlParameter("@deadDate", farmAnimalMovementData.animal.deadDate));
                param.Add(new MySqlParameter("@passDeadDate", farmAnimalMovementData.animal.passDeadDate));
                param.Add(new MySqlParameter("@passDate", farmAnimalMovementData.animal.passDate));
                param.Add(new MySqlParameter("@earDate", farmAnimalMovementData.animal.earDate));
                param.Add(new MySqlParameter("@et", farmAnimalMovementData.animal.et));
                param.Add(new MySqlParameter("@sex", farmAnimalMovementData.animal.sex));
                // abortZCount is refreshed along with abortCount.
                param.Add(new MySqlParameter("@abortCount", farmAnimalMovementData.animal.abortCount));
                param.Add(new MySqlParameter("@abortZCount", farmAnimalMovementData.animal.abortZCount));

                param.Add(new MySqlParameter("@speciesShortName", farmAnimalMovementData.animal.speciesShortName));
                param.Add(new MySqlParameter("@speciesFullName", farmAnimalMovementData.animal.speciesFullName));
                param.Add(new MySqlParameter("@productionKindCode", farmAnimalMovementData.animal.productionKindCode));


                // The affected-row count is not checked; if the row is gone by the time this runs,
                // nothing changes and the method still goes on to log success.
                string sqlUpdate = @"update farmmovementdetail set
                                            ageInMonths = @ageInMonths,
                                            animalId = @animalId,
                                            animalCode = @animalCode,
                                            bornDate = @bornDate,
                                            species = @species,
                                            color = @color,
                                            villageName = @villageName,
                                            bornFarmCode = @bornFarmCode,
                                            bornFarmName = @bornFarmName,
                                            ownerFiscalNumber = @ownerFiscalNumber,
                                            ownerName = @ownerName,
                                            ownerPhone = @ownerPhone,
                                            bornVillageName = @bornVillageName,
                                            motherCode = @motherCode,
                                            motherSpecies= @motherSpecies,
                                            motherColor = @motherColor,
                                            fatherCode = @fatherCode,
                                            fatherSpecies= @fatherSpecies,
                                            fatherColor = @fatherColor,
                                            deadDate = @deadDate,
                                            passDeadDate= @passDeadDate,
                                            passDate = @passDate,
                                            earDate = @earDate,
                                            et = @et,
                                            sex = @sex,
                                            abortCount= @abortCount,
                                            abortZCount = @abortZCount,
                                            speciesShortName = @speciesShortName,
                                            speciesFullName = @speciesFullName,
                                            productionKindCode = @productionKindCode
                                     WHERE id=@id;";

                // ExecuteNonQueryInsert is reused for the UPDATE, and its return value is ignored
                // as on the insert path.
                long result = dbHelper.ExecuteNonQueryInsert(sqlUpdate, CommandType.Text, param.ToArray());

                // Same selection as in saveFarmAnimalMovement: the attribute with the highest id
                // is the one passed on.
                if (farmAnimalMovementData.animal.cowAttributes != null)
                {
                    FarmerAnimalMovement.CowAttribute cowAttribute = farmAnimalMovementData.animal.cowAttributes.MaxBy(m => m.id);
                    CowAttributesDAO cowAttributesDAO = new CowAttributesDAO();
                    cowAttributesDAO.createCowAtributes(cowAttribute, farmAnimalMovementData.animal.animalCode);

                }


                // Same copy of speciesCode onto each blood race as on the insert path.
                foreach (FarmerAnimalMovement.BloodRace bloodRace in farmAnimalMovementData.animal.bloodRaces)
                {
                    bloodRace.speciesCode = farmAnimalMovementData.animal.speciesCode;

                    BloodRacesDAO.createBloodRace(bloodRace, farmAnimalMovementData.animal.animalCode);
                }

                // Every update passes all abort dates again; this code does not check which were
                // stored before, so how repeats are handled depends on AbortDAO.
                if (farmAnimalMovementData.animal.abortDates != null && farmAnimalMovementData.animal.abortDates.Count > 0)
                {
                    foreach (DateTime abortDate in farmAnimalMovementData.animal.abortDates)
                    {
                        AbortDAO abortDAO = new AbortDAO();
                        abortDAO.createAborts(farmAnimalMovementData.animal.animalCode, abortDate);
                    }
                }

                if (farmAnimalMovementData.animal.abortZDates != null && farmAnimalMovementData.animal.abortZDates.Count > 0)
                {
                    foreach (DateTime abortZDate in farmAnimalMovementData.animal.abortZDates)
                    {
                        AbortzDAO abortZDAO = new AbortzDAO();
                        abortZDAO.createAbortz(farmAnimalMovementData.animal.animalCode, abortZDate);
                    }
                }


                // Reached only when the UPDATE and every child write finished without an
                // exception.
                LogMessage.Instance.SaveLogMessage("Info", "farmmovementdetail id " + farmAnimalMovementData.id + " updated in db", null);



            }
            catch (Exception e)
            {
                // The same text is logged whether the UPDATE or a child write failed; only
                // e.Message tells them apart.
                LogMessage.Instance.SaveLogMessage("Error", "farmmovementdetail Unable to update farmmovementdetail: " + farmAnimalMovementData.id, e.Message);
            }
        }

  

        /// <summary>
        /// Deletes detail rows whose parent movement matches the farm and species, optionally only
        /// from a start date onward; the farmmovement rows themselves are left in place.
        /// </summary>
        public void deleteMovementDetailForFarm(int farmId, DateTime dateFrom, string speciesCode)
        {
            // This lookup runs outside the try, so an exception here reaches the caller; its
            // result is used both in the log and as @farmCode.
            string farmCode = FarmDAO.getFarmCodeById(farmId);

            // Written before the delete runs, so it appears even when the delete then fails.
            LogMessage.Instance.SaveLogMessage("Info", "deleteMovementDetailForFarm farmCode: " + farmCode + " datum od " + dateFrom.ToString(), null);

            try
            {

                var param = new List<MySqlParameter>();
                param.Add(new MySqlParameter("@farmCode", farmCode));
                param.Add(new MySqlParameter("@speciesCode", speciesCode));

                // Starts empty so that, without a date, the SQL has no date filter and matching
                // movements of any date are included.
                string toDateCond = "";
                // DateTime.MinValue serves as the marker for "no start date".
                if (dateFrom != DateTime.MinValue)
                {
                    // Only fixed text is concatenated into the SQL, while the date is bound as a
                    // parameter; @toDate acts as a lower bound, so dateMove must be on or after
                    // it.
                    toDateCond = " and dateMove >= @toDate";
                    // .Date drops the time, so a dateFrom of 14:30 on some day deletes movements
                    // from midnight of that day onward, earlier hours of that day included.
                    param.Add(new MySqlParameter("@toDate", dateFrom.Date));
                }

                // Parent movements whose farmCode is null match every farm, so their detail rows
                // are deleted by any call for the same species.
                string sqlDelete = @"
            delete from farmmovementdetail 
            where farmmovementid in 
            (
                select id 
                from farmmovement 
                where (farmCode = @farmCode or farmCode is Null)
                  " + toDateCond + @"
                  and speciesCodeInt = @speciesCode
            );";

                // The number of deleted rows is not used; a call that matches nothing completes
                // with only the info log above.
                long result = dbHelper.ExecuteNonQueryInsert(sqlDelete, CommandType.Text, param.ToArray());
               
            }
            catch (Exception e)
            {
                // The failure is logged with the farm code and swallowed, so callers cannot tell a
                // failed delete from one that succeeded.
                LogMessage.Instance.SaveLogMessage("Error", "deleteMovementDetailForFarm Unable to delete farmmovementdetail - farmCode: " + farmCode, e.Message);
            }
        }



    }
}
