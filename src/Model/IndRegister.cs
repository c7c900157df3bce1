/*
 * Turns rows of a movement query into IndRegister records. Each record holds one move together
 * with the animal's birth, mother, father, krv/plemeno and prísun/odsun details. toIndRegistery
 * walks the first table of a DataSet and calls toIndRegister for each row. toIndRegister reads
 * most columns through the static GetValue<T>, which turns a missing column or DBNull into
 * default(T). Only rows with a non-null dateMove are filled; any exception is swallowed, so a row
 * can come back empty or partly filled and is still added.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using winreg.Helpers;

namespace winreg.Model
{
    /// <summary>
    /// The mapping methods are instance methods that ignore the instance's own values and return
    /// new objects.
    /// </summary>
    public class IndRegister
    {
        public int rowNumber { get; set; }
        public DateTime dateMove { get; set; }
        public DateTime? dateMove2 { get; set; }
        public string farmFromCode { get; set; }
        public string farmFromName { get; set; }
        public string farmToCode { get; set; }
        public string farmToName { get; set; }
        public string moveCode { get; set; }
        public string moveOpFullName { get; set; }
        public string moveOpFullName2 { get; set; }

        public int? ageInMonths { get; set; }

        public string animalCode { get; set; }          // cislo zvierata
        public DateTime? bornDate { get; set; }             //datum narodenia
        public string color { get; set; }               //farba
        public string farmaNarodeniaCode { get; set; }  //cislo farmy narodenia
        public string farmaNarodeniaName { get; set; }  //meno farmy narodenia
        public string motherCode { get; set; }          //cislo matky
        public string motherColor { get; set; }         //farba matky
        public DateTime? deadDate { get; set; }             //datum uhynu
        public string sex { get; set; }                 //pohlavie
        public string krv_1 { get; set; }               //plemeno krv 1
        public string plemeno_1 { get; set; }           //plemeno 1
        public string plemeno_1skr { get; set; }        //plemeno 1 skratka
        public string krv_2 { get; set; }               //plemeno krv 2
        public string plemeno_2 { get; set; }           //plemeno 2
        public string plemeno_2skr { get; set; }        //plemeno 2 skratka
        public string krv_3 { get; set; }               //plemeno krv 3
        public string plemeno_3 { get; set; }           //plemeno 3
        public string plemeno_3skr { get; set; }        //plemeno 3 skratka
        public string krv_4 { get; set; }               //plemeno krv 4
        public string plemeno_4 { get; set; }           //plemeno 4
        public string plemeno_4skr { get; set; }        //plemeno 4 skratka
        public Boolean? sucklerCow { get; set; }         //kojace bahnicky
        public Boolean? dairyCow { get; set; }           //dojace bahnicky

        public string moveType { get; set; }            //typ pohybu

        public DateTime? datumPrisunu { get; set; }         //datum prisunu/datum narodenia
        public string farmPrisunu { get; set; }         //cislo farmy prisunu
        public string moveOpPrisunFullName { get; set; }//prisun operacia

        public DateTime? datumOdsunu { get; set; }          //datum odsunu
        public string farmOdsunu { get; set; }          //cislo farmy odsunu
        public string moveOpOdusnFullName { get; set; } //odsun operacia

        public string fatherCode { get; set; }          //cislo otca
        public string speciesCode { get; set; } // cislo druhu zvierata narod
        public IndRegister toIndRegister(DataRow dr)
        {
            var registerMove = new IndRegister();
            try
            {
                // dr["dateMove"] is indexed directly, so a missing dateMove column throws and the
                // catch returns an empty record. A DBNull cell skips the whole block, leaving
                // dateMove at DateTime.MinValue and the strings null.
                if (dr["dateMove"] != DBNull.Value)  // akurat tento stlpec vzdy vrati hodnotu aj znalostnych zoznamov
                {
                    // Direct cast, so the cell must already hold a DateTime; a string cell throws
                    // here and the record stays empty.
                    registerMove.dateMove =  (DateTime) dr["dateMove"];
                    registerMove.moveCode = GetValue<string>(dr, "moveCode");
                    registerMove.moveOpFullName =  GetValue<string>(dr, "moveOpFullName");
                    registerMove.animalCode =  GetValue<string>(dr, "animalCode"); // cislo zvierata
                    // GetValue<DateTime?> turns null or a missing column into null,
                    // so bornDate stays empty without a date.
                    registerMove.bornDate = GetValue<DateTime?>(dr, "bornDate");    //datum narodenia
                    registerMove.color =  GetValue<string>(dr, "color");       //farba
                    registerMove.farmaNarodeniaCode =  GetValue<string>(dr, "farmaNarodeniaCode");   //cislo farmy narodenia
                    registerMove.farmaNarodeniaName =  GetValue<string>(dr, "farmaNarodeniaName" );  //meno farmy narodenia
                    registerMove.motherCode =  GetValue<string>(dr, "motherCode");       //cislo matky
                    registerMove.motherColor =  GetValue<string>(dr, "motherColor");    //farba matky
                    // deadDate stays null when the column is absent or
                    // empty.
                    registerMove.deadDate = dr.Table.Columns.Contains("deadDate") ? (dr["deadDate"] != DBNull.Value ? Convert.ToDateTime(dr["deadDate"]) : null) : null;    //datum uhynu
                    registerMove.sex = GetValue<string>(dr, "sex");             //pohlavie
                    registerMove.krv_1 =GetValue<string>(dr, "krv_1") ;
                    registerMove.plemeno_1 = GetValue<string>(dr, "plemeno_1");        //plemeno 1
                    registerMove.plemeno_1skr = GetValue<string>(dr, "plemeno_1skr");     //plemeno 1 skratka
                    registerMove.krv_2 =  GetValue<string>(dr, "krv_2");
                    registerMove.plemeno_2 = GetValue<string>(dr, "plemeno_2");        //plemeno 2
                    registerMove.plemeno_2skr = GetValue<string>(dr, "plemeno_2skr");     //plemeno 2 skratka
                    registerMove.krv_3 = GetValue<string>(dr, "krv_3");    
                    registerMove.plemeno_3 = GetValue<string>(dr, "plemeno_3");        //plemeno 3
                    registerMove.plemeno_3skr =  GetValue<string>(dr, "plemeno_3skr");     //plemeno 3 skratka
                    registerMove.krv_4 = GetValue<string>(dr, "krv_4");
                    registerMove.plemeno_4 =  GetValue<string>(dr, "plemeno_4");        //plemeno 4
                    registerMove.plemeno_4skr =  GetValue<string>(dr, "plemeno_4skr");     //plemeno 4 skratka
                    // Only the exact string "1" gives true. A missing column, DBNull, "0" or
                    // "True" all give false, so these nullable flags are never null after mapping.
                    // A numeric 1 also works, because ChangeType turns it into "1".
                    registerMove.sucklerCow = GetValue<string>(dr, "sucklerCow") == "1" ? true : false;    //kojace bahnicky
                    registerMove.dairyCow = GetValue<string>(dr, "dairyCow") == "1" ? true : false;       //dojace bahnicky
                    // The row number comes from the column riadok. An absent or DBNull cell gives
                    // 0 through default(int).
                    registerMove.rowNumber = GetValue<int>(dr, "riadok"); // číslo riadku

                    registerMove.farmFromCode = GetValue<string>(dr, "farmFromCode");
                    registerMove.farmFromName = GetValue<string>(dr, "farmFromName");
                    registerMove.farmToCode = GetValue<string>(dr, "farmToCode");
                    registerMove.farmToName = GetValue<string>(dr, "farmToName");

                    // As with bornDate, a missing date arrives as
                    // null.
                    registerMove.datumPrisunu = GetValue<DateTime?>(dr, "datumPrisunu");;      //datum prisunu/datum narodenia
                    registerMove.farmPrisunu = GetValue<string>(dr, "farmPrisunu"); ;      //cislo farmy prisunu
                    registerMove.moveOpPrisunFullName = GetValue<string>(dr, "moveOpPrisunFullName");;// prisun operacia

                    registerMove.datumOdsunu = GetValue<DateTime?>(dr, "datumOdsunu");;       // datum odsunu
                    registerMove.farmOdsunu =  GetValue<string>(dr, "farmOdsunu");          // cislo farmy odsunu
                    registerMove.moveOpOdusnFullName = GetValue<string>(dr, "moveOpOdusnFullName");

                    registerMove.fatherCode =  GetValue<string>(dr, "fatherCode");      // cislo otca
                    // A missing column gives "" here, whereas GetValue alone would give null; a
                    // DBNull cell still gives null.
                    registerMove.speciesCode = dr.Table.Columns.Contains("speciesCode") ? GetValue<string>(dr, "speciesCode"): "";     // druh zvieraťa

                    // Only P and O are mapped to display text. Any other value, including DBNull
                    // (whose ToString is empty), leaves moveType null. A missing moveType column
                    // throws, and the catch keeps everything filled before it.
                    if (dr["moveType"].ToString() == "P")
                        registerMove.moveType = "Prísun";
                    else if (dr["moveType"].ToString() == "O")
                        registerMove.moveType = "Odsun";
                }
            }
            catch (Exception ex)
            {
            }
            // Returned whether the row was filled, skipped or failed partway, so callers always
            // get a non-null object.
            return registerMove;
        }

        public ObservableCollection<IndRegister> toIndRegistery(DataSet ds)
        {
            ObservableCollection<IndRegister> register = new ObservableCollection<IndRegister>();
            // Each row adds exactly one entry, empty ones included, so the count equals the row
            // count of the first table.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                register.Add(toIndRegister(dr));
            }

            return register;
        }
        /// <summary>
        /// A missing column or DBNull gives default(T): null for string and nullable types, 0 for
        /// int. For Nullable&lt;U&gt; the value is converted to U and cast back, so a DateTime cell
        /// read as DateTime? comes back wrapped. Other types go through Convert.ChangeType: a long
        /// 42 read as int gives 42. A long 5000000000 read as int throws OverflowException, and
        /// "abc" read as int throws FormatException.
        /// </summary>
        public static T GetValue<T>(DataRow row, string columnName)
        {
            if (!row.Table.Columns.Contains(columnName) || row[columnName] == DBNull.Value)
                return default(T);

            object value = row[columnName];
            Type targetType = typeof(T);
            Type? underlying = Nullable.GetUnderlyingType(targetType);
            if (underlying != null)
                return (T)Convert.ChangeType(value, underlying);

            // Reached only for a non-nullable DateTime; a string cell is parsed with the current
            // culture.
            if (targetType == typeof(DateTime))
                return (T)(object)Convert.ToDateTime(value);

            return (T)Convert.ChangeType(value, targetType);
        }
    }
}
