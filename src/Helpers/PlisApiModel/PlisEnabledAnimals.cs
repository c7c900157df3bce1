/*
 * Wraps a data list of winreg.Model.EnabledAnimals records and adds nothing else.
 */
using System.Collections.Generic;

namespace winreg.Helpers.PlisApiModel
{
    public class PlisEnabledAnimals
    {
        public List<winreg.Model.EnabledAnimals> data { get; set; }
    }
}
