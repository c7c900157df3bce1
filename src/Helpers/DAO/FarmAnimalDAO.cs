/*
 * Reads locally stored farm animals for single-animal lookups, date and count checks, and
 * autosuggest lists. Three lookups share one query that joins each animal with up to four
 * bloodraces rows by order, their race codes from animalraces, and its cowattributes row. They
 * differ only in their filter: animal code alone, farm code plus code, or farm id, species short
 * name and code. Several filters read farm or species values from AppDataDAO.Instance, so that
 * shared state must be set before these calls. The lookups return null when nothing matches and
 * let exceptions pass, while the date and count helpers catch, log and fall back to null or 0.
 */
using MySql.Data.MySqlClient;
using System.Data;
using System.Linq;
using winreg.Helpers.ApiModel;
using winreg.Model;
using winreg.Model.Interface;

namespace winreg.Helpers.DAO
{
    /// <summary>
    /// Buffer pre zvierata z farmy pre rychle kontroly pri vybrani matky/otca
    /// </summary>
    internal class FarmAnimalDAO : IAutosuggestPopulate
    {
        /// <summary>
        /// Shared by the static methods; AutosuggestData creates its own local instance instead.
        /// </summary>
        private static DbHelper dbHelper = new DbHelper();

        /// <summary>
        /// Finds an animal by code in any farm and species. If the joins produce several rows, for
        /// example two bloodraces rows with the same order or several cowattributes rows, only the
        /// first is mapped. Each raceCodeN comes from animalraces matched by full race name and
        /// limited to speciesCode 1, so it is null when the blood row is missing or its name has no
        /// match there.
        /// </summary>
        public static OtherAnimalAnimal getFarmAnimalById(string animalId)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>() {
                new MySqlParameter("@animalCode", animalId)
            };

            var data = dbHelper.ExecuteQuery(@"select f.id, f.farmId, f.animalCode, f.bornDate, f.species, f.color, f.villageName,
                                                                f.bornFarmCode, f.bornFarmName, f.ownerFiscalNumber, f.ownerName, f.ownerPhone,
                                                                f.bornVillageName, f.motherCode, f.motherSpecies, f.motherColor, f.fatherCode,
                                                                f.fatherSpecies, f.fatherColor, f.deadDate, f.passDeadDate, f.passDate, f.earDate, f.et,
                                                                f.farmCode, f.farmName, f.herdBook, f.imported, f.sex, f.abortCount, f.speciesCode,
                                                                f.speciesShortName, f.speciesFullName
                                                                , b1.blood as blood1, a1.raceCode as raceCode1
                                                                , b2.blood as blood2, a2.raceCode as raceCode2
                                                                , b3.blood as blood3, a3.raceCode as raceCode3
                                                                , b4.blood as blood4, a4.raceCode as raceCode4
                                                                , c.sucklerCow
                                                                , c.dairyCow
                                                        from farmanimals f
                                                        left join bloodraces b1  on b1.animalCode =  f.animalCode and b1.raceOrder = 1
                                                        left join bloodraces b2  on b2.animalCode =  f.animalCode and b2.raceOrder = 2
                                                        left join bloodraces b3  on b3.animalCode =  f.animalCode and b3.raceOrder = 3
                                                        left join bloodraces b4  on b4.animalCode =  f.animalCode and b4.raceOrder = 4
                                                        left join animalraces a1 on b1.race = a1.fullname and a1.speciesCode = 1
                                                        left join animalraces a2 on b2.race = a2.fullname and a2.speciesCode = 1
                                                        left join animalraces a3 on b3.race = a3.fullname and a3.speciesCode = 1
                                                        left join animalraces a4 on b4.race = a4.fullname and a4.speciesCode = 1
                                                        left join cowattributes c on f.animalCode = c.animalCode
                                                        where f.animalCode = @animalCode", CommandType.Text, parameters.ToArray());

            // A missing table or an empty result is reported as null rather than as an exception,
            // so callers must check for it.
            if (data == null || data.Tables.Count == 0 || data.Tables[0].Rows.Count == 0)
            {
                return null;
            }

            OtherAnimalAnimal result = OtherAnimalAnimal.toOtherAnimalAnimalData(data.Tables[0].Rows[0]);

            return result;
        }

