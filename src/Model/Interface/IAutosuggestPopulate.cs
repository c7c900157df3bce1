/*
 * Contract that returns suggestion strings for an input value and a condition.
 */
using System.Collections.Generic;

namespace winreg.Model.Interface
{
    internal interface IAutosuggestPopulate
    {
        List<string> AutosuggestData(string value, string condition);
    }
}
