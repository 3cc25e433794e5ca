/*
 * Wraps a native module property handle, reading and writing its name, value and description and
 * reading its locked flag. Getters call Native with the handle, throw on a failure code, and
 * return either the out value or the string captured by a callback. Setters pass the new value
 * straight to the matching put function and raise its failure code the same way.
 */
using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    public class TcModuleProperty
        : HandleOwner
        , ITcModuleProperty
    {
        internal TcModuleProperty(IntPtr h) : base(h) { }

        public bool IsLocked
        {
            get
            {
                // Filled by the out parameter; the exception check runs before it is returned.
                bool __pLocked__;
                var result = Native.ITcModuleProperty_get_IsLocked(GetHandle(), out __pLocked__);
                if (result != 0) { Marshal.ThrowExceptionForHR(result); }

                return __pLocked__;
            }
        }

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

                var result = Native.ITcModuleProperty_get_Name(GetHandle(), c, System.IntPtr.Zero);
                if (result != 0) { Marshal.ThrowExceptionForHR(result); }

                return __pName__;
            }

            set
            {
                // value is handed over without any managed null or content check; a failure code
                // from the native call is raised as an exception.
                var result = Native.ITcModuleProperty_put_Name(GetHandle(), value);
                if (result != 0) { Marshal.ThrowExceptionForHR(result); }
            }
        }

        public string Value
        {
            get
            {
                var __pValue__ = "";
                var c = new Native.GetStringCallback((Ctx, Str) =>
                {
                    __pValue__ = Str;
                    return 0;
                });

                var result = Native.ITcModuleProperty_get_Value(GetHandle(), c, System.IntPtr.Zero);
                if (result != 0) { Marshal.ThrowExceptionForHR(result); }

                return __pValue__;
            }

            set
            {
                var result = Native.ITcModuleProperty_put_Value(GetHandle(), value);
                if (result != 0) { Marshal.ThrowExceptionForHR(result); }
            }
        }

        public ITcLangTxt Description
        {
            get
            {
                var __pDescription__ = new SharedHandle();
                // The using block disposes the SharedHandle when the getter returns or throws,
                // after any TcLangTxt wrapper has been built from its Ptr.
                using (var __pDescription__Guard = __pDescription__)
                {
                    var result = Native.ITcModuleProperty_get_Description(GetHandle(), out __pDescription__.Ptr);
                    if (result != 0) { Marshal.ThrowExceptionForHR(result); }

                    // The implicit bool test of the SharedHandle chooses between a new TcLangTxt
                    // wrapper and null, so each read yields a fresh wrapper object.
                    return __pDescription__ ? new TcLangTxt(__pDescription__.Ptr) : null;
                }
            }

            set
            {
                // A null description is sent as IntPtr.Zero; any other value must derive from
                // HandleOwner, because the cast throws InvalidCastException for an ITcLangTxt
                // implementation that does not.
                var result = Native.ITcModuleProperty_put_Description(GetHandle(), value != null ? ((HandleOwner)value).GetHandle() : IntPtr.Zero);
                if (result != 0) { Marshal.ThrowExceptionForHR(result); }
            }
        }
    }
}
