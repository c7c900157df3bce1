/*
 * Wraps a data list of PlisVersionsData entries and adds nothing else.
 */
using System.Collections.Generic;

namespace winreg.Helpers.PlisApiModel
{
    public class PlisVersions
    {
        public List<PlisVersionsData> data { get; set; }
    }
}
