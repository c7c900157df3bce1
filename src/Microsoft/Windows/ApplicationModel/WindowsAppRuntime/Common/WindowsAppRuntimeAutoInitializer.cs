/*
 * As a module initializer, this runs once when the assembly loads, before its other code, and
 * hands off to the SDK startup routine.
 */
namespace Microsoft.Windows.ApplicationModel.WindowsAppRuntime.Common
{
    using global::System.Runtime.CompilerServices;

    internal class AutoInitialize
    {
        [ModuleInitializer]
        internal static void InitializeWindowsAppSDK()
        {
			global::Microsoft.Windows.Foundation.UndockedRegFreeWinRTCS.AutoInitialize.AccessWindowsAppSDK();
        }
    }
}
