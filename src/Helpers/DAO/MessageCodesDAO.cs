/*
 * Looks up rows of the messagecodes table through a shared DbHelper and turns the resulting
 * DataSet into MessageCodesData objects. The conversion methods of an empty MessageCodesData
 * return them as an ObservableCollection or a List. Instance methods filter by the species in
 * AppDataDAO.Instance.animalType, with 0 treated as species 1. Static methods take the species
 * code as an argument, and most first check it against Utils.SpeciesList. Single-row lookups
 * return the first match but differ on a miss: some return a new empty MessageCodesData, others
 * null. getMessageCodeBySpecAndCodes passes a list of "code_typ" strings to
 * getMessageCodeBySpecCodeTyp one by one.
 */
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using winreg.Helpers.ApiModel;

namespace winreg.Helpers.DAO
{
    internal class MessageCodesDAO
    {
        /// <summary>
        /// This one DbHelper is used by every instance and static method of the class.
        /// </summary>
        static DbHelper dbHelper = new DbHelper();
        public ObservableCollection< MessageCodesData> getAllMessageCodesData()
        {
            // An animalType of 0 falls back to species code 1, and each instance query repeats
            // this fallback.
            int specCode = AppDataDAO.Instance.animalType == 0 ? 1 : AppDataDAO.Instance.animalType;

            MessageCodesData messageCodesData = new MessageCodesData();
            MySqlParameter mySqlParameter = new MySqlParameter();
            List<MySqlParameter> pList = new List<MySqlParameter>
            {
                new MySqlParameter("@speciesCode", specCode)
            };
            System.Data.DataSet dataSet = dbHelper.ExecuteQuery("SELECT * FROM messagecodes WHERE speciesCode = @speciesCode", CommandType.Text, pList.ToArray());
            ObservableCollection<MessageCodesData> messageCodesDataToList = messageCodesData.toMessageCodesData(
                dataSet);
            return messageCodesDataToList;
        }

        public ObservableCollection<MessageCodesData> getAllMessageCodesDataByMoveType(string moveTypeCode)
        {
            int specCode = AppDataDAO.Instance.animalType == 0 ? 1 : AppDataDAO.Instance.animalType;

            MessageCodesData messageCodesData = new MessageCodesData();
            MySqlParameter mySqlParameter = new MySqlParameter();
            List<MySqlParameter> pList = new List<MySqlParameter>
            {
                new MySqlParameter("@speciesCode", specCode),
                new MySqlParameter("@moveTypeCode", moveTypeCode)
            };
            // When moveTypeCode is null, "@moveTypeCode is null" holds and the Typ filter drops
            // out, so every message code of the species is returned.
            System.Data.DataSet dataSet = dbHelper.ExecuteQuery("SELECT * FROM messagecodes WHERE speciesCode = @speciesCode and (Typ = @moveTypeCode or @moveTypeCode is null)", 
                CommandType.Text, pList.ToArray());
            ObservableCollection<MessageCodesData> messageCodesDataToList = messageCodesData.toMessageCodesData(
                dataSet);
            return messageCodesDataToList;
        }

        /// <summary>
        /// Expects operationName in the form "prefix - name" and searches by the text after the
        /// first " - ". For "12 - Birth" the index is 2 and Right takes 10 - 2 - 3 = 5 characters,
        /// giving "Birth". Rows[0] is read directly, so a name with no matching row throws rather
        /// than returning empty.
        /// </summary>
        public string getOperationTypeByOperationName(string operationName)
        {
            int specCode = AppDataDAO.Instance.animalType == 0 ? 1 : AppDataDAO.Instance.animalType;

            MessageCodesData messageCodesData = new MessageCodesData();
            MySqlParameter mySqlParameter = new MySqlParameter();
            List<MySqlParameter> pList = new List<MySqlParameter>
            {
                new MySqlParameter("@speciesCode", specCode),
                new MySqlParameter("@operationName", XAct.StringExtensions.Right(operationName, operationName.Length - operationName.IndexOf(" - ") - 3))
            };
            System.Data.DataSet dataSet = dbHelper.ExecuteQuery("SELECT Typ FROM messagecodes WHERE operationName = @operationName and speciesCode = @speciesCode",
                CommandType.Text, pList.ToArray());
            return dataSet.Tables[0].Rows[0][0].ToString();
        }

        public ObservableCollection<MessageCodesData> getAllMessageCodesDataByType(string TypUdalosti)
        {
            int specCode = AppDataDAO.Instance.animalType == 0 ? 1 : AppDataDAO.Instance.animalType;

            MessageCodesData messageCodesData = new MessageCodesData();
            MySqlParameter mySqlParameter = new MySqlParameter();
            List<MySqlParameter> pList = new List<MySqlParameter>
            {
                new MySqlParameter("@TypUdalosti", TypUdalosti),
                new MySqlParameter("@speciesCode", specCode)
            };
            System.Data.DataSet dataSet = dbHelper.ExecuteQuery("SELECT * FROM messagecodes WHERE Typ = @TypUdalosti and speciesCode = @speciesCode", CommandType.Text, pList.ToArray());
            ObservableCollection<MessageCodesData> messageCodesDataToList = messageCodesData.toMessageCodesData(
                dataSet);
            return messageCodesDataToList;
        }


