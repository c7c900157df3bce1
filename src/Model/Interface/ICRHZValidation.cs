/*
 * Validates one field against a list of possible values and returns a bool, and supplies a default
 * value for the field.
 */
using System.Collections.Generic;
using winreg.Model.Enum;

namespace winreg.Model.Interface
{
    internal interface ICRHZValidation
    {
        /// <summary>
        /// Both lists are passed by ref, so an implementation can replace them as well as add to
        /// them.
        /// </summary>
        bool validate(object fieldForValidation, ref List<ECRHZReportValidationTypes> errorList, List<object> possibleValues, ref List<string> msgList);

        object getDefaultValue();
    }
}
