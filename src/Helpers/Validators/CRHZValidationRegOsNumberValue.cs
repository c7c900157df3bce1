/*
 * Checks a registration number string. It must be non-empty, meet a minimum length, and start with
 * two letters that CountriesDAO knows as a country code. When a list of allowed values is given,
 * it must also be one of them. Each failure adds an error type through Utils.AddToList, adds its
 * message only when that call returns true, and returns false. Exceptions are logged and recorded
 * as SystemError.
 */
using System;
using System.Collections.Generic;
using winreg.Helpers.DAO;
using winreg.Model.Enum;
using winreg.Model.Interface;

namespace winreg.Helpers.Validators
{
    public class CRHZValidationRegOsNumberValue : ICRHZValidation
    {
        /// <summary>
        /// The empty default fails with MissingValue until a value is entered.
        /// </summary>
        public object getDefaultValue()
        {
            return "";
        }

        bool ICRHZValidation.validate(object fieldForValidation, ref List<ECRHZReportValidationTypes> errorList, List<object>? possibleValues, ref List<string>? msgList)
        {
            string MessageMissingValue = "Vyplňte všetky povinné údaje, zvýraznené červeno.";
            string IncorrectValue = "Nesprávny formát. Prvé znaky musia obsahovať kód krajiny a dĺžka minimálne 5 znakov.";
            try
            {
                if (fieldForValidation == null)
                {
                    if (Utils.AddToList(ECRHZReportValidationTypes.MissingValue, ref errorList))
                    {
                        msgList.Add(MessageMissingValue);
                    }
                    return false;
                }
                // Non-string values are reported as MissingValue, the same as an empty field.
                if (fieldForValidation.GetType() != typeof(string))// Chyba systému
                {
                    if (Utils.AddToList(ECRHZReportValidationTypes.MissingValue, ref errorList))
                    {
                        msgList.Add(MessageMissingValue);
                    }
                    return false;
                }
                if (String.IsNullOrEmpty(fieldForValidation.ToString()))
                {
                    if (Utils.AddToList(ECRHZReportValidationTypes.MissingValue, ref errorList))
                    {
                        msgList.Add(MessageMissingValue);
                    }
                    return false;
                }
                // Any value needs at least 2 characters, and one starting with SK in any case
                // needs at least 7. "SK12345" passes and "sk1234" fails, while "AT1" gets through
                // this check.
                if (fieldForValidation.ToString().Length < 2 || (fieldForValidation.ToString().ToUpper().StartsWith("SK") && fieldForValidation.ToString().Length < 7))
                {
                    if (Utils.AddToList(ECRHZReportValidationTypes.IncorrectFormat, ref errorList))
                    {
                        msgList.Add(IncorrectValue);
                    }
                    return false;
                }
                // The letter test runs on the untrimmed text, so a leading space fails here with
                // IncorrectFormat.
                if (!System.Text.RegularExpressions.Regex.IsMatch(fieldForValidation.ToString().Substring(0, 2), "^[a-zA-Z]+$"))
                {
                    if (Utils.AddToList(ECRHZReportValidationTypes.IncorrectFormat, ref errorList))
                    {
                        msgList.Add(IncorrectValue);
                    }
                    return false;
                }
                // Nájde krajinu
                var country = CountriesDAO.SearchCountryByCode(fieldForValidation.ToString().Trim().ToUpper().Substring(0, 2));
                if (country == null)
                {
                    if (Utils.AddToList(ECRHZReportValidationTypes.CountryNotFound, ref errorList))
                    {
                        msgList.Add(String.Format("Kód krajiny {0} sa nenašiel.", fieldForValidation.ToString().Trim().ToUpper().Substring(0, 2)));
                    }
                    return false;
                }
                if (possibleValues != null && possibleValues.Count > 0)
                {
                    // List.Contains compares with Equals against the original untrimmed text, so
                    // the match is case-sensitive and only string entries can match. For example,
                    // "sk1234567" fails against an entry "SK1234567".
                    if (!possibleValues.Contains(fieldForValidation.ToString()))
                    {
                        if (Utils.AddToList(ECRHZReportValidationTypes.NotPossibleValue, ref errorList))
                        {
                            msgList.Add("Nopovolená hodnota.");
                        }
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Chyba systému
                Utils.AddToList(ECRHZReportValidationTypes.SystemError, ref errorList);
                LogMessage.Instance.SaveLogMessage("Error", "CRHZValidationMissingTextValue.validate: " + ex.ToString(), ex.Message);
                return false;
            }
        }
    }
}
