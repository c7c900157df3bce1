/*
 * Accepts a ComboBoxItem whose Tag prints as non-empty, and for one combination of settings also
 * requires two range values. Each failure adds an error type through Utils.AddToList, adds its
 * message only when that call returns true, and returns false. Exceptions are logged and recorded
 * as SystemError.
 */
using Microsoft.UI.Xaml.Controls;
using System;
using System.Collections.Generic;
using winreg.Model.Enum;
using winreg.Model.Interface;

namespace winreg.Helpers.Validators
{
    public class CRHZValidationReportType : ICRHZValidation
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
                if (fieldForValidation == null)
                {
                    if (Utils.AddToList(ECRHZReportValidationTypes.MissingValue, ref errorList))
                    {
                        msgList.Add(MessageMissingValue);
                    }
                    return false;
                }
                // A wrong type is reported as MissingValue, like an empty field. A null Tag throws
                // in the next check and ends as SystemError.
                if (fieldForValidation.GetType() != typeof(ComboBoxItem))// Chyba systému
                {
                    if (Utils.AddToList(ECRHZReportValidationTypes.MissingValue, ref errorList))
                    {
                        msgList.Add(MessageMissingValue);
                    }
                    return false;
                }
                if (String.IsNullOrEmpty(((ComboBoxItem)fieldForValidation).Tag.ToString()))
                {
                    if (Utils.AddToList(ECRHZReportValidationTypes.MissingValue, ref errorList))
                    {
                        msgList.Add(MessageMissingValue);
                    }
                    return false;
                }


                // The range rule applies only when possibleValues[0] prints as "0",
                // possibleValues[1] as "3" and the Tag as "124". Any other combination skips it.
                if (possibleValues != null && possibleValues.Count > 1 && possibleValues[0].ToString() == "0" && possibleValues[1].ToString() == "3" && ((ComboBoxItem)fieldForValidation).Tag.ToString() == "124")
                {
                    // Entries 2 and 3 must both exist and print non-empty. ["0","3","1","10"]
                    // passes, while ["0","3","",""] or a three-entry list fails with MissingRange,
                    // and a null entry throws and ends as SystemError.
                    if (possibleValues.Count < 4 || String.IsNullOrEmpty(possibleValues[2].ToString()) || String.IsNullOrEmpty(possibleValues[3].ToString()))
                    {
                        if (Utils.AddToList(ECRHZReportValidationTypes.MissingRange, ref errorList))
                        {
                            msgList.Add("Chýbajú údaje pre rozsah!");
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
                LogMessage.Instance.SaveLogMessage("Error", "CRHZValidationComboBoxItem.validate: " + ex.ToString(), ex.Message);
                return false;
            }
        }
    }
}