        /// <summary>
        /// queryText is wrapped in % wildcards, so any operationName containing it matches. The
        /// result is a List rather than an ObservableCollection.
        /// </summary>
        public List<MessageCodesData> searchMessageCodesDataByName(string queryText)
        {
            int specCode = AppDataDAO.Instance.animalType == 0 ? 1 : AppDataDAO.Instance.animalType;

            MessageCodesData messageCodesData = new MessageCodesData();
            MySqlParameter mySqlParameter = new MySqlParameter();
            List<MySqlParameter> pList = new List<MySqlParameter>
            {
                new MySqlParameter("@queryText", "%" + queryText + "%"),
                new MySqlParameter("@speciesCode", specCode)
            };
            System.Data.DataSet dataSet = dbHelper.ExecuteQuery("SELECT * FROM messagecodes WHERE operationName like @queryText and speciesCode = @speciesCode", CommandType.Text, pList.ToArray());
            List<MessageCodesData> messageCodesDataToList = messageCodesData.toMessageCodesDataToList(
                dataSet);
            return messageCodesDataToList;
        }


        /// <summary>
        /// The query filters on the speciesCode argument. For species 3, the row with operationCode
        /// '100' is added to the Typ matches unless Typ is 'Z'. For example, speciesCode 3 with Typ
        /// 'P' returns every Typ 'P' row plus that row.
        /// </summary>
        public static List<MessageCodesData> getMessageCodesBySpecAndTyp(int speciesCode, string Typ)
        {
            int specCode = AppDataDAO.Instance.animalType == 0 ? 1 : AppDataDAO.Instance.animalType;

            MessageCodesData messageCodesData = new MessageCodesData();
            List<MySqlParameter> pList = new List<MySqlParameter>
            {
                new MySqlParameter("@specCode", speciesCode),
                new MySqlParameter("@Typ", Typ)
            };
            System.Data.DataSet dataSet = dbHelper.ExecuteQuery("SELECT * FROM messagecodes WHERE speciesCode = @specCode and (Typ = @Typ or (@specCode = 3 and operationCode = '100' and @Typ != 'Z'))", CommandType.Text, pList.ToArray());
            List<MessageCodesData> messageCodesDataToList = messageCodesData.toMessageCodesDataToList(
                dataSet);
            return messageCodesDataToList;
        }



        /// <summary>
        /// An empty operationCode, a species missing from Utils.SpeciesList or a missing row all
        /// yield a new empty MessageCodesData, never null. A miss is therefore recognised by its
        /// fields, not by a null test.
        /// </summary>
        public static MessageCodesData? getMessageCodeBySpecAndCode(int speciesCode, string operationCode)
        {
            if (string.IsNullOrEmpty(operationCode) || !Utils.SpeciesList.ContainsKey(speciesCode.ToString()))
            {
                return new MessageCodesData();
            }

            MessageCodesData messageCodesData = new MessageCodesData();
            List<MySqlParameter> pList = new List<MySqlParameter>
            {
                new MySqlParameter("@specCode", speciesCode),
                new MySqlParameter("@operationCode", operationCode)
            };
            System.Data.DataSet dataSet = dbHelper.ExecuteQuery("SELECT * FROM messagecodes WHERE speciesCode = @specCode and operationCode = @operationCode", CommandType.Text, pList.ToArray());
            List<MessageCodesData> messageCodesDataToList = messageCodesData.toMessageCodesDataToList(
                dataSet);
            if (messageCodesDataToList == null || messageCodesDataToList.Count == 0)
            {
                return new MessageCodesData();
            }

            return messageCodesDataToList[0];

        }

        /// <summary>
        /// Follows the same rules as getMessageCodeBySpecAndCode but matches on revertCode,
        /// returning the first matching row.
        /// </summary>
        public static MessageCodesData? getMessageCodeBySpecAndRevertCode(int speciesCode, string revertCode)
        {
            if (string.IsNullOrEmpty(revertCode) || !Utils.SpeciesList.ContainsKey(speciesCode.ToString()))
            {
                return new MessageCodesData();
            }

            MessageCodesData messageCodesData = new MessageCodesData();
            List<MySqlParameter> pList = new List<MySqlParameter>
            {
                new MySqlParameter("@specCode", speciesCode),
                new MySqlParameter("@revertCode", revertCode)
            };
            System.Data.DataSet dataSet = dbHelper.ExecuteQuery("SELECT * FROM messagecodes WHERE speciesCode = @specCode and revertCode = @revertCode", CommandType.Text, pList.ToArray());
            List<MessageCodesData> messageCodesDataToList = messageCodesData.toMessageCodesDataToList(
                dataSet);
            if (messageCodesDataToList == null || messageCodesDataToList.Count == 0)
            {
                return new MessageCodesData();
            }

            return messageCodesDataToList[0];

        }

