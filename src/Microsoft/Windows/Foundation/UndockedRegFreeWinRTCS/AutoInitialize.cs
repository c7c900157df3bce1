/*
 * Stores the app's base directory in a process environment variable, then asks native code to make
 * sure the Windows App Runtime is loaded.
 */
using System;
using System.Runtime.CompilerServices;

namespace Microsoft.Windows.Foundation.UndockedRegFreeWinRTCS
{
    internal class AutoInitialize
    {
        internal static void AccessWindowsAppSDK()
        {
            // Forcing SDK initialization calls in this class 
            Environment.SetEnvironmentVariable(
                "MICROSOFT_WINDOWSAPPRUNTIME_BASE_DIRECTORY",
                AppContext.BaseDirectory);

            // Called after the variable is set, so the variable is already present in the process
            // during this call.
            NativeMethods.WindowsAppRuntime_EnsureIsLoaded();
        }
    }
}
