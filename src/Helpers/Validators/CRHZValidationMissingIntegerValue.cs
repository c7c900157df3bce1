/*
 * Checks a count held as text: it must be a non-empty string and parse as a 32-bit integer, with
 * MissingValue and IncorrectInteger as the two failure types.
 */
using System;
using System.Collections.Generic;
using winreg.Model.Enum;
using winreg.Model.Interface;

namespace winreg.Helpers.Validators
{
    /// <summary>
    /// Checks that a count typed as text is filled in and is a whole number; the default is an
    /// empty text.
    /// </summary>
    public class CRHZValidationMissingIntegerValue : ICRHZValidation
    {
        public object getDefaultValue()
        {
            return "";
        }

        bool ICRHZValidation.validate(object fieldForValidation, ref List<ECRHZReportValidationTypes> errorList, List<object>? possibleValues, ref List<string> msgList)
        {
            string MessageMissingValue = "Vyplňte všetky povinné údaje, zvýraznené červeno.";
            string IncorrectValue = "Hodnota nieje číslo.";
            try
            {
                // Unlike the text validator, this test uses IsNullOrEmpty, so a value of only
                // spaces gets past it and then fails the parse below as not a number.
                if (fieldForValidation == null || fieldForValidation.GetType() != typeof(string) || String.IsNullOrEmpty(fieldForValidation.ToString()))
                {
                    if (Utils.AddToList(ECRHZReportValidationTypes.MissingValue, ref errorList))
                    {
                        msgList.Add(MessageMissingValue);
                    }
                    return false;
                }
                // int.TryParse with its default styles accepts surrounding spaces and a sign, so "
                // 12 " and "-3" pass, while "12.5" or any value above 2147483647 fails.
                if (!int.TryParse(fieldForValidation.ToString(), out _))
                {
                    if (Utils.AddToList(ECRHZReportValidationTypes.IncorrectInteger, ref errorList))
                    {
                        msgList.Add(IncorrectValue);
                    }
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Chyba systému
                Utils.AddToList(ECRHZReportValidationTypes.SystemError, ref errorList);
                // Any exception becomes SystemError without a user message.
                LogMessage.Instance.SaveLogMessage("Error", "CRHZValidationMissingIntegerValue.validate: " + ex.ToString(), ex.Message);
                return false;
            }
        }
    }
}
