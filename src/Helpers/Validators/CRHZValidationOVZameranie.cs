/*
 * Accepts only a ComboBoxItem whose Tag prints as a non-empty string. Checks run in order, and the
 * first failure adds MissingValue through Utils.AddToList, adds the message only when that call
 * returns true, and returns false. Exceptions are logged and recorded as SystemError.
 */
using Microsoft.UI.Xaml.Controls;
using System;
using System.Collections.Generic;
using winreg.Model.Enum;
using winreg.Model.Interface;

namespace winreg.Helpers.Validators
{
    public class CRHZValidationOVZameranie : ICRHZValidation
    {
        /// <summary>
        /// The default is null, so an untouched field fails with MissingValue.
        /// </summary>
        public object getDefaultValue()
        {
            return null;
        }

        bool ICRHZValidation.validate(object fieldForValidation, ref List<ECRHZReportValidationTypes> errorList, List<object>? possibleValues, ref List<string> msgList)
        {
            string MessageMissingValue = "Vyplňte všetky povinné údaje, zvýraznené červeno.";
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
                // A wrong type is reported as MissingValue rather than as a separate error, so the
                // user sees the same message as for an empty field.
                if (fieldForValidation.GetType() != typeof(ComboBoxItem))// Chyba systému
                {
                    if (Utils.AddToList(ECRHZReportValidationTypes.MissingValue, ref errorList))
                    {
                        msgList.Add(MessageMissingValue);
                    }
                    return false;
                }
                // A null Tag throws here and ends in the catch as SystemError. A Tag such as the
                // integer 0 prints as "0" and passes.
                if (String.IsNullOrEmpty(((ComboBoxItem)fieldForValidation).Tag.ToString()))
                {
                    if (Utils.AddToList(ECRHZReportValidationTypes.MissingValue, ref errorList))
                    {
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
                LogMessage.Instance.SaveLogMessage("Error", "CRHZValidationComboBoxItem.validate: " + ex.ToString(), ex.Message);
                return false;
            }
        }
    }
}
