using Microsoft.UI.Xaml.Controls;
using System;
using System.Collections.Generic;
using winreg.Model.Enum;
using winreg.Model.Interface;

namespace winreg.Helpers.Validators
{
    /// <summary>
    /// Checks that a ComboBoxItem with a non-empty Tag is selected (report type, pig category);
    /// there is no default value.
    /// </summary>
    public class CRHZValidationComboBoxItem : ICRHZValidation
    {
        public object getDefaultValue()
        {
            return null;
        }

        bool ICRHZValidation.validate(object fieldForValidation, ref List<ECRHZReportValidationTypes> errorList, List<object>? possibleValues, ref List<string> msgList)
        {
            string MessageMissingValue = "Vyplňte všetky povinné údaje, zvýraznené červeno.";
            try
            {
                // Nothing selected, another type, or the empty first item (Tag "") all count as
                // not filled in.
                if (fieldForValidation == null || fieldForValidation.GetType() != typeof(ComboBoxItem) || String.IsNullOrEmpty(((ComboBoxItem)fieldForValidation).Tag?.ToString()))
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
