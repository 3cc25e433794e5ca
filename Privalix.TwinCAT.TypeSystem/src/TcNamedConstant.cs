/*
 * Wraps a native named constant. It exposes the constant's name, textual value and replace-view
 * flag, its value read as a 32-bit int, a 64-bit long or a double, and an XML rendering. Each
 * member makes one Native call on the handle. Strings come back through a callback that stores
 * into a captured local, and scalars come back through out parameters. A failure code becomes an
 * exception before any value is returned.
 */
using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    public class TcNamedConstant
        : HandleOwner
        , ITcNamedConstant
    {
        internal TcNamedConstant(IntPtr h) : base(h) { }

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

                var result = Native.ITcNamedConstant_get_Name(GetHandle(), c, System.IntPtr.Zero);
                if (result != 0) { Marshal.ThrowExceptionForHR(result); }

                return __pName__;
            }
        }

        public string Value
        {
            get
            {
                // Starts as "", so Value is empty rather than null when the native side succeeds
                // without reporting a string.
                var __pVal__ = "";
                var c = new Native.GetStringCallback((Ctx, Str) =>
                {
                    __pVal__ = Str;
                    return 0;
                });

                var result = Native.ITcNamedConstant_get_Value(GetHandle(), c, System.IntPtr.Zero);
                if (result != 0) { Marshal.ThrowExceptionForHR(result); }

                return __pVal__;
            }
        }

        public bool IsReplaceView
        {
            get
            {
                bool __pReplaceView__;
                var result = Native.ITcNamedConstant_get_IsReplaceView(GetHandle(), out __pReplaceView__);
                if (result != 0) { Marshal.ThrowExceptionForHR(result); }

                return __pReplaceView__;
            }
        }

        /// <summary>
        /// Reads the value as a 32-bit int through an out parameter. GetLongLongValue and
        /// GetDoubleValue follow the same path with long and double, so the caller chooses the
        /// width and kind.
        /// </summary>
        public int GetLongValue()
        {
            int __pValue__;
            var result = Native.ITcNamedConstant_GetLongValue(GetHandle(), out __pValue__);
            if (result != 0) { Marshal.ThrowExceptionForHR(result); }

            return __pValue__;
        }

        /// <summary>
        /// A long holds values beyond the int range of GetLongValue, such as 3000000000.
        /// </summary>
        public long GetLongLongValue()
        {
            long __pValue__;
            var result = Native.ITcNamedConstant_GetLongLongValue(GetHandle(), out __pValue__);
            if (result != 0) { Marshal.ThrowExceptionForHR(result); }

            return __pValue__;
        }

        public double GetDoubleValue()
        {
            double __pDblValue__;
            var result = Native.ITcNamedConstant_GetDoubleValue(GetHandle(), out __pDblValue__);
            if (result != 0) { Marshal.ThrowExceptionForHR(result); }

            return __pDblValue__;
        }

        public string ToXmlString()
        {
            var __pStr__ = "";
            var c = new Native.GetStringCallback((Ctx, Str) =>
            {
                // Each callback invocation overwrites the local, so if several strings arrive only
                // the last is returned.
                __pStr__ = Str;
                return 0;
            });

            var result = Native.ITcNamedConstant_ToXmlString(GetHandle(), c, System.IntPtr.Zero);
            if (result != 0) { Marshal.ThrowExceptionForHR(result); }

            return __pStr__;
        }
    }
}
