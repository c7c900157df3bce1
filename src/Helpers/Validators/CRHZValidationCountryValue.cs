using System;
using System.Collections.Generic;
using winreg.Helpers.DAO;
using winreg.Model.Enum;
using winreg.Model.Interface;

namespace winreg.Helpers.Validators
{
    /// <summary>
    /// Validates the country box, which holds a suggestion such as "DE - Germany" or a bare code:
    /// its first two characters must be a code of the countries list, and not SK, which the box's
    /// suggestions (CountriesDAO.AutosuggestData) leave out.
    /// </summary>
    public class CRHZValidationCountryValue : ICRHZValidation
    {
        public object getDefaultValue()
        {
            return "";
        }

        bool ICRHZValidation.validate(object fieldForValidation, ref List<ECRHZReportValidationTypes> errorList, List<object>? possibleValues, ref List<string> msgList)
        {
            string MessageMissingValue = "Vyplňte všetky povinné údaje, zvýraznené červeno.";
            try
            {
                if (fieldForValidation == null || fieldForValidation.GetType() != typeof(string) || String.IsNullOrWhiteSpace(fieldForValidation.ToString()))
                {
                    if (Utils.AddToList(ECRHZReportValidationTypes.MissingValue, ref errorList))
                    {
                        msgList.Add(MessageMissingValue);
                    }
                    return false;
                }
                // The same two characters the form stores as the country (preparePigAnimal).
                string code = fieldForValidation.ToString().Trim().ToUpper();
                code = code.Length > 2 ? code.Substring(0, 2) : code;
                if (CountriesDAO.SearchCountryByCode(code) == null)
                {
                    if (Utils.AddToList(ECRHZReportValidationTypes.CountryNotFound, ref errorList))
                    {
                        msgList.Add(String.Format("Kód krajiny {0} sa nenašiel.", code));
                    }
                    return false;
                }
                if (code == "SK")
                {
                    if (Utils.AddToList(ECRHZReportValidationTypes.UnsupportedCountry, ref errorList))
                    {
                        msgList.Add(String.Format("Krajina {0} nie je povolená.", code));
                    }
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Chyba systému
                Utils.AddToList(ECRHZReportValidationTypes.SystemError, ref errorList);
                LogMessage.Instance.SaveLogMessage("Error", "CRHZValidationCountryValue.validate: " + ex.ToString(), ex.Message);
                return false;
            }
        }
    }
}
