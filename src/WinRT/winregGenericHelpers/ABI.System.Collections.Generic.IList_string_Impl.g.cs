#pragma warning disable
using global::System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WinRT;
#nullable enable
namespace WinRT.winregGenericHelpers
{
    internal static partial class IList_string
    {
        internal static bool Initialized => _initialized;
        private static readonly bool _initialized = Init();

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static unsafe int Do_Abi_GetAt_0(nint thisPtr, uint index, nint* __return_value__)
        {
            string ____return_value__ = default;

            *__return_value__ = default;

            try
            {
                ____return_value__ = ABI.System.Collections.Generic.IListMethods<global::System.String>.Abi_GetAt_0(thisPtr, index);
                *__return_value__ = MarshalString.FromManaged(____return_value__);
            }
            catch (global::System.Exception __exception__)
            {
                ExceptionHelpers.SetErrorInfo(__exception__);
                return ExceptionHelpers.GetHRForException(__exception__);
            }

            return 0;
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static unsafe int Do_Abi_GetView_2(nint thisPtr, nint* __return_value__)
        {
            global::System.Collections.Generic.IReadOnlyList<global::System.String> ____return_value__ = default;

            *__return_value__ = default;

            try
            {
                ____return_value__ = ABI.System.Collections.Generic.IListMethods<global::System.String>.Abi_GetView_2(thisPtr);
                *__return_value__ = MarshalInterface<global::System.Collections.Generic.IReadOnlyList<string>>.FromManaged(____return_value__);
            }
            catch (global::System.Exception __exception__)
            {
                ExceptionHelpers.SetErrorInfo(__exception__);
                return ExceptionHelpers.GetHRForException(__exception__);
            }

            return 0;
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static unsafe int Do_Abi_IndexOf_3(nint thisPtr, nint value, uint* index, byte* __return_value__)
        {
            bool ____return_value__ = default;

            *index = default;
            *__return_value__ = default;

            uint __index = default;

            try
            {
                ____return_value__ = ABI.System.Collections.Generic.IListMethods<global::System.String>.Abi_IndexOf_3(thisPtr, MarshalString.FromAbi(value), out __index);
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
        private static int Do_Abi_SetAt_4(nint thisPtr, uint index, nint value)
        {
            try
            {
                ABI.System.Collections.Generic.IListMethods<global::System.String>.Abi_SetAt_4(thisPtr, index, MarshalString.FromAbi(value));
            }
            catch (global::System.Exception __exception__)
            {
                ExceptionHelpers.SetErrorInfo(__exception__);
                return ExceptionHelpers.GetHRForException(__exception__);
            }

            return 0;
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static int Do_Abi_InsertAt_5(nint thisPtr, uint index, nint value)
        {
            try
            {
                ABI.System.Collections.Generic.IListMethods<global::System.String>.Abi_InsertAt_5(thisPtr, index, MarshalString.FromAbi(value));
            }
            catch (global::System.Exception __exception__)
            {
                ExceptionHelpers.SetErrorInfo(__exception__);
                return ExceptionHelpers.GetHRForException(__exception__);
            }

            return 0;
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static int Do_Abi_RemoveAt_6(nint thisPtr, uint index)
        {
            try
            {
                ABI.System.Collections.Generic.IListMethods<global::System.String>.Abi_RemoveAt_6(thisPtr, index);
            }
            catch (global::System.Exception __exception__)
            {
                ExceptionHelpers.SetErrorInfo(__exception__);
                return ExceptionHelpers.GetHRForException(__exception__);
            }

            return 0;
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static int Do_Abi_Append_7(nint thisPtr, nint value)
        {
            try
            {
                ABI.System.Collections.Generic.IListMethods<global::System.String>.Abi_Append_7(thisPtr, MarshalString.FromAbi(value));
            }
            catch (global::System.Exception __exception__)
            {
                ExceptionHelpers.SetErrorInfo(__exception__);
                return ExceptionHelpers.GetHRForException(__exception__);
            }

            return 0;
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static int Do_Abi_RemoveAtEnd_8(nint thisPtr)
        {
            try
            {
                ABI.System.Collections.Generic.IListMethods<global::System.String>.Abi_RemoveAtEnd_8(thisPtr);
            }
            catch (global::System.Exception __exception__)
            {
                ExceptionHelpers.SetErrorInfo(__exception__);
                return ExceptionHelpers.GetHRForException(__exception__);
            }

            return 0;
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static int Do_Abi_Clear_9(nint thisPtr)
        {
            try
            {
                ABI.System.Collections.Generic.IListMethods<global::System.String>.Abi_Clear_9(thisPtr);
            }
            catch (global::System.Exception __exception__)
            {
                ExceptionHelpers.SetErrorInfo(__exception__);
                return ExceptionHelpers.GetHRForException(__exception__);
            }

            return 0;
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static unsafe int Do_Abi_GetMany_10(nint thisPtr, uint startIndex, int __itemsSize, nint items, uint* __return_value__)
        {
            uint ____return_value__ = default;

            *__return_value__ = default;

            global::System.String[] __items = MarshalString.FromAbiArray((__itemsSize, items));

            try
            {
                ____return_value__ = ABI.System.Collections.Generic.IListMethods<global::System.String>.Abi_GetMany_10(thisPtr, startIndex, ref __items);
                Marshaler<global::System.String>.CopyManagedArray(__items, items);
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
        private static int Do_Abi_ReplaceAll_11(nint thisPtr, int __itemsSize, nint items)
        {
            try
            {
                ABI.System.Collections.Generic.IListMethods<global::System.String>.Abi_ReplaceAll_11(thisPtr, MarshalString.FromAbiArray((__itemsSize, items)));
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
                ____return_value__ = ABI.System.Collections.Generic.IListMethods<global::System.String>.Abi_get_Size_1(thisPtr);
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
