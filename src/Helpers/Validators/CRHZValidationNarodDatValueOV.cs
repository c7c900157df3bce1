/*
 * Checks run in a fixed order, and the first failing one stops validation. It adds its error type
 * through Utils.AddToList, adds its message only when that call returns true, and returns false.
 * An exception in any check is logged and recorded as SystemError with no message.
 */
using Microsoft.UI.Xaml.Controls;
using System;
using System.Collections.Generic;
using winreg.Model.Enum;
using winreg.Model.Interface;

namespace winreg.Helpers.Validators
{
    /// <summary>
    /// Validates a birth date: it must be a DateTime, not later than today, and strictly earlier than
    /// the optional reference date passed as possibleValues[0], the event date.
    /// </summary>
    public class CRHZValidationNarodDatValueOV : ICRHZValidation
    {
        /// <summary>
        /// Returns today's date at midnight. That value passes the not-later-than-today check but
        /// fails against a reference date of today.
        /// </summary>
        public object getDefaultValue()
        {
            return DateTime.Now.Date;
        }

        bool ICRHZValidation.validate(object fieldForValidation, ref List<ECRHZReportValidationTypes> errorList, List<object>? possibleValues, ref List<string> msgList)
        {
            string MessageMissingValue = "Vyplňte všetky povinné údaje, zvýraznené červeno.";
            string IncorrectDate = "Dátum je väčší ako dnešný dátum.";
            string IncorrectValue = "Nesprávny dátum.";
            string IllegalDate = "Narodenie je staršie alebo rovné dátumu hlásenia.";
            try
            {
                // A DateTime never prints as empty, so this branch only catches null or an empty
                // string.
                if ((fieldForValidation == null) || String.IsNullOrEmpty(fieldForValidation.ToString()))
                {
                    if (Utils.AddToList(ECRHZReportValidationTypes.MissingValue, ref errorList))
                    {
                        msgList.Add(MessageMissingValue);
                    }
                    return false;
                }
                // Any other type, such as a date held as text, is reported as IncorrectDate with
                // the generic wrong-date message. IncorrectDate is shared with the reference-date
                // check below, and each check adds its own message.
                if (fieldForValidation.GetType() != typeof(DateTime))// Chyba systému
                {
                    if (Utils.AddToList(ECRHZReportValidationTypes.IncorrectDate, ref errorList))
                    {
                        msgList.Add(IncorrectValue);
                    }
                    return false;
                }
                // Only the date parts are compared, so a birth later today still passes.
                if (((DateTime)fieldForValidation).Date > DateTime.Now.Date)
                {
                    if (Utils.AddToList(ECRHZReportValidationTypes.LargerDate, ref errorList))
                    {
                        msgList.Add(IncorrectDate);
                    }
                    return false;
                }
                // The reference check is skipped silently when the list is null or empty, or when
                // its first entry is not a DateTime. A null first entry throws here and ends in
                // the catch as SystemError.
                if (possibleValues != null && possibleValues.Count > 0 && possibleValues[0].GetType() == typeof(DateTime))
                {
                    // Equal dates fail too, so the birth must be at least one day before the
                    // reference date, the event date.
                    if (((DateTime)possibleValues[0]).Date <= ((DateTime)fieldForValidation).Date)
                    {
                        if (Utils.AddToList(ECRHZReportValidationTypes.IncorrectDate, ref errorList))
                        {
                            msgList.Add(IllegalDate);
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
