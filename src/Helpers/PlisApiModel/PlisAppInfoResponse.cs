/*
 * Holds one reply field, message, typed as Object, so callers must check its runtime type before
 * using it.
 */
using System;

namespace winreg.Helpers.PlisApiModel
{
    public class PlisAppInfoResponse
    {
        public Object message { get; set; }
    }
}