        /// <summary>
        /// Each entry must split on '_' into exactly two parts, the operation code and the Typ.
        /// "100_P" looks up code 100 with Typ P, "100_" looks up code 100 with no Typ, and "100" or
        /// "1_2_3" are skipped. Entries with no match are left out, and the result is an empty
        /// list, not null, when nothing is given or found.
        /// </summary>
        public static List<MessageCodesData>? getMessageCodeBySpecAndCodes(int speciesCode, string[] operationCodes_typ)
        {

            var codesList = new List<MessageCodesData>();
            if (operationCodes_typ != null && operationCodes_typ.Length > 0)
            {
                foreach (var codeTypStr in operationCodes_typ)
                {
                    var codeTyp = codeTypStr.Split('_');

                    if (codeTyp != null && codeTyp.Length == 2)
                    {
                        var code = getMessageCodeBySpecCodeTyp(speciesCode, codeTyp[0], codeTyp[1]);
                        if (code != null)
                        { codesList.Add(code); }

                    }
                }

            }


            return codesList;

        }

        /// <summary>
        /// Unlike the lookups above, invalid input or a miss returns null. An empty typ is sent as
        /// DBNull; since "Typ = NULL" is never true in SQL, the second branch then selects rows
        /// whose Typ is NULL.
        /// </summary>
        public static MessageCodesData? getMessageCodeBySpecCodeTyp(int speciesCode, string operationCode , string typ)
        {
            if (string.IsNullOrEmpty(operationCode) || !Utils.SpeciesList.ContainsKey(speciesCode.ToString()))
            {
                return null;
            }

            MessageCodesData messageCodesData = new MessageCodesData();
            List<MySqlParameter> pList = new List<MySqlParameter>
            {
                new MySqlParameter("@specCode", speciesCode),
                new MySqlParameter("@operationCode", operationCode),
                new MySqlParameter("@typ", string.IsNullOrEmpty(typ)? (object)System.DBNull.Value: typ)
            };
            System.Data.DataSet dataSet = dbHelper.ExecuteQuery("SELECT * FROM messagecodes " +
                "WHERE speciesCode = @specCode and operationCode = @operationCode and (Typ = @typ or (@typ is null and Typ is null)) ", 
                CommandType.Text, pList.ToArray());
            List<MessageCodesData> messageCodesDataToList = messageCodesData.toMessageCodesDataToList(dataSet);

            if (messageCodesDataToList == null || messageCodesDataToList.Count == 0)
            {
                return null;
            }

            return messageCodesDataToList[0];

        }

        /// <summary>
        /// For any moveCode other than "100", the clause "operationCode != '100'" bypasses the
        /// localoperationCode condition, so the first row for that species and code is returned.
        /// For "100", a local code is derived first. Invalid input returns null, and a miss returns
        /// a new empty MessageCodesData.
        /// </summary>
        internal static MessageCodesData? getMessageCodeBySpecAndCode(int speciesCode, string moveCode, string farmCode, string regNrMoveFarm)
        {
            if (string.IsNullOrEmpty(moveCode) || !Utils.SpeciesList.ContainsKey(speciesCode.ToString()))
            {
                return null;
            }

            string localoperationCode = "";
            // When farmCode is the current farm, the first letter of regNrMoveFarm picks 50 (K),
            // 60 (B) or 70. Otherwise farmCode's own first letter picks 55 (K), 65 (B) or 30, so
            // "b123" from another farm gives "65", because ToUpper makes the letter test
            // case-insensitive.
            if (moveCode == "100")
            {
                if (farmCode == AppDataDAO.Instance.farmCode)
                {
                    if (regNrMoveFarm.ToUpper().StartsWith("K"))
                    {
                        localoperationCode = "50";
                    }
                    else if (regNrMoveFarm.ToUpper().StartsWith("B"))
                    {
                        localoperationCode = "60";
                    }
                    else
                    {
                        localoperationCode = "70";
                    }
                }
                else
                {
                    if (farmCode.ToUpper().StartsWith("K"))
                    {
                        localoperationCode = "55";
                    }
                    else if (farmCode.ToUpper().StartsWith("B"))
                    {
                        localoperationCode = "65";
                    }
                    else
                    {
                        localoperationCode = "30";
                    }
                }
            }

            MessageCodesData messageCodesData = new MessageCodesData();
            List<MySqlParameter> pList = new List<MySqlParameter>
            {
                new MySqlParameter("@specCode", speciesCode),
                new MySqlParameter("@operationCode", moveCode),
                new MySqlParameter("@localoperationCode", localoperationCode)
            };
            System.Data.DataSet dataSet = dbHelper.ExecuteQuery(@"SELECT * FROM messagecodes WHERE 
                                                    speciesCode = @specCode and operationCode = @operationCode
                                                        and (operationCode != '100' or (operationCode = '100' and localoperationCode = @localoperationCode))",
                CommandType.Text, pList.ToArray());
            List<MessageCodesData> messageCodesDataToList = messageCodesData.toMessageCodesDataToList(
                dataSet);

            if (messageCodesDataToList == null || messageCodesDataToList.Count == 0)
            {
                return new MessageCodesData();
            }

            return messageCodesDataToList[0];
        }
    }
}
