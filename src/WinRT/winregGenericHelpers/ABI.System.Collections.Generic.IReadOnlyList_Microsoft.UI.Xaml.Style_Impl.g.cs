#pragma warning disable
using global::System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WinRT;
#nullable enable
namespace WinRT.winregGenericHelpers
{
    internal static partial class IReadOnlyList_Microsoft_UI_Xaml_Style
    {
        internal static bool Initialized => _initialized;
        private static readonly bool _initialized = Init();

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static unsafe int Do_Abi_GetAt_0(nint thisPtr, uint index, nint* __return_value__)
        {
            global::Microsoft.UI.Xaml.Style ____return_value__ = default;

            *__return_value__ = default;

            try
            {
                ____return_value__ = ABI.System.Collections.Generic.IReadOnlyListMethods<global::Microsoft.UI.Xaml.Style>.Abi_GetAt_0(thisPtr, index);
                *__return_value__ = ABI.Microsoft.UI.Xaml.Style.FromManaged(____return_value__);
            }
            catch (global::System.Exception __exception__)
            {
                ExceptionHelpers.SetErrorInfo(__exception__);
                return ExceptionHelpers.GetHRForException(__exception__);
            }

            return 0;
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static unsafe int Do_Abi_IndexOf_2(nint thisPtr, nint value, uint* index, byte* __return_value__)
        {
            bool ____return_value__ = default;

            *index = default;
            *__return_value__ = default;

            uint __index = default;

            try
            {
                ____return_value__ = ABI.System.Collections.Generic.IReadOnlyListMethods<global::Microsoft.UI.Xaml.Style>.Abi_IndexOf_2(thisPtr, ABI.Microsoft.UI.Xaml.Style.FromAbi(value), out __index);
                *index = __index;
                *__return_value__ = ____return_value__ ? (byte)1 : (byte)0;
            }
            catch (global::System.Exception __exception__)
            {
                ExceptionHelpers.SetErrorInfo(__exception__);
                return ExceptionHelpers.GetHRForException(__exception__);
            }

            return 0;
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static unsafe int Do_Abi_GetMany_3(nint thisPtr, uint startIndex, int __itemsSize, nint items, uint* __return_value__)
        {
            uint ____return_value__ = default;

            *__return_value__ = default;

            global::Microsoft.UI.Xaml.Style[] __items = ABI.Microsoft.UI.Xaml.Style.FromAbiArray((__itemsSize, items));

            try
            {
                ____return_value__ = ABI.System.Collections.Generic.IReadOnlyListMethods<global::Microsoft.UI.Xaml.Style>.Abi_GetMany_3(thisPtr, startIndex, ref __items);
                Marshaler<global::Microsoft.UI.Xaml.Style>.CopyManagedArray(__items, items);
                *__return_value__ = ____return_value__;
            }
            catch (global::System.Exception __exception__)
            {
                ExceptionHelpers.SetErrorInfo(__exception__);
                return ExceptionHelpers.GetHRForException(__exception__);
            }

            return 0;
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static unsafe int Do_Abi_get_Size_1(nint thisPtr, uint* __return_value__)
        {
            uint ____return_value__ = default;

            *__return_value__ = default;

            try
            {
                ____return_value__ = ABI.System.Collections.Generic.IReadOnlyListMethods<global::Microsoft.UI.Xaml.Style>.Abi_get_Size_1(thisPtr);
                *__return_value__ = ____return_value__;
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
