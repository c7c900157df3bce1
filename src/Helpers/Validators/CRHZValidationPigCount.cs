/*
 * Checks a typed pig count. The text must parse as an integer of at least 1, and it must not
 * exceed the number of animals that PigRegisterDAO reports for the current farm, the entries at
 * possibleValues[0] and [1], and the date at possibleValues[2]. Each failure adds an error type
 * through Utils.AddToList, adds its message only when that call returns true, and returns false.
 * Exceptions are logged and recorded as SystemError.
 */
using System;
using System.Collections.Generic;
using winreg.Helpers.DAO;
using winreg.Model.Enum;
using winreg.Model.Interface;

namespace winreg.Helpers.Validators
{
    public class CRHZValidationPigCount : ICRHZValidation
    {
        /// <summary>
        /// The empty-string default fails with MissingValue until the user enters a number.
        /// </summary>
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
                if (fieldForValidation == null)
                {
                    if (Utils.AddToList(ECRHZReportValidationTypes.MissingValue, ref errorList))
                    {
                        msgList.Add(MessageMissingValue);
                    }
                    return false;
                }
                // A non-string value, such as a boxed int, is reported as MissingValue rather than
                // accepted.
                if (fieldForValidation.GetType() != typeof(string))// Chyba systému
                {
                    if (Utils.AddToList(ECRHZReportValidationTypes.MissingValue, ref errorList))
                    {
                        msgList.Add(MessageMissingValue);
                    }
                    return false;
                }
                if (String.IsNullOrEmpty(fieldForValidation.ToString()))
                {
                    if (Utils.AddToList(ECRHZReportValidationTypes.MissingValue, ref errorList))
                    {
                        msgList.Add(MessageMissingValue);
                    }
                    return false;
                }
                int value = 0;
                // With default settings, int.TryParse accepts a leading sign and surrounding
                // spaces. It rejects decimals like "2.5" and values above int.MaxValue, and all of
                // these report IncorrectInteger.
                if (!int.TryParse(fieldForValidation.ToString(), out value))
                {
                    if (Utils.AddToList(ECRHZReportValidationTypes.IncorrectInteger, ref errorList))
                    {
                        msgList.Add(IncorrectValue);
                    }
                    return false;
                }
                // Zero and parsed negatives such as "-3" land here.
                if (value < 1)
                {
                    if (Utils.AddToList(ECRHZReportValidationTypes.IntegerLessThanOne, ref errorList))
                    {
                        msgList.Add("Hodnota musí byť väčšia ako 0");
                    }
                    return false;
                }

                DateTime eventDate = new DateTime();
                // The message names the first missing entry. With no list or an empty one that is
                // index 0, with one entry it is index 1, and with two entries it is the date at
                // index 2.
                if ((possibleValues == null) || (possibleValues.Count < 3))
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
                    else if (possibleValues.Count == 2)
                    {
                        if (Utils.AddToList(ECRHZReportValidationTypes.SystemError, ref errorList))
                        {
                            msgList.Add("Nebol zvolený dátum udalosti");
                        }
                    }
                    return false;
                }

                // The date is parsed from its ToString text in the current culture, so a boxed
                // DateTime round-trips. An empty or unreadable value is reported the same way as a
                // missing date.
                if (!DateTime.TryParse(possibleValues[2].ToString(), out eventDate))
                {
                    if (Utils.AddToList(ECRHZReportValidationTypes.SystemError, ref errorList))
                    {
                        msgList.Add("Nebol zvolený dátum udalosti");
                    }
                    return false;
                }

                // The farm code comes from the AppDataDAO singleton, so it must be set before
                // validation runs.
                int cnt = PigRegisterDAO.getAllRegisterCountPodlaFarmy(DAO.AppDataDAO.Instance.farmCode, possibleValues[0].ToString(), possibleValues[1].ToString(), eventDate);
                // Equal counts pass: with 5 animals on record, 5 is accepted and 6 fails.
                if (cnt < value)
                {
                    if (Utils.AddToList(ECRHZReportValidationTypes.InsufficientValue, ref errorList))
                    {
                        msgList.Add(String.Format("Počet zvierat ku dňu {2} je {0}, nieje možné odoslať {1}.", cnt.ToString(), value.ToString(), eventDate.ToString("dd.MM.yyyy")));
                    }

                    // On a shortfall the init check also runs, so both InsufficientValue and
                    // PigInitMissing can be recorded in one call before returning false.
                    var data = PigAnimalsDAO.getInitRegisterExist(possibleValues[0].ToString(), possibleValues[1].ToString());
                    if (!data)
                    {
                        if (Utils.AddToList(ECRHZReportValidationTypes.PigInitMissing, ref errorList))
                        {
                            msgList.Add(String.Format("Nieje odoslaná inicializácia ošípaných pre registračné číslo {0}.", possibleValues[0]));
                        }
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
