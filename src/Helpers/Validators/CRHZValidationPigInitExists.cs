/*
 * Ignores the field value and checks only that PigAnimalsDAO reports a nonzero initial count for
 * the entries at possibleValues[0] and [1]. Missing entries are reported as SystemError and a zero
 * count as MissingValue, each message added only when Utils.AddToList returns true. Exceptions are
 * logged and recorded as SystemError.
 */
using System;
using System.Collections.Generic;
using winreg.Helpers.DAO;
using winreg.Model.Enum;
using winreg.Model.Interface;

namespace winreg.Helpers.Validators
{
    public class CRHZValidationPigInitExists : ICRHZValidation
    {
        /// <summary>
        /// Today's date is returned as a default even though validate never reads the field.
        /// </summary>
        public object getDefaultValue()
        {
            return DateTime.Now.Date;
        }

        bool ICRHZValidation.validate(object fieldForValidation, ref List<ECRHZReportValidationTypes> errorList, List<object>? possibleValues, ref List<string>? msgList)
        {
            try
            {
                // With no list or an empty one the message names index 0; with one entry it names
                // index 1.
                if (possibleValues == null || possibleValues.Count < 2)
                {
                    if (possibleValues == null || possibleValues.Count == 0)
                    {
                        if (Utils.AddToList(ECRHZReportValidationTypes.SystemError, ref errorList))
                        {
                            msgList.Add("Nebolo zvolené registračné číslo ošípaných");
                        }
                    }
                    else if (possibleValues.Count == 1)
                    {
                        if (Utils.AddToList(ECRHZReportValidationTypes.SystemError, ref errorList))
                        {
                            msgList.Add("Nebola zvolená kategória ošípaných");
                        }
                    }
                    return false;
                }

                var result = PigAnimalsDAO.getInitCountByRegNrCategory(possibleValues[0].ToString(), possibleValues[1].ToString(), true);
                // Only zero fails; any other result, including a negative one, passes.
                if (result == 0)
                {
                    if (Utils.AddToList(ECRHZReportValidationTypes.MissingValue, ref errorList))
                    {
                        msgList.Add(String.Format("Inicializačný stav nebol nahlásený.", 0));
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
