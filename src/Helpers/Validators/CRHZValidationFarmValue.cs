/*
 * Checks a farm code in order: presence, then an allowed prefix, then a lookup in the farm
 * register, returning false at the first failed step. Subclasses change only bMandatory, so an
 * optional farm may stay empty but is otherwise checked the same way. Each error type goes into
 * errorList, and its message goes into msgList only when Utils.AddToList returns true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using winreg.Helpers.DAO;
using winreg.Model.Enum;
using winreg.Model.Interface;

namespace winreg.Helpers.Validators
{
    /// <summary>
    /// Validates a farm code: it must be filled in, start with one of the prefixes in
    /// possibleValues[0] ("B|Z", empty for any), and be in the farm register (farmySR) that the
    /// farm box suggests from.
    /// </summary>
    public class CRHZValidationFarmValue : ICRHZValidation
    {
        /// <summary>
        /// The broker-farm validator overrides this to false; it is read only when the value is
        /// empty.
        /// </summary>
        protected virtual bool bMandatory => true;

        public object getDefaultValue()
        {
            return "";
        }

        bool ICRHZValidation.validate(object fieldForValidation, ref List<ECRHZReportValidationTypes> errorList, List<object>? possibleValues, ref List<string> msgList)
        {
            string MessageMissingValue = "Vyplňte všetky povinné údaje, zvýraznené červeno.";
            try
            {
                // A non-string value that is not blank still fails as missing even when the farm
                // is optional, because the optional branch below passes only null or blank values.
                if (fieldForValidation == null || fieldForValidation.GetType() != typeof(string) || String.IsNullOrWhiteSpace(fieldForValidation.ToString()))
                {
                    // An optional farm (the broker) may stay empty.
                    if (!bMandatory && (fieldForValidation == null || String.IsNullOrWhiteSpace(fieldForValidation.ToString())))
                    {
                        return true;
                    }
                    if (Utils.AddToList(ECRHZReportValidationTypes.MissingValue, ref errorList))
                    {
                        msgList.Add(MessageMissingValue);
                    }
                    return false;
                }
                string farmCode = fieldForValidation.ToString().Trim().ToUpper();
                // Example: with possibleValues[0] = "B|Z", the input " z12 " becomes farmCode
                // "Z12", which starts with "Z" and passes, while "E12" fails with a message
                // listing "B, Z". A missing list or a null first item allows any prefix.
                string prefixes = possibleValues != null && possibleValues.Count > 0 && possibleValues[0] != null ? possibleValues[0].ToString() : "";
                if (!String.IsNullOrEmpty(prefixes) && !prefixes.Split('|').Any(p => farmCode.StartsWith(p.ToUpper())))
                {
                    if (Utils.AddToList(ECRHZReportValidationTypes.IncorrectFarmType, ref errorList))
                    {
                        msgList.Add(String.Format("Farma {0} musí začínať na {1}.", farmCode, prefixes.Replace("|", ", ")));
                    }
                    return false;
                }
                // The register is searched with the trimmed, upper-cased code, not the raw text of
                // the box.
                if (FarmySRDAO.getFarmByCode(farmCode) == null)
                {
                    if (Utils.AddToList(ECRHZReportValidationTypes.FarmNotFound, ref errorList))
                    {
                        msgList.Add(String.Format("Farma {0} sa nenašla.", farmCode));
                    }
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Chyba systému
                Utils.AddToList(ECRHZReportValidationTypes.SystemError, ref errorList);
                // GetType().Name puts the runtime subclass into the log, such as the broker
                // validator.
                LogMessage.Instance.SaveLogMessage("Error", GetType().Name + ".validate: " + ex.ToString(), ex.Message);
                return false;
            }
        }
    }
}
