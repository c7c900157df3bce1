using System;
using System.Collections.Generic;
using winreg.Helpers.DAO;
using winreg.Model.Enum;
using winreg.Model.Interface;

namespace winreg.Helpers.Validators
{
    /// <summary>
    /// Validates the date of a pig initialization state: a DateTime, not later than today (no
    /// 7-day rule, an initial state is dated back), and not later than the first reported event
    /// of the registration number and category in possibleValues[0] and [1].
    /// </summary>
    public class CRHZValidationDatePigInit : CRHZValidationMissingDateValue, ICRHZValidation
    {
        protected override bool bCheck7Days => false;

        bool ICRHZValidation.validate(object fieldForValidation, ref List<ECRHZReportValidationTypes> errorList, List<object>? possibleValues, ref List<string> msgList)
        {
            if (!validateDate(fieldForValidation, ref errorList, ref msgList))
            {
                return false;
            }
            try
            {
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

                // The earliest reported event other than an initialization; none means any date
                // passes.
                DateTime? firstEvent = PigAnimalsDAO.getRegisterMinDateByRegNrCategory(possibleValues[0]?.ToString(), possibleValues[1]?.ToString(), true);
                if (firstEvent.HasValue && ((DateTime)fieldForValidation).Date > firstEvent.Value.Date)
                {
                    if (Utils.AddToList(ECRHZReportValidationTypes.IncorrectDate, ref errorList))
                    {
                        msgList.Add(String.Format("Dátum inicializácie nemôže byť neskorší ako prvá nahlásená udalosť {0}.", firstEvent.Value.ToString("dd.MM.yyyy")));
                    }
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Chyba systému
                Utils.AddToList(ECRHZReportValidationTypes.SystemError, ref errorList);
                LogMessage.Instance.SaveLogMessage("Error", "CRHZValidationDatePigInit.validate: " + ex.ToString(), ex.Message);
                return false;
            }
        }
    }
}
