/*
 * Checks only that a text input holds a string with at least one non-space character; it checks no
 * format or length.
 */
using System;
using System.Collections.Generic;
using winreg.Model.Enum;
using winreg.Model.Interface;

namespace winreg.Helpers.Validators
{
    /// <summary>
    /// Checks that a text input is filled in; the default is an empty text.
    /// </summary>
    public class CRHZValidationMissingTextValue : ICRHZValidation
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
                // A boxed number or any other non-string value counts as missing just like null,
                // and so does text of only spaces or tabs, so the empty default from
                // getDefaultValue always fails.
                if (fieldForValidation == null || fieldForValidation.GetType() != typeof(string) || String.IsNullOrWhiteSpace(fieldForValidation.ToString()))
                {
                    if (Utils.AddToList(ECRHZReportValidationTypes.MissingValue, ref errorList))
                    {
                        // The shared message is added only when Utils.AddToList returns true for
                        // MissingValue.
                        msgList.Add(MessageMissingValue);
                    }
                    return false;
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
