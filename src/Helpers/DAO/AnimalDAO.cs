/*
 * Stores snapshots of a farm's animals in the animals table and manages them by snapshot date.
 * saveAnimals writes each animal with the given datumDo as statusDate, and getCalculatedDates
 * lists the distinct statusDate values already stored. deleteRecords removes every row of one
 * snapshot date, so a snapshot can be rebuilt by deleting its date and saving again.
 * GetAnimalByCode reads one animal back for a farm. The DbHelper is static and shared by the
 * static and instance methods.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using winreg.Model;
using System.Linq;

namespace winreg.Helpers.DAO
{
    class AnimalDAO
    {
        /// <summary>
        /// Static, so a single DbHelper serves every AnimalDAO instance as well as the static
        /// GetAnimalByCode.
        /// </summary>
        private static DbHelper dbHelper = new DbHelper();

        /// <summary>
        /// Matches on farm and animal code together and returns the first row mapped through
        /// Animal.toAnimals. Returns null when nothing matches, when the mapping gives null or an
        /// empty list, and when any exception occurs; the exception is logged with the animal code.
        /// </summary>
        public static Animal GetAnimalByCode(string animalCode, string farmCode)
        {
            try
            {
                List<MySqlParameter> parameters = new List<MySqlParameter>()
                        {
                            new MySqlParameter("@animalCode", animalCode),
                            new MySqlParameter("@farmCode", farmCode)
                        };

                string query = @"select * from animals where farmCode = @farmCode and animalCode = @animalCode;";

                var animalDs = dbHelper.ExecuteQuery(query, CommandType.Text, parameters.ToArray());

                var result = Animal.toAnimals(animalDs);
                if (result != null && result.Count > 0)
                    return result[0];
            }
            catch (Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", "nepodarilo sa stiahnut zaznam z tabulky Animal: " + animalCode, e.Message);
            }

            return null;
        }

        /// <summary>
        /// Inserts one row per call without checking for an existing one, so saving the same animal
        /// twice with the same datumDo gives two rows. Animals with a null or empty animalCode are
        /// skipped without a log entry. datumDo becomes statusDate, the value that
        /// getCalculatedDates and deleteRecords work on. Exceptions are logged and not rethrown.
        /// </summary>
        public void saveAnimal(Animal a, DateTime datumDo)
        {
            try
            {
                if (!string.IsNullOrEmpty(a.animalCode))
                {
                    // Text flags become 0/1 columns. et and imported store 0 only for the exact
                    // string nie and 1 for anything else, null included. dojciaca and dojnica
                    // store 0 only when equal to the string False, so True, an empty string or
                    // null all store 1.
                    List<MySqlParameter> parameters = new List<MySqlParameter>()
                        {
                            new MySqlParameter("@farmId", a.farmId),
                            new MySqlParameter("@animalCode", a.animalCode),
                            new MySqlParameter("@bornDate", a.bornDate == null ? null : a.bornDate),
                            new MySqlParameter("@species", a.species),
                            new MySqlParameter("@color", a.color),
                            new MySqlParameter("@villageName", a.villageName),
                            new MySqlParameter("@bornFarmName", a.bornFarmName),
                            new MySqlParameter("@bornFarmCode", a.bornFarmCode),
                            new MySqlParameter("@ownerFiscalNumber", a.ownerFiscalNumber),
                            new MySqlParameter("@ownerName", a.ownerName),
                            new MySqlParameter("@ownerPhone", a.ownerPhone),
                            new MySqlParameter("@bornVillageName", a.bornVillageName),
                            new MySqlParameter("@motherCode", a.motherCode),
                            new MySqlParameter("@motherSpecies", a.motherSpecies),
                            new MySqlParameter("@fatherCode", a.fatherCode),
                            new MySqlParameter("@fatherSpecies", a.fatherSpecies),
                            new MySqlParameter("@fatherColor", a.fatherColor),
                            new MySqlParameter("@deadDate", a.deadDate == null ? null : a.deadDate),
                            new MySqlParameter("@earDate", a.earDate == null ? null : a.earDate),
                            new MySqlParameter("@donorCode", a.donorCode),
                            new MySqlParameter("@et", a.et == "nie" ? 0 : 1),
                            new MySqlParameter("@farmCode", a.farmCode),
                            new MySqlParameter("@farmName", a.farmName),
                            new MySqlParameter("@herdBook", a.herdBook),
                            new MySqlParameter("@imported", a.imported == "nie" ? 0 : 1),
                            new MySqlParameter("@sex", a.sex),
                            new MySqlParameter("@abortCount", a.abortCount),
                            new MySqlParameter("@speciesCode", a.speciesCode),
                            new MySqlParameter("@speciesShortName", a.speciesShortName),
                            new MySqlParameter("@statusDate", datumDo),
                            new MySqlParameter("@sucklerCow", a.dojciaca == "False" ? 0 : 1),
                            new MySqlParameter("@dairyCow", a.dojnica == "False" ? 0 : 1)
                        };

                    string query = @"INSERT INTO animals
                                            (farmId,
                                            animalCode,
                                            bornDate,
                                            species,
                                            color,
                                            villageName,
                                            bornFarmName,
                                            bornFarmCode,
                                            ownerFiscalNumber,
                                            ownerName,
                                            ownerPhone,
                                            bornVillageName,
                                            motherCode,
                                            motherSpecies,
                                            fatherCode,
                                            fatherSpecies,
                                            fatherColor,
                                            deadDate,
                                            earDate,
                                            donorCode,
                                            et,
                                            farmCode,
                                            farmName,
                                            herdBook,
                                            imported,
                                            sex,
                                            abortCount,
                                            speciesCode,
                                            speciesShortName,
                                            statusDate,
                                            sucklerCow,
                                            dairyCow)
                                        VALUES(
                                            @farmId,
                                            @animalCode,
                                            @bornDate,
                                            @species,
                                            @color,
                                            @villageName,
                                            @bornFarmName,
                                            @bornFarmCode,
                                            @ownerFiscalNumber,
                                            @ownerName,
                                            @ownerPhone,
                                            @bornVillageName,
                                            @motherCode,
                                            @motherSpecies,
                                            @fatherCode,
                                            @fatherSpecies,
                                            @fatherColor,
                                            @deadDate,
                                            @earDate,
                                            @donorCode,
                                            @et,
                                            @farmCode,
                                            @farmName,
                                            @herdBook,
                                            @imported,
                                            @sex,
                                            @abortCount,
                                            @speciesCode,
                                            @speciesShortName,
                                            @statusDate,
                                            @sucklerCow,
                                            @dairyCow);";

                    var id = dbHelper.ExecuteNonQueryInsert(query, CommandType.Text, parameters.ToArray());
                    LogMessage.Instance.SaveLogMessage("Info", "saveFarmMovement id " + a.animalCode + " inserted to db", null);
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "nepodarilo sa ulozit zaznam do tabulky Animal: " + a.animalCode, ex.Message);

            }
        }

        /// <summary>
        /// Saves each animal in turn with the same datumDo; a null or empty list does nothing. An
        /// exception from one animal is written to the console and the loop goes on to the next
        /// one.
        /// </summary>
        public void saveAnimals(List<Animal> animals, DateTime datumDo)
        {
            LogMessage.Instance.SaveLogMessage("Info", "AnimalDAO.saveAnimals ()", "");
            if (animals != null && animals.Count > 0)
            {
                foreach (var detail in animals)
                {
                    try
                    {
                        saveAnimal(detail, datumDo);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                    }

                }
            }
        }

        /// <summary>
        /// Reads the distinct statusDate values, one per saved snapshot, and formats each as
        /// dd/MM/yyyy text. In a .NET custom format the slash is replaced by the current culture's
        /// date separator, so the text can differ between machines. The list comes back in whatever
        /// order the database returns the rows.
        /// </summary>
        public List<string> getCalculatedDates()
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>()
            {
            };

            var allDates = dbHelper.ExecuteQuery(@$"select distinct(statusDate) as statusDate from animals", CommandType.Text, parameters.ToArray());

            List<string> calculatedDates = allDates.Tables[0].AsEnumerable()
                                                   .Select(r => r.Field<DateTime>(0).ToString("dd/MM/yyyy"))
                                                   .ToList();
            return calculatedDates;
        }

        /// <summary>
        /// Takes datumDo as text in the d.M.yyyy pattern: day and month without required leading
        /// zeros, then a four-digit year. The pattern and the text go to Utils.parseDateToFormat,
        /// whose result is the statusDate parameter. Every animals row with an equal statusDate is
        /// deleted, which is the whole snapshot that saveAnimals stored with that datumDo. This
        /// pattern is not the dd/MM/yyyy form that getCalculatedDates produces.
        /// </summary>
        public void deleteRecords(string datumDo)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@statusDate", Utils.parseDateToFormat(datumDo, "d.M.yyyy"))
            };

            dbHelper.ExecuteNonQuery("delete from animals where statusDate = @statusDate", CommandType.Text, parameters.ToArray());
        }
    }
}
