/*
 * Checks an ear-tag value in two stages, presence first and then whether Utils.FullFillAnimalId
 * returns a completed code, stopping at the first failure; each failure adds an error type, and
 * adds its message only when Utils.AddToList returns true.
 */
using System;
using System.Collections.Generic;
using winreg.Model.Enum;
using winreg.Model.Interface;

namespace winreg.Helpers.Validators
{
    /// <summary>
    /// Validates a sheep or goat ear tag: it must be filled in and be a code that
    /// Utils.FullFillAnimalId, which the form applies to the box, can complete (no special
    /// characters).
    /// </summary>
    public class CRHZValidationAnimalCodeOV : ICRHZValidation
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
                // A null, a non-string value or text of only spaces all count as missing, so the
                // empty default from getDefaultValue fails here.
                if (fieldForValidation == null || fieldForValidation.GetType() != typeof(string) || String.IsNullOrWhiteSpace(fieldForValidation.ToString()))
                {
                    if (Utils.AddToList(ECRHZReportValidationTypes.MissingValue, ref errorList))
                    {
                        msgList.Add(MessageMissingValue);
                    }
                    return false;
                }
                // FullFillAnimalId fills warning through ref; an empty or null result marks the
                // code as unusable, and warning becomes the shown message.
                string warning = "";
                if (String.IsNullOrEmpty(Utils.FullFillAnimalId(fieldForValidation.ToString().Trim(), ref warning)))
                {
                    if (Utils.AddToList(ECRHZReportValidationTypes.IncorrectFormat, ref errorList))
                    {
                        msgList.Add(warning);
                    }
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Chyba systému
                Utils.AddToList(ECRHZReportValidationTypes.SystemError, ref errorList);
                // Any exception yields SystemError with no user message, and the full exception
                // text goes to the log.
                LogMessage.Instance.SaveLogMessage("Error", "CRHZValidationAnimalCodeOV.validate: " + ex.ToString(), ex.Message);
                return false;
            }
        }
    }
}
