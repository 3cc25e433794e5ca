/*
 * Wraps a native property handle for reading only. It exposes the name, textual value and
 * description, the value read as int, long or double, and an XML rendering. Its calls take the
 * same shape as the module-property wrapper, but it has no setters and no locked flag. Every
 * getter calls Native with the handle from GetHandle and raises a failure code as an exception
 * through Marshal.ThrowExceptionForHR before returning.
 */
using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    public class TcProperty
        : HandleOwner
        , ITcProperty
    {
        internal TcProperty(IntPtr h) : base(h) { }

        public string Name
        {
            get
            {
                var __pName__ = "";
                var c = new Native.GetStringCallback((Ctx, Str) =>
                {
                    __pName__ = Str;
                    return 0;
                });

                var result = Native.ITcProperty_get_Name(GetHandle(), c, System.IntPtr.Zero);
                if (result != 0) { Marshal.ThrowExceptionForHR(result); }

                return __pName__;
            }
        }

        public string Value
        {
            get
            {
                // The empty start means a successful call that never invokes the callback yields
                // "" rather than null.
                var __pVal__ = "";
                var c = new Native.GetStringCallback((Ctx, Str) =>
                {
                    __pVal__ = Str;
                    return 0;
                });

                var result = Native.ITcProperty_get_Value(GetHandle(), c, System.IntPtr.Zero);
                if (result != 0) { Marshal.ThrowExceptionForHR(result); }

                return __pVal__;
            }
        }

        public ITcLangTxt Description
        {
            get
            {
                var __pDescription__ = new SharedHandle();
                // The guard disposes the SharedHandle on every exit, including the exception
                // thrown when the native call fails.
                using (var __pDescription__Guard = __pDescription__)
                {
                    var result = Native.ITcProperty_get_Description(GetHandle(), out __pDescription__.Ptr);
                    if (result != 0) { Marshal.ThrowExceptionForHR(result); }

                    // Null is returned when the SharedHandle tests false after a successful call;
                    // otherwise a new TcLangTxt is built around its Ptr on each read.
                    return __pDescription__ ? new TcLangTxt(__pDescription__.Ptr) : null;
                }
            }
        }

        public int GetLongValue()
        {
            int __pValue__;
            var result = Native.ITcProperty_GetLongValue(GetHandle(), out __pValue__);
            if (result != 0) { Marshal.ThrowExceptionForHR(result); }

            return __pValue__;
        }

        public long GetLongLongValue()
        {
            long __pValue__;
            // A 64-bit long covers values outside GetLongValue's int range of -2147483648 to
            // 2147483647.
            var result = Native.ITcProperty_GetLongLongValue(GetHandle(), out __pValue__);
            if (result != 0) { Marshal.ThrowExceptionForHR(result); }

            return __pValue__;
        }

        public double GetDoubleValue()
        {
            double __pDblValue__;
            var result = Native.ITcProperty_GetDoubleValue(GetHandle(), out __pDblValue__);
            if (result != 0) { Marshal.ThrowExceptionForHR(result); }

            return __pDblValue__;
        }

        public string ToXmlString()
        {
            var __pStr__ = "";
            var c = new Native.GetStringCallback((Ctx, Str) =>
            {
                // Only the last string reported before the native call returns ends up in the
                // result.
                __pStr__ = Str;
                return 0;
            });

            var result = Native.ITcProperty_ToXmlString(GetHandle(), c, System.IntPtr.Zero);
            if (result != 0) { Marshal.ThrowExceptionForHR(result); }

            return __pStr__;
        }
    }
}
