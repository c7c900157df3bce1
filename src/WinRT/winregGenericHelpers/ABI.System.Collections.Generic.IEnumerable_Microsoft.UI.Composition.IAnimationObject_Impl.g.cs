#pragma warning disable

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.Marshalling;
using WinRT;

#nullable enable
namespace WinRT.winregGenericHelpers
{
    internal static partial class IEnumerable_Microsoft_UI_Composition_IAnimationObject
    {
        internal static bool Initialized => _initialized;
        private static readonly bool _initialized = Init();

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        private static unsafe int Do_Abi_First_0(nint thisPtr, nint* __return_value__)
        {
            *__return_value__ = default;

            try
            {
                *__return_value__ = MarshalInterface<global::System.Collections.Generic.IEnumerator<global::Microsoft.UI.Composition.IAnimationObject>>.FromManaged(ABI.System.Collections.Generic.IEnumerableMethods<global::Microsoft.UI.Composition.IAnimationObject>.Abi_First_0(thisPtr));
            }
            catch (global::System.Exception __exception__)
            {
                ExceptionHelpers.SetErrorInfo(__exception__);
                return ExceptionHelpers.GetHRForException(__exception__);
            }

            return 0;
        }
    }
}