        /// <summary>
        /// Uses the same query and mapping as getFarmAnimalById, narrowed to one farm by its farm
        /// code. An animal listed under another farm code returns null.
        /// </summary>
        public static OtherAnimalAnimal getFarmAnimalByFarmAndId(string farmCode, string animalId)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>() {
                new MySqlParameter("@animalCode", animalId),
                new MySqlParameter("@farmCode", farmCode)
            };

            var data = dbHelper.ExecuteQuery(@"select f.id, f.farmId, f.animalCode, f.bornDate, f.species, f.color, f.villageName,
                                                                f.bornFarmCode, f.bornFarmName, f.ownerFiscalNumber, f.ownerName, f.ownerPhone,
                                                                f.bornVillageName, f.motherCode, f.motherSpecies, f.motherColor, f.fatherCode,
                                                                f.fatherSpecies, f.fatherColor, f.deadDate, f.passDeadDate, f.passDate, f.earDate, f.et,
                                                                f.farmCode, f.farmName, f.herdBook, f.imported, f.sex, f.abortCount, f.speciesCode,
                                                                f.speciesShortName, f.speciesFullName
                                                                , b1.blood as blood1, a1.raceCode as raceCode1
                                                                , b2.blood as blood2, a2.raceCode as raceCode2
                                                                , b3.blood as blood3, a3.raceCode as raceCode3
                                                                , b4.blood as blood4, a4.raceCode as raceCode4
                                                                , c.sucklerCow
                                                                , c.dairyCow
                                                        from farmanimals f
                                                        left join bloodraces b1  on b1.animalCode =  f.animalCode and b1.raceOrder = 1
                                                        left join bloodraces b2  on b2.animalCode =  f.animalCode and b2.raceOrder = 2
                                                        left join bloodraces b3  on b3.animalCode =  f.animalCode and b3.raceOrder = 3
                                                        left join bloodraces b4  on b4.animalCode =  f.animalCode and b4.raceOrder = 4
                                                        left join animalraces a1 on b1.race = a1.fullname and a1.speciesCode = 1
                                                        left join animalraces a2 on b2.race = a2.fullname and a2.speciesCode = 1
                                                        left join animalraces a3 on b3.race = a3.fullname and a3.speciesCode = 1
                                                        left join animalraces a4 on b4.race = a4.fullname and a4.speciesCode = 1
                                                        left join cowattributes c on f.animalCode = c.animalCode
                                                        where f.farmCode = @farmCode and f.animalCode = @animalCode", CommandType.Text, parameters.ToArray());

            if (data == null || data.Tables.Count == 0 || data.Tables[0].Rows.Count == 0)
            {
                return null;
            }

            OtherAnimalAnimal result = OtherAnimalAnimal.toOtherAnimalAnimalData(data.Tables[0].Rows[0]);

            return result;
        }

        /// <summary>
        /// Filters by farm id, animal code and the current species from
        /// AppDataDAO.Instance.speciesCode. That value is compared with the speciesShortName
        /// column, not with speciesCode. An animal of another species on the same farm therefore
        /// returns null.
        /// </summary>
        public static OtherAnimalAnimal getFarmAnimalByIdAndFarm(string animalId, string farmId)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>() {
                new MySqlParameter("@farmId", farmId),
                new MySqlParameter("@animalCode", animalId),
                new MySqlParameter("@speciesCode", winreg.Helpers.DAO.AppDataDAO.Instance.speciesCode)
            };

