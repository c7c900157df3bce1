/*
 * Declares the P/Invoke entry WindowsAppRuntime_EnsureIsLoaded from
 * Microsoft.WindowsAppRuntime.dll, returning its raw Int32 result.
 */
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Windows.Foundation.UndockedRegFreeWinRTCS
{
    static class NativeMethods
    {
        /// <summary>
        /// ExactSpelling stops the marshaller from also trying A or W suffixed names.
        /// </summary>
        [DllImport("Microsoft.WindowsAppRuntime.dll", CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = false)]
        internal extern static Int32 WindowsAppRuntime_EnsureIsLoaded();
    }
}
