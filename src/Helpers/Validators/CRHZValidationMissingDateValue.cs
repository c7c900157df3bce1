/*
 * Checks a date field in a fixed order: it must be present, be a DateTime, be no later than today
 * and, when bCheck7Days is true, be no older than seven calendar days. The checks live in
 * validateDate, which the interface method calls. Subclasses such as the pig initialization
 * validator call it first before their own checks, and subclasses turn the seven-day rule off by
 * overriding bCheck7Days. The first check that fails returns false with one error type.
 */
using System;
using System.Collections.Generic;
using winreg.Model.Enum;
using winreg.Model.Interface;

namespace winreg.Helpers.Validators
{
    /// <summary>
    /// Validates a report date: it must be a DateTime, not later than today and, as the cattle
    /// form requires, not older than 7 days. CRHZValidationMissingDateValueNo7Day leaves out the
    /// 7-day rule.
    /// </summary>
    public class CRHZValidationMissingDateValue : ICRHZValidation
    {
        protected virtual bool bCheck7Days => true;

        public object getDefaultValue()
        {
            // Today's date at midnight, which passes every check below.
            return DateTime.Now.Date;
        }

        bool ICRHZValidation.validate(object fieldForValidation, ref List<ECRHZReportValidationTypes> errorList, List<object>? possibleValues, ref List<string> msgList)
        {
            return validateDate(fieldForValidation, ref errorList, ref msgList);
        }

        private protected bool validateDate(object fieldForValidation, ref List<ECRHZReportValidationTypes> errorList, ref List<string> msgList)
        {
            string MessageMissingValue = "Vyplňte všetky povinné údaje, zvýraznené červeno.";
            string IncorrectValue = "Nesprávny dátum.";
            string IncorrectDate = "Dátum je väčší ako dnešný dátum.";
            string OlderDate = "Hlásenie nemôže byť staršie ako 7 dní.";
            try
            {
                // Only null or an empty text count as missing; a filled string such as a typed
                // date is not a DateTime and is reported as an incorrect value instead.
                if ((fieldForValidation == null) || String.IsNullOrEmpty(fieldForValidation.ToString()))
                {
                    if (Utils.AddToList(ECRHZReportValidationTypes.MissingValue, ref errorList))
                    {
                        msgList.Add(MessageMissingValue);
                    }
                    return false;
                }
                if (fieldForValidation.GetType() != typeof(DateTime))// Chyba systému
                {
                    if (Utils.AddToList(ECRHZReportValidationTypes.IncorrectDate, ref errorList))
                    {
                        msgList.Add(IncorrectValue);
                    }
                    return false;
                }
                // Both sides are compared as local dates, so the time of day is ignored: a value
                // of today at 23:59 is not later than today.
                DateTime date = ((DateTime)fieldForValidation).Date;
                if (date > DateTime.Now.Date)
                {
                    if (Utils.AddToList(ECRHZReportValidationTypes.LargerDate, ref errorList))
                    {
                        msgList.Add(IncorrectDate);
                    }
                    return false;
                }
                // Calendar days as in the cattle form: seven days back passes, eight fail.
                if (bCheck7Days && date < DateTime.Now.AddDays(-7).Date)
                {
                    if (Utils.AddToList(ECRHZReportValidationTypes.IncorrectDate, ref errorList))
                    {
                        msgList.Add(OlderDate);
                    }
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Chyba systému
                Utils.AddToList(ECRHZReportValidationTypes.SystemError, ref errorList);
                // The runtime type name in the log shows which subclass failed.
                LogMessage.Instance.SaveLogMessage("Error", GetType().Name + ".validate: " + ex.ToString(), ex.Message);
                return false;
            }
        }
    }
}