            var data = dbHelper.ExecuteQuery(@"select f.id, f.farmId, f.animalCode, f.bornDate, f.species, f.color, f.villageName,
                                                                f.bornFarmCode, f.bornFarmName, f.ownerFiscalNumber, f.ownerName, f.ownerPhone,
                                                                f.bornVillageName, f.motherCode, f.motherSpecies, f.motherColor, f.fatherCode,
                                                                f.fatherSpecies, f.fatherColor, f.deadDate, f.passDeadDate, f.passDate, f.earDate, f.et,
                                                                f.farmCode, f.farmName, f.herdBook, f.imported, f.sex, f.abortCount, f.speciesCode,
                                                                f.speciesShortName, f.speciesFullName
                                                                , b1.blood as blood1, a1.raceCode as raceCode1
                                                                , b2.blood as blood2, a2.raceCode as raceCode2
                                                                , b3.blood as blood3, a3.raceCode as raceCode3
                                                                , b4.blood as blood4, a4.raceCode as raceCode4
                                                                , c.sucklerCow
                                                                , c.dairyCow
                                                        from farmanimals f
                                                        left join bloodraces b1  on b1.animalCode =  f.animalCode and b1.raceOrder = 1
                                                        left join bloodraces b2  on b2.animalCode =  f.animalCode and b2.raceOrder = 2
                                                        left join bloodraces b3  on b3.animalCode =  f.animalCode and b3.raceOrder = 3
                                                        left join bloodraces b4  on b4.animalCode =  f.animalCode and b4.raceOrder = 4
                                                        left join animalraces a1 on b1.race = a1.fullname and a1.speciesCode = 1
                                                        left join animalraces a2 on b2.race = a2.fullname and a2.speciesCode = 1
                                                        left join animalraces a3 on b3.race = a3.fullname and a3.speciesCode = 1
                                                        left join animalraces a4 on b4.race = a4.fullname and a4.speciesCode = 1
                                                        left join cowattributes c on f.animalCode = c.animalCode
                                                        where f.farmId = @farmId and f.speciesShortName = @speciesCode and f.animalCode = @animalCode", CommandType.Text, parameters.ToArray());

            if (data == null || data.Tables.Count == 0 || data.Tables[0].Rows.Count == 0)
            {
                return null;
            }

            OtherAnimalAnimal result = OtherAnimalAnimal.toOtherAnimalAnimalData(data.Tables[0].Rows[0]);

            return result;
        }

        /// <summary>
        /// Gives the newest bornDate among animals whose motherCode is the given code and whose
        /// speciesCode matches the current species. The WHERE test on m.sex drops rows whose mother
        /// has no farmanimals entry or has a sex other than 'samica', so the left join acts as a
        /// required match. For example, offspring born on two dates yield the later date.
        /// </summary>
        public static DateTime? getFarmLastBornDate(string motherCode)
        {
            try
            {
                List<MySqlParameter> parameters = new List<MySqlParameter>(){
                    new MySqlParameter("@motherCode", motherCode),
                    new MySqlParameter("@speciesCode", winreg.Helpers.DAO.AppDataDAO.Instance.speciesCode)
                };

                string sql = @"
                select max(t.bornDate) bornDate 
                from farmanimals t
                left join farmanimals m on m.animalCode = t.motherCode 
                where m.sex = 'samica' and t.motherCode = @motherCode and t.speciesCode = @speciesCode
            ";

                // A null result, or text that DateTime.TryParse cannot read under the current
                // culture, falls through to the null return below. This covers the NULL maximum
                // produced when nothing matches.
                object result = dbHelper.ExecuteScalar(sql, CommandType.Text, parameters.ToArray());

                if (result != null)
                {
                    // The initial value only fills the out variable; TryParse overwrites it, and
                    // it is returned only when parsing succeeds.
                    DateTime date = DateTime.Now;
                    if (DateTime.TryParse(result.ToString(), out date))
                    {
                        return date;
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the full exception text and then falls through to null, so callers cannot
                // tell a failure from a mother with no offspring.
                LogMessage.Instance.SaveLogMessage("Error", "FarmAnimalDAO.getFarmLastCalvingDate: " + ex.ToString(), ex.Message);
            }

            return null;
        }

        /// <summary>
        /// Gives the earliest bornDate recorded for one farm and species. It returns null when none
        /// exist or the query fails. Unlike the lookups, both filters come from the caller.
        /// </summary>
        public static DateTime? getFarmMinBornDate(int farmId, string speciesCode)
        {
            try
            {
                List<MySqlParameter> parameters = new List<MySqlParameter>(){
                    new MySqlParameter("@farmId", farmId),
                    new MySqlParameter("@speciesCode", speciesCode)
                };

                string sql = @"
                select min(bornDate) as bornDate 
                from farmanimals
                where farmId = @farmId and speciesCode = @speciesCode
            ";

                object result = dbHelper.ExecuteScalar(sql, CommandType.Text, parameters.ToArray());

                if (result != null)
                {
                    DateTime date = DateTime.Now;
                    if (DateTime.TryParse(result.ToString(), out date))
                    {
                        return date;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "FarmAnimalDAO.getFarmMinBornDate: " + ex.ToString(), ex.Message);
            }

            return null;
        }

        /// <summary>
        /// Counts animal codes for one farm and species, so rows with a NULL animalCode are not
        /// counted. Zero is returned alike for no animals, an empty or unparsable result, and a
        /// caught error.
        /// </summary>
        public static int getFarmAnimalsCount(string speciesCode, string farmId)
        {
            try
            {
                List<MySqlParameter> parameters = new List<MySqlParameter>()
                {
                    new MySqlParameter("@farmId", farmId),
                    new MySqlParameter("@speciesCode", speciesCode)
                };

                string sql = @"select count(a.animalCode) from farmanimals a where a.farmId = @farmId and a.speciesCode = @speciesCode
            ";

                object result = dbHelper.ExecuteScalar(sql, CommandType.Text, parameters.ToArray());

                // Blank text skips parsing and ends in the 0 return.
                if (result != null && !string.IsNullOrEmpty(result.ToString()))
                {
                    int count = 0;
                    if (int.TryParse(result.ToString(), out count))
                    {
                        return count;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "FarmAnimalDAO.getFarmLastCalvingDate: " + ex.ToString(), ex.Message);
            }

            return 0;
        }


        /// <summary>
        /// Builds suggestions for a typed value by matching any animalCode that contains it, within
        /// the species held in AppDataDAO.Instance.animalType. For example, the value "12" becomes
        /// the pattern "%12%", which matches codes such as "A1234". A % or _ typed by the user also
        /// acts as a LIKE wildcard.
        /// </summary>
        public List<string> AutosuggestData(string value, string condition)
        {
            // @farmId is bound even though the base query does not use it, so a caller's condition
            // can refer to it.
            List<MySqlParameter> parameters = new List<MySqlParameter>() {
                new MySqlParameter("@farmId", winreg.Helpers.DAO.AppDataDAO.Instance.farmId),
                new MySqlParameter("@speciesCode", winreg.Helpers.DAO.AppDataDAO.Instance.animalType),
                new MySqlParameter("@animalCode", "%" + value + "%"),
            };

            List<string> result = new List<string>();

            DbHelper dbHelper = new DbHelper();
            // The condition is inserted verbatim after "and", so it must be a valid SQL predicate
            // over farmanimals columns. It may use @farmId, @speciesCode and @animalCode. A null
            // or empty condition adds nothing.
            string extCondition = !string.IsNullOrEmpty(condition) ? " and " + condition : "";
            string sql = String.Format("SELECT animalCode from farmanimals where speciesCode = @speciesCode {0} and animalCode like @animalCode", extCondition);
            var data = dbHelper.ExecuteQuery(sql, CommandType.Text, parameters.ToArray());

            // Each row maps to its animalCode text in query order, and a NULL code becomes a null
            // entry. No match or no table gives an empty list, never null.
            if (data != null && data.Tables.Count > 0 && data.Tables[0].Rows.Count > 0)
                return (from dr in data.Tables[0].Rows.OfType<DataRow>() select dr.Field<string>("animalCode")).ToList();

            return new List<string>();
        }

    }
}
